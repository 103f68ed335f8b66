namespace SingleMoleculAnalysisSimpleModul
{
    partial class AntigenDAnalysis
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntigenDAnalysis));
            this.group_Menustrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProjecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.generateReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.generatePDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whole_split = new System.Windows.Forms.SplitContainer();
            this.options_groupbox = new System.Windows.Forms.GroupBox();
            this.settings_button = new System.Windows.Forms.Button();
            this.addImageBtn = new System.Windows.Forms.Button();
            this.deleteGroup_button = new System.Windows.Forms.Button();
            this.start_button = new System.Windows.Forms.Button();
            this.addGroup_button = new System.Windows.Forms.Button();
            this.deleteImageBtn = new System.Windows.Forms.Button();
            this.imagesTreeView = new System.Windows.Forms.TreeView();
            this.experiment_splitter = new System.Windows.Forms.SplitContainer();
            this.importing_progressbar = new System.Windows.Forms.ProgressBar();
            this.import_label = new System.Windows.Forms.Label();
            this.progress_label = new System.Windows.Forms.Label();
            this.contextmenu_Treeview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changecolor_contextmenu = new System.Windows.Forms.ToolStripMenuItem();
            this.changename_contextmenu = new System.Windows.Forms.ToolStripMenuItem();
            this.antigen_imagelist = new System.Windows.Forms.ImageList(this.components);
            this.treeview_imagelist = new System.Windows.Forms.ImageList(this.components);
            this.import_backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.button_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.save_backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.feedback_checkbox = new System.Windows.Forms.CheckBox();
            this.group_Menustrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.whole_split)).BeginInit();
            this.whole_split.Panel1.SuspendLayout();
            this.whole_split.Panel2.SuspendLayout();
            this.whole_split.SuspendLayout();
            this.options_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.experiment_splitter)).BeginInit();
            this.experiment_splitter.Panel2.SuspendLayout();
            this.experiment_splitter.SuspendLayout();
            this.contextmenu_Treeview.SuspendLayout();
            this.SuspendLayout();
            // 
            // group_Menustrip
            // 
            this.group_Menustrip.AllowMerge = false;
            this.group_Menustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.group_Menustrip.Location = new System.Drawing.Point(0, 0);
            this.group_Menustrip.Name = "group_Menustrip";
            this.group_Menustrip.Size = new System.Drawing.Size(1092, 24);
            this.group_Menustrip.TabIndex = 3;
            this.group_Menustrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.loadProjecToolStripMenuItem,
            this.printToolStripMenuItem,
            this.generateReportToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("renameToolStripMenuItem.Image")));
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveProjectToolStripMenuItem.Image")));
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.saveProjectToolStripMenuItem.Text = "Save Project";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // loadProjecToolStripMenuItem
            // 
            this.loadProjecToolStripMenuItem.Name = "loadProjecToolStripMenuItem";
            this.loadProjecToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.loadProjecToolStripMenuItem.Text = "Load Project";
            this.loadProjecToolStripMenuItem.Click += new System.EventHandler(this.loadProjecToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(137, 6);
            // 
            // generateReportToolStripMenuItem
            // 
            this.generateReportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendReportToolStripMenuItem,
            this.generatePDFToolStripMenuItem});
            this.generateReportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generateReportToolStripMenuItem.Image")));
            this.generateReportToolStripMenuItem.Name = "generateReportToolStripMenuItem";
            this.generateReportToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.generateReportToolStripMenuItem.Text = "Report";
            // 
            // sendReportToolStripMenuItem
            // 
            this.sendReportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherToolStripMenuItem1});
            this.sendReportToolStripMenuItem.Name = "sendReportToolStripMenuItem";
            this.sendReportToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.sendReportToolStripMenuItem.Text = "Send Report";
            // 
            // otherToolStripMenuItem1
            // 
            this.otherToolStripMenuItem1.Name = "otherToolStripMenuItem1";
            this.otherToolStripMenuItem1.Size = new System.Drawing.Size(108, 22);
            this.otherToolStripMenuItem1.Text = "other..";
            // 
            // generatePDFToolStripMenuItem
            // 
            this.generatePDFToolStripMenuItem.Name = "generatePDFToolStripMenuItem";
            this.generatePDFToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.generatePDFToolStripMenuItem.Text = "Generate PDF";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeToolStripMenuItem.Image")));
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parameterSettingsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // parameterSettingsToolStripMenuItem
            // 
            this.parameterSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("parameterSettingsToolStripMenuItem.Image")));
            this.parameterSettingsToolStripMenuItem.Name = "parameterSettingsToolStripMenuItem";
            this.parameterSettingsToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.parameterSettingsToolStripMenuItem.Text = "Parameter Settings";
            // 
            // whole_split
            // 
            this.whole_split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.whole_split.IsSplitterFixed = true;
            this.whole_split.Location = new System.Drawing.Point(0, 24);
            this.whole_split.Name = "whole_split";
            // 
            // whole_split.Panel1
            // 
            this.whole_split.Panel1.Controls.Add(this.options_groupbox);
            this.whole_split.Panel1.Controls.Add(this.imagesTreeView);
            // 
            // whole_split.Panel2
            // 
            this.whole_split.Panel2.Controls.Add(this.experiment_splitter);
            this.whole_split.Size = new System.Drawing.Size(1092, 637);
            this.whole_split.SplitterDistance = 287;
            this.whole_split.TabIndex = 7;
            // 
            // options_groupbox
            // 
            this.options_groupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.options_groupbox.Controls.Add(this.feedback_checkbox);
            this.options_groupbox.Controls.Add(this.settings_button);
            this.options_groupbox.Controls.Add(this.addImageBtn);
            this.options_groupbox.Controls.Add(this.deleteGroup_button);
            this.options_groupbox.Controls.Add(this.start_button);
            this.options_groupbox.Controls.Add(this.addGroup_button);
            this.options_groupbox.Controls.Add(this.deleteImageBtn);
            this.options_groupbox.Location = new System.Drawing.Point(1, 543);
            this.options_groupbox.Name = "options_groupbox";
            this.options_groupbox.Size = new System.Drawing.Size(286, 91);
            this.options_groupbox.TabIndex = 6;
            this.options_groupbox.TabStop = false;
            this.options_groupbox.Text = "Options";
            // 
            // settings_button
            // 
            this.settings_button.Enabled = false;
            this.settings_button.Image = ((System.Drawing.Image)(resources.GetObject("settings_button.Image")));
            this.settings_button.Location = new System.Drawing.Point(239, 44);
            this.settings_button.Name = "settings_button";
            this.settings_button.Size = new System.Drawing.Size(41, 41);
            this.settings_button.TabIndex = 9;
            this.button_tooltip.SetToolTip(this.settings_button, "settings");
            this.settings_button.UseVisualStyleBackColor = true;
            this.settings_button.Click += new System.EventHandler(this.settings_button_Click);
            // 
            // addImageBtn
            // 
            this.addImageBtn.Image = ((System.Drawing.Image)(resources.GetObject("addImageBtn.Image")));
            this.addImageBtn.Location = new System.Drawing.Point(101, 44);
            this.addImageBtn.Name = "addImageBtn";
            this.addImageBtn.Size = new System.Drawing.Size(41, 41);
            this.addImageBtn.TabIndex = 4;
            this.addImageBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_tooltip.SetToolTip(this.addImageBtn, "add image");
            this.addImageBtn.UseVisualStyleBackColor = true;
            this.addImageBtn.Click += new System.EventHandler(this.addImageBtn_Click);
            // 
            // deleteGroup_button
            // 
            this.deleteGroup_button.Enabled = false;
            this.deleteGroup_button.Image = ((System.Drawing.Image)(resources.GetObject("deleteGroup_button.Image")));
            this.deleteGroup_button.Location = new System.Drawing.Point(53, 44);
            this.deleteGroup_button.Name = "deleteGroup_button";
            this.deleteGroup_button.Size = new System.Drawing.Size(41, 41);
            this.deleteGroup_button.TabIndex = 7;
            this.deleteGroup_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_tooltip.SetToolTip(this.deleteGroup_button, "delete group");
            this.deleteGroup_button.UseVisualStyleBackColor = true;
            this.deleteGroup_button.Click += new System.EventHandler(this.deleteGroup_button_Click);
            // 
            // start_button
            // 
            this.start_button.Image = ((System.Drawing.Image)(resources.GetObject("start_button.Image")));
            this.start_button.Location = new System.Drawing.Point(195, 44);
            this.start_button.Name = "start_button";
            this.start_button.Size = new System.Drawing.Size(41, 41);
            this.start_button.TabIndex = 8;
            this.button_tooltip.SetToolTip(this.start_button, "start analysis");
            this.start_button.UseVisualStyleBackColor = true;
            this.start_button.Click += new System.EventHandler(this.start_button_Click);
            // 
            // addGroup_button
            // 
            this.addGroup_button.Image = ((System.Drawing.Image)(resources.GetObject("addGroup_button.Image")));
            this.addGroup_button.Location = new System.Drawing.Point(6, 44);
            this.addGroup_button.Name = "addGroup_button";
            this.addGroup_button.Size = new System.Drawing.Size(41, 41);
            this.addGroup_button.TabIndex = 6;
            this.addGroup_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_tooltip.SetToolTip(this.addGroup_button, "add group");
            this.addGroup_button.UseVisualStyleBackColor = true;
            this.addGroup_button.Click += new System.EventHandler(this.addGroup_button_Click);
            // 
            // deleteImageBtn
            // 
            this.deleteImageBtn.Enabled = false;
            this.deleteImageBtn.Image = ((System.Drawing.Image)(resources.GetObject("deleteImageBtn.Image")));
            this.deleteImageBtn.Location = new System.Drawing.Point(149, 44);
            this.deleteImageBtn.Name = "deleteImageBtn";
            this.deleteImageBtn.Size = new System.Drawing.Size(41, 41);
            this.deleteImageBtn.TabIndex = 3;
            this.deleteImageBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_tooltip.SetToolTip(this.deleteImageBtn, "delete image");
            this.deleteImageBtn.UseVisualStyleBackColor = true;
            this.deleteImageBtn.Click += new System.EventHandler(this.deleteImageBtn_Click);
            // 
            // imagesTreeView
            // 
            this.imagesTreeView.AllowDrop = true;
            this.imagesTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imagesTreeView.CheckBoxes = true;
            this.imagesTreeView.HideSelection = false;
            this.imagesTreeView.Location = new System.Drawing.Point(0, 3);
            this.imagesTreeView.Name = "imagesTreeView";
            this.imagesTreeView.Size = new System.Drawing.Size(287, 534);
            this.imagesTreeView.TabIndex = 5;
            this.imagesTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.imagesTreeView_AfterCheck);
            this.imagesTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.imagesTreeView_ItemDrag);
            this.imagesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.imagesTreeView_AfterSelect);
            this.imagesTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.imagesTreeView_DragDrop);
            this.imagesTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.imagesTreeView_DragEnter);
            this.imagesTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imagesTreeView_MouseUp);
            // 
            // experiment_splitter
            // 
            this.experiment_splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.experiment_splitter.IsSplitterFixed = true;
            this.experiment_splitter.Location = new System.Drawing.Point(0, 0);
            this.experiment_splitter.Name = "experiment_splitter";
            this.experiment_splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // experiment_splitter.Panel2
            // 
            this.experiment_splitter.Panel2.Controls.Add(this.importing_progressbar);
            this.experiment_splitter.Panel2.Controls.Add(this.import_label);
            this.experiment_splitter.Panel2.Controls.Add(this.progress_label);
            this.experiment_splitter.Size = new System.Drawing.Size(801, 637);
            this.experiment_splitter.SplitterDistance = 581;
            this.experiment_splitter.TabIndex = 12;
            // 
            // importing_progressbar
            // 
            this.importing_progressbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.importing_progressbar.Location = new System.Drawing.Point(3, 8);
            this.importing_progressbar.Name = "importing_progressbar";
            this.importing_progressbar.Size = new System.Drawing.Size(784, 23);
            this.importing_progressbar.TabIndex = 9;
            // 
            // import_label
            // 
            this.import_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.import_label.AutoSize = true;
            this.import_label.Location = new System.Drawing.Point(1, 34);
            this.import_label.Name = "import_label";
            this.import_label.Size = new System.Drawing.Size(0, 13);
            this.import_label.TabIndex = 11;
            this.import_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progress_label
            // 
            this.progress_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progress_label.AutoSize = true;
            this.progress_label.Location = new System.Drawing.Point(765, 34);
            this.progress_label.Name = "progress_label";
            this.progress_label.Size = new System.Drawing.Size(0, 13);
            this.progress_label.TabIndex = 10;
            this.progress_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contextmenu_Treeview
            // 
            this.contextmenu_Treeview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changecolor_contextmenu,
            this.changename_contextmenu});
            this.contextmenu_Treeview.Name = "contextMenuStrip1";
            this.contextmenu_Treeview.Size = new System.Drawing.Size(151, 48);
            this.contextmenu_Treeview.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // changecolor_contextmenu
            // 
            this.changecolor_contextmenu.Name = "changecolor_contextmenu";
            this.changecolor_contextmenu.Size = new System.Drawing.Size(150, 22);
            this.changecolor_contextmenu.Text = "Change Color";
            // 
            // changename_contextmenu
            // 
            this.changename_contextmenu.Name = "changename_contextmenu";
            this.changename_contextmenu.Size = new System.Drawing.Size(150, 22);
            this.changename_contextmenu.Text = "Change Name";
            // 
            // antigen_imagelist
            // 
            this.antigen_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("antigen_imagelist.ImageStream")));
            this.antigen_imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.antigen_imagelist.Images.SetKeyName(0, "application-icon.png");
            this.antigen_imagelist.Images.SetKeyName(1, "chart-curve-icon.png");
            // 
            // treeview_imagelist
            // 
            this.treeview_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeview_imagelist.ImageStream")));
            this.treeview_imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.treeview_imagelist.Images.SetKeyName(0, "folder-camera-icon.png");
            this.treeview_imagelist.Images.SetKeyName(1, "image-reflection-icon.png");
            this.treeview_imagelist.Images.SetKeyName(2, "Market-Analysis-icon.png");
            this.treeview_imagelist.Images.SetKeyName(3, "folder-link-icon.png");
            this.treeview_imagelist.Images.SetKeyName(4, "folder-camera-icon_done.png");
            this.treeview_imagelist.Images.SetKeyName(5, "folder-camera-icon_working.png");
            this.treeview_imagelist.Images.SetKeyName(6, "folder-camera-icon_error.png");
            // 
            // import_backgroundWorker
            // 
            this.import_backgroundWorker.WorkerReportsProgress = true;
            this.import_backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.import_backgroundWorker_DoWork);
            this.import_backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.import_backgroundWorker_ProgressChanged);
            this.import_backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.import_backgroundWorker_RunWorkerCompleted);
            // 
            // save_backgroundWorker
            // 
            this.save_backgroundWorker.WorkerReportsProgress = true;
            this.save_backgroundWorker.WorkerSupportsCancellation = true;
            this.save_backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.save_backgroundWorker_DoWork);
            this.save_backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.save_backgroundWorker_RunWorkerCompleted);
            // 
            // feedback_checkbox
            // 
            this.feedback_checkbox.AutoSize = true;
            this.feedback_checkbox.Location = new System.Drawing.Point(181, 19);
            this.feedback_checkbox.Name = "feedback_checkbox";
            this.feedback_checkbox.Size = new System.Drawing.Size(99, 17);
            this.feedback_checkbox.TabIndex = 10;
            this.feedback_checkbox.Text = "User Feedback";
            this.feedback_checkbox.UseVisualStyleBackColor = true;
            // 
            // AntigenDAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1092, 661);
            this.Controls.Add(this.whole_split);
            this.Controls.Add(this.group_Menustrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AntigenDAnalysis";
            this.Text = "Antigen D Analysis";
            this.group_Menustrip.ResumeLayout(false);
            this.group_Menustrip.PerformLayout();
            this.whole_split.Panel1.ResumeLayout(false);
            this.whole_split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.whole_split)).EndInit();
            this.whole_split.ResumeLayout(false);
            this.options_groupbox.ResumeLayout(false);
            this.options_groupbox.PerformLayout();
            this.experiment_splitter.Panel2.ResumeLayout(false);
            this.experiment_splitter.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.experiment_splitter)).EndInit();
            this.experiment_splitter.ResumeLayout(false);
            this.contextmenu_Treeview.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip group_Menustrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem generatePDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterSettingsToolStripMenuItem;
        private System.Windows.Forms.SplitContainer whole_split;
        private System.Windows.Forms.TreeView imagesTreeView;
        private System.Windows.Forms.Button addImageBtn;
        private System.Windows.Forms.Button deleteImageBtn;
        public System.Windows.Forms.Label progress_label;
        public System.Windows.Forms.ProgressBar importing_progressbar;
        public System.Windows.Forms.Label import_label;
        private System.Windows.Forms.ImageList treeview_imagelist;
        private System.Windows.Forms.SplitContainer experiment_splitter;
        private System.Windows.Forms.ImageList antigen_imagelist;
        public System.ComponentModel.BackgroundWorker import_backgroundWorker;
        private System.Windows.Forms.Button deleteGroup_button;
        private System.Windows.Forms.Button addGroup_button;
        private System.Windows.Forms.Button start_button;
        private System.Windows.Forms.ContextMenuStrip contextmenu_Treeview;
        private System.Windows.Forms.ToolStripMenuItem changecolor_contextmenu;
        private System.Windows.Forms.ToolStripMenuItem changename_contextmenu;
        private System.Windows.Forms.GroupBox options_groupbox;
        private System.Windows.Forms.ToolTip button_tooltip;
        private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadProjecToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator printToolStripMenuItem;
        private System.Windows.Forms.Button settings_button;
        private System.ComponentModel.BackgroundWorker save_backgroundWorker;
        private System.Windows.Forms.CheckBox feedback_checkbox;
    }
}
