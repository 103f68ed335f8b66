namespace SingleMoleculAnalysisSimpleModul
{
    partial class FileImporterWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.folder_label = new System.Windows.Forms.Label();
            this.folder_Textbox = new System.Windows.Forms.TextBox();
            this.importedFiles_label = new System.Windows.Forms.Label();
            this.selectFolder_button = new System.Windows.Forms.Button();
            this.up_button = new System.Windows.Forms.Button();
            this.down_button = new System.Windows.Forms.Button();
            this.delete_button = new System.Windows.Forms.Button();
            this.analysis_button = new System.Windows.Forms.Button();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // folder_label
            // 
            this.folder_label.Location = new System.Drawing.Point(45, 17);
            this.folder_label.Size = new System.Drawing.Size(50, 20);
            this.folder_label.Text = "Folder:";
            // 
            // folder_Textbox
            // 
            this.folder_Textbox.Location = new System.Drawing.Point(98, 14);
            this.folder_Textbox.ReadOnly = true;
            this.folder_Textbox.Size = new System.Drawing.Size(281, 20);
            // 
            // importedFiles_label
            // 
            this.importedFiles_label.Location = new System.Drawing.Point(13, 38);
            this.importedFiles_label.Size = new System.Drawing.Size(150, 15);
            this.importedFiles_label.Text = "Imported Files:";
            // 
            // selectFolder_button
            // 
            this.selectFolder_button.Location = new System.Drawing.Point(385, 54);
            this.selectFolder_button.Size = new System.Drawing.Size(50, 40);
            this.selectFolder_button.Text = "Files";
            // 
            // up_button
            // 
            this.up_button.Enabled = false;
            this.up_button.Location = new System.Drawing.Point(385, 99);
            this.up_button.Size = new System.Drawing.Size(50, 40);
            this.up_button.Text = "Up";
            // 
            // down_button
            // 
            this.down_button.Enabled = false;
            this.down_button.Location = new System.Drawing.Point(385, 144);
            this.down_button.Size = new System.Drawing.Size(50, 40);
            this.down_button.Text = "Down";
            // 
            // delete_button
            // 
            this.delete_button.Location = new System.Drawing.Point(385, 189);
            this.delete_button.Size = new System.Drawing.Size(50, 40);
            this.delete_button.Text = "Delete";
            // 
            // analysis_button
            // 
            this.analysis_button.Enabled = false;
            this.analysis_button.Location = new System.Drawing.Point(711, 534);
            this.analysis_button.Size = new System.Drawing.Size(105, 46);
            // 
            // fileDialog
            // 
            this.fileDialog.Multiselect = true;
            // 
            // FileImporterWindow
            // 
            this.ClientSize = new System.Drawing.Size(828, 592);
            this.Controls.Add(this.folder_label);
            this.Controls.Add(this.folder_Textbox);
            this.Controls.Add(this.importedFiles_label);
            this.Controls.Add(this.selectFolder_button);
            this.Controls.Add(this.up_button);
            this.Controls.Add(this.down_button);
            this.Controls.Add(this.delete_button);
            this.Controls.Add(this.analysis_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FileImporterWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Files";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Label folder_label;
        protected System.Windows.Forms.TextBox folder_Textbox;
        protected System.Windows.Forms.Label importedFiles_label;
        protected System.Windows.Forms.Button selectFolder_button;
        protected System.Windows.Forms.Button up_button;
        protected System.Windows.Forms.Button down_button;
        protected System.Windows.Forms.Button delete_button;
        protected System.Windows.Forms.Button analysis_button;
        protected System.Windows.Forms.OpenFileDialog fileDialog;
    }
}
