namespace SingleMoleculAnalysisSimpleModul
{
    partial class GroupInput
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
            this.name_label = new System.Windows.Forms.Label();
            this.name_textbox = new System.Windows.Forms.TextBox();
            this.sampleID_label = new System.Windows.Forms.Label();
            this.sampleID_textbox = new System.Windows.Forms.TextBox();
            this.color_button = new System.Windows.Forms.Button();
            this.color_panel = new System.Windows.Forms.Panel();
            this.ok_button = new System.Windows.Forms.Button();
            this.cancel_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // name_label
            // 
            this.name_label.Location = new System.Drawing.Point(12, 15);
            this.name_label.Size = new System.Drawing.Size(70, 20);
            this.name_label.Text = "Name:";
            // 
            // name_textbox
            // 
            this.name_textbox.Location = new System.Drawing.Point(90, 12);
            this.name_textbox.Size = new System.Drawing.Size(180, 20);
            // 
            // sampleID_label
            // 
            this.sampleID_label.Location = new System.Drawing.Point(12, 45);
            this.sampleID_label.Size = new System.Drawing.Size(70, 20);
            this.sampleID_label.Text = "Sample ID:";
            // 
            // sampleID_textbox
            // 
            this.sampleID_textbox.Location = new System.Drawing.Point(90, 42);
            this.sampleID_textbox.Size = new System.Drawing.Size(180, 20);
            // 
            // color_button
            // 
            this.color_button.Location = new System.Drawing.Point(90, 72);
            this.color_button.Size = new System.Drawing.Size(100, 25);
            this.color_button.Text = "Colour...";
            this.color_button.Click += new System.EventHandler(this.color_button_Click);
            // 
            // color_panel
            // 
            this.color_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color_panel.Location = new System.Drawing.Point(200, 72);
            this.color_panel.Size = new System.Drawing.Size(70, 25);
            // 
            // ok_button
            // 
            this.ok_button.Location = new System.Drawing.Point(114, 110);
            this.ok_button.Size = new System.Drawing.Size(75, 25);
            this.ok_button.Text = "OK";
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // cancel_button
            // 
            this.cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_button.Location = new System.Drawing.Point(195, 110);
            this.cancel_button.Size = new System.Drawing.Size(75, 25);
            this.cancel_button.Text = "Cancel";
            // 
            // GroupInput
            // 
            this.AcceptButton = this.ok_button;
            this.CancelButton = this.cancel_button;
            this.ClientSize = new System.Drawing.Size(284, 147);
            this.Controls.Add(this.name_label);
            this.Controls.Add(this.name_textbox);
            this.Controls.Add(this.sampleID_label);
            this.Controls.Add(this.sampleID_textbox);
            this.Controls.Add(this.color_button);
            this.Controls.Add(this.color_panel);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.cancel_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Group";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label name_label;
        private System.Windows.Forms.TextBox name_textbox;
        private System.Windows.Forms.Label sampleID_label;
        private System.Windows.Forms.TextBox sampleID_textbox;
        private System.Windows.Forms.Button color_button;
        private System.Windows.Forms.Panel color_panel;
        private System.Windows.Forms.Button ok_button;
        private System.Windows.Forms.Button cancel_button;
    }
}
