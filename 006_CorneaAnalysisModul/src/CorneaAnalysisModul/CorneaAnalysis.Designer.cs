namespace CorneaAnalysisModul
{
    partial class CorneaAnalysis
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton runButton;
        private System.Windows.Forms.ToolStripButton findFocusButton;
        private System.Windows.Forms.ToolStripButton focusButton;
        private System.Windows.Forms.ToolStripButton removeButton;
        private System.Windows.Forms.ToolStripButton separateButton;
        private System.Windows.Forms.ToolStripButton changeFormButton;
        private System.Windows.Forms.ToolStripComboBox formComboBox;
        private System.Windows.Forms.ToolStripButton addCellButton;
        private System.Windows.Forms.ToolStripButton statisticsButton;
        private System.Windows.Forms.ToolStripButton reportButton;
        private System.Windows.Forms.ToolStripButton fitButton;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripButton closeTabButton;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.ComboBox userComboBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private CorneaAnalysisModul.CorneaResultUserControls.myImageLoader imageLoader;
        private System.Windows.Forms.Panel parameterPanel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage imageTabPage;
        private System.Windows.Forms.Panel imagePanel;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label ageLabel;
        private System.Windows.Forms.TextBox ageTextBox;
        private System.Windows.Forms.Label transplantLabel;
        private System.Windows.Forms.TextBox transplantTextBox;
        private System.Windows.Forms.NumericUpDown thresholdNumeric;
        private System.Windows.Forms.Label thresholdLabel;
        private System.Windows.Forms.NumericUpDown generationsNumeric;
        private System.Windows.Forms.Label generationsLabel;
        private System.Windows.Forms.NumericUpDown parentsNumeric;
        private System.Windows.Forms.Label parentsLabel;
        private System.Windows.Forms.NumericUpDown childrenNumeric;
        private System.Windows.Forms.Label childrenLabel;
        private System.Windows.Forms.NumericUpDown alphaNumeric;
        private System.Windows.Forms.Label alphaLabel;
        private System.Windows.Forms.NumericUpDown unitNumeric;
        private System.Windows.Forms.Label unitLabel;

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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.runButton = new System.Windows.Forms.ToolStripButton();
            this.findFocusButton = new System.Windows.Forms.ToolStripButton();
            this.focusButton = new System.Windows.Forms.ToolStripButton();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.separateButton = new System.Windows.Forms.ToolStripButton();
            this.changeFormButton = new System.Windows.Forms.ToolStripButton();
            this.formComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.addCellButton = new System.Windows.Forms.ToolStripButton();
            this.statisticsButton = new System.Windows.Forms.ToolStripButton();
            this.reportButton = new System.Windows.Forms.ToolStripButton();
            this.fitButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.closeTabButton = new System.Windows.Forms.ToolStripButton();
            this.userLabel = new System.Windows.Forms.Label();
            this.userComboBox = new System.Windows.Forms.ComboBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageLoader = new CorneaAnalysisModul.CorneaResultUserControls.myImageLoader();
            this.parameterPanel = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.imageTabPage = new System.Windows.Forms.TabPage();
            this.imagePanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ageLabel = new System.Windows.Forms.Label();
            this.ageTextBox = new System.Windows.Forms.TextBox();
            this.transplantLabel = new System.Windows.Forms.Label();
            this.transplantTextBox = new System.Windows.Forms.TextBox();
            this.thresholdNumeric = new System.Windows.Forms.NumericUpDown();
            this.thresholdLabel = new System.Windows.Forms.Label();
            this.generationsNumeric = new System.Windows.Forms.NumericUpDown();
            this.generationsLabel = new System.Windows.Forms.Label();
            this.parentsNumeric = new System.Windows.Forms.NumericUpDown();
            this.parentsLabel = new System.Windows.Forms.Label();
            this.childrenNumeric = new System.Windows.Forms.NumericUpDown();
            this.childrenLabel = new System.Windows.Forms.Label();
            this.alphaNumeric = new System.Windows.Forms.NumericUpDown();
            this.alphaLabel = new System.Windows.Forms.Label();
            this.unitNumeric = new System.Windows.Forms.NumericUpDown();
            this.unitLabel = new System.Windows.Forms.Label();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.parameterPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.imageTabPage.SuspendLayout();
            this.imagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runButton,
            this.findFocusButton,
            this.focusButton,
            this.removeButton,
            this.separateButton,
            this.changeFormButton,
            this.formComboBox,
            this.addCellButton,
            this.statisticsButton,
            this.reportButton,
            this.fitButton,
            this.zoomInButton,
            this.zoomOutButton,
            this.closeTabButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1100, 25);
            // 
            // runButton
            // 
            this.runButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.runButton.Image = global::CorneaAnalysisModul.Properties.Resources.Run;
            this.runButton.Name = "runButton";
            this.runButton.Text = "Run";
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // findFocusButton
            // 
            this.findFocusButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.findFocusButton.Image = global::CorneaAnalysisModul.Properties.Resources.focus_icon;
            this.findFocusButton.Name = "findFocusButton";
            this.findFocusButton.Text = "Find focus";
            this.findFocusButton.Click += new System.EventHandler(this.findFocusButton_Click);
            // 
            // focusButton
            // 
            this.focusButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.focusButton.Image = global::CorneaAnalysisModul.Properties.Resources.Editing_Rectangle_Stroked_icon;
            this.focusButton.Name = "focusButton";
            this.focusButton.Text = "Focus";
            this.focusButton.Click += new System.EventHandler(this.toolButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.removeButton.Image = global::CorneaAnalysisModul.Properties.Resources.Circle_remove_icon;
            this.removeButton.Name = "removeButton";
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.toolButton_Click);
            // 
            // separateButton
            // 
            this.separateButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.separateButton.Image = global::CorneaAnalysisModul.Properties.Resources.Actions_go_next_view_icon;
            this.separateButton.Name = "separateButton";
            this.separateButton.Text = "Separate";
            this.separateButton.Click += new System.EventHandler(this.toolButton_Click);
            // 
            // changeFormButton
            // 
            this.changeFormButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.changeFormButton.Image = global::CorneaAnalysisModul.Properties.Resources.print_size_icon;
            this.changeFormButton.Name = "changeFormButton";
            this.changeFormButton.Text = "Form";
            this.changeFormButton.Click += new System.EventHandler(this.toolButton_Click);
            // 
            // formComboBox
            // 
            this.formComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formComboBox.Items.AddRange(new object[] {
            "quadrangular",
            "pentagonal",
            "hexagonal",
            "heptagonal",
            "other",
            "cellfree"});
            this.formComboBox.Name = "formComboBox";
            this.formComboBox.Size = new System.Drawing.Size(100, 25);
            // 
            // addCellButton
            // 
            this.addCellButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.addCellButton.Image = global::CorneaAnalysisModul.Properties.Resources.add_1_icon;
            this.addCellButton.Name = "addCellButton";
            this.addCellButton.Text = "Add cell";
            this.addCellButton.Click += new System.EventHandler(this.toolButton_Click);
            // 
            // statisticsButton
            // 
            this.statisticsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.statisticsButton.Image = global::CorneaAnalysisModul.Properties.Resources.Market_Analysis_icon2;
            this.statisticsButton.Name = "statisticsButton";
            this.statisticsButton.Text = "Statistics";
            this.statisticsButton.Click += new System.EventHandler(this.statisticsButton_Click);
            // 
            // reportButton
            // 
            this.reportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.reportButton.Image = global::CorneaAnalysisModul.Properties.Resources.eps_open_largeHS;
            this.reportButton.Name = "reportButton";
            this.reportButton.Text = "Report";
            this.reportButton.Click += new System.EventHandler(this.reportButton_Click);
            // 
            // fitButton
            // 
            this.fitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.fitButton.Image = global::CorneaAnalysisModul.Properties.Resources.layer_to_image_size_icon;
            this.fitButton.Name = "fitButton";
            this.fitButton.Text = "Fit";
            this.fitButton.Click += new System.EventHandler(this.fitButton_Click);
            // 
            // zoomInButton
            // 
            this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.zoomInButton.Image = global::CorneaAnalysisModul.Properties.Resources.Zoom_In_icon;
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Text = "Zoom +";
            this.zoomInButton.Click += new System.EventHandler(this.zoomButton_Click);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.zoomOutButton.Image = global::CorneaAnalysisModul.Properties.Resources.Zoom_Out_icon;
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Text = "Zoom -";
            this.zoomOutButton.Click += new System.EventHandler(this.zoomButton_Click);
            // 
            // closeTabButton
            // 
            this.closeTabButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.closeTabButton.Image = global::CorneaAnalysisModul.Properties.Resources.close_view_16x16;
            this.closeTabButton.Name = "closeTabButton";
            this.closeTabButton.Text = "Close tab";
            this.closeTabButton.Click += new System.EventHandler(this.closeTabButton_Click);
            // 
            // userLabel
            // 
            this.userLabel.Location = new System.Drawing.Point(8, 237);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(80, 20);
            this.userLabel.Text = "User";
            // 
            // userComboBox
            // 
            this.userComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.userComboBox.Location = new System.Drawing.Point(90, 234);
            this.userComboBox.Name = "userComboBox";
            this.userComboBox.Size = new System.Drawing.Size(80, 21);
            this.userComboBox.SelectedIndexChanged += new System.EventHandler(this.userComboBox_SelectedIndexChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1100, 22);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            // 
            // imageLoader
            // 
            this.imageLoader.additionalRulerSize = new System.Drawing.Size(0, 0);
            this.imageLoader.Dock = System.Windows.Forms.DockStyle.Left;
            this.imageLoader.Name = "imageLoader";
            this.imageLoader.pixelPerUnitImageMatch = null;
            this.imageLoader.Size = new System.Drawing.Size(240, 600);
            // 
            // parameterPanel
            // 
            this.thresholdLabel.Location = new System.Drawing.Point(8, 13);
            this.thresholdLabel.Name = "thresholdLabel";
            this.thresholdLabel.Size = new System.Drawing.Size(80, 20);
            this.thresholdLabel.Text = "Threshold";
            this.thresholdNumeric.DecimalPlaces = 0;
            this.thresholdNumeric.Location = new System.Drawing.Point(90, 10);
            this.thresholdNumeric.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.thresholdNumeric.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.thresholdNumeric.Name = "thresholdNumeric";
            this.thresholdNumeric.Size = new System.Drawing.Size(80, 20);
            this.generationsLabel.Location = new System.Drawing.Point(8, 41);
            this.generationsLabel.Name = "generationsLabel";
            this.generationsLabel.Size = new System.Drawing.Size(80, 20);
            this.generationsLabel.Text = "Generations";
            this.generationsNumeric.DecimalPlaces = 0;
            this.generationsNumeric.Location = new System.Drawing.Point(90, 38);
            this.generationsNumeric.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.generationsNumeric.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.generationsNumeric.Name = "generationsNumeric";
            this.generationsNumeric.Size = new System.Drawing.Size(80, 20);
            this.parentsLabel.Location = new System.Drawing.Point(8, 69);
            this.parentsLabel.Name = "parentsLabel";
            this.parentsLabel.Size = new System.Drawing.Size(80, 20);
            this.parentsLabel.Text = "Parents";
            this.parentsNumeric.DecimalPlaces = 0;
            this.parentsNumeric.Location = new System.Drawing.Point(90, 66);
            this.parentsNumeric.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.parentsNumeric.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.parentsNumeric.Name = "parentsNumeric";
            this.parentsNumeric.Size = new System.Drawing.Size(80, 20);
            this.childrenLabel.Location = new System.Drawing.Point(8, 97);
            this.childrenLabel.Name = "childrenLabel";
            this.childrenLabel.Size = new System.Drawing.Size(80, 20);
            this.childrenLabel.Text = "Children";
            this.childrenNumeric.DecimalPlaces = 0;
            this.childrenNumeric.Location = new System.Drawing.Point(90, 94);
            this.childrenNumeric.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.childrenNumeric.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.childrenNumeric.Name = "childrenNumeric";
            this.childrenNumeric.Size = new System.Drawing.Size(80, 20);
            this.alphaLabel.Location = new System.Drawing.Point(8, 125);
            this.alphaLabel.Name = "alphaLabel";
            this.alphaLabel.Size = new System.Drawing.Size(80, 20);
            this.alphaLabel.Text = "Alpha";
            this.alphaNumeric.DecimalPlaces = 2;
            this.alphaNumeric.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.alphaNumeric.Location = new System.Drawing.Point(90, 122);
            this.alphaNumeric.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.alphaNumeric.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.alphaNumeric.Name = "alphaNumeric";
            this.alphaNumeric.Size = new System.Drawing.Size(80, 20);
            this.unitLabel.Location = new System.Drawing.Point(8, 153);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(80, 20);
            this.unitLabel.Text = "µm unit";
            this.unitNumeric.DecimalPlaces = 0;
            this.unitNumeric.Location = new System.Drawing.Point(90, 150);
            this.unitNumeric.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.unitNumeric.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.unitNumeric.Name = "unitNumeric";
            this.unitNumeric.Size = new System.Drawing.Size(80, 20);
            this.unitNumeric.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.ageLabel.Location = new System.Drawing.Point(8, 181);
            this.ageLabel.Name = "ageLabel";
            this.ageLabel.Size = new System.Drawing.Size(80, 20);
            this.ageLabel.Text = "Donor age";
            this.ageTextBox.Location = new System.Drawing.Point(90, 178);
            this.ageTextBox.Name = "ageTextBox";
            this.ageTextBox.Size = new System.Drawing.Size(80, 20);
            this.transplantLabel.Location = new System.Drawing.Point(8, 209);
            this.transplantLabel.Name = "transplantLabel";
            this.transplantLabel.Size = new System.Drawing.Size(80, 20);
            this.transplantLabel.Text = "Transplant Nr.";
            this.transplantTextBox.Location = new System.Drawing.Point(90, 206);
            this.transplantTextBox.Name = "transplantTextBox";
            this.transplantTextBox.Size = new System.Drawing.Size(80, 20);
            this.parameterPanel.Controls.Add(this.thresholdLabel);
            this.parameterPanel.Controls.Add(this.thresholdNumeric);
            this.parameterPanel.Controls.Add(this.generationsLabel);
            this.parameterPanel.Controls.Add(this.generationsNumeric);
            this.parameterPanel.Controls.Add(this.parentsLabel);
            this.parameterPanel.Controls.Add(this.parentsNumeric);
            this.parameterPanel.Controls.Add(this.childrenLabel);
            this.parameterPanel.Controls.Add(this.childrenNumeric);
            this.parameterPanel.Controls.Add(this.alphaLabel);
            this.parameterPanel.Controls.Add(this.alphaNumeric);
            this.parameterPanel.Controls.Add(this.unitLabel);
            this.parameterPanel.Controls.Add(this.unitNumeric);
            this.parameterPanel.Controls.Add(this.ageLabel);
            this.parameterPanel.Controls.Add(this.ageTextBox);
            this.parameterPanel.Controls.Add(this.transplantLabel);
            this.parameterPanel.Controls.Add(this.transplantTextBox);
            this.parameterPanel.Controls.Add(this.userLabel);
            this.parameterPanel.Controls.Add(this.userComboBox);
            this.parameterPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.parameterPanel.Name = "parameterPanel";
            this.parameterPanel.Size = new System.Drawing.Size(180, 600);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.imageTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // imageTabPage
            // 
            this.imageTabPage.Controls.Add(this.imagePanel);
            this.imageTabPage.Name = "imageTabPage";
            this.imageTabPage.Text = "Image";
            // 
            // imagePanel
            // 
            this.imagePanel.AutoScroll = true;
            this.imagePanel.Controls.Add(this.pictureBox);
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePanel.Name = "imagePanel";
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(100, 100);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseClick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // CorneaAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 650);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.parameterPanel);
            this.Controls.Add(this.imageLoader);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Icon = global::CorneaAnalysisModul.Properties.Resources.bioinformatics_icon;
            this.Name = "CorneaAnalysis";
            this.Text = "Cornea Analysis";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.parameterPanel.ResumeLayout(false);
            this.parameterPanel.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.imageTabPage.ResumeLayout(false);
            this.imagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
