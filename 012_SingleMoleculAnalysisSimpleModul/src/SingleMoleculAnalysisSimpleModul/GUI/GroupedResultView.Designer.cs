namespace SingleMoleculAnalysisSimpleModul.GUI
{
    partial class GroupedResultView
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
            this.results_tabControl = new System.Windows.Forms.TabControl();
            this.frame_tabPage = new System.Windows.Forms.TabPage();
            this.frame_dataGridView = new System.Windows.Forms.DataGridView();
            this.frame_label = new System.Windows.Forms.Label();
            this.image_tabPage = new System.Windows.Forms.TabPage();
            this.image_dataGridView = new System.Windows.Forms.DataGridView();
            this.image_label = new System.Windows.Forms.Label();
            this.boxplot_tabPage = new System.Windows.Forms.TabPage();
            this.boxplot_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.distribution_tabPage = new System.Windows.Forms.TabPage();
            this.distribution_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.scatter_tabPage = new System.Windows.Forms.TabPage();
            this.scatter_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.scatter_panel = new System.Windows.Forms.Panel();
            this.feature_combobox = new System.Windows.Forms.ComboBox();
            this.scatter_trackbar = new System.Windows.Forms.TrackBar();
            this.export_panel = new System.Windows.Forms.Panel();
            this.numeric_checkbox = new System.Windows.Forms.CheckBox();
            this.export_button = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.frame_dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image_dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribution_chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatter_chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatter_trackbar)).BeginInit();
            this.SuspendLayout();
            // 
            // results_tabControl
            // 
            this.results_tabControl.Controls.Add(this.frame_tabPage);
            this.results_tabControl.Controls.Add(this.image_tabPage);
            this.results_tabControl.Controls.Add(this.boxplot_tabPage);
            this.results_tabControl.Controls.Add(this.distribution_tabPage);
            this.results_tabControl.Controls.Add(this.scatter_tabPage);
            this.results_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // frame_tabPage
            // 
            this.frame_tabPage.Controls.Add(this.frame_dataGridView);
            this.frame_tabPage.Controls.Add(this.frame_label);
            this.frame_tabPage.Text = "Frame Results";
            // 
            // frame_dataGridView
            // 
            this.frame_dataGridView.AllowUserToAddRows = false;
            this.frame_dataGridView.AllowUserToDeleteRows = false;
            this.frame_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frame_dataGridView.ReadOnly = true;
            // 
            // frame_label
            // 
            this.frame_label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.frame_label.Size = new System.Drawing.Size(600, 20);
            // 
            // image_tabPage
            // 
            this.image_tabPage.Controls.Add(this.image_dataGridView);
            this.image_tabPage.Controls.Add(this.image_label);
            this.image_tabPage.Text = "Image Results";
            // 
            // image_dataGridView
            // 
            this.image_dataGridView.AllowUserToAddRows = false;
            this.image_dataGridView.AllowUserToDeleteRows = false;
            this.image_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.image_dataGridView.ReadOnly = true;
            // 
            // image_label
            // 
            this.image_label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.image_label.Size = new System.Drawing.Size(600, 20);
            // 
            // boxplot_tabPage
            // 
            this.boxplot_tabPage.Controls.Add(this.boxplot_chart);
            this.boxplot_tabPage.Text = "Boxplot";
            this.boxplot_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // distribution_tabPage
            // 
            this.distribution_tabPage.Controls.Add(this.distribution_chart);
            this.distribution_tabPage.Text = "Distribution";
            this.distribution_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // scatter_tabPage
            // 
            this.scatter_tabPage.Controls.Add(this.scatter_chart);
            this.scatter_tabPage.Controls.Add(this.scatter_panel);
            this.scatter_tabPage.Text = "Scatter Plot";
            this.scatter_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // scatter_panel
            // 
            this.scatter_panel.Controls.Add(this.feature_combobox);
            this.scatter_panel.Controls.Add(this.scatter_trackbar);
            this.scatter_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.scatter_panel.Size = new System.Drawing.Size(600, 45);
            // 
            // feature_combobox
            // 
            this.feature_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.feature_combobox.Items.AddRange(new object[] {
            "Cell Intensity",
            "Density",
            "Distance Complete",
            "Distance Nearest"});
            this.feature_combobox.Location = new System.Drawing.Point(6, 10);
            this.feature_combobox.Size = new System.Drawing.Size(150, 21);
            this.feature_combobox.SelectedIndexChanged += new System.EventHandler(this.feature_combobox_SelectedIndexChanged);
            // 
            // scatter_trackbar
            // 
            this.scatter_trackbar.Location = new System.Drawing.Point(170, 3);
            this.scatter_trackbar.Minimum = 1;
            this.scatter_trackbar.Size = new System.Drawing.Size(200, 45);
            this.scatter_trackbar.Value = 1;
            this.scatter_trackbar.Scroll += new System.EventHandler(this.scatter_trackbar_Scroll);
            // 
            // export_panel
            // 
            this.export_panel.Controls.Add(this.numeric_checkbox);
            this.export_panel.Controls.Add(this.export_button);
            this.export_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.export_panel.Size = new System.Drawing.Size(600, 36);
            // 
            // numeric_checkbox
            // 
            this.numeric_checkbox.Location = new System.Drawing.Point(6, 8);
            this.numeric_checkbox.Size = new System.Drawing.Size(180, 20);
            this.numeric_checkbox.Text = "Numeric group names";
            // 
            // export_button
            // 
            this.export_button.Location = new System.Drawing.Point(200, 5);
            this.export_button.Size = new System.Drawing.Size(100, 26);
            this.export_button.Text = "Export...";
            this.export_button.Click += new System.EventHandler(this.export_button_Click);
            // 
            // GroupedResultView
            // 
            this.Controls.Add(this.results_tabControl);
            this.Controls.Add(this.export_panel);
            this.Name = "GroupedResultView";
            this.Size = new System.Drawing.Size(600, 500);
            ((System.ComponentModel.ISupportInitialize)(this.frame_dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image_dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribution_chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatter_chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatter_trackbar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl results_tabControl;
        private System.Windows.Forms.TabPage frame_tabPage;
        private System.Windows.Forms.DataGridView frame_dataGridView;
        private System.Windows.Forms.Label frame_label;
        private System.Windows.Forms.TabPage image_tabPage;
        private System.Windows.Forms.DataGridView image_dataGridView;
        private System.Windows.Forms.Label image_label;
        private System.Windows.Forms.TabPage boxplot_tabPage;
        private System.Windows.Forms.DataVisualization.Charting.Chart boxplot_chart;
        private System.Windows.Forms.TabPage distribution_tabPage;
        private System.Windows.Forms.DataVisualization.Charting.Chart distribution_chart;
        private System.Windows.Forms.TabPage scatter_tabPage;
        private System.Windows.Forms.DataVisualization.Charting.Chart scatter_chart;
        private System.Windows.Forms.Panel scatter_panel;
        private System.Windows.Forms.ComboBox feature_combobox;
        private System.Windows.Forms.TrackBar scatter_trackbar;
        private System.Windows.Forms.Panel export_panel;
        private System.Windows.Forms.CheckBox numeric_checkbox;
        private System.Windows.Forms.Button export_button;
    }
}
