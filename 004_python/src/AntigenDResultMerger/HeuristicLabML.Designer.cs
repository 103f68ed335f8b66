namespace AntigenDResultMerger
{
    partial class HeuristicLabML
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox param_groupBox;
        private System.Windows.Forms.PropertyGrid param_propertyGrid;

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
            this.param_groupBox = new System.Windows.Forms.GroupBox();
            this.param_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.param_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // param_groupBox
            // 
            this.param_groupBox.Controls.Add(this.param_propertyGrid);
            this.param_groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.param_groupBox.Location = new System.Drawing.Point(0, 0);
            this.param_groupBox.Name = "param_groupBox";
            this.param_groupBox.Size = new System.Drawing.Size(600, 500);
            this.param_groupBox.TabIndex = 0;
            this.param_groupBox.TabStop = false;
            this.param_groupBox.Text = "Algorithms (GP, NN, SVM, RF, NNe = nearest neighbour, LR) and Parameters";
            // 
            // param_propertyGrid
            // 
            this.param_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.param_propertyGrid.Location = new System.Drawing.Point(3, 16);
            this.param_propertyGrid.Name = "param_propertyGrid";
            this.param_propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.param_propertyGrid.Size = new System.Drawing.Size(594, 481);
            this.param_propertyGrid.TabIndex = 0;
            this.param_propertyGrid.ToolbarVisible = false;
            // 
            // HeuristicLabML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.param_groupBox);
            this.Name = "HeuristicLabML";
            this.Size = new System.Drawing.Size(600, 500);
            this.param_groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
