namespace SingleMoleculAnalysisSimpleModul.GUI
{
    partial class ExportSelectionDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSelectionDialog));
            this.exportableResults_groupbox = new System.Windows.Forms.GroupBox();
            this.exportResults_button = new System.Windows.Forms.Button();
            this.selectAll_checkbox = new System.Windows.Forms.CheckBox();
            this.activePlots_groupbox = new System.Windows.Forms.GroupBox();
            this.distribution_groupbox = new System.Windows.Forms.GroupBox();
            this.cellDist_checkbox = new System.Windows.Forms.CheckBox();
            this.distributionImage_checkbox = new System.Windows.Forms.CheckBox();
            this.distributionFrame_groupbox = new System.Windows.Forms.CheckBox();
            this.scatterplot_groupbox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.featureSelection_combobox = new System.Windows.Forms.ComboBox();
            this.scatterCellResults = new System.Windows.Forms.CheckBox();
            this.scatterImage_checkbox = new System.Windows.Forms.CheckBox();
            this.scatterFrame_checkbox = new System.Windows.Forms.CheckBox();
            this.boxplot_groupbox = new System.Windows.Forms.GroupBox();
            this.cellIntensity_GroupResults = new System.Windows.Forms.CheckBox();
            this.boxplotImage_checkbox = new System.Windows.Forms.CheckBox();
            this.boxplotFrame_checkbox = new System.Windows.Forms.CheckBox();
            this.dataSummary_groupbox = new System.Windows.Forms.GroupBox();
            this.imageResults_checkbox = new System.Windows.Forms.CheckBox();
            this.frameResult_Checkbox = new System.Windows.Forms.CheckBox();
            this.exportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.exportableResults_groupbox.SuspendLayout();
            this.activePlots_groupbox.SuspendLayout();
            this.distribution_groupbox.SuspendLayout();
            this.scatterplot_groupbox.SuspendLayout();
            this.boxplot_groupbox.SuspendLayout();
            this.dataSummary_groupbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportableResults_groupbox
            // 
            this.exportableResults_groupbox.Controls.Add(this.exportResults_button);
            this.exportableResults_groupbox.Controls.Add(this.selectAll_checkbox);
            this.exportableResults_groupbox.Controls.Add(this.activePlots_groupbox);
            this.exportableResults_groupbox.Controls.Add(this.dataSummary_groupbox);
            this.exportableResults_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportableResults_groupbox.Location = new System.Drawing.Point(0, 0);
            this.exportableResults_groupbox.Name = "exportableResults_groupbox";
            this.exportableResults_groupbox.Size = new System.Drawing.Size(372, 333);
            this.exportableResults_groupbox.TabIndex = 0;
            this.exportableResults_groupbox.TabStop = false;
            this.exportableResults_groupbox.Text = "Exportable Results:";
            // 
            // exportResults_button
            // 
            this.exportResults_button.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.exportResults_button.Image = ((System.Drawing.Image)(resources.GetObject("exportResults_button.Image")));
            this.exportResults_button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.exportResults_button.Location = new System.Drawing.Point(264, 289);
            this.exportResults_button.Name = "exportResults_button";
            this.exportResults_button.Size = new System.Drawing.Size(95, 35);
            this.exportResults_button.TabIndex = 6;
            this.exportResults_button.Text = "Start Export";
            this.exportResults_button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exportResults_button.UseVisualStyleBackColor = true;
            this.exportResults_button.Click += new System.EventHandler(this.exportResults_button_Click);
            // 
            // selectAll_checkbox
            // 
            this.selectAll_checkbox.AutoSize = true;
            this.selectAll_checkbox.Location = new System.Drawing.Point(192, 302);
            this.selectAll_checkbox.Name = "selectAll_checkbox";
            this.selectAll_checkbox.Size = new System.Drawing.Size(70, 17);
            this.selectAll_checkbox.TabIndex = 3;
            this.selectAll_checkbox.Text = "Select All";
            this.selectAll_checkbox.UseVisualStyleBackColor = true;
            this.selectAll_checkbox.CheckedChanged += new System.EventHandler(this.selectAll_checkbox_CheckedChanged);
            // 
            // activePlots_groupbox
            // 
            this.activePlots_groupbox.Controls.Add(this.distribution_groupbox);
            this.activePlots_groupbox.Controls.Add(this.scatterplot_groupbox);
            this.activePlots_groupbox.Controls.Add(this.boxplot_groupbox);
            this.activePlots_groupbox.Location = new System.Drawing.Point(6, 19);
            this.activePlots_groupbox.Name = "activePlots_groupbox";
            this.activePlots_groupbox.Size = new System.Drawing.Size(357, 230);
            this.activePlots_groupbox.TabIndex = 2;
            this.activePlots_groupbox.TabStop = false;
            this.activePlots_groupbox.Text = "Active Plots";
            // 
            // distribution_groupbox
            // 
            this.distribution_groupbox.Controls.Add(this.cellDist_checkbox);
            this.distribution_groupbox.Controls.Add(this.distributionImage_checkbox);
            this.distribution_groupbox.Controls.Add(this.distributionFrame_groupbox);
            this.distribution_groupbox.Location = new System.Drawing.Point(182, 19);
            this.distribution_groupbox.Name = "distribution_groupbox";
            this.distribution_groupbox.Size = new System.Drawing.Size(165, 94);
            this.distribution_groupbox.TabIndex = 5;
            this.distribution_groupbox.TabStop = false;
            this.distribution_groupbox.Text = "Cell Intensity Distribution";
            // 
            // cellDist_checkbox
            // 
            this.cellDist_checkbox.AutoSize = true;
            this.cellDist_checkbox.Location = new System.Drawing.Point(18, 65);
            this.cellDist_checkbox.Name = "cellDist_checkbox";
            this.cellDist_checkbox.Size = new System.Drawing.Size(93, 17);
            this.cellDist_checkbox.TabIndex = 3;
            this.cellDist_checkbox.Text = "Group Results";
            this.cellDist_checkbox.UseVisualStyleBackColor = true;
            this.cellDist_checkbox.CheckedChanged += new System.EventHandler(this.cellDist_checkbox_CheckedChanged);
            // 
            // distributionImage_checkbox
            // 
            this.distributionImage_checkbox.AutoSize = true;
            this.distributionImage_checkbox.Location = new System.Drawing.Point(18, 42);
            this.distributionImage_checkbox.Name = "distributionImage_checkbox";
            this.distributionImage_checkbox.Size = new System.Drawing.Size(93, 17);
            this.distributionImage_checkbox.TabIndex = 1;
            this.distributionImage_checkbox.Text = "Image Results";
            this.distributionImage_checkbox.UseVisualStyleBackColor = true;
            this.distributionImage_checkbox.CheckedChanged += new System.EventHandler(this.distributionImage_checkbox_CheckedChanged);
            // 
            // distributionFrame_groupbox
            // 
            this.distributionFrame_groupbox.AutoSize = true;
            this.distributionFrame_groupbox.Location = new System.Drawing.Point(18, 19);
            this.distributionFrame_groupbox.Name = "distributionFrame_groupbox";
            this.distributionFrame_groupbox.Size = new System.Drawing.Size(93, 17);
            this.distributionFrame_groupbox.TabIndex = 0;
            this.distributionFrame_groupbox.Text = "Frame Results";
            this.distributionFrame_groupbox.UseVisualStyleBackColor = true;
            this.distributionFrame_groupbox.CheckedChanged += new System.EventHandler(this.distributionFrame_groupbox_CheckedChanged);
            // 
            // scatterplot_groupbox
            // 
            this.scatterplot_groupbox.Controls.Add(this.label4);
            this.scatterplot_groupbox.Controls.Add(this.featureSelection_combobox);
            this.scatterplot_groupbox.Controls.Add(this.scatterCellResults);
            this.scatterplot_groupbox.Controls.Add(this.scatterImage_checkbox);
            this.scatterplot_groupbox.Controls.Add(this.scatterFrame_checkbox);
            this.scatterplot_groupbox.Location = new System.Drawing.Point(6, 119);
            this.scatterplot_groupbox.Name = "scatterplot_groupbox";
            this.scatterplot_groupbox.Size = new System.Drawing.Size(341, 101);
            this.scatterplot_groupbox.TabIndex = 4;
            this.scatterplot_groupbox.TabStop = false;
            this.scatterplot_groupbox.Text = "Cell Intensity Scatter Plot";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(137, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Feature:";
            // 
            // featureSelection_combobox
            // 
            this.featureSelection_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.featureSelection_combobox.FormattingEnabled = true;
            this.featureSelection_combobox.Items.AddRange(new object[] {
            "Cell Intensity",
            "Density",
            "Distance Complete",
            "Distance Nearest"});
            this.featureSelection_combobox.Location = new System.Drawing.Point(189, 45);
            this.featureSelection_combobox.Name = "featureSelection_combobox";
            this.featureSelection_combobox.Size = new System.Drawing.Size(146, 21);
            this.featureSelection_combobox.TabIndex = 21;
            // 
            // scatterCellResults
            // 
            this.scatterCellResults.AutoSize = true;
            this.scatterCellResults.Location = new System.Drawing.Point(18, 26);
            this.scatterCellResults.Name = "scatterCellResults";
            this.scatterCellResults.Size = new System.Drawing.Size(81, 17);
            this.scatterCellResults.TabIndex = 2;
            this.scatterCellResults.Text = "Cell Results";
            this.scatterCellResults.UseVisualStyleBackColor = true;
            this.scatterCellResults.CheckedChanged += new System.EventHandler(this.scatterCellResults_CheckedChanged);
            // 
            // scatterImage_checkbox
            // 
            this.scatterImage_checkbox.AutoSize = true;
            this.scatterImage_checkbox.Location = new System.Drawing.Point(18, 72);
            this.scatterImage_checkbox.Name = "scatterImage_checkbox";
            this.scatterImage_checkbox.Size = new System.Drawing.Size(93, 17);
            this.scatterImage_checkbox.TabIndex = 1;
            this.scatterImage_checkbox.Text = "Image Results";
            this.scatterImage_checkbox.UseVisualStyleBackColor = true;
            this.scatterImage_checkbox.CheckedChanged += new System.EventHandler(this.scatterImage_checkbox_CheckedChanged);
            // 
            // scatterFrame_checkbox
            // 
            this.scatterFrame_checkbox.AutoSize = true;
            this.scatterFrame_checkbox.Location = new System.Drawing.Point(18, 49);
            this.scatterFrame_checkbox.Name = "scatterFrame_checkbox";
            this.scatterFrame_checkbox.Size = new System.Drawing.Size(93, 17);
            this.scatterFrame_checkbox.TabIndex = 0;
            this.scatterFrame_checkbox.Text = "Frame Results";
            this.scatterFrame_checkbox.UseVisualStyleBackColor = true;
            this.scatterFrame_checkbox.CheckedChanged += new System.EventHandler(this.scatterFrame_checkbox_CheckedChanged);
            // 
            // boxplot_groupbox
            // 
            this.boxplot_groupbox.Controls.Add(this.cellIntensity_GroupResults);
            this.boxplot_groupbox.Controls.Add(this.boxplotImage_checkbox);
            this.boxplot_groupbox.Controls.Add(this.boxplotFrame_checkbox);
            this.boxplot_groupbox.Location = new System.Drawing.Point(6, 19);
            this.boxplot_groupbox.Name = "boxplot_groupbox";
            this.boxplot_groupbox.Size = new System.Drawing.Size(165, 94);
            this.boxplot_groupbox.TabIndex = 3;
            this.boxplot_groupbox.TabStop = false;
            this.boxplot_groupbox.Text = "Cell Intensity Boxplot";
            // 
            // cellIntensity_GroupResults
            // 
            this.cellIntensity_GroupResults.AutoSize = true;
            this.cellIntensity_GroupResults.Location = new System.Drawing.Point(18, 67);
            this.cellIntensity_GroupResults.Name = "cellIntensity_GroupResults";
            this.cellIntensity_GroupResults.Size = new System.Drawing.Size(93, 17);
            this.cellIntensity_GroupResults.TabIndex = 2;
            this.cellIntensity_GroupResults.Text = "Group Results";
            this.cellIntensity_GroupResults.UseVisualStyleBackColor = true;
            this.cellIntensity_GroupResults.CheckedChanged += new System.EventHandler(this.cellIntensity_GroupResults_CheckedChanged);
            // 
            // boxplotImage_checkbox
            // 
            this.boxplotImage_checkbox.AutoSize = true;
            this.boxplotImage_checkbox.Location = new System.Drawing.Point(18, 44);
            this.boxplotImage_checkbox.Name = "boxplotImage_checkbox";
            this.boxplotImage_checkbox.Size = new System.Drawing.Size(93, 17);
            this.boxplotImage_checkbox.TabIndex = 1;
            this.boxplotImage_checkbox.Text = "Image Results";
            this.boxplotImage_checkbox.UseVisualStyleBackColor = true;
            this.boxplotImage_checkbox.CheckedChanged += new System.EventHandler(this.boxplotImage_checkbox_CheckedChanged);
            // 
            // boxplotFrame_checkbox
            // 
            this.boxplotFrame_checkbox.AutoSize = true;
            this.boxplotFrame_checkbox.Location = new System.Drawing.Point(18, 21);
            this.boxplotFrame_checkbox.Name = "boxplotFrame_checkbox";
            this.boxplotFrame_checkbox.Size = new System.Drawing.Size(93, 17);
            this.boxplotFrame_checkbox.TabIndex = 0;
            this.boxplotFrame_checkbox.Text = "Frame Results";
            this.boxplotFrame_checkbox.UseVisualStyleBackColor = true;
            this.boxplotFrame_checkbox.CheckedChanged += new System.EventHandler(this.boxplotFrame_checkbox_CheckedChanged);
            // 
            // dataSummary_groupbox
            // 
            this.dataSummary_groupbox.Controls.Add(this.imageResults_checkbox);
            this.dataSummary_groupbox.Controls.Add(this.frameResult_Checkbox);
            this.dataSummary_groupbox.Location = new System.Drawing.Point(6, 255);
            this.dataSummary_groupbox.Name = "dataSummary_groupbox";
            this.dataSummary_groupbox.Size = new System.Drawing.Size(171, 69);
            this.dataSummary_groupbox.TabIndex = 1;
            this.dataSummary_groupbox.TabStop = false;
            this.dataSummary_groupbox.Text = "Data Summary";
            // 
            // imageResults_checkbox
            // 
            this.imageResults_checkbox.AutoSize = true;
            this.imageResults_checkbox.Location = new System.Drawing.Point(24, 45);
            this.imageResults_checkbox.Name = "imageResults_checkbox";
            this.imageResults_checkbox.Size = new System.Drawing.Size(93, 17);
            this.imageResults_checkbox.TabIndex = 1;
            this.imageResults_checkbox.Text = "Image Results";
            this.imageResults_checkbox.UseVisualStyleBackColor = true;
            this.imageResults_checkbox.CheckedChanged += new System.EventHandler(this.imageResults_checkbox_CheckedChanged);
            // 
            // frameResult_Checkbox
            // 
            this.frameResult_Checkbox.AutoSize = true;
            this.frameResult_Checkbox.Location = new System.Drawing.Point(24, 22);
            this.frameResult_Checkbox.Name = "frameResult_Checkbox";
            this.frameResult_Checkbox.Size = new System.Drawing.Size(93, 17);
            this.frameResult_Checkbox.TabIndex = 0;
            this.frameResult_Checkbox.Text = "Frame Results";
            this.frameResult_Checkbox.UseVisualStyleBackColor = true;
            this.frameResult_Checkbox.CheckedChanged += new System.EventHandler(this.frameResult_Checkbox_CheckedChanged);
            // 
            // exportBackgroundWorker
            // 
            this.exportBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.exportBackgroundWorker_DoWork);
            this.exportBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.exportBackgroundWorker_RunWorkerCompleted);
            // 
            // ExportSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 333);
            this.Controls.Add(this.exportableResults_groupbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportSelectionDialog";
            this.Text = "Select Export Results";
            this.exportableResults_groupbox.ResumeLayout(false);
            this.exportableResults_groupbox.PerformLayout();
            this.activePlots_groupbox.ResumeLayout(false);
            this.distribution_groupbox.ResumeLayout(false);
            this.distribution_groupbox.PerformLayout();
            this.scatterplot_groupbox.ResumeLayout(false);
            this.scatterplot_groupbox.PerformLayout();
            this.boxplot_groupbox.ResumeLayout(false);
            this.boxplot_groupbox.PerformLayout();
            this.dataSummary_groupbox.ResumeLayout(false);
            this.dataSummary_groupbox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox exportableResults_groupbox;
        private System.Windows.Forms.GroupBox activePlots_groupbox;
        private System.Windows.Forms.CheckBox boxplotImage_checkbox;
        private System.Windows.Forms.CheckBox boxplotFrame_checkbox;
        private System.Windows.Forms.GroupBox dataSummary_groupbox;
        private System.Windows.Forms.CheckBox imageResults_checkbox;
        private System.Windows.Forms.CheckBox frameResult_Checkbox;
        private System.Windows.Forms.GroupBox boxplot_groupbox;
        private System.Windows.Forms.GroupBox scatterplot_groupbox;
        private System.Windows.Forms.CheckBox scatterImage_checkbox;
        private System.Windows.Forms.CheckBox scatterFrame_checkbox;
        private System.Windows.Forms.GroupBox distribution_groupbox;
        private System.Windows.Forms.CheckBox distributionImage_checkbox;
        private System.Windows.Forms.CheckBox distributionFrame_groupbox;
        private System.Windows.Forms.CheckBox selectAll_checkbox;
        private System.Windows.Forms.Button exportResults_button;
        private System.Windows.Forms.CheckBox cellIntensity_GroupResults;
        private System.Windows.Forms.CheckBox scatterCellResults;
        private System.Windows.Forms.CheckBox cellDist_checkbox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox featureSelection_combobox;
        private System.ComponentModel.BackgroundWorker exportBackgroundWorker;
    }
}
