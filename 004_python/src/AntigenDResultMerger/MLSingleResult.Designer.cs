namespace AntigenDResultMerger
{
    partial class MLSingleResult
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox algorithm_groupBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView measures_gridview;
        private System.Windows.Forms.DataGridViewTextBoxColumn measure_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn value_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn std_column;
        private System.Windows.Forms.ListBox falseClassified_listBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.algorithm_groupBox = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.measures_gridview = new System.Windows.Forms.DataGridView();
            this.measure_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.std_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.falseClassified_listBox = new System.Windows.Forms.ListBox();
            this.algorithm_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measures_gridview)).BeginInit();
            this.SuspendLayout();
            // 
            // algorithm_groupBox
            // 
            this.algorithm_groupBox.Controls.Add(this.splitContainer1);
            this.algorithm_groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.algorithm_groupBox.Location = new System.Drawing.Point(0, 0);
            this.algorithm_groupBox.Name = "algorithm_groupBox";
            this.algorithm_groupBox.Size = new System.Drawing.Size(520, 260);
            this.algorithm_groupBox.TabIndex = 0;
            this.algorithm_groupBox.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.measures_gridview);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.falseClassified_listBox);
            this.splitContainer1.Size = new System.Drawing.Size(514, 241);
            this.splitContainer1.SplitterDistance = 320;
            this.splitContainer1.TabIndex = 0;
            // 
            // measures_gridview
            // 
            this.measures_gridview.AllowUserToAddRows = false;
            this.measures_gridview.AllowUserToDeleteRows = false;
            this.measures_gridview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.measures_gridview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.measure_column,
            this.value_column,
            this.std_column});
            this.measures_gridview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.measures_gridview.Location = new System.Drawing.Point(0, 0);
            this.measures_gridview.Name = "measures_gridview";
            this.measures_gridview.ReadOnly = true;
            this.measures_gridview.RowHeadersVisible = false;
            this.measures_gridview.Size = new System.Drawing.Size(320, 241);
            this.measures_gridview.TabIndex = 0;
            // 
            // measure_column
            // 
            this.measure_column.HeaderText = "Measure";
            this.measure_column.Name = "measure_column";
            this.measure_column.ReadOnly = true;
            // 
            // value_column
            // 
            this.value_column.HeaderText = "Mean";
            this.value_column.Name = "value_column";
            this.value_column.ReadOnly = true;
            // 
            // std_column
            // 
            this.std_column.HeaderText = "+/- Std";
            this.std_column.Name = "std_column";
            this.std_column.ReadOnly = true;
            // 
            // falseClassified_listBox
            // 
            this.falseClassified_listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.falseClassified_listBox.FormattingEnabled = true;
            this.falseClassified_listBox.Location = new System.Drawing.Point(0, 0);
            this.falseClassified_listBox.Name = "falseClassified_listBox";
            this.falseClassified_listBox.Size = new System.Drawing.Size(190, 241);
            this.falseClassified_listBox.TabIndex = 0;
            // 
            // MLSingleResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.algorithm_groupBox);
            this.Name = "MLSingleResult";
            this.Size = new System.Drawing.Size(520, 260);
            this.algorithm_groupBox.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.measures_gridview)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
