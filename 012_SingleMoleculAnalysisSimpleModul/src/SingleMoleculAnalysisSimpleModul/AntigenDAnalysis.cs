/*
 * Hosts a Windows Forms window that imports image files into a tree of groups, samples and frames,
 * runs an analysis on the checked samples and saves the project state. Imports run on
 * import_backgroundWorker, whose importProcess builds one Analysis_Control per sample and posts
 * node creation back to the UI thread with BeginInvoke. The tree is shared state for almost every
 * handler: a root node, group children tagged with GroupView, and sample grandchildren tagged with
 * Analysis_Control, all found again by matching node text. colors and groupSampleConnection are
 * keyed by group name and must stay in step with the group node texts. Selecting a node swaps the
 * matching view into the upper right panel, and saving collects GUI state and every control into a
 * composite data object on a second worker.
 */
namespace SingleMoleculAnalysisSimpleModul
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using SingleMoleculAnalysisSimpleModul.Snake_Active_Contour;
    using System.Security.Cryptography;
    using SingleMoleculAnalysisSimpleModul.GUI;
    using SingleMoleculAnalysisSimpleModul.Data_Objects;
    using SingleMoleculAnalysisSimpleModul.Algorithms;
    using Bioinformatics;
    using AnalysisModul;
    using System.Xml.Serialization;
    using System.Xml;

    public partial class AntigenDAnalysis : AnalysisModul.AnalysisForm
    {
        /// <summary>
        /// Win32 SendMessage, used only by hideCheckbox to push a native item update to the
        /// tree-view window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// One Analysis_Control per imported sample, appended at the end of each import iteration;
        /// saveControls serializes this list in order and the settings button walks every entry.
        /// </summary>
        private List<Snake_Active_Contour.Analysis_Control> controls = new List<Snake_Active_Contour.Analysis_Control>();
        /// <summary>
        /// One GroupView per group node, added wherever a group node is created and removed when
        /// that group is deleted.
        /// </summary>
        private List<SingleMoleculAnalysisSimpleModul.GUI.GroupView> groupViews = new List<SingleMoleculAnalysisSimpleModul.GUI.GroupView>();
        /// <summary>
        /// Aggregate view shown when the root node is selected; samples feed it through addResults,
        /// and deletes and drags keep it in step.
        /// </summary>
        private SingleMoleculAnalysisSimpleModul.GUI.GroupedResultView groupedResults { get; set; }
        /// <summary>
        /// Incremented once for every sample node visited by start_button_Click, checked or not,
        /// and used as the divisor for the progress step in tmp_control_resultsUpdate.
        /// </summary>
        private int analysisCounter { get; set; }
        /// <summary>
        /// Gates the progress-bar update at the end of tmp_control_resultsUpdate; set true while
        /// start_button_Click is setting up a run.
        /// </summary>
        private bool analysisActive { get; set; }

        public AntigenDAnalysis()
        {
            // InitializeComponent must run first so that the tree view, buttons and image lists
            // exist before they are configured below.
            this.InitializeComponent();
            // Icon indices in this list carry meaning across the form: 1 marks frame and
            // white-light nodes, 2 the root, 3 group nodes (updateGroupButtons and DragDrop test
            // for it), and 4, 5 and 6 are status icons set on sample nodes.
            this.imagesTreeView.ImageList = this.treeview_imagelist;
            this.imagesTreeView.ImageIndex = 0;
            this.imagesTreeView.SelectedImageIndex = 0;

            // Sentinels: importFrameCounter -1 means no frame span has been fixed yet, and
            // scalingFactor -1 is handed as is to the first FileImporter dialog.
            this.lastGroup = null;
            this.scalingFactor = -1;
            this.selectedNode = null;
            this.importFrameCounter = -1;

            this.colors = new Dictionary<string, Color>();
            this.groupedResults = new GroupedResultView();
            // Project-level saver returned by getDataSaver; its name is kept equal to the window
            // title.
            this.data = new global::SingleMoleculeAnalysisSimpleModul.DataSaver();

            // Built once here so InvokeUpdate can run updateProgressbar either directly or through
            // Invoke.
            myProgressBarDelegate = new ProgressBarDelegate(updateProgressbar);

            // Maps group name to sample ID text; importProcess looks up every sample's group here,
            // so a group must be registered before any file is imported into it.
            this.groupSampleConnection = new Dictionary<string, string>();
        }


        /// <summary>
        /// Group name to display color; addImageBtn_Click reads colors[groupName] when starting the
        /// import, so every group name the importer can return must have an entry.
        /// </summary>
        public Dictionary<string, Color> colors { get; set; }

        /// <summary>
        /// Node under the mouse at the last MouseUp, which the context-menu handler uses instead of
        /// imagesTreeView.SelectedNode.
        /// </summary>
        private TreeNode selectedNode { get; set; }

        /// <summary>
        /// Copies the current window title into the saver's name before returning it, so a caller
        /// always sees the latest rename.
        /// </summary>
        public override AnalysisData getDataSaver()
        {
            ((global::SingleMoleculeAnalysisSimpleModul.DataSaver)data).name = this.Text;
            return data;
        }

        /// <summary>
        /// Sets the saver name and the window title together so getDataSaver and the title agree.
        /// </summary>
        public override void setName(string name)
        {
            ((global::SingleMoleculeAnalysisSimpleModul.DataSaver)data).name = name;
            this.Text = name;
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The input box opens at the mouse position; it returns an empty string when the user
            // cancels or enters nothing.
            string newProjectname = Microsoft.VisualBasic.Interaction.InputBox("Please insert the new name", "Rename",
                                                                  "", Control.MousePosition.X, Control.MousePosition.Y);

            // An empty answer leaves both the saver name and the title unchanged.
            if (!newProjectname.Equals(""))
            {
                ((global::SingleMoleculeAnalysisSimpleModul.DataSaver)data).name = newProjectname;
                this.Text = newProjectname;
            }
        }

        /// <summary>
        /// Group of the most recent import; importProcess stamps it onto every result it creates
        /// and the import completion handler expands this group's node.
        /// </summary>
        private string lastGroup { get; set; }
        private int scalingFactor { get; set; }
        /// <summary>
        /// Frame span (end setting minus start setting) of the first import; later imports must
        /// match it. Example: a first import of frames 1 to 50 stores 49, and a later import of
        /// frames 1 to 40 gives 39 and is refused.
        /// </summary>
        public int importFrameCounter { get; set; }

        private AnalysisData data { get; set; }

        /// <summary>
        /// Crop size from the latest importer dialog; importProcess reads this field rather than
        /// its own cropsize parameter.
        /// </summary>
        public int crop { get; set; }
        private Dictionary<string, string> groupSampleConnection { get; set; }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the importer with the current group names and the selected group's position, then
        /// starts the import worker with everything the dialog returned. RunWorkerAsync throws
        /// InvalidOperationException if a previous import is still running.
        /// </summary>
        private void addImageBtn_Click(object sender, EventArgs e)
        {
            // Group names come from the tree in display order, so a position passed to the
            // importer lines up with this array.
            string[] importedGroupnames = getGroups();

            // With no groups yet, a black "New Group" entry is seeded so the colors lookup in the
            // RunWorkerAsync call succeeds if that name comes back from the dialog.
            if (importedGroupnames.Length == 0 && !this.colors.ContainsKey("New Group"))
                this.colors.Add("New Group", Color.Black);

            // This local shadows the selectedNode property: -1 when nothing or a non-group node is
            // selected, otherwise the selected group's index under the root.
            int selectedNode = -1;
            if (this.imagesTreeView.SelectedNode == null)
                selectedNode = -1;
            else if (this.imagesTreeView.SelectedNode.Tag is GroupView)
                selectedNode = this.imagesTreeView.SelectedNode.Index;

            FileImporter tmp_FI = new FileImporter(importedGroupnames, selectedNode, this.scalingFactor);
            if (tmp_FI.ShowDialog() == DialogResult.OK)
            {
                string tmp_groupname = tmp_FI.groupName;


                // A "New Group" chosen in the importer gets sample ID "1" so importProcess can
                // find it; an existing entry is left untouched.
                if (tmp_FI.groupName == "New Group" && !groupSampleConnection.ContainsKey("New Group"))
                    groupSampleConnection.Add("New Group", "1");


                // lastGroup is set before the worker starts because importProcess reads it, not
                // its groupname argument, for each result's group name.
                this.lastGroup = tmp_FI.groupName;
                this.scalingFactor = tmp_FI.scaling;

                string[] importedFileNames = tmp_FI.names;
                string importedFilePath = tmp_FI.path;
                bool twoFiles = tmp_FI.twoFiles_checkbox.Checked;
                this.crop = tmp_FI.cropSize;

                // The whole import request travels to the worker as one BackgroundWorkerObject;
                // import_backgroundWorker_DoWork unpacks it in the same field order.
                import_backgroundWorker.RunWorkerAsync(new SingleMoleculeAnalysisSimpleModul.BackgroundWorkerObject(
                    importedFileNames,
                    importedFilePath,
                    tmp_FI.importSettings,
                    twoFiles,
                    tmp_FI.groupName,
                    this.colors[tmp_FI.groupName],
                    tmp_FI.crop_checkbox.Checked,
                    tmp_FI.scaling,
                    tmp_FI.twoFiles_checkbox.Checked,
                    tmp_FI.cropSize
                ));
            }
        }

        /// <summary>
        /// Returns the texts of the root's children tagged with GroupView, in tree order, or an
        /// empty array when the root has not been created yet.
        /// </summary>
        private string[] getGroups()
        {
            if (imagesTreeView.Nodes.Count > 0)
            {
                var groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Tag is GroupView).ToArray();
                string[] groups = new string[groupNodes.Length];
                for (int i = 0; i < groupNodes.Length; i++)
                {
                    groups[i] = groupNodes[i].Text;
                }
                return groups;
            }
            else
                return new string[0];
        }

        /// <summary>
        /// Runs on the import worker thread. After checking the frame span it fixes, it reads each
        /// file's frame range and a single white-light frame, loads them into an ImageDataSaver,
        /// posts one tree node per frame to the UI thread and reports progress after each frame. In
        /// two-file mode names are consumed in pairs: entry i holds the frames and entry i + 1 the
        /// white-light image, and i is advanced an extra step at the end of the iteration.
        /// </summary>
        private void importProcess(string[] importedFileNames, string importedFilePath, List<int> settings, bool twoFiles, string groupname, Color color, bool cropping, int scaling, int cropsize)
        {
            int counter = 0;
            // Returning here skips ReportProgress(100), but the worker still completes normally,
            // so RunWorkerCompleted runs afterwards.
            if (importFrameCounter != -1 && settings[2] - settings[1] != importFrameCounter)
            {
                MessageBox.Show("Please select again " + importFrameCounter + " Frames for the analysis to be able to compare all images on the same basis!", "Import Warning", MessageBoxButtons.OK);
                return;
            }
            import_backgroundWorker.ReportProgress(0);
            // BeginInvoke posts to the UI message queue in order, so the root node exists before
            // any group or sample node posted later in this method is added.
            BeginInvoke(new TreeInitializer(initializeTree));

            for (int i = 0; i < importedFileNames.Length; i++)
            {
                // Per-sample result container carrying the group, color, crop and scaling chosen
                // in the importer.
                ResultDataSaver resultData = new ResultDataSaver(importedFileNames[i], groupname);
                resultData.color = color;
                resultData.crop = crop;
                resultData.scalingFactor = scaling;


                global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver imageData = new global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver(importedFileNames[i]);

                imageData.path = importedFilePath;
                // Frame settings are one-based and converted to zero-based. Example: settings 1
                // and 50 give startFrame 0, endFrame 49 and imageCount 49.
                int startFrame = settings[1] - 1;
                int endFrame = settings[2] - 1;
                // The white-light image is always read as the frame range 0 to 0.
                int startFrameWhite = 0, endFrameWhite = 0;

                resultData.startFrame = startFrame;
                resultData.startFrameWhite = startFrameWhite;
                resultData.imageCount = endFrame - startFrame;
                resultData.groupName = lastGroup;
                // Throws KeyNotFoundException when lastGroup has no entry in
                // groupSampleConnection.
                resultData.sampleID = groupSampleConnection[resultData.groupName];

                Image_Importer.ImageData imageSPEfile = DetectionAlgorithms.importImages(importedFilePath, importedFileNames[i], resultData.crop, startFrame, endFrame);
                Image_Importer.ImageData imageWhiteLightfile = null;
                // In two-file mode the white-light image comes from the next name in the list;
                // otherwise the same file is read again for its first frame.
                if (twoFiles)
                {
                    imageWhiteLightfile = DetectionAlgorithms.importImages(importedFilePath, importedFileNames[i + 1], resultData.crop, startFrameWhite, endFrameWhite);
                }
                else
                {
                    imageWhiteLightfile = DetectionAlgorithms.importImages(importedFilePath, importedFileNames[i], resultData.crop, startFrameWhite, endFrameWhite);
                }



                // The "[white] " prefix is what imagesTreeView_AfterSelect looks for when it
                // decides a node belongs to the white-light image.
                if (twoFiles)
                    imageData.connectImageFiles(importedFileNames[i], "[white] " + importedFileNames[i + 1]);
                else
                    imageData.connectImageFiles(importedFileNames[i], "[white] " + importedFileNames[i]);


                Analysis_Control tmp_control = new Analysis_Control(resultData, imageData, importedFileNames[i]);
                // Subscribed before any frame is posted so result events from this control always
                // reach the form.
                tmp_control.resultsUpdate += tmp_control_resultsUpdate;
                importFrameCounter = settings[2] - settings[1];
                // Total progress units for the whole import. Example: a span of 49 over 3 files
                // gives max 150, so after 75 frames ReportProgress receives 50.
                int max = (1 + (settings[2] - settings[1])) * importedFileNames.Length;
                for (int cellNr = 0; cellNr < imageSPEfile.data.Count; cellNr++)
                {
                    imageData.addImage(importedFileNames[i], imageSPEfile.data[cellNr], scaling);
                    object[] param = { importedFileNames[i], cellNr, tmp_control, groupname };
                    // The object array must match SampleFrameNodeHandler's parameters in order;
                    // the node is created on the UI thread.
                    BeginInvoke(new SampleFrameNodeHandler(actualizeTreeViewSPE), param);


                    counter++;
                    import_backgroundWorker.ReportProgress((int)((counter / (double)(max) * 100)));
                }

                for (int cellNr = 0; cellNr < imageWhiteLightfile.data.Count; cellNr++)
                {
                    // White-light frames are stored with scaling -1, unlike the main frames which
                    // use the importer's scaling.
                    if (twoFiles)
                        imageData.addImage("[white] " + importedFileNames[i + 1], imageWhiteLightfile.data[cellNr], -1);
                    else
                        imageData.addImage("[white] " + importedFileNames[i], imageWhiteLightfile.data[cellNr], -1);

                    // Parameter order matches WhitelightNodeHandler: sample file name, white-light
                    // node name, frame index, control, group.
                    object[] param = { importedFileNames[i], (twoFiles) ? "[white] " + importedFileNames[i + 1] : "[white] " + importedFileNames[i], cellNr, tmp_control, groupname };
                    BeginInvoke(new WhitelightNodeHandler(actualizeTreeViewWhitelight), param);

                    counter++;
                    import_backgroundWorker.ReportProgress((int)((counter / (double)(max) * 100)));
                }


                // Once all frames are loaded the control receives both savers and is set to show
                // the first main frame.
                tmp_control.saver = resultData;
                tmp_control.dataSaver = imageData;
                tmp_control.SetScrollbar(0, 0);
                tmp_control.changePicturebox(0, false);
                tmp_control.initialiseWhitelight();
                // Skips the white-light partner that was consumed in this iteration.
                if (twoFiles)
                    i++;
                tmp_control.UpdatePicturebox(tmp_control.filename, 0);
                controls.Add(tmp_control);
                // Dropping the references lets the imported frame data be collected before the
                // next file is read.
                imageSPEfile = null;
                imageWhiteLightfile = null;

            }
            import_backgroundWorker.ReportProgress(100);
            return;
        }

        /// <summary>
        /// Handles Analysis_Control.resultsUpdate in two ways. A ResultsUpdateEventArgs adds the
        /// sender's saver to the GroupView whose node text equals the saver's group name; any other
        /// event updates the selected sample's status icon and pushes the sender's results into
        /// groupedResults. In both cases an active run then advances the progress bar.
        /// </summary>
        void tmp_control_resultsUpdate(object sender, EventArgs e)
        {
            if (e is ResultsUpdateEventArgs)
            {
                ResultsUpdateEventArgs myArgs = (ResultsUpdateEventArgs)e;
                string filename = myArgs.filename;
                TreeNode node = imagesTreeView.SelectedNode;

                Analysis_Control control = (Analysis_Control)sender;
                // The first group node with a matching text is used; an exception follows if no
                // group node has that name.
                var groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(control.saver.groupName)).ToArray();
                GroupView groupView = (GroupView)groupNodes[0].Tag;
                groupView.addSaver(control.saver);
            }

            else
            {
                if (imagesTreeView.SelectedNode != null)
                {
                    Analysis_Control control = (Analysis_Control)sender;
                    // Index 2 is the root node; only sample nodes tagged with Analysis_Control get
                    // a status icon, 4 when both cells and single molecules were detected,
                    // otherwise 5.
                    if (imagesTreeView.SelectedNode.ImageIndex != 2)
                    {
                        if (control.saver.cellsDetected && control.saver.singleMoleculesDetected)
                        {
                            if (imagesTreeView.SelectedNode.Tag is Analysis_Control)
                            {
                                imagesTreeView.SelectedNode.ImageIndex = 4;
                                imagesTreeView.SelectedNode.SelectedImageIndex = 4;
                                imagesTreeView.Invalidate();
                            }
                        }
                        else
                        {
                            if (imagesTreeView.SelectedNode.Tag is Analysis_Control)
                            {
                                imagesTreeView.SelectedNode.ImageIndex = 5;
                                imagesTreeView.SelectedNode.SelectedImageIndex = 5;
                                imagesTreeView.Invalidate();
                            }
                        }
                    }

                    groupedResults.addResults(control.saver, control.dataSaver, control.saver.filename);
                    groupedResults.Invalidate();
                    Invalidate();
                }
            }

            // Each event adds 100 / analysisCounter with integer division, capped at 100. Example:
            // with analysisCounter 4 each event adds 25 until the bar reaches 100; both labels are
            // then derived from the new bar value.
            if (analysisActive)
            {
                if (importing_progressbar.Value != 100)
                    importing_progressbar.Value = Math.Min(100, importing_progressbar.Value + 100 / analysisCounter);

                import_label.Text = "Analysing Sample " + ((importing_progressbar.Value / 10) + 1) + "\\" + analysisCounter;
                progress_label.Text = (importing_progressbar.Value + 10) + "%";
            }
        }

        /// <summary>
        /// Creates the "Antigen D Analysis" root only when the tree is empty, so calling it from
        /// every import and from addGroup_button_Click is harmless; AfterSelect recognises the root
        /// by this exact text.
        /// </summary>
        private void initializeTree()
        {
            if (imagesTreeView.Nodes.Count == 0)
            {
                TreeNode tmp_node = new TreeNode("Antigen D Analysis");
                tmp_node.SelectedImageIndex = 2;
                tmp_node.ImageIndex = 2;
                imagesTreeView.TopNode = tmp_node;
                imagesTreeView.Nodes.Add(tmp_node);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; importProcess therefore has to marshal every tree change
        /// through BeginInvoke.
        /// </summary>
        private void import_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SingleMoleculeAnalysisSimpleModul.BackgroundWorkerObject args = (SingleMoleculeAnalysisSimpleModul.BackgroundWorkerObject)e.Argument;
            importProcess(args.filenames, args.path, args.settings, args.twofiles, args.groupname, args.color, args.cropping, args.scaling, args.cropSize);
        }

        /// <summary>
        /// Runs on the UI thread after the import; the import's BeginInvoke posts were queued
        /// earlier, so the group node for lastGroup normally exists by now and can be expanded.
        /// </summary>
        private void import_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            import_label.Text = "Finished Importing";

            TreeNode[] groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(lastGroup)).ToArray();

            groupNodes[0].Expand();
            imagesTreeView.Nodes[0].Expand();
        }

        /// <summary>
        /// Runs on the UI thread; values above 100 are clamped because ProgressBar.Value throws
        /// when set above its maximum of 100, and frame counting can push the ratio past one.
        /// </summary>
        private void import_backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage > 100)
                importing_progressbar.Value = 100;
            else
                importing_progressbar.Value = e.ProgressPercentage;

            progress_label.Text = importing_progressbar.Value + "%";
            import_label.Text = "Importing...";
            // Forced repaint so the percentage shows while further work is queued behind it.
            importing_progressbar.Update();
            Update();
            this.Refresh();
        }

        /// <summary>
        /// Delegate signatures for the BeginInvoke calls in importProcess; the object arrays passed
        /// there must list arguments in exactly this order.
        /// </summary>
        public delegate void SampleFrameNodeHandler(string filename, int index, Analysis_Control control, string groupname);
        public delegate void WhitelightNodeHandler(string filename, string filename2, int index, Analysis_Control control, string groupname);
        public delegate void TreeInitializer();

        /// <summary>
        /// Runs on the UI thread. It finds the group, then the sample node named after the main
        /// file, and appends the white-light node as the sample's last child; the sample node must
        /// already exist, which holds because importProcess posts all main frames first.
        /// </summary>
        private void actualizeTreeViewWhitelight(string SPEFileName, string whitelightImageFileName, int frameNumber, Analysis_Control control, string groupname)
        {
            TreeNode[] groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(groupname)).ToArray();
            TreeNode[] sample = groupNodes[0].Nodes.Cast<TreeNode>().Where<TreeNode>(r => r.Text.Equals(SPEFileName)).ToArray<TreeNode>();
            TreeNode tmp_node = new TreeNode(whitelightImageFileName);
            sample[0].Nodes.Add(tmp_node);
            // The node is fetched back as the last child because hideCheckbox needs a node that is
            // already in the tree and has a native handle.
            hideCheckbox(sample[0].Nodes[sample[0].Nodes.Count - 1]);
            sample[0].Nodes[sample[0].Nodes.Count - 1].SelectedImageIndex = 1;
            sample[0].Nodes[sample[0].Nodes.Count - 1].ImageIndex = 1;
        }

        /// <summary>
        /// Runs on the UI thread for every imported frame. It creates the group node on demand,
        /// creates the sample node on the first frame and tags it with the control, then appends a
        /// "Frame n" child numbered from one, so frameNumber 0 gives "Frame 1".
        /// </summary>
        private void actualizeTreeViewSPE(string filename, int frameNumber, Analysis_Control control, string groupname)
        {
            TreeNode[] groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(groupname)).ToArray();
            TreeNode groupNode = null;
            if (groupNodes.Length == 0)
            {
                groupNode = new TreeNode(groupname);
                groupNode.BackColor = this.colors[groupname];
                // Text color is chosen for contrast: a perceived brightness above 130 gets black
                // text, otherwise white.
                groupNode.ForeColor = DetectionAlgorithms.PerceivedBrightness(groupNode.BackColor) > 130 ? System.Drawing.Color.Black : System.Drawing.Color.White;

                groupNode.SelectedImageIndex = 3;
                groupNode.ImageIndex = 3;
                groupNode.Tag = new GroupView(groupname);
                groupViews.Add((GroupView)groupNode.Tag);
                this.imagesTreeView.Nodes[0].Nodes.Add(groupNode);
            }

            // Queried again so the same code path serves both an existing group node and one
            // created just above.
            TreeNode g = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(groupname)).ToArray()[0];


            TreeNode[] sample = g.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(filename)).ToArray();
            if (sample.Length == 0)
            {
                TreeNode tmp_node = new TreeNode(filename);
                tmp_node.Tag = control;
                TreeNode tmp_node2 = new TreeNode("Frame " + (frameNumber + 1));
                tmp_node2.SelectedImageIndex = 1;
                tmp_node2.ImageIndex = 1;
                tmp_node.Nodes.Add(tmp_node2);
                g.Nodes.Add(tmp_node);
                hideCheckbox(tmp_node2);
            }
            else
            {
                TreeNode tmp_node = new TreeNode("Frame " + (frameNumber + 1));
                tmp_node.SelectedImageIndex = 1;
                tmp_node.ImageIndex = 1;
                sample[0].Nodes.Add(tmp_node);
                hideCheckbox(tmp_node);
            }
        }

        /// <summary>
        /// Only on Windows NT platforms: writes the mask, state mask and a zero state into a native
        /// TVITEM for this node's handle and sends it to the tree-view window. The node must
        /// already be in the tree so that its Handle refers to a native item.
        /// </summary>
        private void hideCheckbox(TreeNode tmpnodeContent)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            TVITEM tvi = new TVITEM();
            tvi.hItem = tmpnodeContent.Handle;
            tvi.mask = 0x8;
            tvi.stateMask = 0xF000;
            tvi.state = 0x0;
            IntPtr ptrItem = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            Marshal.StructureToPtr(tvi, ptrItem, false);
            SendMessage(imagesTreeView.Handle, 0x1100 + 63, IntPtr.Zero, ptrItem);
        }

        /// <summary>
        /// Chooses what the right-hand panel shows from the selected node's text and tag: frame
        /// nodes show that frame of their sample, white-light nodes the white-light image, the root
        /// the grouped results, a group its GroupView, and anything else its Analysis_Control.
        /// Dispatch is by text, so a sample or group name containing "Frame" or "white" is routed
        /// into those branches.
        /// </summary>
        private void imagesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Runs first so the delete-group button follows every selection, including the root
            // that deleteImageBtn_Click selects.
            updateGroupButtons(e.Node);

            string groupname = imagesTreeView.SelectedNode.Text;
            int index = 0;
            settings_button.Enabled = false;

            if (imagesTreeView.SelectedNode.Text.Contains("Frame"))
            {
                groupname = imagesTreeView.SelectedNode.Parent.Text;
                // The frame index is the node's position among its siblings, which matches the
                // order frames were added in importProcess.
                index = imagesTreeView.SelectedNode.Index;
                deleteImageBtn.Enabled = false;
                Analysis_Control control = null;
                if (imagesTreeView.SelectedNode.Parent.Text.Contains("white"))
                {
                    control = (SingleMoleculAnalysisSimpleModul.Snake_Active_Contour.Analysis_Control)imagesTreeView.SelectedNode.Parent.Parent.Tag;
                    control.changePicturebox(index, true);
                }
                else
                {
                    control = (SingleMoleculAnalysisSimpleModul.Snake_Active_Contour.Analysis_Control)imagesTreeView.SelectedNode.Parent.Tag;
                    control.changePicturebox(index, false);
                }

                // Switches the control to its first tab so the chosen frame is visible.
                control.SingleMoleculeAnalysis_tabControl.SelectedIndex = 0;
                changeControl(control);
            }
            else if (imagesTreeView.SelectedNode.Text.Contains("white"))
            {

                Analysis_Control control = null;

                control = (SingleMoleculAnalysisSimpleModul.Snake_Active_Contour.Analysis_Control)imagesTreeView.SelectedNode.Parent.Tag;
                control.changePicturebox(index, true);
                changeControl(control);

                Invalidate();

                return;
            }

            else
            {
                // The root is recognised by its fixed text; its view is refreshed from every group
                // before it is shown.
                if (groupname == "Antigen D Analysis")
                {

                    sendUpdateMessages();
                    changeControl(groupedResults);
                    groupedResults.updateResults();
                    deleteImageBtn.Enabled = false;
                }
                else if (groupname.Contains("[white]"))
                {

                    Analysis_Control control = (SingleMoleculAnalysisSimpleModul.Snake_Active_Contour.Analysis_Control)imagesTreeView.SelectedNode.Parent.Tag;
                    deleteImageBtn.Enabled = false;
                    changeControl(control);
                }
                else if (imagesTreeView.SelectedNode.Tag is GroupView)
                {
                    GroupView groupView = (GroupView)imagesTreeView.SelectedNode.Tag;
                    changeControl(groupView);
                    deleteImageBtn.Enabled = false;
                }
                else
                {
                    Analysis_Control control = (SingleMoleculAnalysisSimpleModul.Snake_Active_Contour.Analysis_Control)imagesTreeView.SelectedNode.Tag;
                    settings_button.Enabled = true;
                    // The panel is cleared first, so a sample node without a control leaves it
                    // empty.
                    this.experiment_splitter.Panel1.Controls.Clear();
                    deleteImageBtn.Enabled = true;
                    if (control != null)
                        changeControl(control);
                    index = 0;
                }


                imagesTreeView.Focus();
            }
            Invalidate();
        }

        /// <summary>
        /// For every group, recolours its GroupView, then walks its sample nodes: samples with both
        /// detections complete re-raise their results event, the rest are removed from
        /// groupedResults. The cast assumes every child of a group node is a sample tagged with
        /// Analysis_Control.
        /// </summary>
        private void sendUpdateMessages()
        {
            var groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Tag is GroupView).ToArray();

            var tasks = new List<Task>();

            for (int i = 0; i < groupNodes.Length; i++)
            {
                int groupID = i;
                TreeNode node = groupNodes[groupID];
                GroupView groupView = (GroupView)node.Tag;
                groupView.changeColor();
                groupView.Invalidate();

                var tmp_nodes = node.Nodes;
                for (int sampleNr = 0; sampleNr < tmp_nodes.Count; sampleNr++)
                {
                    Analysis_Control control = (Analysis_Control)tmp_nodes[sampleNr].Tag;
                    if (control.saver.cellsDetected && control.saver.singleMoleculesDetected)
                        control.sendEvent();
                    else
                        groupedResults.removeSaver(control.saver, control.dataSaver);
                }
            }
        }

        /// <summary>
        /// Keeps exactly one view in the upper panel: after the clear, the control just added is
        /// Controls[0] and is docked to fill.
        /// </summary>
        private void changeControl(System.Windows.Forms.UserControl control)
        {
            this.experiment_splitter.Panel1.Controls.Clear();
            this.experiment_splitter.Panel1.Controls.Add(control);
            this.experiment_splitter.Panel1.Controls[0].Dock = DockStyle.Fill;
            experiment_splitter.Invalidate();
        }

        /// <summary>
        /// Group nodes are recognised by their icon index 3, the same test DragDrop uses.
        /// </summary>
        private void updateGroupButtons(TreeNode treeNode)
        {
            if (treeNode.SelectedImageIndex == 3)
                deleteGroup_button.Enabled = true;
            else
                deleteGroup_button.Enabled = false;
        }

        /// <summary>
        /// Per-task increment used by updateProgressbar: 100 divided by the number of started tasks
        /// with integer division, so 4 tasks give 25.
        /// </summary>
        int progressStep;
        /// <summary>
        /// Number of tasks started by the last run without feedback.
        /// </summary>
        int taskCount;

        /// <summary>
        /// Registers a new group from the GroupInput dialog: the root is created if needed, the
        /// sample ID and color are stored (overwriting entries with the same name) and a group node
        /// with its own GroupView is appended. A name already in the tree yields a second node with
        /// that text, and lookups by text throughout the form use the first match.
        /// </summary>
        private void addGroup_button_Click(object sender, EventArgs e)
        {
            GroupInput groupInput = new GroupInput(true, "", "");
            DialogResult dialogResult = groupInput.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                if (this.imagesTreeView.Nodes.Count == 0)
                {
                    initializeTree();
                }

                this.groupSampleConnection[groupInput.name] = groupInput.sampleID;

                if (colors.ContainsKey(groupInput.name))
                    colors[groupInput.name] = groupInput.color;
                else
                    this.colors.Add(groupInput.name, groupInput.color);
                TreeNode tmpGroupNode = new TreeNode(groupInput.name);
                tmpGroupNode.SelectedImageIndex = 3;
                tmpGroupNode.ImageIndex = 3;
                tmpGroupNode.BackColor = groupInput.color;
                tmpGroupNode.ForeColor = DetectionAlgorithms.PerceivedBrightness(tmpGroupNode.BackColor) > 130 ? System.Drawing.Color.Black : System.Drawing.Color.White;
                tmpGroupNode.Tag = new SingleMoleculAnalysisSimpleModul.GUI.GroupView(groupInput.name);
                groupViews.Add((GroupView)tmpGroupNode.Tag);
                this.imagesTreeView.Nodes[0].Nodes.Add(tmpGroupNode);
                tmpGroupNode.Expand();
                imagesTreeView.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Only sample nodes, which carry an Analysis_Control, can be dragged.
        /// </summary>
        private void imagesTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode dragged = (TreeNode)e.Item;
            if (dragged.Tag is Analysis_Control)
                imagesTreeView.DoDragDrop(dragged, DragDropEffects.Move);
        }

        private void imagesTreeView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Moves a sample to another group: the clone keeps the same control, the saver gets the
        /// target group's color and name, the saver moves from the source GroupView to the target,
        /// and the original node is removed. Drops not landing on a group node (icon 3) are
        /// ignored.
        /// </summary>
        private void imagesTreeView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode draggedNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
                TreeNode treeNodeClone = (TreeNode)draggedNode.Clone();
                treeNodeClone.Tag = draggedNode.Tag;

                // Drag coordinates are in screen space and must be converted to tree-view client
                // space before hit testing.
                Point pt = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = ((TreeView)sender).GetNodeAt(pt);

                if (destinationNode != null && destinationNode.SelectedImageIndex == 3)
                {

                    Analysis_Control control = (Analysis_Control)treeNodeClone.Tag;
                    control.saver.color = this.colors[destinationNode.Text];
                    control.saver.groupName = destinationNode.Text;
                    treeNodeClone.Tag = control;
                    TreeNode oldGroup = (imagesTreeView.SelectedNode);
                    GroupView destination = (GroupView)destinationNode.Tag;
                    destination.addSaver(control.saver);

                    GroupView source = (GroupView)draggedNode.Parent.Tag;
                    source.removeSaver(control.saver);

                    destinationNode.Nodes.Add(treeNodeClone);
                    draggedNode.Parent.Nodes.Remove(draggedNode);
                    destinationNode.Expand();

                    // groupedResults receives the updated saver so its view reflects the new group
                    // and color.
                    updateGroupedResults(control.saver, control.dataSaver);
                }
            }
        }

        private void updateGroupedResults(ResultDataSaver saver, global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver dataSaver)
        {
            groupedResults.replaceSaver(saver, dataSaver);
        }

        private void updateGroupedResultsAfterDelete(ResultDataSaver saver, global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver dataSaver)
        {
            groupedResults.removeSaver(saver, dataSaver);
        }


        /// <summary>
        /// The button is enabled only for group nodes by updateGroupButtons, so a selected node is
        /// present here. After confirmation every sample's results leave groupedResults, the sample
        /// nodes are removed, and the GroupView, the group node and its sample ID entry are
        /// dropped.
        /// </summary>
        private void deleteGroup_button_Click(object sender, EventArgs e)
        {
            if (imagesTreeView.SelectedNode.Tag is GroupView)
            {
                string text = " \"" + imagesTreeView.SelectedNode.Text + "\"";
                string groupName = imagesTreeView.SelectedNode.Text;
                DialogResult dialogResult = MessageBox.Show("Do you really want to delete" + text + " ?", "Delete" + text, MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    TreeNodeCollection nodes = imagesTreeView.SelectedNode.Nodes;
                    List<int> removeNodes = new List<int>();
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        Analysis_Control control = (Analysis_Control)nodes[i].Tag;

                        updateGroupedResultsAfterDelete(control.saver, control.dataSaver);
                        removeNodes.Add(i);
                    }

                    // Removing from the highest index down keeps the lower indices valid; with
                    // three children the removals are at 2, 1 and 0.
                    for (int i = removeNodes.Count - 1; i >= 0; i--)
                    {
                        nodes[removeNodes[i]].Remove();
                    }
                    groupViews.Remove((GroupView)imagesTreeView.SelectedNode.Tag);

                    imagesTreeView.SelectedNode.Remove();
                    groupSampleConnection.Remove(groupName);
                }
            }

            imagesTreeView.Invalidate();
            this.Invalidate();
        }

        /// <summary>
        /// Enabled only when a sample node is selected (the last branch of AfterSelect). The
        /// sample's results are removed by file name, its saver leaves the group view and the
        /// control leaves controls before the node is removed. Selecting the root afterwards raises
        /// AfterSelect, which shows the grouped results.
        /// </summary>
        private void deleteImageBtn_Click(object sender, EventArgs e)
        {
            TreeNode tn_node = imagesTreeView.SelectedNode;
            string filename = tn_node.Text;

            groupedResults.removeImage(filename);

            TreeNode tn_node2 = tn_node.Parent;
            GroupView groupView = (GroupView)tn_node2.Tag;
            Analysis_Control control = (Analysis_Control)tn_node.Tag;

            groupView.removeSaver(control.saver);

            controls.Remove(control);

            tn_node.Remove();
            imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
            imagesTreeView.Invalidate();
        }

        /// <summary>
        /// Analyses every checked sample. With the feedback box ticked each sample runs
        /// DoExperiment(true) on the UI thread one after another; otherwise each runs
        /// DoExperiment(false) on its own task, with continuations updating icons and raising
        /// results, and a final continuation restoring the UI. With no tree at all only a message
        /// is shown.
        /// </summary>
        private void start_button_Click(object sender, EventArgs e)
        {
            if (imagesTreeView.Nodes.Count > 0)
            {
                if (feedback_checkbox.Checked)
                {
                    // Queued with BeginInvoke, so this reset runs once the handler has returned
                    // control to the message loop.
                    BeginInvoke(new Action(() =>
                    {
                        importing_progressbar.Value = 0;
                        progress_label.Text = "0%";
                        start_button.Enabled = false;
                        import_label.Text = "";
                    }));


                    analysisActive = true;


                    var groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Tag is GroupView).ToArray();
                    for (int i = 0; i < groupNodes.Length; i++)
                    {
                        int groupID = i;
                        TreeNode node = groupNodes[groupID];
                        var tmp_nodes = node.Nodes;
                        for (int sampleNr = 0; sampleNr < tmp_nodes.Count; sampleNr++)
                        {
                            // Counts each sample node visited, checked or not.
                            analysisCounter += 1;
                            int nodeId = sampleNr;
                            if (tmp_nodes[nodeId].Checked)
                            {
                                Analysis_Control control = (Analysis_Control)tmp_nodes[nodeId].Tag;
                                // The control is prepared and given a reference to this form
                                // before DoExperiment runs.
                                control.createHandler();
                                // Icon 5 is set before and 4 after the run; actualizeTree
                                // substitutes 6 when the control reports a problem, and each
                                // update is posted asynchronously.
                                actualizeTree(control, groupNodes[groupID].Text, 5);
                                control.analysisControl = this;
                                control.DoExperiment(true);
                                actualizeTree(control, groupNodes[groupID].Text, 5);

                                actualizeTree(control, groupNodes[groupID].Text, 4);
                                control.sendEvent();
                            }
                        }
                    }

                    importing_progressbar.Value = 100;
                    start_button.Enabled = true;
                    import_label.Text = "Analysis finished!";
                    progress_label.Text = "100%";

                    // Forces a collection after the run, once the image data of all samples has
                    // been worked through.
                    GC.Collect();
                    analysisActive = false;
                    MessageBox.Show("All images were successfully analysed!" + Environment.NewLine + "All results can be found by clicking on \"Antigen D Analysis\"", "Image analysis finished!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    BeginInvoke(new Action(() =>
                    {
                        importing_progressbar.Value = 0;
                        progress_label.Text = "0%";
                        start_button.Enabled = false;
                        import_label.Text = "";
                    }));


                    analysisActive = true;


                    var groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Tag is GroupView).ToArray();
                    var tasks = new List<Task>();

                    for (int i = 0; i < groupNodes.Length; i++)
                    {
                        // groupID and nodeId are copies made inside the loop body, so each lambda
                        // below captures its own value; the for-loop variables themselves are
                        // shared across iterations.
                        int groupID = i;
                        TreeNode node = groupNodes[groupID];
                        var tmp_nodes = node.Nodes;
                        for (int sampleNr = 0; sampleNr < tmp_nodes.Count; sampleNr++)
                        {
                            analysisCounter += 1;
                            int nodeId = sampleNr;
                            if (tmp_nodes[nodeId].Checked)
                            {
                                Analysis_Control control = (Analysis_Control)tmp_nodes[nodeId].Tag;
                                control.createHandler();
                                actualizeTree(control, groupNodes[groupID].Text, 5);
                                control.analysisControl = this;
                                // control is declared inside the loop body, so each task works on
                                // its own sample.
                                Task tmp = Task.Factory.StartNew(() => { control.DoExperiment(false); });


                                tasks.Add(tmp);

                                // The icon continuation and the sendEvent continuation run
                                // independently; sendEvent is posted to the UI thread because the
                                // results handler changes controls. These continuations are not in
                                // tasks, so they can finish after the completion message below.
                                tmp.ContinueWith((_) => actualizeTree(control, groupNodes[groupID].Text, 4));
                                tmp.ContinueWith(_ => this.BeginInvoke(new Action(() => control.sendEvent())));
                            }
                        }
                    }

                    taskCount = tasks.Count;

                    // Example: 4 started tasks give a step of 25; no tasks give 0.
                    progressStep = tasks.Count > 0 ? 100 / (tasks.Count) : 0;


                    if (tasks.Count > 0)
                    {
                        // Runs once every analysis task has finished and posts the final UI update
                        // to the UI thread, where the tasks are disposed after their count is
                        // taken for the message.
                        Task.Factory.ContinueWhenAll(tasks.ToArray(), (tasks1 =>
                        {
                            Task.WaitAll(tasks.ToArray());

                            this.BeginInvoke(new Action(() =>

                            {
                                importing_progressbar.Value = 100;
                                start_button.Enabled = true;
                                import_label.Text = "Analysis finished!";
                                progress_label.Text = "100%";

                                int count = tasks.Count;
                                for (int i = 0; i < tasks.Count; i++)
                                {
                                    tasks[i].Dispose();
                                }
                                tasks = null;

                                GC.Collect();
                                analysisActive = false;
                                MessageBox.Show("Result: " + count + " images were successfully analysed!" + Environment.NewLine + "All results can be found by clicking on \"Antigen D Analysis\"", "Image analysis finished!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            }));
                        }));
                    }
                    else
                        BeginInvoke(new Action(() =>
                        {
                            start_button.Enabled = true;
                        }));
                }
            }
            else
            {
                MessageBox.Show("No Samples to analyse!");
            }
            // Reset on every exit path, including the empty-tree case.
            analysisActive = false;
        }

        public delegate void ProgressBarDelegate();

        /// <summary>
        /// Set in the constructor to updateProgressbar and invoked through InvokeUpdate.
        /// </summary>
        public ProgressBarDelegate myProgressBarDelegate;

        /// <summary>
        /// Adds progressStep to the bar and re-enables start once the value is exactly 100.
        /// Example: with 4 tasks the step is 25 and the fourth call reaches 100.
        /// </summary>
        private void updateProgressbar()
        {
            importing_progressbar.Value += progressStep;
            progress_label.Text = importing_progressbar.Value + "%";

            if (importing_progressbar.Value == 100)
                start_button.Enabled = true;
        }

        /// <summary>
        /// Callable from any thread; off the UI thread it uses Invoke, which blocks the caller
        /// until updateProgressbar has run on the UI thread.
        /// </summary>
        public void InvokeUpdate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(myProgressBarDelegate);
            }
            else
            {
                myProgressBarDelegate();
            }
        }

        /// <summary>
        /// The problem flag is read at call time and overrides the requested icon with 6; the node
        /// update itself starts on a new task.
        /// </summary>
        private void actualizeTree(Analysis_Control control, string groupName, int index)
        {
            if (control.problem)
            {
                Task.Factory.StartNew(() => { changeImageTreeView(control.filename, groupName, 6); });
            }
            else
                Task.Factory.StartNew(() => { changeImageTreeView(control.filename, groupName, index); });
        }

        /// <summary>
        /// Finds the group and sample nodes by exact text on the calling task, then posts the icon
        /// change to the UI thread. Icon 4 also unchecks the sample and its group, and because
        /// those Checked changes are programmatic, imagesTreeView_AfterCheck does not cascade them.
        /// </summary>
        private void changeImageTreeView(string filename, string groupName, int index)
        {
            TreeNode[] groupNodes = imagesTreeView.Nodes[0].Nodes.Cast<TreeNode>().Where(r => r.Text == groupName).ToArray();
            TreeNode[] sample = groupNodes[0].Nodes.Cast<TreeNode>().Where(r => r.Text == filename).ToArray();
            BeginInvoke(new Action(() =>
            {
                if (sample[0].Tag is Analysis_Control)
                {
                    sample[0].ImageIndex = index;
                    sample[0].SelectedImageIndex = index;

                    if (index == 4)
                    {
                        sample[0].Checked = false;
                        groupNodes[0].Checked = false;
                    }
                    Invalidate();
                }
            }));
        }


        /// <summary>
        /// Only nodes with a Tag are set, which in this tree means sample nodes; frame and
        /// white-light nodes carry no Tag and so are never checked and never recursed into.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                if (node.Tag != null)
                {
                    node.Checked = nodeChecked;
                    if (node.Nodes.Count > 0)
                    {
                        // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                        this.CheckAllChildNodes(node, nodeChecked);
                    }
                }
            }
        }

        /// <summary>
        /// Only user actions cascade to children; changes made in code arrive with
        /// TreeViewAction.Unknown, which stops CheckAllChildNodes and changeImageTreeView from
        /// retriggering this handler.
        /// </summary>
        private void imagesTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }

        private void imagesTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);

            // Recorded for every mouse button, so the context-menu handler works with the node
            // that was right-clicked rather than with SelectedNode.
            selectedNode = imagesTreeView.GetNodeAt(p);
            if (e.Button == MouseButtons.Right)
            {
                if (selectedNode != null && selectedNode.Tag is GroupView)
                    contextmenu_Treeview.Show(this.imagesTreeView, e.Location);
            }
        }


        /// <summary>
        /// Acts only on the group recorded at MouseUp. "Change Color" recolours every sample's
        /// saver and result window and the group node; any other item renames the group through
        /// GroupInput. Both paths re-add each saver to the GroupView, refresh groupedResults and
        /// re-send results with sendUpdateMessages.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (selectedNode != null && selectedNode.Tag is GroupView)
                if (e.ClickedItem.Text == "Change Color")
                {
                    ColorDialog colorDialog = new ColorDialog();
                    if (colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        Cursor = Cursors.WaitCursor;
                        Color newColor = colorDialog.Color;
                        GroupView groupView = (GroupView)selectedNode.Tag;
                        for (int i = 0; i < selectedNode.Nodes.Count; i++)
                        {
                            Snake_Active_Contour.Analysis_Control control = (Analysis_Control)selectedNode.Nodes[i].Tag;
                            control.saver.color = newColor;
                            control.actualizeResultWindow();
                            groupView.addSaver(control.saver);
                        }
                        // Remove followed by Add replaces the group's color entry under the same
                        // name.
                        colors.Remove(selectedNode.Text);
                        colors.Add(selectedNode.Text, newColor);
                        selectedNode.BackColor = newColor;
                        selectedNode.ForeColor = DetectionAlgorithms.PerceivedBrightness(newColor) > 130 ? System.Drawing.Color.Black : System.Drawing.Color.White;

                        groupedResults.update();
                        Invalidate();
                        sendUpdateMessages();
                        Cursor = Cursors.Default;
                    }
                }
                else
                {
                    // Requires a sample ID entry for the group; groups created by the importer get
                    // "1" and groups from addGroup_button_Click get the dialog's value.
                    GroupInput groupInput = new GroupInput(false, selectedNode.Text, groupSampleConnection[selectedNode.Text]);
                    groupInput.Text = "Rename Group";
                    if (groupInput.ShowDialog() == DialogResult.OK)
                    {
                        string newname = groupInput.name;
                        // An empty name leaves the group and its savers unchanged.
                        if (!newname.Equals(""))
                        {
                            Cursor = Cursors.WaitCursor;
                            GroupView groupView = (GroupView)selectedNode.Tag;
                            for (int i = 0; i < selectedNode.Nodes.Count; i++)
                            {
                                Analysis_Control control = (Analysis_Control)selectedNode.Nodes[i].Tag;
                                control.saver.groupName = newname;
                                groupView.addSaver(control.saver);
                            }

                            // The color is read under the old name before its entry is removed;
                            // the node text then changes so later text lookups find the new name.
                            // colors.Add throws ArgumentException if another group already uses
                            // the new name.
                            Color color = colors[selectedNode.Text];
                            colors.Remove(selectedNode.Text);
                            groupSampleConnection.Remove(selectedNode.Text);
                            groupSampleConnection[newname] = groupInput.sampleID;
                            selectedNode.Text = newname;
                            colors.Add(newname, color);

                            groupedResults.update();
                            Invalidate();
                            sendUpdateMessages();
                            Cursor = Cursors.Default;
                        }
                    }
                }
        }

        /// <summary>
        /// Shows the wait cursor until the save worker completes, or resets it at once when the
        /// dialog is cancelled. ".xml" is appended only when the name contains no "xml" anywhere,
        /// so "run" becomes "run.xml" while "xmldata" is kept as is.
        /// </summary>
        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.UseWaitCursor = true;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "NanoDetect Project Files|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string filename = dialog.FileName;
                if (!filename.Contains("xml"))
                    filename = filename + ".xml";

                save_backgroundWorker.RunWorkerAsync(filename);
            }
            else
                Application.UseWaitCursor = false;
        }

        /// <summary>
        /// Runs on the save worker: builds a "SingleMoleculeAnalysis" composite with the GUI states
        /// first and then all controls, and hands it to Document to write under the given file
        /// name.
        /// </summary>
        private void startSerialization(string filename)
        {
            XmlDocument xmlDoc = new XmlDocument();
            CompositeData data = new CompositeData("SingleMoleculeAnalysis");
            saveGUIStates(data);
            saveControls(data);

            Document doc = new Document(filename);
            doc.setData(data);
            doc.saveToXML();
        }

        /// <summary>
        /// One "Control" entry per element of controls, in list order, each filled by the control
        /// itself.
        /// </summary>
        private void saveControls(CompositeData dataObject)
        {
            CompositeData controlData = new CompositeData("Controls");
            for (int i = 0; i < controls.Count; i++)
            {
                CompositeData tmpData = new CompositeData("Control");
                controls[i].addToDataObject(tmpData);
                controlData.addData(tmpData);
            }

            dataObject.addData(controlData);
        }

        /// <summary>
        /// Stores the scaling factor, group colors, last group and frame span under fixed keys; the
        /// frame span is saved as "importedFrameCounter", so anything reading these keys must use
        /// these exact names.
        /// </summary>
        private void saveGUIStates(CompositeData data)
        {
            CompositeData gui = new CompositeData("GuiStates");
            gui.addData(new IntegerData(this.scalingFactor, "scalingFactor"));
            gui.addData(new DictionaryData<string, Color>(this.colors, "GroupColors"));

            gui.addData(new StringData(this.lastGroup, "lastGroup"));
            gui.addData(new IntegerData(this.importFrameCounter, "importedFrameCounter"));
            data.addData(gui);
        }

        /// <summary>
        /// Accepts .gz files, reads the chosen file through Document.loadFromXML and then shows a
        /// question box followed by a confirmation message.
        /// </summary>
        private void loadProjecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".gz";
            dialog.Filter = "NanoDetect Project Files|*.gz";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Document doc = new Document(dialog.FileName);
                doc.loadFromXML(dialog.FileName);
                MessageBox.Show("Create new project?", "Load Saved Project", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                MessageBox.Show("Project successfully loaded!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            }
        }

        /// <summary>
        /// Enabled only for sample nodes. When the editor's result differs from the current
        /// settings by the type's != operator, only HistInterval is copied to every imported
        /// control, so all samples share one histogram interval, while the other edited values
        /// apply only to the selected sample.
        /// </summary>
        private void settings_button_Click(object sender, EventArgs e)
        {
            if (imagesTreeView.SelectedNode != null)
            {
                Analysis_Control control = (Analysis_Control)imagesTreeView.SelectedNode.Tag;
                Settings_Editor tmp_Settings_Editor = new Settings_Editor(control.saver.experimentSettings);
                tmp_Settings_Editor.ShowDialog();
                if (control.saver.experimentSettings != tmp_Settings_Editor.newObject)
                {
                    for (int i = 0; i < controls.Count; i++)
                    {
                        controls[i].saver.experimentSettings.HistInterval = tmp_Settings_Editor.newObject.HistInterval;
                    }
                }
                control.saver.experimentSettings = tmp_Settings_Editor.newObject;
            }
        }

        private void save_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; an exception thrown during serialization ends up in
            // RunWorkerCompletedEventArgs.Error.
            string name = (string)e.Argument;
            startSerialization(name);
        }

        /// <summary>
        /// Runs on the UI thread after saving; the wait cursor is reset first, then either the
        /// error message or a success message is shown.
        /// </summary>
        private void save_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.UseWaitCursor = false;
            if (e.Error != null)
                MessageBox.Show("Project could not be saved: " + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            else
                MessageBox.Show("Project saved!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
