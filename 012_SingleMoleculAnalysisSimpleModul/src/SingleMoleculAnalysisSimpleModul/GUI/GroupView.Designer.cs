namespace SingleMoleculAnalysisSimpleModul.GUI
{
    partial class GroupView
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
            this.group_label = new System.Windows.Forms.Label();
            this.group_splitter = new System.Windows.Forms.SplitContainer();
            this.samples_dataGridView = new System.Windows.Forms.DataGridView();
            this.filename_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cells_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.molecules_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intensity_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.boxplot_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.group_splitter.Panel1.SuspendLayout();
            this.group_splitter.Panel2.SuspendLayout();
            this.group_splitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.samples_dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_chart)).BeginInit();
            this.SuspendLayout();
            // 
            // group_label
            // 
            this.group_label.Dock = System.Windows.Forms.DockStyle.Top;
            this.group_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.group_label.Size = new System.Drawing.Size(600, 28);
            this.group_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // group_splitter
            // 
            this.group_splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.group_splitter.Panel1.Controls.Add(this.samples_dataGridView);
            this.group_splitter.Panel2.Controls.Add(this.boxplot_chart);
            this.group_splitter.Size = new System.Drawing.Size(600, 472);
            this.group_splitter.SplitterDistance = 180;
            // 
            // samples_dataGridView
            // 
            this.samples_dataGridView.AllowUserToAddRows = false;
            this.samples_dataGridView.AllowUserToDeleteRows = false;
            this.samples_dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.samples_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filename_col,
            this.cells_col,
            this.molecules_col,
            this.intensity_col});
            this.samples_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.samples_dataGridView.ReadOnly = true;
            this.samples_dataGridView.RowHeadersVisible = false;
            this.filename_col.HeaderText = "Sample";
            this.cells_col.HeaderText = "Cells";
            this.molecules_col.HeaderText = "Molecules";
            this.intensity_col.HeaderText = "Average Intensity";
            // 
            // boxplot_chart
            // 
            this.boxplot_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // GroupView
            // 
            this.Controls.Add(this.group_splitter);
            this.Controls.Add(this.group_label);
            this.Name = "GroupView";
            this.Size = new System.Drawing.Size(600, 500);
            this.group_splitter.Panel1.ResumeLayout(false);
            this.group_splitter.Panel2.ResumeLayout(false);
            this.group_splitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.samples_dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_chart)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label group_label;
        private System.Windows.Forms.SplitContainer group_splitter;
        private System.Windows.Forms.DataGridView samples_dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn filename_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn cells_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn molecules_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn intensity_col;
        private System.Windows.Forms.DataVisualization.Charting.Chart boxplot_chart;
    }
}
