namespace SingleMoleculAnalysisSimpleModul.Snake_Active_Contour
{
    partial class Analysis_Control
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Analysis_Control));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title5 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.overview_tabcontainer = new System.Windows.Forms.TabControl();
            this.analyses_tabpage = new System.Windows.Forms.TabPage();
            this.SingleMoleculeAnalysis_tabControl = new System.Windows.Forms.TabControl();
            this.rawData_tabpage = new System.Windows.Forms.TabPage();
            this.rawData_Splitcontainer = new System.Windows.Forms.SplitContainer();
            this.selectedImageBox = new System.Windows.Forms.PictureBox();
            this.image_scrollbar = new System.Windows.Forms.HScrollBar();
            this.whitelight_tab = new System.Windows.Forms.TabPage();
            this.options_split = new System.Windows.Forms.SplitContainer();
            this.celldetection_groupbox = new System.Windows.Forms.GroupBox();
            this.whitelight_picturebox = new System.Windows.Forms.PictureBox();
            this.cellDetection_split = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.detectionparam_groupbox = new System.Windows.Forms.GroupBox();
            this.cellDetection_button = new System.Windows.Forms.Button();
            this.detectedCells_label = new System.Windows.Forms.Label();
            this.detectedCells_textbox = new System.Windows.Forms.TextBox();
            this.showCells_checkbox = new System.Windows.Forms.CheckBox();
            this.cell_listbox = new System.Windows.Forms.ListBox();
            this.delete = new System.Windows.Forms.Button();
            this.cellRefinement_groupbox = new System.Windows.Forms.GroupBox();
            this.clear_button = new System.Windows.Forms.Button();
            this.delete_checkbox = new System.Windows.Forms.CheckBox();
            this.addcell_checkbox = new System.Windows.Forms.CheckBox();
            this.detection_tabPage = new System.Windows.Forms.TabPage();
            this.singleMolPicture_splitContainer = new System.Windows.Forms.SplitContainer();
            this.parameter_groupbox = new System.Windows.Forms.GroupBox();
            this.singleMol_detected_split = new System.Windows.Forms.SplitContainer();
            this.detectedMol_groupbox = new System.Windows.Forms.GroupBox();
            this.molecules_dataGridView = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Xcolumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Y_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Intensity_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.option_groupbox = new System.Windows.Forms.GroupBox();
            this.removeCheckbox = new System.Windows.Forms.CheckBox();
            this.threshold_label = new System.Windows.Forms.Label();
            this.startDetection_button = new System.Windows.Forms.Button();
            this.exportResults_button = new System.Windows.Forms.Button();
            this.threshold_trackbar = new System.Windows.Forms.TrackBar();
            this.showMolecules = new System.Windows.Forms.CheckBox();
            this.selectedThreshold_label = new System.Windows.Forms.Label();
            this.singleMol_splitContainer = new System.Windows.Forms.SplitContainer();
            this.flurophor_groupbox = new System.Windows.Forms.GroupBox();
            this.binaryPicturebox = new System.Windows.Forms.PictureBox();
            this.singleMol_scrollbar = new System.Windows.Forms.HScrollBar();
            this.detection_imagelist = new System.Windows.Forms.ImageList(this.components);
            this.result_tabpage = new System.Windows.Forms.TabPage();
            this.result_tabcontrol = new System.Windows.Forms.TabControl();
            this.singleResult_tabpage = new System.Windows.Forms.TabPage();
            this.singleResults2_split = new System.Windows.Forms.SplitContainer();
            this.singleResult_splitContainer = new System.Windows.Forms.SplitContainer();
            this.singleResults_split = new System.Windows.Forms.SplitContainer();
            this.cellResult_groupbox = new System.Windows.Forms.GroupBox();
            this.result_Gridview = new System.Windows.Forms.DataGridView();
            this.intensityResult_groupbox = new System.Windows.Forms.GroupBox();
            this.singleResultsCharting_splitContainer = new System.Windows.Forms.SplitContainer();
            this.intensity_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.boxplot_current = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.single_Results_split = new System.Windows.Forms.SplitContainer();
            this.detectedCell_Groupbox = new System.Windows.Forms.GroupBox();
            this.cell_picturebox = new System.Windows.Forms.PictureBox();
            this.detectedMolecules_Groupbox = new System.Windows.Forms.GroupBox();
            this.molecules_picturebox = new System.Windows.Forms.PictureBox();
            this.frame_label = new System.Windows.Forms.Label();
            this.singleResults_scrollbar = new System.Windows.Forms.HScrollBar();
            this.overallResult_tabpage = new System.Windows.Forms.TabPage();
            this.overallResults_Splitcontainer = new System.Windows.Forms.SplitContainer();
            this.statistics = new System.Windows.Forms.GroupBox();
            this.overallResults_Statistics_split = new System.Windows.Forms.SplitContainer();
            this.cell_gridview = new System.Windows.Forms.DataGridView();
            this.statisticsGroupbox_overall = new System.Windows.Forms.GroupBox();
            this.statistics_split = new System.Windows.Forms.SplitContainer();
            this.bubble_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.overallResult_groupbox2 = new System.Windows.Forms.GroupBox();
            this.intensity_Gridview = new System.Windows.Forms.DataGridView();
            this.value_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.distributiongroupbox = new System.Windows.Forms.GroupBox();
            this.overallResult_chart_splitContainer = new System.Windows.Forms.SplitContainer();
            this.intensity_chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.boxplot_overall = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.resulttabpage_imagelist = new System.Windows.Forms.ImageList(this.components);
            this.result_imagelist = new System.Windows.Forms.ImageList(this.components);
            this.int_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.count_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Std_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.overview_tabcontainer.SuspendLayout();
            this.analyses_tabpage.SuspendLayout();
            this.SingleMoleculeAnalysis_tabControl.SuspendLayout();
            this.rawData_tabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rawData_Splitcontainer)).BeginInit();
            this.rawData_Splitcontainer.Panel1.SuspendLayout();
            this.rawData_Splitcontainer.Panel2.SuspendLayout();
            this.rawData_Splitcontainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedImageBox)).BeginInit();
            this.whitelight_tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.options_split)).BeginInit();
            this.options_split.Panel1.SuspendLayout();
            this.options_split.Panel2.SuspendLayout();
            this.options_split.SuspendLayout();
            this.celldetection_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.whitelight_picturebox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cellDetection_split)).BeginInit();
            this.cellDetection_split.Panel1.SuspendLayout();
            this.cellDetection_split.Panel2.SuspendLayout();
            this.cellDetection_split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.detectionparam_groupbox.SuspendLayout();
            this.cellRefinement_groupbox.SuspendLayout();
            this.detection_tabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleMolPicture_splitContainer)).BeginInit();
            this.singleMolPicture_splitContainer.Panel1.SuspendLayout();
            this.singleMolPicture_splitContainer.Panel2.SuspendLayout();
            this.singleMolPicture_splitContainer.SuspendLayout();
            this.parameter_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleMol_detected_split)).BeginInit();
            this.singleMol_detected_split.Panel1.SuspendLayout();
            this.singleMol_detected_split.Panel2.SuspendLayout();
            this.singleMol_detected_split.SuspendLayout();
            this.detectedMol_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.molecules_dataGridView)).BeginInit();
            this.option_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threshold_trackbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleMol_splitContainer)).BeginInit();
            this.singleMol_splitContainer.Panel1.SuspendLayout();
            this.singleMol_splitContainer.Panel2.SuspendLayout();
            this.singleMol_splitContainer.SuspendLayout();
            this.flurophor_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryPicturebox)).BeginInit();
            this.result_tabpage.SuspendLayout();
            this.result_tabcontrol.SuspendLayout();
            this.singleResult_tabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleResults2_split)).BeginInit();
            this.singleResults2_split.Panel1.SuspendLayout();
            this.singleResults2_split.Panel2.SuspendLayout();
            this.singleResults2_split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleResult_splitContainer)).BeginInit();
            this.singleResult_splitContainer.Panel1.SuspendLayout();
            this.singleResult_splitContainer.Panel2.SuspendLayout();
            this.singleResult_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleResults_split)).BeginInit();
            this.singleResults_split.Panel1.SuspendLayout();
            this.singleResults_split.Panel2.SuspendLayout();
            this.singleResults_split.SuspendLayout();
            this.cellResult_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.result_Gridview)).BeginInit();
            this.intensityResult_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleResultsCharting_splitContainer)).BeginInit();
            this.singleResultsCharting_splitContainer.Panel1.SuspendLayout();
            this.singleResultsCharting_splitContainer.Panel2.SuspendLayout();
            this.singleResultsCharting_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intensity_chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_current)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.single_Results_split)).BeginInit();
            this.single_Results_split.Panel1.SuspendLayout();
            this.single_Results_split.Panel2.SuspendLayout();
            this.single_Results_split.SuspendLayout();
            this.detectedCell_Groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cell_picturebox)).BeginInit();
            this.detectedMolecules_Groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.molecules_picturebox)).BeginInit();
            this.overallResult_tabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overallResults_Splitcontainer)).BeginInit();
            this.overallResults_Splitcontainer.Panel1.SuspendLayout();
            this.overallResults_Splitcontainer.Panel2.SuspendLayout();
            this.overallResults_Splitcontainer.SuspendLayout();
            this.statistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overallResults_Statistics_split)).BeginInit();
            this.overallResults_Statistics_split.Panel1.SuspendLayout();
            this.overallResults_Statistics_split.Panel2.SuspendLayout();
            this.overallResults_Statistics_split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cell_gridview)).BeginInit();
            this.statisticsGroupbox_overall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statistics_split)).BeginInit();
            this.statistics_split.Panel1.SuspendLayout();
            this.statistics_split.Panel2.SuspendLayout();
            this.statistics_split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bubble_chart)).BeginInit();
            this.overallResult_groupbox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intensity_Gridview)).BeginInit();
            this.distributiongroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overallResult_chart_splitContainer)).BeginInit();
            this.overallResult_chart_splitContainer.Panel1.SuspendLayout();
            this.overallResult_chart_splitContainer.Panel2.SuspendLayout();
            this.overallResult_chart_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intensity_chart2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_overall)).BeginInit();
            this.SuspendLayout();
            // 
            // overview_tabcontainer
            // 
            this.overview_tabcontainer.Controls.Add(this.analyses_tabpage);
            this.overview_tabcontainer.Controls.Add(this.result_tabpage);
            this.overview_tabcontainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overview_tabcontainer.ImageList = this.result_imagelist;
            this.overview_tabcontainer.Location = new System.Drawing.Point(0, 0);
            this.overview_tabcontainer.Name = "overview_tabcontainer";
            this.overview_tabcontainer.SelectedIndex = 0;
            this.overview_tabcontainer.Size = new System.Drawing.Size(1180, 619);
            this.overview_tabcontainer.TabIndex = 10;
            // 
            // analyses_tabpage
            // 
            this.analyses_tabpage.Controls.Add(this.SingleMoleculeAnalysis_tabControl);
            this.analyses_tabpage.ImageIndex = 0;
            this.analyses_tabpage.Location = new System.Drawing.Point(4, 23);
            this.analyses_tabpage.Name = "analyses_tabpage";
            this.analyses_tabpage.Padding = new System.Windows.Forms.Padding(3);
            this.analyses_tabpage.Size = new System.Drawing.Size(1172, 592);
            this.analyses_tabpage.TabIndex = 0;
            this.analyses_tabpage.Text = "Analyses";
            this.analyses_tabpage.UseVisualStyleBackColor = true;
            // 
            // SingleMoleculeAnalysis_tabControl
            // 
            this.SingleMoleculeAnalysis_tabControl.Controls.Add(this.rawData_tabpage);
            this.SingleMoleculeAnalysis_tabControl.Controls.Add(this.whitelight_tab);
            this.SingleMoleculeAnalysis_tabControl.Controls.Add(this.detection_tabPage);
            this.SingleMoleculeAnalysis_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SingleMoleculeAnalysis_tabControl.ImageList = this.detection_imagelist;
            this.SingleMoleculeAnalysis_tabControl.Location = new System.Drawing.Point(3, 3);
            this.SingleMoleculeAnalysis_tabControl.Name = "SingleMoleculeAnalysis_tabControl";
            this.SingleMoleculeAnalysis_tabControl.SelectedIndex = 0;
            this.SingleMoleculeAnalysis_tabControl.Size = new System.Drawing.Size(1166, 586);
            this.SingleMoleculeAnalysis_tabControl.TabIndex = 8;
            // 
            // rawData_tabpage
            // 
            this.rawData_tabpage.Controls.Add(this.rawData_Splitcontainer);
            this.rawData_tabpage.ImageIndex = 0;
            this.rawData_tabpage.Location = new System.Drawing.Point(4, 23);
            this.rawData_tabpage.Name = "rawData_tabpage";
            this.rawData_tabpage.Padding = new System.Windows.Forms.Padding(3);
            this.rawData_tabpage.Size = new System.Drawing.Size(1158, 559);
            this.rawData_tabpage.TabIndex = 0;
            this.rawData_tabpage.Text = "Raw Data";
            this.rawData_tabpage.UseVisualStyleBackColor = true;
            // 
            // rawData_Splitcontainer
            // 
            this.rawData_Splitcontainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rawData_Splitcontainer.Location = new System.Drawing.Point(3, 3);
            this.rawData_Splitcontainer.Name = "rawData_Splitcontainer";
            this.rawData_Splitcontainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.rawData_Splitcontainer.Panel1.Controls.Add(this.selectedImageBox);
            this.rawData_Splitcontainer.Panel2.Controls.Add(this.image_scrollbar);
            this.rawData_Splitcontainer.Size = new System.Drawing.Size(1152, 553);
            this.rawData_Splitcontainer.SplitterDistance = 506;
            this.rawData_Splitcontainer.TabIndex = 9;
            // 
            // selectedImageBox
            // 
            this.selectedImageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedImageBox.Location = new System.Drawing.Point(0, 0);
            this.selectedImageBox.Name = "selectedImageBox";
            this.selectedImageBox.Size = new System.Drawing.Size(1152, 506);
            this.selectedImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.selectedImageBox.TabIndex = 5;
            this.selectedImageBox.TabStop = false;
            // 
            // image_scrollbar
            // 
            this.image_scrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.image_scrollbar.LargeChange = 1;
            this.image_scrollbar.Location = new System.Drawing.Point(3, 14);
            this.image_scrollbar.Name = "image_scrollbar";
            this.image_scrollbar.Size = new System.Drawing.Size(1149, 25);
            this.image_scrollbar.TabIndex = 8;
            this.image_scrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.image_scrollbar_Scroll);
            // 
            // whitelight_tab
            // 
            this.whitelight_tab.Controls.Add(this.options_split);
            this.whitelight_tab.ImageIndex = 2;
            this.whitelight_tab.Location = new System.Drawing.Point(4, 23);
            this.whitelight_tab.Name = "whitelight_tab";
            this.whitelight_tab.Size = new System.Drawing.Size(1158, 559);
            this.whitelight_tab.TabIndex = 2;
            this.whitelight_tab.Text = "Cell Detection";
            this.whitelight_tab.UseVisualStyleBackColor = true;
            // 
            // options_split
            // 
            this.options_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.options_split.IsSplitterFixed = true;
            this.options_split.Location = new System.Drawing.Point(0, 0);
            this.options_split.Name = "options_split";
            this.options_split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.options_split.Panel1.Controls.Add(this.celldetection_groupbox);
            this.options_split.Panel2.Controls.Add(this.cellDetection_split);
            this.options_split.Size = new System.Drawing.Size(1158, 559);
            this.options_split.SplitterDistance = 483;
            this.options_split.TabIndex = 1;
            // 
            // celldetection_groupbox
            // 
            this.celldetection_groupbox.Controls.Add(this.whitelight_picturebox);
            this.celldetection_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.celldetection_groupbox.Location = new System.Drawing.Point(0, 0);
            this.celldetection_groupbox.Name = "celldetection_groupbox";
            this.celldetection_groupbox.Size = new System.Drawing.Size(1158, 483);
            this.celldetection_groupbox.TabIndex = 2;
            this.celldetection_groupbox.TabStop = false;
            this.celldetection_groupbox.Text = "Image for Cell Detection";
            // 
            // whitelight_picturebox
            // 
            this.whitelight_picturebox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.whitelight_picturebox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.whitelight_picturebox.Location = new System.Drawing.Point(3, 16);
            this.whitelight_picturebox.Name = "whitelight_picturebox";
            this.whitelight_picturebox.Size = new System.Drawing.Size(1152, 464);
            this.whitelight_picturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.whitelight_picturebox.TabIndex = 1;
            this.whitelight_picturebox.TabStop = false;
            this.whitelight_picturebox.Click += new System.EventHandler(this.whitelight_picturebox_Click);
            this.whitelight_picturebox.DoubleClick += new System.EventHandler(this.whitelight_picturebox_DoubleClick);
            this.whitelight_picturebox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.whitelight_picturebox_MouseDown);
            // 
            // cellDetection_split
            // 
            this.cellDetection_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cellDetection_split.Location = new System.Drawing.Point(0, 0);
            this.cellDetection_split.Name = "cellDetection_split";
            this.cellDetection_split.Panel1.Controls.Add(this.splitContainer1);
            this.cellDetection_split.Panel2.Controls.Add(this.delete);
            this.cellDetection_split.Panel2.Controls.Add(this.cellRefinement_groupbox);
            this.cellDetection_split.Size = new System.Drawing.Size(1158, 72);
            this.cellDetection_split.SplitterDistance = 556;
            this.cellDetection_split.TabIndex = 22;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.detectionparam_groupbox);
            this.splitContainer1.Panel2.Controls.Add(this.cell_listbox);
            this.splitContainer1.Size = new System.Drawing.Size(556, 72);
            this.splitContainer1.SplitterDistance = 302;
            this.splitContainer1.TabIndex = 0;
            // 
            // detectionparam_groupbox
            // 
            this.detectionparam_groupbox.Controls.Add(this.cellDetection_button);
            this.detectionparam_groupbox.Controls.Add(this.detectedCells_label);
            this.detectionparam_groupbox.Controls.Add(this.detectedCells_textbox);
            this.detectionparam_groupbox.Controls.Add(this.showCells_checkbox);
            this.detectionparam_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detectionparam_groupbox.Location = new System.Drawing.Point(0, 0);
            this.detectionparam_groupbox.Name = "detectionparam_groupbox";
            this.detectionparam_groupbox.Size = new System.Drawing.Size(302, 72);
            this.detectionparam_groupbox.TabIndex = 21;
            this.detectionparam_groupbox.TabStop = false;
            this.detectionparam_groupbox.Text = "Detection Parameter";
            // 
            // cellDetection_button
            // 
            this.cellDetection_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cellDetection_button.Image = ((System.Drawing.Image)(resources.GetObject("cellDetection_button.Image")));
            this.cellDetection_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cellDetection_button.Location = new System.Drawing.Point(199, 29);
            this.cellDetection_button.Name = "cellDetection_button";
            this.cellDetection_button.Size = new System.Drawing.Size(97, 37);
            this.cellDetection_button.TabIndex = 8;
            this.cellDetection_button.Text = "    Detect Cells";
            this.cellDetection_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cellDetection_button.UseVisualStyleBackColor = true;
            this.cellDetection_button.Click += new System.EventHandler(this.cellDetection_button_Click);
            // 
            // detectedCells_label
            // 
            this.detectedCells_label.AutoSize = true;
            this.detectedCells_label.Location = new System.Drawing.Point(14, 26);
            this.detectedCells_label.Name = "detectedCells_label";
            this.detectedCells_label.Size = new System.Drawing.Size(79, 13);
            this.detectedCells_label.TabIndex = 2;
            this.detectedCells_label.Text = "Detected Cells:";
            // 
            // detectedCells_textbox
            // 
            this.detectedCells_textbox.Location = new System.Drawing.Point(99, 19);
            this.detectedCells_textbox.Name = "detectedCells_textbox";
            this.detectedCells_textbox.ReadOnly = true;
            this.detectedCells_textbox.Size = new System.Drawing.Size(86, 20);
            this.detectedCells_textbox.TabIndex = 3;
            this.detectedCells_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // showCells_checkbox
            // 
            this.showCells_checkbox.AutoSize = true;
            this.showCells_checkbox.Checked = true;
            this.showCells_checkbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showCells_checkbox.Location = new System.Drawing.Point(17, 52);
            this.showCells_checkbox.Name = "showCells_checkbox";
            this.showCells_checkbox.Size = new System.Drawing.Size(125, 17);
            this.showCells_checkbox.TabIndex = 7;
            this.showCells_checkbox.Text = "Show Detected Cells";
            this.showCells_checkbox.UseVisualStyleBackColor = true;
            this.showCells_checkbox.Click += new System.EventHandler(this.showCells_checkbox_CheckedChanged);
            // 
            // cell_listbox
            // 
            this.cell_listbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cell_listbox.FormattingEnabled = true;
            this.cell_listbox.Location = new System.Drawing.Point(0, 0);
            this.cell_listbox.MultiColumn = true;
            this.cell_listbox.Name = "cell_listbox";
            this.cell_listbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.cell_listbox.Size = new System.Drawing.Size(250, 72);
            this.cell_listbox.TabIndex = 0;
            // 
            // delete
            // 
            this.delete.Location = new System.Drawing.Point(44, 26);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(75, 23);
            this.delete.TabIndex = 15;
            this.delete.Text = "Delete";
            this.delete.UseVisualStyleBackColor = true;
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // cellRefinement_groupbox
            // 
            this.cellRefinement_groupbox.Controls.Add(this.clear_button);
            this.cellRefinement_groupbox.Controls.Add(this.delete_checkbox);
            this.cellRefinement_groupbox.Controls.Add(this.addcell_checkbox);
            this.cellRefinement_groupbox.Location = new System.Drawing.Point(162, 0);
            this.cellRefinement_groupbox.Name = "cellRefinement_groupbox";
            this.cellRefinement_groupbox.Size = new System.Drawing.Size(436, 72);
            this.cellRefinement_groupbox.TabIndex = 14;
            this.cellRefinement_groupbox.TabStop = false;
            this.cellRefinement_groupbox.Text = "Cell Refinement Options";
            // 
            // clear_button
            // 
            this.clear_button.Image = ((System.Drawing.Image)(resources.GetObject("clear_button.Image")));
            this.clear_button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.clear_button.Location = new System.Drawing.Point(298, 26);
            this.clear_button.Name = "clear_button";
            this.clear_button.Size = new System.Drawing.Size(86, 23);
            this.clear_button.TabIndex = 17;
            this.clear_button.Text = "Clear Points";
            this.clear_button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.clear_button.UseVisualStyleBackColor = true;
            this.clear_button.Click += new System.EventHandler(this.clear_button_Click);
            // 
            // delete_checkbox
            // 
            this.delete_checkbox.Appearance = System.Windows.Forms.Appearance.Button;
            this.delete_checkbox.AutoSize = true;
            this.delete_checkbox.Image = ((System.Drawing.Image)(resources.GetObject("delete_checkbox.Image")));
            this.delete_checkbox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.delete_checkbox.Location = new System.Drawing.Point(206, 26);
            this.delete_checkbox.Name = "delete_checkbox";
            this.delete_checkbox.Size = new System.Drawing.Size(86, 23);
            this.delete_checkbox.TabIndex = 22;
            this.delete_checkbox.Text = "Delete Cell      ";
            this.delete_checkbox.UseVisualStyleBackColor = true;
            this.delete_checkbox.Click += new System.EventHandler(this.delete_checkbox_CheckedChanged);
            // 
            // addcell_checkbox
            // 
            this.addcell_checkbox.Appearance = System.Windows.Forms.Appearance.Button;
            this.addcell_checkbox.AutoSize = true;
            this.addcell_checkbox.Image = ((System.Drawing.Image)(resources.GetObject("addcell_checkbox.Image")));
            this.addcell_checkbox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addcell_checkbox.Location = new System.Drawing.Point(109, 26);
            this.addcell_checkbox.Name = "addcell_checkbox";
            this.addcell_checkbox.Size = new System.Drawing.Size(86, 23);
            this.addcell_checkbox.TabIndex = 21;
            this.addcell_checkbox.Text = "Add Cell          ";
            this.addcell_checkbox.UseVisualStyleBackColor = true;
            this.addcell_checkbox.Click += new System.EventHandler(this.addcell_checkbox_CheckedChanged);
            // 
            // detection_tabPage
            // 
            this.detection_tabPage.Controls.Add(this.singleMolPicture_splitContainer);
            this.detection_tabPage.ImageIndex = 1;
            this.detection_tabPage.Location = new System.Drawing.Point(4, 23);
            this.detection_tabPage.Name = "detection_tabPage";
            this.detection_tabPage.Padding = new System.Windows.Forms.Padding(3);
            this.detection_tabPage.Size = new System.Drawing.Size(1158, 559);
            this.detection_tabPage.TabIndex = 1;
            this.detection_tabPage.Text = "Single Mol Detection";
            this.detection_tabPage.UseVisualStyleBackColor = true;
            // 
            // singleMolPicture_splitContainer
            // 
            this.singleMolPicture_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleMolPicture_splitContainer.Location = new System.Drawing.Point(3, 3);
            this.singleMolPicture_splitContainer.Name = "singleMolPicture_splitContainer";
            this.singleMolPicture_splitContainer.Panel1.Controls.Add(this.parameter_groupbox);
            this.singleMolPicture_splitContainer.Panel2.Controls.Add(this.singleMol_splitContainer);
            this.singleMolPicture_splitContainer.Size = new System.Drawing.Size(1152, 553);
            this.singleMolPicture_splitContainer.SplitterDistance = 323;
            this.singleMolPicture_splitContainer.TabIndex = 0;
            // 
            // parameter_groupbox
            // 
            this.parameter_groupbox.Controls.Add(this.singleMol_detected_split);
            this.parameter_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameter_groupbox.Location = new System.Drawing.Point(0, 0);
            this.parameter_groupbox.Name = "parameter_groupbox";
            this.parameter_groupbox.Size = new System.Drawing.Size(323, 553);
            this.parameter_groupbox.TabIndex = 0;
            this.parameter_groupbox.TabStop = false;
            this.parameter_groupbox.Text = "Single Molecule Detection Parameter";
            // 
            // singleMol_detected_split
            // 
            this.singleMol_detected_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleMol_detected_split.Location = new System.Drawing.Point(3, 16);
            this.singleMol_detected_split.Name = "singleMol_detected_split";
            this.singleMol_detected_split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.singleMol_detected_split.Panel1.Controls.Add(this.detectedMol_groupbox);
            this.singleMol_detected_split.Panel2.Controls.Add(this.option_groupbox);
            this.singleMol_detected_split.Panel2.Controls.Add(this.selectedThreshold_label);
            this.singleMol_detected_split.Size = new System.Drawing.Size(317, 534);
            this.singleMol_detected_split.SplitterDistance = 440;
            this.singleMol_detected_split.TabIndex = 11;
            // 
            // detectedMol_groupbox
            // 
            this.detectedMol_groupbox.Controls.Add(this.molecules_dataGridView);
            this.detectedMol_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detectedMol_groupbox.Location = new System.Drawing.Point(0, 0);
            this.detectedMol_groupbox.Name = "detectedMol_groupbox";
            this.detectedMol_groupbox.Size = new System.Drawing.Size(317, 440);
            this.detectedMol_groupbox.TabIndex = 12;
            this.detectedMol_groupbox.TabStop = false;
            this.detectedMol_groupbox.Text = "Detected Molecules";
            // 
            // molecules_dataGridView
            // 
            this.molecules_dataGridView.AllowUserToAddRows = false;
            this.molecules_dataGridView.AllowUserToDeleteRows = false;
            this.molecules_dataGridView.AllowUserToResizeColumns = false;
            this.molecules_dataGridView.AllowUserToResizeRows = false;
            this.molecules_dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.molecules_dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.molecules_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.molecules_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Xcolumn,
            this.Y_column,
            this.Intensity_column});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.molecules_dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.molecules_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.molecules_dataGridView.Location = new System.Drawing.Point(3, 16);
            this.molecules_dataGridView.Name = "molecules_dataGridView";
            this.molecules_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.molecules_dataGridView.ShowCellErrors = false;
            this.molecules_dataGridView.ShowCellToolTips = false;
            this.molecules_dataGridView.ShowEditingIcon = false;
            this.molecules_dataGridView.ShowRowErrors = false;
            this.molecules_dataGridView.Size = new System.Drawing.Size(311, 421);
            this.molecules_dataGridView.TabIndex = 2;
            this.molecules_dataGridView.SelectionChanged += new System.EventHandler(this.molecules_dataGridView_SelectionChanged);
            this.molecules_dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.molecules_dataGridView_KeyDown);
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // Xcolumn
            // 
            this.Xcolumn.HeaderText = "X";
            this.Xcolumn.Name = "Xcolumn";
            // 
            // Y_column
            // 
            this.Y_column.HeaderText = "Y";
            this.Y_column.Name = "Y_column";
            // 
            // Intensity_column
            // 
            this.Intensity_column.HeaderText = "Intensity";
            this.Intensity_column.Name = "Intensity_column";
            // 
            // option_groupbox
            // 
            this.option_groupbox.Controls.Add(this.removeCheckbox);
            this.option_groupbox.Controls.Add(this.threshold_label);
            this.option_groupbox.Controls.Add(this.startDetection_button);
            this.option_groupbox.Controls.Add(this.exportResults_button);
            this.option_groupbox.Controls.Add(this.threshold_trackbar);
            this.option_groupbox.Controls.Add(this.showMolecules);
            this.option_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.option_groupbox.Location = new System.Drawing.Point(0, 0);
            this.option_groupbox.Name = "option_groupbox";
            this.option_groupbox.Size = new System.Drawing.Size(317, 90);
            this.option_groupbox.TabIndex = 2;
            this.option_groupbox.TabStop = false;
            this.option_groupbox.Text = "Options";
            // 
            // removeCheckbox
            // 
            this.removeCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeCheckbox.Appearance = System.Windows.Forms.Appearance.Button;
            this.removeCheckbox.AutoSize = true;
            this.removeCheckbox.Image = ((System.Drawing.Image)(resources.GetObject("removeCheckbox.Image")));
            this.removeCheckbox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.removeCheckbox.Location = new System.Drawing.Point(182, 57);
            this.removeCheckbox.Name = "removeCheckbox";
            this.removeCheckbox.Size = new System.Drawing.Size(132, 30);
            this.removeCheckbox.TabIndex = 22;
            this.removeCheckbox.Text = "Remove Molecules";
            this.removeCheckbox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.removeCheckbox.UseVisualStyleBackColor = true;
            // 
            // threshold_label
            // 
            this.threshold_label.AutoSize = true;
            this.threshold_label.Location = new System.Drawing.Point(6, 32);
            this.threshold_label.Name = "threshold_label";
            this.threshold_label.Size = new System.Drawing.Size(57, 13);
            this.threshold_label.TabIndex = 8;
            this.threshold_label.Text = "Threshold:";
            // 
            // startDetection_button
            // 
            this.startDetection_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.startDetection_button.Image = ((System.Drawing.Image)(resources.GetObject("startDetection_button.Image")));
            this.startDetection_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startDetection_button.Location = new System.Drawing.Point(279, 12);
            this.startDetection_button.Name = "startDetection_button";
            this.startDetection_button.Size = new System.Drawing.Size(35, 39);
            this.startDetection_button.TabIndex = 0;
            this.startDetection_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.startDetection_button.UseVisualStyleBackColor = true;
            this.startDetection_button.Click += new System.EventHandler(this.startDetection_button_Click);
            // 
            // exportResults_button
            // 
            this.exportResults_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportResults_button.Image = ((System.Drawing.Image)(resources.GetObject("exportResults_button.Image")));
            this.exportResults_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exportResults_button.Location = new System.Drawing.Point(238, 12);
            this.exportResults_button.Name = "exportResults_button";
            this.exportResults_button.Size = new System.Drawing.Size(35, 39);
            this.exportResults_button.TabIndex = 4;
            this.exportResults_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.exportResults_button.UseVisualStyleBackColor = true;
            this.exportResults_button.Click += new System.EventHandler(this.exportResults_button_Click);
            // 
            // threshold_trackbar
            // 
            this.threshold_trackbar.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.threshold_trackbar.Location = new System.Drawing.Point(69, 19);
            this.threshold_trackbar.Name = "threshold_trackbar";
            this.threshold_trackbar.Size = new System.Drawing.Size(104, 45);
            this.threshold_trackbar.SmallChange = 5;
            this.threshold_trackbar.TabIndex = 10;
            this.threshold_trackbar.TickFrequency = 40;
            this.threshold_trackbar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.threshold_trackbar.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // showMolecules
            // 
            this.showMolecules.AutoSize = true;
            this.showMolecules.Checked = true;
            this.showMolecules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showMolecules.Location = new System.Drawing.Point(9, 61);
            this.showMolecules.Name = "showMolecules";
            this.showMolecules.Size = new System.Drawing.Size(148, 17);
            this.showMolecules.TabIndex = 9;
            this.showMolecules.Text = "Show detected molecules";
            this.showMolecules.UseVisualStyleBackColor = true;
            this.showMolecules.CheckedChanged += new System.EventHandler(this.showMolecules_CheckedChanged);
            // 
            // selectedThreshold_label
            // 
            this.selectedThreshold_label.AutoSize = true;
            this.selectedThreshold_label.Location = new System.Drawing.Point(184, 17);
            this.selectedThreshold_label.Name = "selectedThreshold_label";
            this.selectedThreshold_label.Size = new System.Drawing.Size(0, 13);
            this.selectedThreshold_label.TabIndex = 11;
            // 
            // singleMol_splitContainer
            // 
            this.singleMol_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleMol_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.singleMol_splitContainer.Name = "singleMol_splitContainer";
            this.singleMol_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.singleMol_splitContainer.Panel1.Controls.Add(this.flurophor_groupbox);
            this.singleMol_splitContainer.Panel2.Controls.Add(this.singleMol_scrollbar);
            this.singleMol_splitContainer.Size = new System.Drawing.Size(825, 553);
            this.singleMol_splitContainer.SplitterDistance = 523;
            this.singleMol_splitContainer.TabIndex = 2;
            // 
            // flurophor_groupbox
            // 
            this.flurophor_groupbox.Controls.Add(this.binaryPicturebox);
            this.flurophor_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flurophor_groupbox.Location = new System.Drawing.Point(0, 0);
            this.flurophor_groupbox.Name = "flurophor_groupbox";
            this.flurophor_groupbox.Size = new System.Drawing.Size(825, 523);
            this.flurophor_groupbox.TabIndex = 2;
            this.flurophor_groupbox.TabStop = false;
            this.flurophor_groupbox.Text = "Images for Single Molecule Detection";
            // 
            // binaryPicturebox
            // 
            this.binaryPicturebox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.binaryPicturebox.Location = new System.Drawing.Point(3, 16);
            this.binaryPicturebox.Name = "binaryPicturebox";
            this.binaryPicturebox.Size = new System.Drawing.Size(819, 504);
            this.binaryPicturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.binaryPicturebox.TabIndex = 1;
            this.binaryPicturebox.TabStop = false;
            this.binaryPicturebox.Click += new System.EventHandler(this.binaryPicturebox_Click);
            this.binaryPicturebox.Paint += new System.Windows.Forms.PaintEventHandler(this.binaryPicturebox_Paint);
            this.binaryPicturebox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.binaryPicturebox_MouseMove);
            // 
            // singleMol_scrollbar
            // 
            this.singleMol_scrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleMol_scrollbar.LargeChange = 1;
            this.singleMol_scrollbar.Location = new System.Drawing.Point(0, 0);
            this.singleMol_scrollbar.Name = "singleMol_scrollbar";
            this.singleMol_scrollbar.Size = new System.Drawing.Size(825, 26);
            this.singleMol_scrollbar.TabIndex = 2;
            this.singleMol_scrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.singleMol_scrollbar_Scroll);
            // 
            // detection_imagelist
            // 
            this.detection_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("detection_imagelist.ImageStream")));
            this.detection_imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.detection_imagelist.Images.SetKeyName(0, "image-reflection-icon.png");
            this.detection_imagelist.Images.SetKeyName(1, "Circle-arrow-icon.png");
            this.detection_imagelist.Images.SetKeyName(2, "Circle-group-icon (1).png");
            // 
            // result_tabpage
            // 
            this.result_tabpage.Controls.Add(this.result_tabcontrol);
            this.result_tabpage.ImageIndex = 1;
            this.result_tabpage.Location = new System.Drawing.Point(4, 23);
            this.result_tabpage.Name = "result_tabpage";
            this.result_tabpage.Padding = new System.Windows.Forms.Padding(3);
            this.result_tabpage.Size = new System.Drawing.Size(1172, 592);
            this.result_tabpage.TabIndex = 1;
            this.result_tabpage.Text = "Results";
            this.result_tabpage.UseVisualStyleBackColor = true;
            // 
            // result_tabcontrol
            // 
            this.result_tabcontrol.Controls.Add(this.singleResult_tabpage);
            this.result_tabcontrol.Controls.Add(this.overallResult_tabpage);
            this.result_tabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.result_tabcontrol.ImageList = this.resulttabpage_imagelist;
            this.result_tabcontrol.Location = new System.Drawing.Point(3, 3);
            this.result_tabcontrol.Name = "result_tabcontrol";
            this.result_tabcontrol.SelectedIndex = 0;
            this.result_tabcontrol.Size = new System.Drawing.Size(1166, 586);
            this.result_tabcontrol.TabIndex = 1;
            // 
            // singleResult_tabpage
            // 
            this.singleResult_tabpage.Controls.Add(this.singleResults2_split);
            this.singleResult_tabpage.ImageIndex = 0;
            this.singleResult_tabpage.Location = new System.Drawing.Point(4, 23);
            this.singleResult_tabpage.Name = "singleResult_tabpage";
            this.singleResult_tabpage.Padding = new System.Windows.Forms.Padding(3);
            this.singleResult_tabpage.Size = new System.Drawing.Size(1158, 559);
            this.singleResult_tabpage.TabIndex = 0;
            this.singleResult_tabpage.Text = "Frame Results";
            this.singleResult_tabpage.UseVisualStyleBackColor = true;
            // 
            // singleResults2_split
            // 
            this.singleResults2_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleResults2_split.IsSplitterFixed = true;
            this.singleResults2_split.Location = new System.Drawing.Point(3, 3);
            this.singleResults2_split.Name = "singleResults2_split";
            this.singleResults2_split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.singleResults2_split.Panel1.Controls.Add(this.singleResult_splitContainer);
            this.singleResults2_split.Panel2.Controls.Add(this.frame_label);
            this.singleResults2_split.Panel2.Controls.Add(this.singleResults_scrollbar);
            this.singleResults2_split.Size = new System.Drawing.Size(1152, 553);
            this.singleResults2_split.SplitterDistance = 523;
            this.singleResults2_split.TabIndex = 0;
            // 
            // singleResult_splitContainer
            // 
            this.singleResult_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleResult_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.singleResult_splitContainer.Name = "singleResult_splitContainer";
            this.singleResult_splitContainer.Panel1.Controls.Add(this.singleResults_split);
            this.singleResult_splitContainer.Panel2.Controls.Add(this.single_Results_split);
            this.singleResult_splitContainer.Size = new System.Drawing.Size(1152, 523);
            this.singleResult_splitContainer.SplitterDistance = 725;
            this.singleResult_splitContainer.TabIndex = 1;
            // 
            // singleResults_split
            // 
            this.singleResults_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleResults_split.Location = new System.Drawing.Point(0, 0);
            this.singleResults_split.Name = "singleResults_split";
            this.singleResults_split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.singleResults_split.Panel1.Controls.Add(this.cellResult_groupbox);
            this.singleResults_split.Panel2.Controls.Add(this.intensityResult_groupbox);
            this.singleResults_split.Size = new System.Drawing.Size(725, 523);
            this.singleResults_split.SplitterDistance = 261;
            this.singleResults_split.TabIndex = 1;
            // 
            // cellResult_groupbox
            // 
            this.cellResult_groupbox.Controls.Add(this.result_Gridview);
            this.cellResult_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cellResult_groupbox.Location = new System.Drawing.Point(0, 0);
            this.cellResult_groupbox.Name = "cellResult_groupbox";
            this.cellResult_groupbox.Size = new System.Drawing.Size(725, 261);
            this.cellResult_groupbox.TabIndex = 1;
            this.cellResult_groupbox.TabStop = false;
            this.cellResult_groupbox.Text = "Cell Results";
            // 
            // result_Gridview
            // 
            this.result_Gridview.AllowUserToAddRows = false;
            this.result_Gridview.AllowUserToDeleteRows = false;
            this.result_Gridview.AllowUserToResizeColumns = false;
            this.result_Gridview.AllowUserToResizeRows = false;
            this.result_Gridview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.result_Gridview.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.result_Gridview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.result_Gridview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.result_Gridview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.int_column,
            this.count_col,
            this.sum_col,
            this.Std_col});
            this.result_Gridview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.result_Gridview.Location = new System.Drawing.Point(3, 16);
            this.result_Gridview.Name = "result_Gridview";
            this.result_Gridview.ReadOnly = true;
            this.result_Gridview.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.result_Gridview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.result_Gridview.Size = new System.Drawing.Size(719, 242);
            this.result_Gridview.TabIndex = 0;
            this.result_Gridview.SelectionChanged += new System.EventHandler(this.result_Gridview_SelectionChanged);
            // 
            // intensityResult_groupbox
            // 
            this.intensityResult_groupbox.Controls.Add(this.singleResultsCharting_splitContainer);
            this.intensityResult_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intensityResult_groupbox.Location = new System.Drawing.Point(0, 0);
            this.intensityResult_groupbox.Name = "intensityResult_groupbox";
            this.intensityResult_groupbox.Size = new System.Drawing.Size(725, 258);
            this.intensityResult_groupbox.TabIndex = 0;
            this.intensityResult_groupbox.TabStop = false;
            this.intensityResult_groupbox.Text = "Intensity Results";
            // 
            // singleResultsCharting_splitContainer
            // 
            this.singleResultsCharting_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleResultsCharting_splitContainer.IsSplitterFixed = true;
            this.singleResultsCharting_splitContainer.Location = new System.Drawing.Point(3, 16);
            this.singleResultsCharting_splitContainer.Name = "singleResultsCharting_splitContainer";
            this.singleResultsCharting_splitContainer.Panel1.Controls.Add(this.intensity_chart);
            this.singleResultsCharting_splitContainer.Panel2.Controls.Add(this.boxplot_current);
            this.singleResultsCharting_splitContainer.Size = new System.Drawing.Size(719, 239);
            this.singleResultsCharting_splitContainer.SplitterDistance = 367;
            this.singleResultsCharting_splitContainer.TabIndex = 2;
            // 
            // intensity_chart
            // 
            chartArea1.Name = "ChartArea1";
            this.intensity_chart.ChartAreas.Add(chartArea1);
            this.intensity_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intensity_chart.Location = new System.Drawing.Point(0, 0);
            this.intensity_chart.Name = "intensity_chart";
            series1.ChartArea = "ChartArea1";
            series1.Name = "Series1";
            this.intensity_chart.Series.Add(series1);
            this.intensity_chart.Size = new System.Drawing.Size(367, 239);
            this.intensity_chart.TabIndex = 2;
            this.intensity_chart.Text = "chart2";
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            title1.Name = "Intensity Distribution";
            title1.Text = "Intensity Distribution Current Frame";
            this.intensity_chart.Titles.Add(title1);
            // 
            // boxplot_current
            // 
            chartArea2.Name = "ChartArea1";
            this.boxplot_current.ChartAreas.Add(chartArea2);
            this.boxplot_current.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxplot_current.Location = new System.Drawing.Point(0, 0);
            this.boxplot_current.Name = "boxplot_current";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.BoxPlot;
            series2.Name = "Series1";
            series2.YValuesPerPoint = 6;
            this.boxplot_current.Series.Add(series2);
            this.boxplot_current.Size = new System.Drawing.Size(348, 239);
            this.boxplot_current.TabIndex = 0;
            this.boxplot_current.Text = "chart2";
            title2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            title2.Name = "Title1";
            title2.Text = "Intensity Distribution Current Frame";
            this.boxplot_current.Titles.Add(title2);
            // 
            // single_Results_split
            // 
            this.single_Results_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.single_Results_split.IsSplitterFixed = true;
            this.single_Results_split.Location = new System.Drawing.Point(0, 0);
            this.single_Results_split.Name = "single_Results_split";
            this.single_Results_split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.single_Results_split.Panel1.Controls.Add(this.detectedCell_Groupbox);
            this.single_Results_split.Panel2.Controls.Add(this.detectedMolecules_Groupbox);
            this.single_Results_split.Size = new System.Drawing.Size(423, 523);
            this.single_Results_split.SplitterDistance = 263;
            this.single_Results_split.TabIndex = 1;
            // 
            // detectedCell_Groupbox
            // 
            this.detectedCell_Groupbox.Controls.Add(this.cell_picturebox);
            this.detectedCell_Groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detectedCell_Groupbox.Location = new System.Drawing.Point(0, 0);
            this.detectedCell_Groupbox.Name = "detectedCell_Groupbox";
            this.detectedCell_Groupbox.Size = new System.Drawing.Size(423, 263);
            this.detectedCell_Groupbox.TabIndex = 0;
            this.detectedCell_Groupbox.TabStop = false;
            this.detectedCell_Groupbox.Text = "Detected Cell Image";
            // 
            // cell_picturebox
            // 
            this.cell_picturebox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cell_picturebox.Location = new System.Drawing.Point(3, 16);
            this.cell_picturebox.Name = "cell_picturebox";
            this.cell_picturebox.Size = new System.Drawing.Size(417, 244);
            this.cell_picturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cell_picturebox.TabIndex = 0;
            this.cell_picturebox.TabStop = false;
            this.cell_picturebox.MouseHover += new System.EventHandler(this.cell_picturebox_MouseHover);
            // 
            // detectedMolecules_Groupbox
            // 
            this.detectedMolecules_Groupbox.Controls.Add(this.molecules_picturebox);
            this.detectedMolecules_Groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detectedMolecules_Groupbox.Location = new System.Drawing.Point(0, 0);
            this.detectedMolecules_Groupbox.Name = "detectedMolecules_Groupbox";
            this.detectedMolecules_Groupbox.Size = new System.Drawing.Size(423, 256);
            this.detectedMolecules_Groupbox.TabIndex = 0;
            this.detectedMolecules_Groupbox.TabStop = false;
            this.detectedMolecules_Groupbox.Text = "Detected Molecules Image";
            // 
            // molecules_picturebox
            // 
            this.molecules_picturebox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.molecules_picturebox.Location = new System.Drawing.Point(3, 16);
            this.molecules_picturebox.Name = "molecules_picturebox";
            this.molecules_picturebox.Size = new System.Drawing.Size(417, 237);
            this.molecules_picturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.molecules_picturebox.TabIndex = 0;
            this.molecules_picturebox.TabStop = false;
            this.molecules_picturebox.MouseHover += new System.EventHandler(this.molecules_picturebox_MouseHover);
            // 
            // frame_label
            // 
            this.frame_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.frame_label.AutoSize = true;
            this.frame_label.Location = new System.Drawing.Point(1089, 7);
            this.frame_label.Name = "frame_label";
            this.frame_label.Size = new System.Drawing.Size(58, 13);
            this.frame_label.TabIndex = 1;
            this.frame_label.Text = "Frame X/X";
            // 
            // singleResults_scrollbar
            // 
            this.singleResults_scrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.singleResults_scrollbar.LargeChange = 1;
            this.singleResults_scrollbar.Location = new System.Drawing.Point(0, 0);
            this.singleResults_scrollbar.Name = "singleResults_scrollbar";
            this.singleResults_scrollbar.Size = new System.Drawing.Size(1062, 26);
            this.singleResults_scrollbar.TabIndex = 0;
            this.singleResults_scrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.singleResults_scrollbar_Scroll);
            // 
            // overallResult_tabpage
            // 
            this.overallResult_tabpage.Controls.Add(this.overallResults_Splitcontainer);
            this.overallResult_tabpage.ImageIndex = 0;
            this.overallResult_tabpage.Location = new System.Drawing.Point(4, 23);
            this.overallResult_tabpage.Name = "overallResult_tabpage";
            this.overallResult_tabpage.Padding = new System.Windows.Forms.Padding(3);
            this.overallResult_tabpage.Size = new System.Drawing.Size(1158, 559);
            this.overallResult_tabpage.TabIndex = 1;
            this.overallResult_tabpage.Text = "Overall Results";
            this.overallResult_tabpage.UseVisualStyleBackColor = true;
            // 
            // overallResults_Splitcontainer
            // 
            this.overallResults_Splitcontainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overallResults_Splitcontainer.Location = new System.Drawing.Point(3, 3);
            this.overallResults_Splitcontainer.Name = "overallResults_Splitcontainer";
            this.overallResults_Splitcontainer.Panel1.Controls.Add(this.statistics);
            this.overallResults_Splitcontainer.Panel2.Controls.Add(this.distributiongroupbox);
            this.overallResults_Splitcontainer.Size = new System.Drawing.Size(1152, 553);
            this.overallResults_Splitcontainer.SplitterDistance = 723;
            this.overallResults_Splitcontainer.TabIndex = 1;
            // 
            // statistics
            // 
            this.statistics.Controls.Add(this.overallResults_Statistics_split);
            this.statistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statistics.Location = new System.Drawing.Point(0, 0);
            this.statistics.Name = "statistics";
            this.statistics.Size = new System.Drawing.Size(723, 553);
            this.statistics.TabIndex = 0;
            this.statistics.TabStop = false;
            this.statistics.Text = "Statistics";
            // 
            // overallResults_Statistics_split
            // 
            this.overallResults_Statistics_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overallResults_Statistics_split.IsSplitterFixed = true;
            this.overallResults_Statistics_split.Location = new System.Drawing.Point(3, 16);
            this.overallResults_Statistics_split.Name = "overallResults_Statistics_split";
            this.overallResults_Statistics_split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.overallResults_Statistics_split.Panel1.Controls.Add(this.cell_gridview);
            this.overallResults_Statistics_split.Panel2.Controls.Add(this.statisticsGroupbox_overall);
            this.overallResults_Statistics_split.Size = new System.Drawing.Size(717, 534);
            this.overallResults_Statistics_split.SplitterDistance = 273;
            this.overallResults_Statistics_split.TabIndex = 1;
            // 
            // cell_gridview
            // 
            this.cell_gridview.AllowUserToAddRows = false;
            this.cell_gridview.AllowUserToDeleteRows = false;
            this.cell_gridview.AllowUserToResizeColumns = false;
            this.cell_gridview.AllowUserToResizeRows = false;
            this.cell_gridview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.cell_gridview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cell_gridview.Cursor = System.Windows.Forms.Cursors.Default;
            this.cell_gridview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cell_gridview.Location = new System.Drawing.Point(0, 0);
            this.cell_gridview.Name = "cell_gridview";
            this.cell_gridview.ReadOnly = true;
            this.cell_gridview.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.cell_gridview.Size = new System.Drawing.Size(717, 273);
            this.cell_gridview.TabIndex = 0;
            // 
            // statisticsGroupbox_overall
            // 
            this.statisticsGroupbox_overall.Controls.Add(this.statistics_split);
            this.statisticsGroupbox_overall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statisticsGroupbox_overall.Location = new System.Drawing.Point(0, 0);
            this.statisticsGroupbox_overall.Name = "statisticsGroupbox_overall";
            this.statisticsGroupbox_overall.Size = new System.Drawing.Size(717, 257);
            this.statisticsGroupbox_overall.TabIndex = 0;
            this.statisticsGroupbox_overall.TabStop = false;
            this.statisticsGroupbox_overall.Text = "Statistics";
            // 
            // statistics_split
            // 
            this.statistics_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statistics_split.Location = new System.Drawing.Point(3, 16);
            this.statistics_split.Name = "statistics_split";
            this.statistics_split.Panel1.Controls.Add(this.bubble_chart);
            this.statistics_split.Panel2.Controls.Add(this.overallResult_groupbox2);
            this.statistics_split.Size = new System.Drawing.Size(711, 238);
            this.statistics_split.SplitterDistance = 357;
            this.statistics_split.TabIndex = 20;
            // 
            // bubble_chart
            // 
            chartArea3.AxisX.Title = "Cell";
            chartArea3.AxisY.Title = "Intensities";
            chartArea3.Name = "ChartArea1";
            this.bubble_chart.ChartAreas.Add(chartArea3);
            this.bubble_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bubble_chart.Location = new System.Drawing.Point(0, 0);
            this.bubble_chart.Name = "bubble_chart";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bubble;
            series3.Name = "Series1";
            series3.YValuesPerPoint = 2;
            this.bubble_chart.Series.Add(series3);
            this.bubble_chart.Size = new System.Drawing.Size(357, 238);
            this.bubble_chart.TabIndex = 0;
            this.bubble_chart.Text = "chart1";
            title3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            title3.Name = "Cell Intensities";
            title3.Text = "Cell Intensities";
            this.bubble_chart.Titles.Add(title3);
            // 
            // overallResult_groupbox2
            // 
            this.overallResult_groupbox2.Controls.Add(this.intensity_Gridview);
            this.overallResult_groupbox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overallResult_groupbox2.Location = new System.Drawing.Point(0, 0);
            this.overallResult_groupbox2.Name = "overallResult_groupbox2";
            this.overallResult_groupbox2.Size = new System.Drawing.Size(350, 238);
            this.overallResult_groupbox2.TabIndex = 0;
            this.overallResult_groupbox2.TabStop = false;
            this.overallResult_groupbox2.Text = "Overall Intensity Results";
            // 
            // intensity_Gridview
            // 
            this.intensity_Gridview.AllowUserToAddRows = false;
            this.intensity_Gridview.AllowUserToDeleteRows = false;
            this.intensity_Gridview.AllowUserToResizeColumns = false;
            this.intensity_Gridview.AllowUserToResizeRows = false;
            this.intensity_Gridview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.intensity_Gridview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.intensity_Gridview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.intensity_Gridview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.value_column});
            this.intensity_Gridview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intensity_Gridview.Location = new System.Drawing.Point(3, 16);
            this.intensity_Gridview.Name = "intensity_Gridview";
            this.intensity_Gridview.ReadOnly = true;
            this.intensity_Gridview.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.intensity_Gridview.Size = new System.Drawing.Size(344, 219);
            this.intensity_Gridview.TabIndex = 0;
            // 
            // value_column
            // 
            this.value_column.HeaderText = "Value";
            this.value_column.Name = "value_column";
            this.value_column.ReadOnly = true;
            // 
            // distributiongroupbox
            // 
            this.distributiongroupbox.Controls.Add(this.overallResult_chart_splitContainer);
            this.distributiongroupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distributiongroupbox.Location = new System.Drawing.Point(0, 0);
            this.distributiongroupbox.Name = "distributiongroupbox";
            this.distributiongroupbox.Size = new System.Drawing.Size(425, 553);
            this.distributiongroupbox.TabIndex = 1;
            this.distributiongroupbox.TabStop = false;
            this.distributiongroupbox.Text = "Distributions";
            // 
            // overallResult_chart_splitContainer
            // 
            this.overallResult_chart_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overallResult_chart_splitContainer.Location = new System.Drawing.Point(3, 16);
            this.overallResult_chart_splitContainer.Name = "overallResult_chart_splitContainer";
            this.overallResult_chart_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.overallResult_chart_splitContainer.Panel1.Controls.Add(this.intensity_chart2);
            this.overallResult_chart_splitContainer.Panel2.Controls.Add(this.boxplot_overall);
            this.overallResult_chart_splitContainer.Size = new System.Drawing.Size(419, 534);
            this.overallResult_chart_splitContainer.SplitterDistance = 257;
            this.overallResult_chart_splitContainer.TabIndex = 1;
            // 
            // intensity_chart2
            // 
            chartArea4.Name = "ChartArea1";
            this.intensity_chart2.ChartAreas.Add(chartArea4);
            this.intensity_chart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intensity_chart2.Location = new System.Drawing.Point(0, 0);
            this.intensity_chart2.Name = "intensity_chart2";
            series4.ChartArea = "ChartArea1";
            series4.Name = "Series1";
            this.intensity_chart2.Series.Add(series4);
            this.intensity_chart2.Size = new System.Drawing.Size(419, 257);
            this.intensity_chart2.TabIndex = 2;
            this.intensity_chart2.Text = "chart1";
            title4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            title4.Name = "Title1";
            title4.Text = "Intensity Distribution Overall";
            this.intensity_chart2.Titles.Add(title4);
            // 
            // boxplot_overall
            // 
            chartArea5.Name = "ChartArea1";
            this.boxplot_overall.ChartAreas.Add(chartArea5);
            this.boxplot_overall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxplot_overall.Location = new System.Drawing.Point(0, 0);
            this.boxplot_overall.Name = "boxplot_overall";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.BoxPlot;
            series5.Name = "Series1";
            series5.YValuesPerPoint = 6;
            this.boxplot_overall.Series.Add(series5);
            this.boxplot_overall.Size = new System.Drawing.Size(419, 273);
            this.boxplot_overall.TabIndex = 1;
            this.boxplot_overall.Text = "chart1";
            title5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            title5.Name = "Title1";
            title5.Text = " Intensity Distribution Overall";
            this.boxplot_overall.Titles.Add(title5);
            // 
            // resulttabpage_imagelist
            // 
            this.resulttabpage_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("resulttabpage_imagelist.ImageStream")));
            this.resulttabpage_imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.resulttabpage_imagelist.Images.SetKeyName(0, "Mimetypes-gnome-mime-application-vnd-lotus-1-2-3-icon.png");
            // 
            // result_imagelist
            // 
            this.result_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("result_imagelist.ImageStream")));
            this.result_imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.result_imagelist.Images.SetKeyName(0, "Market-Analysis-icon.png");
            this.result_imagelist.Images.SetKeyName(1, "clipboard-search-result-icon.png");
            // 
            // int_column
            // 
            this.int_column.HeaderText = "Average Intensity";
            this.int_column.Name = "int_column";
            this.int_column.ReadOnly = true;
            this.int_column.ToolTipText = "Average Intensity of given cell on selected frame";
            // 
            // count_col
            // 
            this.count_col.HeaderText = "Count Single Molecules";
            this.count_col.Name = "count_col";
            this.count_col.ReadOnly = true;
            this.count_col.ToolTipText = "Number of detected single molecules of given cell on selected frame";
            // 
            // sum_col
            // 
            this.sum_col.HeaderText = "Sum of Intensities";
            this.sum_col.Name = "sum_col";
            this.sum_col.ReadOnly = true;
            this.sum_col.ToolTipText = "Sum of Intensities of detected single molecules of given cell on selected frame";
            // 
            // Std_col
            // 
            this.Std_col.HeaderText = "Standard Deviation Intensity";
            this.Std_col.Name = "Std_col";
            this.Std_col.ReadOnly = true;
            this.Std_col.ToolTipText = "Standard Deviation of average cell intensity of given cell on selected frame";
            // 
            // Analysis_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.overview_tabcontainer);
            this.Name = "Analysis_Control";
            this.Size = new System.Drawing.Size(1180, 619);
            this.overview_tabcontainer.ResumeLayout(false);
            this.analyses_tabpage.ResumeLayout(false);
            this.SingleMoleculeAnalysis_tabControl.ResumeLayout(false);
            this.rawData_tabpage.ResumeLayout(false);
            this.rawData_Splitcontainer.Panel1.ResumeLayout(false);
            this.rawData_Splitcontainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rawData_Splitcontainer)).EndInit();
            this.rawData_Splitcontainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedImageBox)).EndInit();
            this.whitelight_tab.ResumeLayout(false);
            this.options_split.Panel1.ResumeLayout(false);
            this.options_split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.options_split)).EndInit();
            this.options_split.ResumeLayout(false);
            this.celldetection_groupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.whitelight_picturebox)).EndInit();
            this.cellDetection_split.Panel1.ResumeLayout(false);
            this.cellDetection_split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cellDetection_split)).EndInit();
            this.cellDetection_split.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.detectionparam_groupbox.ResumeLayout(false);
            this.detectionparam_groupbox.PerformLayout();
            this.cellRefinement_groupbox.ResumeLayout(false);
            this.cellRefinement_groupbox.PerformLayout();
            this.detection_tabPage.ResumeLayout(false);
            this.singleMolPicture_splitContainer.Panel1.ResumeLayout(false);
            this.singleMolPicture_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleMolPicture_splitContainer)).EndInit();
            this.singleMolPicture_splitContainer.ResumeLayout(false);
            this.parameter_groupbox.ResumeLayout(false);
            this.singleMol_detected_split.Panel1.ResumeLayout(false);
            this.singleMol_detected_split.Panel2.ResumeLayout(false);
            this.singleMol_detected_split.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleMol_detected_split)).EndInit();
            this.singleMol_detected_split.ResumeLayout(false);
            this.detectedMol_groupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.molecules_dataGridView)).EndInit();
            this.option_groupbox.ResumeLayout(false);
            this.option_groupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threshold_trackbar)).EndInit();
            this.singleMol_splitContainer.Panel1.ResumeLayout(false);
            this.singleMol_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleMol_splitContainer)).EndInit();
            this.singleMol_splitContainer.ResumeLayout(false);
            this.flurophor_groupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.binaryPicturebox)).EndInit();
            this.result_tabpage.ResumeLayout(false);
            this.result_tabcontrol.ResumeLayout(false);
            this.singleResult_tabpage.ResumeLayout(false);
            this.singleResults2_split.Panel1.ResumeLayout(false);
            this.singleResults2_split.Panel2.ResumeLayout(false);
            this.singleResults2_split.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleResults2_split)).EndInit();
            this.singleResults2_split.ResumeLayout(false);
            this.singleResult_splitContainer.Panel1.ResumeLayout(false);
            this.singleResult_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleResult_splitContainer)).EndInit();
            this.singleResult_splitContainer.ResumeLayout(false);
            this.singleResults_split.Panel1.ResumeLayout(false);
            this.singleResults_split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleResults_split)).EndInit();
            this.singleResults_split.ResumeLayout(false);
            this.cellResult_groupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.result_Gridview)).EndInit();
            this.intensityResult_groupbox.ResumeLayout(false);
            this.singleResultsCharting_splitContainer.Panel1.ResumeLayout(false);
            this.singleResultsCharting_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleResultsCharting_splitContainer)).EndInit();
            this.singleResultsCharting_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.intensity_chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_current)).EndInit();
            this.single_Results_split.Panel1.ResumeLayout(false);
            this.single_Results_split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.single_Results_split)).EndInit();
            this.single_Results_split.ResumeLayout(false);
            this.detectedCell_Groupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cell_picturebox)).EndInit();
            this.detectedMolecules_Groupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.molecules_picturebox)).EndInit();
            this.overallResult_tabpage.ResumeLayout(false);
            this.overallResults_Splitcontainer.Panel1.ResumeLayout(false);
            this.overallResults_Splitcontainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overallResults_Splitcontainer)).EndInit();
            this.overallResults_Splitcontainer.ResumeLayout(false);
            this.statistics.ResumeLayout(false);
            this.overallResults_Statistics_split.Panel1.ResumeLayout(false);
            this.overallResults_Statistics_split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overallResults_Statistics_split)).EndInit();
            this.overallResults_Statistics_split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cell_gridview)).EndInit();
            this.statisticsGroupbox_overall.ResumeLayout(false);
            this.statistics_split.Panel1.ResumeLayout(false);
            this.statistics_split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statistics_split)).EndInit();
            this.statistics_split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bubble_chart)).EndInit();
            this.overallResult_groupbox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.intensity_Gridview)).EndInit();
            this.distributiongroupbox.ResumeLayout(false);
            this.overallResult_chart_splitContainer.Panel1.ResumeLayout(false);
            this.overallResult_chart_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overallResult_chart_splitContainer)).EndInit();
            this.overallResult_chart_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.intensity_chart2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxplot_overall)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl overview_tabcontainer;
        private System.Windows.Forms.TabPage analyses_tabpage;
        private System.Windows.Forms.TabPage rawData_tabpage;
        private System.Windows.Forms.SplitContainer rawData_Splitcontainer;
        private System.Windows.Forms.PictureBox selectedImageBox;
        private System.Windows.Forms.HScrollBar image_scrollbar;
        private System.Windows.Forms.TabPage detection_tabPage;
        private System.Windows.Forms.SplitContainer singleMolPicture_splitContainer;
        private System.Windows.Forms.GroupBox parameter_groupbox;
        private System.Windows.Forms.Label threshold_label;
        private System.Windows.Forms.Button exportResults_button;
        private System.Windows.Forms.Button startDetection_button;
        private System.Windows.Forms.SplitContainer singleMol_splitContainer;
        private System.Windows.Forms.PictureBox binaryPicturebox;
        private System.Windows.Forms.HScrollBar singleMol_scrollbar;
        private System.Windows.Forms.TabPage whitelight_tab;
        private System.Windows.Forms.SplitContainer options_split;
        private System.Windows.Forms.PictureBox whitelight_picturebox;
        private System.Windows.Forms.TabPage result_tabpage;
        public System.Windows.Forms.TabControl SingleMoleculeAnalysis_tabControl;
        private System.Windows.Forms.CheckBox showMolecules;
        private System.Windows.Forms.SplitContainer singleMol_detected_split;
        private System.Windows.Forms.GroupBox detectedMol_groupbox;
        private System.Windows.Forms.TabControl result_tabcontrol;
        private System.Windows.Forms.TabPage singleResult_tabpage;
        private System.Windows.Forms.TabPage overallResult_tabpage;
        private System.Windows.Forms.SplitContainer overallResults_Splitcontainer;
        private System.Windows.Forms.GroupBox statistics;
        private System.Windows.Forms.SplitContainer overallResults_Statistics_split;
        private System.Windows.Forms.GroupBox statisticsGroupbox_overall;
        private System.Windows.Forms.SplitContainer statistics_split;
        private System.Windows.Forms.GroupBox overallResult_groupbox2;
        private System.Windows.Forms.GroupBox distributiongroupbox;
        private System.Windows.Forms.SplitContainer overallResult_chart_splitContainer;
        private System.Windows.Forms.TrackBar threshold_trackbar;
        private System.Windows.Forms.Label selectedThreshold_label;
        private System.Windows.Forms.SplitContainer singleResults2_split;
        private System.Windows.Forms.SplitContainer singleResult_splitContainer;
        private System.Windows.Forms.HScrollBar singleResults_scrollbar;
        private System.Windows.Forms.DataGridView molecules_dataGridView;
        private System.Windows.Forms.ImageList detection_imagelist;
        private System.Windows.Forms.ImageList result_imagelist;
        private System.Windows.Forms.SplitContainer cellDetection_split;
        private System.Windows.Forms.GroupBox cellRefinement_groupbox;
        private System.Windows.Forms.Button clear_button;
        private System.Windows.Forms.CheckBox delete_checkbox;
        private System.Windows.Forms.CheckBox addcell_checkbox;
        private System.Windows.Forms.DataGridView result_Gridview;
        private System.Windows.Forms.SplitContainer singleResults_split;
        private System.Windows.Forms.DataVisualization.Charting.Chart intensity_chart2;
        private System.Windows.Forms.DataVisualization.Charting.Chart boxplot_overall;
        private System.Windows.Forms.GroupBox cellResult_groupbox;
        private System.Windows.Forms.GroupBox intensityResult_groupbox;
        private System.Windows.Forms.SplitContainer singleResultsCharting_splitContainer;
        private System.Windows.Forms.DataVisualization.Charting.Chart intensity_chart;
        private System.Windows.Forms.DataVisualization.Charting.Chart boxplot_current;
        private System.Windows.Forms.DataGridView cell_gridview;
        private System.Windows.Forms.DataVisualization.Charting.Chart bubble_chart;
        private System.Windows.Forms.DataGridView intensity_Gridview;
        private System.Windows.Forms.DataGridViewTextBoxColumn value_column;
        private System.Windows.Forms.ImageList resulttabpage_imagelist;
        private System.Windows.Forms.GroupBox option_groupbox;
        private System.Windows.Forms.GroupBox flurophor_groupbox;
        private System.Windows.Forms.GroupBox celldetection_groupbox;
        private System.Windows.Forms.SplitContainer single_Results_split;
        private System.Windows.Forms.GroupBox detectedCell_Groupbox;
        private System.Windows.Forms.PictureBox cell_picturebox;
        private System.Windows.Forms.GroupBox detectedMolecules_Groupbox;
        private System.Windows.Forms.PictureBox molecules_picturebox;
        private System.Windows.Forms.Label frame_label;
        private System.Windows.Forms.CheckBox removeCheckbox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox detectionparam_groupbox;
        private System.Windows.Forms.Button cellDetection_button;
        private System.Windows.Forms.Label detectedCells_label;
        private System.Windows.Forms.TextBox detectedCells_textbox;
        private System.Windows.Forms.CheckBox showCells_checkbox;
        private System.Windows.Forms.ListBox cell_listbox;
        private System.Windows.Forms.Button delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Xcolumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Y_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Intensity_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn int_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn count_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn Std_col;
    }
}
