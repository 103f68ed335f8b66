/*
 * Draws a fixed 300 by 200 pixel tooltip that shows the image held in the hovered control's Tag
 * instead of text. The Popup handler sets the size and the Draw handler paints into it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomToolImage
{
    class CustomizedToolTip : ToolTip
    {
        
        public CustomizedToolTip()
        {
            // Allow this control to design the ToolTip rectangle         
            this.OwnerDraw = true;
            // Popup sets the box size before Draw paints it, and both read mySize, so the box and
            // the drawn image match.
            this.Popup += new PopupEventHandler(this.CustomizedToolTip_Popup);
            this.Draw += new DrawToolTipEventHandler(this.CustomizedToolTip_Draw);
        }

        private System.Drawing.Size mySize = new System.Drawing.Size(300, 200);

        private void CustomizedToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            Rectangle bounds = new Rectangle(new Point(0, 0), mySize);

            // Padding.
            Rectangle paddedBounds;
            // Inflating by -1 gives X 1, Y 1, width 298, height 198; the width is then set back to
            // 300.
            paddedBounds = Rectangle.Inflate(bounds, -1, -1);
            paddedBounds.Width = bounds.Width;
            Control parent = e.AssociatedControl;
            // Tag must be null or an Image, since any other type makes the cast throw; a null Tag
            // draws nothing.
            Image myimage = (Image)parent.Tag;
            if (myimage != null)
                e.Graphics.DrawImage(myimage, paddedBounds);
            
        }

        private void CustomizedToolTip_Popup(object sender, PopupEventArgs e)
        {
            
            e.ToolTipSize = mySize;
        }
    }
}
