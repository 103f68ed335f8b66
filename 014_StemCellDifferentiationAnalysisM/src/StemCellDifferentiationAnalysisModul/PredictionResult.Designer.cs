namespace StemCellDifferentiationAnalysisModul
{
    partial class PredictionResult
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
            this.components = new System.ComponentModel.Container();
            this.resultListView = new System.Windows.Forms.ListView();
            this.thumbnails = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // resultListView
            // 
            this.resultListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultListView.LargeImageList = this.thumbnails;
            this.resultListView.Location = new System.Drawing.Point(0, 0);
            this.resultListView.Name = "resultListView";
            this.resultListView.Size = new System.Drawing.Size(584, 361);
            this.resultListView.TabIndex = 0;
            this.resultListView.UseCompatibleStateImageBehavior = false;
            // 
            // thumbnails
            // 
            this.thumbnails.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.thumbnails.ImageSize = new System.Drawing.Size(128, 128);
            // 
            // PredictionResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.resultListView);
            this.Icon = global::StemCellDifferentiationAnalysisModul.Properties.Resources.bioinformatics_icon;
            this.Name = "PredictionResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prediction";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView resultListView;
        private System.Windows.Forms.ImageList thumbnails;
    }
}
