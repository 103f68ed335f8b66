namespace SingleMoleculAnalysisSimpleModul
{
    partial class Settings_Editor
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
            this.settings_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.ok_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // settings_propertyGrid
            // 
            this.settings_propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settings_propertyGrid.Location = new System.Drawing.Point(12, 12);
            this.settings_propertyGrid.Size = new System.Drawing.Size(360, 370);
            // 
            // ok_button
            // 
            this.ok_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.Location = new System.Drawing.Point(297, 390);
            this.ok_button.Size = new System.Drawing.Size(75, 25);
            this.ok_button.Text = "OK";
            // 
            // Settings_Editor
            // 
            this.AcceptButton = this.ok_button;
            this.ClientSize = new System.Drawing.Size(384, 427);
            this.Controls.Add(this.settings_propertyGrid);
            this.Controls.Add(this.ok_button);
            this.Name = "Settings_Editor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PropertyGrid settings_propertyGrid;
        private System.Windows.Forms.Button ok_button;
    }
}
