namespace NanoDetectStarter
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.newCornea = new System.Windows.Forms.ToolStripMenuItem();
            this.newStemCell = new System.Windows.Forms.ToolStripMenuItem();
            this.newCluster = new System.Windows.Forms.ToolStripMenuItem();
            this.newHeartTissue = new System.Windows.Forms.ToolStripMenuItem();
            this.newSingleMolecule = new System.Windows.Forms.ToolStripMenuItem();
            this.newAntigenD = new System.Windows.Forms.ToolStripMenuItem();
            this.newResultMerger = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openProject = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.exit = new System.Windows.Forms.ToolStripMenuItem();
            this.userMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.login = new System.Windows.Forms.ToolStripMenuItem();
            this.userOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.windowMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cascade = new System.Windows.Forms.ToolStripMenuItem();
            this.tile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.userMenu,
            this.windowMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.windowMenu;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenu,
            this.openProject,
            this.saveProject,
            this.exit});
            // 
            // newMenu
            // 
            this.newMenu.Name = "newMenu";
            this.newMenu.Text = "&New";
            this.newMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newCornea,
            this.newStemCell,
            this.newCluster,
            this.newHeartTissue,
            this.newSingleMolecule,
            this.newAntigenD,
            this.newResultMerger});
            // 
            // newCornea
            // 
            this.newCornea.Name = "newCornea";
            this.newCornea.Text = "Cornea Analysis";
            this.newCornea.Tag = typeof(CorneaAnalysisModul.CorneaAnalysis);
            this.newCornea.Click += new System.EventHandler(this.newAnalysis_Click);
            // 
            // newStemCell
            // 
            this.newStemCell.Name = "newStemCell";
            this.newStemCell.Text = "Stem Cell Differentiation Analysis";
            this.newStemCell.Tag = typeof(StemCellDifferentiationAnalysisModul.StemCellDifferentiationAnalysis);
            this.newStemCell.Click += new System.EventHandler(this.newAnalysis_Click);
            // 
            // newCluster
            // 
            this.newCluster.Name = "newCluster";
            this.newCluster.Text = "Cluster Analysis";
            this.newCluster.Tag = typeof(ClusterAnalysisModul.ClusterAnalysis);
            this.newCluster.Click += new System.EventHandler(this.newAnalysis_Click);
            // 
            // newHeartTissue
            // 
            this.newHeartTissue.Name = "newHeartTissue";
            this.newHeartTissue.Text = "Heart Tissue Analysis";
            this.newHeartTissue.Tag = typeof(HeartTissueAnalysisModul.HeartTissueAnalysis);
            this.newHeartTissue.Click += new System.EventHandler(this.newAnalysis_Click);
            // 
            // newSingleMolecule
            // 
            this.newSingleMolecule.Name = "newSingleMolecule";
            this.newSingleMolecule.Text = "D Antigen Analysis";
            this.newSingleMolecule.Tag = typeof(SingleMoleculeAnalysisModul.SingleMoleculeAnalysis);
            this.newSingleMolecule.Click += new System.EventHandler(this.newAnalysis_Click);
            // 
            // newAntigenD
            // 
            this.newAntigenD.Name = "newAntigenD";
            this.newAntigenD.Text = "Antigen D Analysis";
            this.newAntigenD.Tag = typeof(SingleMoleculAnalysisSimpleModul.AntigenDAnalysis);
            this.newAntigenD.Click += new System.EventHandler(this.newAnalysis_Click);
            // 
            // newResultMerger
            // 
            this.newResultMerger.Name = "newResultMerger";
            this.newResultMerger.Text = "Antigen D Result Merger";
            this.newResultMerger.Tag = typeof(AntigenDResultMerger.ResultMerger);
            this.newResultMerger.Click += new System.EventHandler(this.newAnalysis_Click);
            // 
            // openProject
            // 
            this.openProject.Name = "openProject";
            this.openProject.Text = "&Open Project...";
            this.openProject.Click += new System.EventHandler(this.openProject_Click);
            // 
            // saveProject
            // 
            this.saveProject.Name = "saveProject";
            this.saveProject.Text = "&Save Project...";
            this.saveProject.Click += new System.EventHandler(this.saveProject_Click);
            // 
            // exit
            // 
            this.exit.Name = "exit";
            this.exit.Text = "E&xit";
            this.exit.Click += new System.EventHandler(this.exit_Click);
            // 
            // userMenu
            // 
            this.userMenu.Name = "userMenu";
            this.userMenu.Text = "&User";
            this.userMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.login,
            this.userOptions});
            // 
            // login
            // 
            this.login.Name = "login";
            this.login.Text = "&Login";
            this.login.Click += new System.EventHandler(this.login_Click);
            // 
            // userOptions
            // 
            this.userOptions.Name = "userOptions";
            this.userOptions.Text = "User &Options";
            this.userOptions.Click += new System.EventHandler(this.userOptions_Click);
            // 
            // windowMenu
            // 
            this.windowMenu.Name = "windowMenu";
            this.windowMenu.Text = "&Window";
            this.windowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascade,
            this.tile});
            // 
            // cascade
            // 
            this.cascade.Name = "cascade";
            this.cascade.Text = "&Cascade";
            this.cascade.Click += new System.EventHandler(this.cascade_Click);
            // 
            // tile
            // 
            this.tile.Name = "tile";
            this.tile.Text = "&Tile";
            this.tile.Click += new System.EventHandler(this.tile_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.menuStrip);
            this.Icon = global::NanoDetectStarter.Properties.Resources.bioinformatics_icon;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "NanoDetect";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem newCornea;
        private System.Windows.Forms.ToolStripMenuItem newStemCell;
        private System.Windows.Forms.ToolStripMenuItem newCluster;
        private System.Windows.Forms.ToolStripMenuItem newHeartTissue;
        private System.Windows.Forms.ToolStripMenuItem newSingleMolecule;
        private System.Windows.Forms.ToolStripMenuItem newAntigenD;
        private System.Windows.Forms.ToolStripMenuItem newResultMerger;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem newMenu;
        private System.Windows.Forms.ToolStripMenuItem openProject;
        private System.Windows.Forms.ToolStripMenuItem saveProject;
        private System.Windows.Forms.ToolStripMenuItem exit;
        private System.Windows.Forms.ToolStripMenuItem userMenu;
        private System.Windows.Forms.ToolStripMenuItem login;
        private System.Windows.Forms.ToolStripMenuItem userOptions;
        private System.Windows.Forms.ToolStripMenuItem windowMenu;
        private System.Windows.Forms.ToolStripMenuItem cascade;
        private System.Windows.Forms.ToolStripMenuItem tile;
    }
}
