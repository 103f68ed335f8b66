using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace AntigenDResultMerger
{
    partial class ResultMerger
    {
        private IContainer components;

        private SplitContainer splitContainer1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGridView dataSummary_gridview;
        private SplitContainer splitContainer2;
        private DataGridView files_dataGridView;
        private GroupBox options_groubox;
        private Button removeFile_button;
        private Button addFile_button;
        private Label label3;
        private ComboBox plotSettings_combobox;
        private Chart groupedBubbleChart;
        private DataGridViewTextBoxColumn Group;
        private DataGridViewTextBoxColumn Filename;
        private DataGridViewTextBoxColumn Sample;
        private DataGridViewTextBoxColumn Frame;
        private DataGridViewTextBoxColumn Count;
        private DataGridViewTextBoxColumn CountCells;
        private DataGridViewTextBoxColumn AverageIntensity;
        private DataGridViewTextBoxColumn Median;
        private DataGridViewTextBoxColumn Quantil1;
        private DataGridViewTextBoxColumn Quantil3;
        private DataGridViewTextBoxColumn CellDistanceAll;
        private DataGridViewTextBoxColumn avgDistNearest;
        private DataGridViewTextBoxColumn Density_column;
        private DataGridViewTextBoxColumn avgCell;
        private DataGridViewTextBoxColumn std_cell;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn BulkBack;
        private DataGridViewTextBoxColumn BulkIntRatio;
        private Button startMachineLearning;
        private GroupBox groupBox1;
        private TabPage tabPage3;
        private DataGridViewTextBoxColumn pairNumber_col;
        private DataGridViewTextBoxColumn Area;
        private Button export_button;
        private BackgroundWorker backgroundWorker1;
        private SplitContainer splitContainer3;
        private SplitContainer splitContainer4;
        private Label progress_label;
        private ProgressBar progressbarML;
        private Button downloadSampleFile;
        private HeuristicLabML heuristicLabML1;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultMerger));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            MachineLearningMethods.MLParam mlParam5 = new MachineLearningMethods.MLParam();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.files_dataGridView = new System.Windows.Forms.DataGridView();
            this.pairNumber_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.options_groubox = new System.Windows.Forms.GroupBox();
            this.downloadSampleFile = new System.Windows.Forms.Button();
            this.export_button = new System.Windows.Forms.Button();
            this.startMachineLearning = new System.Windows.Forms.Button();
            this.removeFile_button = new System.Windows.Forms.Button();
            this.addFile_button = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.dataSummary_gridview = new System.Windows.Forms.DataGridView();
            this.Group = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sample = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frame = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CountCells = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AverageIntensity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Median = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantil1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantil3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CellDistanceAll = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avgDistNearest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Density_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avgCell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.std_cell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BulkBack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BulkIntRatio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progress_label = new System.Windows.Forms.Label();
            this.progressbarML = new System.Windows.Forms.ProgressBar();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.plotSettings_combobox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupedBubbleChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.heuristicLabML1 = new AntigenDResultMerger.HeuristicLabML();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.files_dataGridView)).BeginInit();
            this.options_groubox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSummary_gridview)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupedBubbleChart)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1222, 815);
            this.splitContainer1.SplitterDistance = 274;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.options_groubox);
            this.splitContainer2.Size = new System.Drawing.Size(274, 815);
            this.splitContainer2.SplitterDistance = 713;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.files_dataGridView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(274, 713);
            this.groupBox1.TabIndex = 53;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Loaded Input Files";
            // 
            // files_dataGridView
            // 
            this.files_dataGridView.AllowUserToAddRows = false;
            this.files_dataGridView.AllowUserToResizeRows = false;
            this.files_dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.files_dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.files_dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.files_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.files_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pairNumber_col,
            this.Area});
            this.files_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.files_dataGridView.Location = new System.Drawing.Point(3, 16);
            this.files_dataGridView.Name = "files_dataGridView";
            this.files_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.files_dataGridView.Size = new System.Drawing.Size(268, 694);
            this.files_dataGridView.TabIndex = 52;
            // 
            // pairNumber_col
            // 
            this.pairNumber_col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.pairNumber_col.DefaultCellStyle = dataGridViewCellStyle13;
            this.pairNumber_col.HeaderText = "Sample";
            this.pairNumber_col.Name = "pairNumber_col";
            this.pairNumber_col.ReadOnly = true;
            this.pairNumber_col.Width = 73;
            // 
            // Area
            // 
            this.Area.HeaderText = "Area";
            this.Area.Name = "Area";
            // 
            // options_groubox
            // 
            this.options_groubox.Controls.Add(this.downloadSampleFile);
            this.options_groubox.Controls.Add(this.export_button);
            this.options_groubox.Controls.Add(this.startMachineLearning);
            this.options_groubox.Controls.Add(this.removeFile_button);
            this.options_groubox.Controls.Add(this.addFile_button);
            this.options_groubox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.options_groubox.Location = new System.Drawing.Point(0, 0);
            this.options_groubox.Name = "options_groubox";
            this.options_groubox.Size = new System.Drawing.Size(274, 98);
            this.options_groubox.TabIndex = 0;
            this.options_groubox.TabStop = false;
            this.options_groubox.Text = "Configurations";
            // 
            // downloadSampleFile
            // 
            this.downloadSampleFile.Image = ((System.Drawing.Image)(resources.GetObject("downloadSampleFile.Image")));
            this.downloadSampleFile.Location = new System.Drawing.Point(224, 29);
            this.downloadSampleFile.Name = "downloadSampleFile";
            this.downloadSampleFile.Size = new System.Drawing.Size(50, 57);
            this.downloadSampleFile.TabIndex = 12;
            this.downloadSampleFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.downloadSampleFile.UseVisualStyleBackColor = true;
            this.downloadSampleFile.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // export_button
            // 
            this.export_button.Image = ((System.Drawing.Image)(resources.GetObject("export_button.Image")));
            this.export_button.Location = new System.Drawing.Point(168, 29);
            this.export_button.Name = "export_button";
            this.export_button.Size = new System.Drawing.Size(50, 57);
            this.export_button.TabIndex = 11;
            this.export_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.export_button.UseVisualStyleBackColor = true;
            this.export_button.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // startMachineLearning
            // 
            this.startMachineLearning.Image = ((System.Drawing.Image)(resources.GetObject("startMachineLearning.Image")));
            this.startMachineLearning.Location = new System.Drawing.Point(112, 29);
            this.startMachineLearning.Name = "startMachineLearning";
            this.startMachineLearning.Size = new System.Drawing.Size(50, 57);
            this.startMachineLearning.TabIndex = 10;
            this.startMachineLearning.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.startMachineLearning.UseVisualStyleBackColor = true;
            this.startMachineLearning.Click += new System.EventHandler(this.button1_Click);
            // 
            // removeFile_button
            // 
            this.removeFile_button.Image = ((System.Drawing.Image)(resources.GetObject("removeFile_button.Image")));
            this.removeFile_button.Location = new System.Drawing.Point(56, 29);
            this.removeFile_button.Name = "removeFile_button";
            this.removeFile_button.Size = new System.Drawing.Size(50, 57);
            this.removeFile_button.TabIndex = 8;
            this.removeFile_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.removeFile_button.UseVisualStyleBackColor = true;
            this.removeFile_button.Click += new System.EventHandler(this.removeFile_button_Click);
            // 
            // addFile_button
            // 
            this.addFile_button.Image = ((System.Drawing.Image)(resources.GetObject("addFile_button.Image")));
            this.addFile_button.Location = new System.Drawing.Point(1, 29);
            this.addFile_button.Name = "addFile_button";
            this.addFile_button.Size = new System.Drawing.Size(49, 57);
            this.addFile_button.TabIndex = 7;
            this.addFile_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addFile_button.UseVisualStyleBackColor = true;
            this.addFile_button.Click += new System.EventHandler(this.addFile_button_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(944, 815);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(936, 789);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Data Summary";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(3, 3);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.dataSummary_gridview);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.progress_label);
            this.splitContainer4.Panel2.Controls.Add(this.progressbarML);
            this.splitContainer4.Size = new System.Drawing.Size(930, 783);
            this.splitContainer4.SplitterDistance = 688;
            this.splitContainer4.TabIndex = 2;
            // 
            // dataSummary_gridview
            // 
            this.dataSummary_gridview.AllowUserToAddRows = false;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataSummary_gridview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dataSummary_gridview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataSummary_gridview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Group,
            this.Filename,
            this.Sample,
            this.Frame,
            this.Count,
            this.CountCells,
            this.AverageIntensity,
            this.Median,
            this.Quantil1,
            this.Quantil3,
            this.CellDistanceAll,
            this.avgDistNearest,
            this.Density_column,
            this.avgCell,
            this.std_cell,
            this.dataGridViewTextBoxColumn13,
            this.BulkBack,
            this.BulkIntRatio});
            this.dataSummary_gridview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataSummary_gridview.Location = new System.Drawing.Point(0, 0);
            this.dataSummary_gridview.Name = "dataSummary_gridview";
            this.dataSummary_gridview.ReadOnly = true;
            this.dataSummary_gridview.Size = new System.Drawing.Size(930, 688);
            this.dataSummary_gridview.TabIndex = 1;
            // 
            // Group
            // 
            this.Group.HeaderText = "Group";
            this.Group.Name = "Group";
            this.Group.ReadOnly = true;
            // 
            // Filename
            // 
            this.Filename.HeaderText = "Filename";
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            // 
            // Sample
            // 
            this.Sample.HeaderText = "Sample ID";
            this.Sample.Name = "Sample";
            this.Sample.ReadOnly = true;
            // 
            // Frame
            // 
            this.Frame.HeaderText = "Frame Counter";
            this.Frame.Name = "Frame";
            this.Frame.ReadOnly = true;
            // 
            // Count
            // 
            this.Count.HeaderText = "Count Single Molecules";
            this.Count.Name = "Count";
            this.Count.ReadOnly = true;
            // 
            // CountCells
            // 
            this.CountCells.HeaderText = "Count Cells";
            this.CountCells.Name = "CountCells";
            this.CountCells.ReadOnly = true;
            // 
            // AverageIntensity
            // 
            this.AverageIntensity.HeaderText = "Average Intensity";
            this.AverageIntensity.Name = "AverageIntensity";
            this.AverageIntensity.ReadOnly = true;
            // 
            // Median
            // 
            this.Median.HeaderText = "Median";
            this.Median.Name = "Median";
            this.Median.ReadOnly = true;
            // 
            // Quantil1
            // 
            this.Quantil1.HeaderText = "1st Quantil";
            this.Quantil1.Name = "Quantil1";
            this.Quantil1.ReadOnly = true;
            // 
            // Quantil3
            // 
            this.Quantil3.HeaderText = "3rd Quantil";
            this.Quantil3.Name = "Quantil3";
            this.Quantil3.ReadOnly = true;
            // 
            // CellDistanceAll
            // 
            this.CellDistanceAll.HeaderText = "Distance All Average ";
            this.CellDistanceAll.Name = "CellDistanceAll";
            this.CellDistanceAll.ReadOnly = true;
            // 
            // avgDistNearest
            // 
            this.avgDistNearest.HeaderText = "Distance Nearest Average";
            this.avgDistNearest.Name = "avgDistNearest";
            this.avgDistNearest.ReadOnly = true;
            // 
            // Density_column
            // 
            this.Density_column.HeaderText = "Density * 100";
            this.Density_column.Name = "Density_column";
            this.Density_column.ReadOnly = true;
            // 
            // avgCell
            // 
            this.avgCell.HeaderText = "Average Cell Intensity";
            this.avgCell.Name = "avgCell";
            this.avgCell.ReadOnly = true;
            // 
            // std_cell
            // 
            this.std_cell.HeaderText = "Standard Deviation Cell Intensity";
            this.std_cell.Name = "std_cell";
            this.std_cell.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "Bulk Intensity";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // BulkBack
            // 
            this.BulkBack.HeaderText = "Bulk Background Intensity";
            this.BulkBack.Name = "BulkBack";
            this.BulkBack.ReadOnly = true;
            // 
            // BulkIntRatio
            // 
            this.BulkIntRatio.HeaderText = "Bulk Intensity Ratio";
            this.BulkIntRatio.Name = "BulkIntRatio";
            this.BulkIntRatio.ReadOnly = true;
            // 
            // progress_label
            // 
            this.progress_label.AutoSize = true;
            this.progress_label.Location = new System.Drawing.Point(12, 17);
            this.progress_label.Name = "progress_label";
            this.progress_label.Size = new System.Drawing.Size(0, 13);
            this.progress_label.TabIndex = 1;
            // 
            // progressbarML
            // 
            this.progressbarML.Location = new System.Drawing.Point(15, 46);
            this.progressbarML.Name = "progressbarML";
            this.progressbarML.Size = new System.Drawing.Size(910, 23);
            this.progressbarML.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(936, 789);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Charting";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(3, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.plotSettings_combobox);
            this.splitContainer3.Panel1.Controls.Add(this.label3);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.groupedBubbleChart);
            this.splitContainer3.Size = new System.Drawing.Size(930, 783);
            this.splitContainer3.SplitterDistance = 42;
            this.splitContainer3.TabIndex = 11;
            // 
            // plotSettings_combobox
            // 
            this.plotSettings_combobox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.plotSettings_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plotSettings_combobox.FormattingEnabled = true;
            this.plotSettings_combobox.Items.AddRange(new object[] {
            "# Cells",
            "# Molecules",
            "Bulk Intensity Background",
            "Bulk Intensity",
            "Bulk Intensity Ratio",
            "Average Cell Intensity",
            "Average Cell Intensity Std",
            "Density",
            "Average Distance Complete",
            "Average Distance Nearest",
            "Average Intensity",
            "Median",
            "1st Quantil",
            "3rd Quantil",
            "Sum Intensities"});
            this.plotSettings_combobox.Location = new System.Drawing.Point(714, 9);
            this.plotSettings_combobox.Name = "plotSettings_combobox";
            this.plotSettings_combobox.Size = new System.Drawing.Size(196, 21);
            this.plotSettings_combobox.TabIndex = 9;
            this.plotSettings_combobox.SelectedIndexChanged += new System.EventHandler(this.plotSettings_combobox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(662, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Feature:";
            // 
            // groupedBubbleChart
            // 
            chartArea2.AxisY.Title = "Intensities";
            chartArea2.Name = "ChartArea1";
            this.groupedBubbleChart.ChartAreas.Add(chartArea2);
            this.groupedBubbleChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupedBubbleChart.Location = new System.Drawing.Point(0, 0);
            this.groupedBubbleChart.Name = "groupedBubbleChart";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bubble;
            series2.Name = "Series1";
            series2.YValuesPerPoint = 2;
            this.groupedBubbleChart.Series.Add(series2);
            this.groupedBubbleChart.Size = new System.Drawing.Size(930, 737);
            this.groupedBubbleChart.TabIndex = 8;
            this.groupedBubbleChart.Text = "chart1";
            title2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            title2.Name = "Cell Intensities";
            title2.Text = "Cell Intensities";
            this.groupedBubbleChart.Titles.Add(title2);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.heuristicLabML1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(936, 789);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Machine Learning";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // heuristicLabML1
            // 
            this.heuristicLabML1.checkedFeatures = null;
            this.heuristicLabML1.classLabel = null;
            this.heuristicLabML1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.heuristicLabML1.Location = new System.Drawing.Point(0, 0);
            this.heuristicLabML1.Name = "heuristicLabML1";
            mlParam5.batchruns = 1;
            mlParam5.costSVM = 1;
            mlParam5.crossOverGP = "SubtreeSwappingCrossover";
            mlParam5.decayNN = 1D;
            mlParam5.degreeSVM = 3;
            mlParam5.elites = 1;
            mlParam5.foldsCV = 10;
            mlParam5.gammaSVM = 1;
            mlParam5.GPchecked = true;
            mlParam5.hiddenLayersNN = 1;
            mlParam5.k = 3;
            mlParam5.kernelTypeSVM = "RBF";
            mlParam5.LRchecked = true;
            mlParam5.maxGenerationsGP = 1000;
            mlParam5.maximumTreeLength = 40;
            mlParam5.mRF = 0.5D;
            mlParam5.mutationProbabilityGP = 5;
            mlParam5.mutatorGP = "MultiSymbolicExpressionTreeManipulator";
            mlParam5.NNchecked = true;
            mlParam5.NNechecked = true;
            mlParam5.nodesInFirstHiddenLayerNN = 10;
            mlParam5.numberOfTreesRF = 50;
            mlParam5.nuSVM = 0.1D;
            mlParam5.path = "";
            mlParam5.populationSizeGP = 100;
            mlParam5.RFchecked = true;
            mlParam5.rRF = 0.3D;
            mlParam5.saveToDefault = false;
            mlParam5.seedGP = 0;
            mlParam5.seedRF = 0;
            mlParam5.selectorGP = "ProportionalSelector";
            mlParam5.setSeedRandomlyGP = true;
            mlParam5.setSeedRandomlyRF = true;
            mlParam5.SVMchecked = true;
            mlParam5.svmTypeSVM = "NU_SVC";
            mlParam5.testPartition = 30;
            mlParam5.trainingPartition = 70;
            this.heuristicLabML1.param = mlParam5;
            this.heuristicLabML1.Size = new System.Drawing.Size(936, 789);
            this.heuristicLabML1.TabIndex = 0;
            // 
            // ResultMerger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1222, 815);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ResultMerger";
            this.Text = "Antigen D Result Merger";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.files_dataGridView)).EndInit();
            this.options_groubox.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSummary_gridview)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupedBubbleChart)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
