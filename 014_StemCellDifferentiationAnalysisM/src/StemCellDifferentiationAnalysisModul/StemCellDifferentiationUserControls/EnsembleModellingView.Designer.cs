namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    partial class EnsembleModellingView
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
            this.resultsListView = new System.Windows.Forms.ListView();
            this.confidenceColumn = new System.Windows.Forms.ColumnHeader();
            this.coverageColumn = new System.Windows.Forms.ColumnHeader();
            this.accuracyColumn = new System.Windows.Forms.ColumnHeader();
            this.coveredLabel = new System.Windows.Forms.Label();
            this.coveredListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // resultsListView
            // 
            this.resultsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.resultsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.confidenceColumn,
            this.coverageColumn,
            this.accuracyColumn});
            this.resultsListView.FullRowSelect = true;
            this.resultsListView.HideSelection = false;
            this.resultsListView.Location = new System.Drawing.Point(6, 6);
            this.resultsListView.MultiSelect = false;
            this.resultsListView.Name = "resultsListView";
            this.resultsListView.Size = new System.Drawing.Size(300, 388);
            this.resultsListView.TabIndex = 0;
            this.resultsListView.UseCompatibleStateImageBehavior = false;
            this.resultsListView.View = System.Windows.Forms.View.Details;
            this.resultsListView.SelectedIndexChanged += new System.EventHandler(this.resultsListView_SelectedIndexChanged);
            // 
            // confidenceColumn
            // 
            this.confidenceColumn.Text = "Confidence";
            this.confidenceColumn.Width = 90;
            // 
            // coverageColumn
            // 
            this.coverageColumn.Text = "Coverage";
            this.coverageColumn.Width = 90;
            // 
            // accuracyColumn
            // 
            this.accuracyColumn.Text = "Accuracy";
            this.accuracyColumn.Width = 90;
            // 
            // coveredLabel
            // 
            this.coveredLabel.AutoSize = true;
            this.coveredLabel.Location = new System.Drawing.Point(318, 6);
            this.coveredLabel.Name = "coveredLabel";
            this.coveredLabel.Size = new System.Drawing.Size(0, 13);
            this.coveredLabel.TabIndex = 1;
            // 
            // coveredListBox
            // 
            this.coveredListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coveredListBox.Location = new System.Drawing.Point(318, 26);
            this.coveredListBox.Name = "coveredListBox";
            this.coveredListBox.Size = new System.Drawing.Size(276, 368);
            this.coveredListBox.TabIndex = 2;
            // 
            // EnsembleModellingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coveredListBox);
            this.Controls.Add(this.coveredLabel);
            this.Controls.Add(this.resultsListView);
            this.Name = "EnsembleModellingView";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView resultsListView;
        private System.Windows.Forms.ColumnHeader confidenceColumn;
        private System.Windows.Forms.ColumnHeader coverageColumn;
        private System.Windows.Forms.ColumnHeader accuracyColumn;
        private System.Windows.Forms.Label coveredLabel;
        private System.Windows.Forms.ListBox coveredListBox;
    }
}
