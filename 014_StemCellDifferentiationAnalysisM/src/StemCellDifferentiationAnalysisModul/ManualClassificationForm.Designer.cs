namespace StemCellDifferentiationAnalysisModul
{
    partial class ManualClassificationForm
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
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.thumbUpBtn = new System.Windows.Forms.Button();
            this.thumbDownBtn = new System.Windows.Forms.Button();
            this.forwardBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Location = new System.Drawing.Point(12, 32);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(460, 340);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 9);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(0, 13);
            this.nameLabel.TabIndex = 1;
            // 
            // thumbUpBtn
            // 
            this.thumbUpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.thumbUpBtn.Image = global::StemCellDifferentiationAnalysisModul.Properties.Resources.thumb_up_icon;
            this.thumbUpBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.thumbUpBtn.Location = new System.Drawing.Point(12, 380);
            this.thumbUpBtn.Name = "thumbUpBtn";
            this.thumbUpBtn.Size = new System.Drawing.Size(100, 30);
            this.thumbUpBtn.TabIndex = 2;
            this.thumbUpBtn.Text = "Class 0";
            this.thumbUpBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.thumbUpBtn.UseVisualStyleBackColor = true;
            this.thumbUpBtn.Click += new System.EventHandler(this.thumbUpBtn_Click);
            // 
            // thumbDownBtn
            // 
            this.thumbDownBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.thumbDownBtn.Image = global::StemCellDifferentiationAnalysisModul.Properties.Resources.thumb_down_icon;
            this.thumbDownBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.thumbDownBtn.Location = new System.Drawing.Point(118, 380);
            this.thumbDownBtn.Name = "thumbDownBtn";
            this.thumbDownBtn.Size = new System.Drawing.Size(100, 30);
            this.thumbDownBtn.TabIndex = 3;
            this.thumbDownBtn.Text = "Class 1";
            this.thumbDownBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.thumbDownBtn.UseVisualStyleBackColor = true;
            this.thumbDownBtn.Click += new System.EventHandler(this.thumbDownBtn_Click);
            // 
            // forwardBtn
            // 
            this.forwardBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.forwardBtn.Image = global::StemCellDifferentiationAnalysisModul.Properties.Resources.Button_Forward_icon;
            this.forwardBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.forwardBtn.Location = new System.Drawing.Point(224, 380);
            this.forwardBtn.Name = "forwardBtn";
            this.forwardBtn.Size = new System.Drawing.Size(100, 30);
            this.forwardBtn.TabIndex = 4;
            this.forwardBtn.Text = "Next";
            this.forwardBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.forwardBtn.UseVisualStyleBackColor = true;
            this.forwardBtn.Click += new System.EventHandler(this.forwardBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Image = global::StemCellDifferentiationAnalysisModul.Properties.Resources.Check_icon;
            this.okBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.okBtn.Location = new System.Drawing.Point(372, 380);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(100, 30);
            this.okBtn.TabIndex = 5;
            this.okBtn.Text = "Train";
            this.okBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // ManualClassificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 422);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.forwardBtn);
            this.Controls.Add(this.thumbDownBtn);
            this.Controls.Add(this.thumbUpBtn);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.pictureBox);
            this.Name = "ManualClassificationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manual Classification";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ManualClassificationForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Button thumbUpBtn;
        private System.Windows.Forms.Button thumbDownBtn;
        private System.Windows.Forms.Button forwardBtn;
        private System.Windows.Forms.Button okBtn;
    }
}
