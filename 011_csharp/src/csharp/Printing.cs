/*
 * Captures a Windows Forms panel as a bitmap, then either prints it through a user-confirmed print
 * dialog or returns it as an image. Both public methods overwrite the shared memoryImage field,
 * which the PrintPage handler draws when printing runs.
 */
namespace Printing
{
    public class Printer
    {
        private System.Drawing.Bitmap memoryImage;
        private System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
        public Printer()
        {
            printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument1_PrintPage);
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            var rect = e.PageBounds;
            // Draws from the page's top-left corner, stretched to the full page size minus 100
            // units in each dimension, so the panel's aspect ratio is not kept.
            e.Graphics.DrawImage(memoryImage, 0, 0, rect.Width - 100, rect.Height - 100);
        }
        
        public void Print(System.Windows.Forms.Panel panel) 
        {
            // A panel with zero width or height makes the Bitmap constructor throw.
            memoryImage = new System.Drawing.Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(memoryImage, new System.Drawing.Rectangle(0, 0, panel.Width, panel.Height));
            printDocument1.DefaultPageSettings.Landscape = true;
            printDocument1.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(25, 25, 50, 50);
            System.Windows.Forms.PrintDialog printDialog1 = new System.Windows.Forms.PrintDialog();
            printDialog1.Document = printDocument1;
            // Printing starts only if the user confirms the dialog.
            if (printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                printDocument1.Print();
        }
        
        public System.Drawing.Image getPrintedImage(System.Windows.Forms.Panel panel)
        {
            memoryImage = new System.Drawing.Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(memoryImage, new System.Drawing.Rectangle(0, 0, panel.Width, panel.Height));
            return memoryImage;
        }
        
    }
}
