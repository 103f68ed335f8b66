namespace SingleMoleculAnalysisSimpleModul
{
    partial class UserFeedback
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
            this.detection_picturebox = new System.Windows.Forms.PictureBox();
            this.threshold_label = new System.Windows.Forms.Label();
            this.rating_label = new System.Windows.Forms.Label();
            this.rating_numeric = new System.Windows.Forms.NumericUpDown();
            this.ok_button = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.detection_picturebox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rating_numeric)).BeginInit();
            this.SuspendLayout();
            // 
            // detection_picturebox
            // 
            this.detection_picturebox.Location = new System.Drawing.Point(12, 12);
            this.detection_picturebox.Size = new System.Drawing.Size(360, 360);
            this.detection_picturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // threshold_label
            // 
            this.threshold_label.Location = new System.Drawing.Point(12, 382);
            this.threshold_label.Size = new System.Drawing.Size(120, 20);
            // 
            // rating_label
            // 
            this.rating_label.Location = new System.Drawing.Point(140, 382);
            this.rating_label.Size = new System.Drawing.Size(90, 20);
            this.rating_label.Text = "Rating (1-5):";
            // 
            // rating_numeric
            // 
            this.rating_numeric.Location = new System.Drawing.Point(230, 380);
            this.rating_numeric.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.rating_numeric.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.rating_numeric.Size = new System.Drawing.Size(50, 20);
            this.rating_numeric.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // ok_button
            // 
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.Location = new System.Drawing.Point(297, 378);
            this.ok_button.Size = new System.Drawing.Size(75, 25);
            this.ok_button.Text = "OK";
            // 
            // UserFeedback
            // 
            this.AcceptButton = this.ok_button;
            this.ClientSize = new System.Drawing.Size(384, 415);
            this.Controls.Add(this.detection_picturebox);
            this.Controls.Add(this.threshold_label);
            this.Controls.Add(this.rating_label);
            this.Controls.Add(this.rating_numeric);
            this.Controls.Add(this.ok_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UserFeedback";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.detection_picturebox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rating_numeric)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox detection_picturebox;
        private System.Windows.Forms.Label threshold_label;
        private System.Windows.Forms.Label rating_label;
        private System.Windows.Forms.NumericUpDown rating_numeric;
        private System.Windows.Forms.Button ok_button;
    }
}
