namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    partial class PictureBoxZoomable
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.zoomInBtn = new System.Windows.Forms.Button();
            this.zoomOutBtn = new System.Windows.Forms.Button();
            this.originalSizeBtn = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.picturePanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.buttonPanel.SuspendLayout();
            this.picturePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // zoomInBtn
            // 
            this.zoomInBtn.Image = global::StemCellDifferentiationAnalysisModul.Properties.Resources.Zoom_In_icon;
            this.zoomInBtn.Location = new System.Drawing.Point(0, 0);
            this.zoomInBtn.Name = "zoomInBtn";
            this.zoomInBtn.Size = new System.Drawing.Size(28, 28);
            this.zoomInBtn.Text = "+";
            this.zoomInBtn.TabIndex = 0;
            this.zoomInBtn.UseVisualStyleBackColor = true;
            this.zoomInBtn.Click += new System.EventHandler(this.zoomInBtn_Click);
            // 
            // zoomOutBtn
            // 
            this.zoomOutBtn.Image = global::StemCellDifferentiationAnalysisModul.Properties.Resources.Zoom_Out_icon;
            this.zoomOutBtn.Location = new System.Drawing.Point(30, 0);
            this.zoomOutBtn.Name = "zoomOutBtn";
            this.zoomOutBtn.Size = new System.Drawing.Size(28, 28);
            this.zoomOutBtn.Text = "-";
            this.zoomOutBtn.TabIndex = 1;
            this.zoomOutBtn.UseVisualStyleBackColor = true;
            this.zoomOutBtn.Click += new System.EventHandler(this.zoomOutBtn_Click);
            // 
            // originalSizeBtn
            // 
            this.originalSizeBtn.Image = global::StemCellDifferentiationAnalysisModul.Properties.Resources.print_size_icon;
            this.originalSizeBtn.Location = new System.Drawing.Point(60, 0);
            this.originalSizeBtn.Name = "originalSizeBtn";
            this.originalSizeBtn.Size = new System.Drawing.Size(28, 28);
            this.originalSizeBtn.Text = "1:1";
            this.originalSizeBtn.TabIndex = 2;
            this.originalSizeBtn.UseVisualStyleBackColor = true;
            this.originalSizeBtn.Click += new System.EventHandler(this.originalSizeBtn_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.zoomInBtn);
            this.buttonPanel.Controls.Add(this.zoomOutBtn);
            this.buttonPanel.Controls.Add(this.originalSizeBtn);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(400, 30);
            this.buttonPanel.TabIndex = 4;
            // 
            // picturePanel
            // 
            this.picturePanel.AutoScroll = true;
            this.picturePanel.Controls.Add(this.pictureBox);
            this.picturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePanel.Location = new System.Drawing.Point(0, 30);
            this.picturePanel.Name = "picturePanel";
            this.picturePanel.Size = new System.Drawing.Size(400, 270);
            this.picturePanel.TabIndex = 3;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(0, 0);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // PictureBoxZoomable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picturePanel);
            this.Controls.Add(this.buttonPanel);
            this.Name = "PictureBoxZoomable";
            this.Size = new System.Drawing.Size(400, 300);
            this.buttonPanel.ResumeLayout(false);
            this.picturePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button zoomInBtn;
        private System.Windows.Forms.Button zoomOutBtn;
        private System.Windows.Forms.Button originalSizeBtn;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel picturePanel;
        private System.Windows.Forms.PictureBox pictureBox;
    }
}
