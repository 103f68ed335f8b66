/*
 * Keeps a tree of donor root nodes, each holding an "Images" folder of image nodes, images derived
 * from them, and "Statistics" nodes, and shows the chosen image in a PictureBox owned by the host
 * form. Images picked from disk are copied onto a larger bitmap with micrometre rulers drawn in
 * the right and bottom margin, stored in an ImageDataSaver, and attached under a donor by
 * addImage. Selection, click and delete handlers call back into the host form cast to
 * CorneaAnalysis to show patient info, statistics and tabs. setAnalysisForm and setPictureBox must
 * be called before images are added or selected, since those paths dereference both. Public
 * accessors marshal through Invoke when called off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AnalysisModul;
using System.IO;
using System.Drawing.Drawing2D;
using BMP = System.Drawing.Bitmap;



namespace CorneaAnalysisModul.CorneaResultUserControls
{
    public partial class myImageLoader : UserControl
    {
        /// <summary>
        /// Host-supplied box that displays the current image; its size is set to the image's size,
        /// and autoResize casts its Parent to Panel, so it must sit directly in a Panel.
        /// </summary>
        private PictureBox selectedImageBox;
        /// <summary>
        /// Maps a file name without its directory to the pixels that span 100 µm in that image; it
        /// is checked before the "default" entry of the Ruler setting.
        /// </summary>
        public IDictionary<string, int> pixelPerUnitImageMatch { get; set; }
        /// <summary>
        /// Stored as AnalysisForm but cast to CorneaAnalysis in most handlers, so the object passed
        /// in must be a CorneaAnalysis.
        /// </summary>
        private AnalysisForm myForm;
        /// <summary>
        /// Image shown by the last image-node selection; getSelectedImage falls back to it when
        /// neither the tree nor the picture box yields one.
        /// </summary>
        private Image lastSelectedImage;
        /// <summary>
        /// Name from the last image-node selection, returned by getSelectedImageText while a donor,
        /// statistics or Images folder node is selected.
        /// </summary>
        private string lastSelectedImageName;
        /// <summary>
        /// Set by MouseDown when two presses fall within the system double-click time; BeforeExpand
        /// cancels one expansion with it and then clears it.
        /// </summary>
        private bool preventExpand;
        /// <summary>
        /// Extra pixels added to each loaded bitmap for the ruler margin; autoResize subtracts the
        /// same amounts from the panel so the image part fits.
        /// </summary>
        public Size additionalRulerSize { get; set; }
        /// <summary>
        /// Written by the double-click handler on the UI thread and read and reset by the delayed
        /// task in NodeMouseClick on a pool thread.
        /// </summary>
        private bool doubleclick;
        /// <summary>
        /// Starts from the stored setting; changeDoAutoResize flips and persists it.
        /// </summary>
        private bool doAutoResize = Settings1.Default.AutoResize;
        /// <summary>
        /// Nodes gathered by Ctrl-clicking; they keep the highlight colours and are all deleted by
        /// the delete button or key.
        /// </summary>
        private List<TreeNode> selectedNodes = new List<TreeNode>();

        /// <summary>
        /// Values 0 to 4 match the positions the designer gives key names in imageList1; Default
        /// (10) has no key name set there.
        /// </summary>
        private enum ImageIndex
        {
            Person = 0,
            Refresh = 1,
            Tick = 2,
            Chart = 3,
            Eye = 4,
            Default = 10
        }

        public myImageLoader()
        {
            // Builds the designer controls only; the form, picture box and saver are wired in
            // later by the set methods.
            InitializeComponent();
        }

        public void setAnalysisForm(AnalysisForm form)
        {
            this.myForm = form;
        }

        /// <summary>
        /// Starts as an empty store so lookups work before setImageDataSaver swaps in a loaded one.
        /// </summary>
        private ImageDataSaver saver = new ImageDataSaver();

        /// <summary>
        /// Swaps in a loaded store and rebuilds the tree from it; addImage sees each name already
        /// in the saver, so it only creates nodes and does not store the image again.
        /// </summary>
        public void setImageDataSaver(ImageDataSaver imageData)
        {
            saver = imageData;

            IDictionary<string, Image> dict = saver.getSavedImages();
            foreach (string key in dict.Keys)
            {
                addImage(key, dict[key]);
                // Names recorded by setAsAnalysed get the tick icon back, so analysed state
                // survives a reload.
                if(saver.analysedImages.Contains(key))
                {
                    TreeNode n = getNodeByName(key);
                    n.SelectedImageIndex= (int)ImageIndex.Tick;
                    n.ImageIndex = (int)ImageIndex.Tick;
                }
            }
            // Selecting the first donor fires AfterSelect, which shows that donor's patient info.
            if(imagesTreeView.SelectedNode==null && imagesTreeView.Nodes.Count>0)
            {
                imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
            }
        }

        public ImageDataSaver getImageSaver()
        {
            return saver;
        }

        public void setPictureBox(PictureBox selectedImageBox)
        {
            this.selectedImageBox = selectedImageBox;
        }

        /// <summary>
        /// Invoke blocks until the delegate has run on the UI thread, so retValue is filled before
        /// it is returned to a worker-thread caller.
        /// </summary>
        public string getSelectedImageText()
        {
            string retValue = "";
            if (imagesTreeView.InvokeRequired)
            {
                imagesTreeView.Invoke((MethodInvoker)(() =>
                {
                    retValue = doGetSelectedImageText();
                }));
            }
            else
            {
                retValue = doGetSelectedImageText();
            }
            return retValue;
        }

        /// <summary>
        /// For donor, statistics and Images folder nodes the node text is not an image name, so the
        /// last shown image's name is returned instead, or the name the saver holds for the picture
        /// box's image.
        /// </summary>
        private string doGetSelectedImageText()
        {
            if (imagesTreeView.SelectedNode != null)
            {
                if (imagesTreeView.SelectedNode.Name.StartsWith("Donator") || imagesTreeView.SelectedNode.Name.StartsWith("Statistics")
                    || imagesTreeView.SelectedNode.Name.Equals("Images"))
                {
                    if (lastSelectedImageName != null)
                    {
                        return lastSelectedImageName;
                    }
                    return saver.getNameByImage(selectedImageBox.Image);
                }
            }
            // Any other selected node is treated as an image node, whose Text is the image name.
            if (imagesTreeView.SelectedNode != null)
            {
                return imagesTreeView.SelectedNode.Text;
            }
            else if (selectedImageBox.Image != null)
            {
                return saver.getNameByImage(selectedImageBox.Image);
            }
            return null;
        }

        /// <summary>
        /// Loads every chosen file, pastes it at the top-left of a bitmap enlarged by
        /// additionalRulerSize, draws the rulers in the margin and hands the result to addImage
        /// under the bare file name.
        /// </summary>
        private void addImageBtn_Click(object sender, EventArgs e)
        {
            chooseImageDialog = new OpenFileDialog();
            chooseImageDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIF;*.PNG";
            chooseImageDialog.Multiselect = true;
            DialogResult result = chooseImageDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Buttons are enabled as soon as at least one file is chosen, before any load is
                // attempted.
                if (chooseImageDialog.FileNames.Count() > 0)
                {
                    enableButtons(true);
                }
                foreach (string fileName in chooseImageDialog.FileNames)
                {
                    Image originalImage = Image.FromFile(fileName);

                    // Example: a 1000×800 image with additionalRulerSize 60×40 gives a 1060×840
                    // bitmap; the rulers start at x 1000 and y 800.
                    BMP bmp = new BMP(originalImage.Width + additionalRulerSize.Width, originalImage.Height + additionalRulerSize.Height);

                    // Graphics.FromImage throws for indexed pixel formats, so 8bpp indexed images
                    // keep the new bitmap's default resolution. Copying the DPI otherwise makes
                    // DrawImage at 0,0, which draws at physical size, map the pixels one to one.
                    if (originalImage.PixelFormat != PixelFormat.Format8bppIndexed)
                    {
                        float dpiX = Graphics.FromImage(originalImage).DpiX;
                        float dpiY = Graphics.FromImage(originalImage).DpiY;

                        bmp.SetResolution(dpiX, dpiY);
                    }

                    using (var graph = Graphics.FromImage(bmp))
                    {
                        graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        graph.FillRectangle(Brushes.Transparent, 0, 0, bmp.Width, bmp.Height);
                        graph.DrawImage(originalImage, 0, 0);

                        // Fallback scale when no per-file or configured value applies.
                        int pixelsPer100Micrometer = 300;
                        if (pixelPerUnitImageMatch != null && pixelPerUnitImageMatch.ContainsKey(Path.GetFileName(fileName)))
                        {
                            pixelsPer100Micrometer = pixelPerUnitImageMatch[Path.GetFileName(fileName)];
                        }
                        else if (Settings1.Default.Ruler != null)
                        {
                            // The Ruler setting is a semicolon-separated list; any entry
                            // containing "default" must begin with the number and contain "px", as
                            // in "250px…" giving 250, or Substring with -1 throws. The last such
                            // entry wins, and a failed TryParse sets 0, which the rulers turn back
                            // into 300.
                            string[] allRuler = Settings1.Default.Ruler.Split(';');
                            foreach (String ruler in allRuler)
                            {
                                if (ruler.Contains("default"))
                                {
                                    Int32.TryParse(ruler.Substring(0, ruler.IndexOf("px")), out pixelsPer100Micrometer);
                                }
                            }
                        }
                        // The rulers are drawn from the original image's right and bottom edges,
                        // inside the added margin.
                        int originalImageWidth = originalImage.Width;
                        int originalImageHeight = originalImage.Height;
                        drawVerticalRuler(graph, pixelsPer100Micrometer, originalImageWidth, originalImageHeight);
                        drawHorizontalRuler(graph, pixelsPer100Micrometer, originalImageWidth, originalImageHeight);
                    }

                    addImage(Path.GetFileName(fileName), bmp);
                }
            }
            // Runs once after all files, against whatever image addImage left in the picture box.
            if (doAutoResize)
            {
                autoResize();
            }
        }

        /// <summary>
        /// Draws ticks along x = width every tenth of pixelsPer100Micrometer, so one tick per 10
        /// µm. Every tenth tick is 25 px long with a label in 100 µm steps, every fifth is 20 px,
        /// the rest 10 px. Example: 300 px gives a step of 30, labels "0µm" at y 0, "100µm" at 300,
        /// "200µm" at 600, medium ticks at 150 and 450.
        /// </summary>
        private void drawVerticalRuler(Graphics g, float pixelsPer100Micrometer, int width, int height)
        {
            // A zero scale would give a step of zero and the loop would never end, so it is
            // replaced with 300.
            if (pixelsPer100Micrometer == 0)
            {
                pixelsPer100Micrometer = 300;
            }
            int metricMultiples = 0;
            int tempValue = 0;

            float valueToMove = pixelsPer100Micrometer / 10;

            for (float counter = 0; counter < height; counter += valueToMove)
            {
                if (tempValue % 10 == 0)
                {
                    g.DrawLine(Pens.Black, width, counter, (25 + width), counter);

                    // Labels are raised 5 px to centre on their tick; the first only 2 px so it
                    // stays inside the bitmap's top edge.
                    if (counter != 0)
                    {
                        g.DrawString((metricMultiples * 100) + "µm", new Font("Arial", 9), Brushes.Black, (25 + width), counter - 5, new StringFormat());
                    }
                    else
                    {
                        g.DrawString((metricMultiples * 100) + "µm", new Font("Arial", 9), Brushes.Black, (25 + width), counter - 2, new StringFormat());
                    }
                    metricMultiples++;
                }
                else if (tempValue % 5 == 0)
                {
                    g.DrawLine(Pens.Black, width, counter, (20 + width), counter);
                }
                else
                {
                    g.DrawLine(Pens.Black, width, counter, (10 + width), counter);
                }
                tempValue++;
            }
        }

        /// <summary>
        /// Same tick scheme as drawVerticalRuler, laid along y = height from x 0 to the original
        /// image's width, with the long ticks pointing down into the bottom margin.
        /// </summary>
        private void drawHorizontalRuler(Graphics g, float pixelsPer100Micrometer, int width, int height)
        {
            if (pixelsPer100Micrometer == 0)
            {
                pixelsPer100Micrometer = 300;
            }
            int metricMultiples = 0;
            int tempValue = 0;

            float valueToMove = pixelsPer100Micrometer / 10;

            for (float counter = 0; counter < width; counter += valueToMove)
            {
                if (tempValue % 10 == 0)
                {
                    g.DrawLine(Pens.Black, counter, height, counter, (25 + height));
                    // Labels shift 15 px left to sit under their tick; the first only 2 px so it
                    // stays inside the left edge.
                    if (counter != 0)
                    {
                        g.DrawString((metricMultiples * 100) + "µm", new Font("Arial", 9), Brushes.Black, counter - 15, (25 + height), new StringFormat());
                    }
                    else
                    {
                        g.DrawString((metricMultiples * 100) + "µm", new Font("Arial", 9), Brushes.Black, counter - 2, (25 + height), new StringFormat());
                    }
                    metricMultiples++;
                }
                else if (tempValue % 5 == 0)
                {
                    g.DrawLine(Pens.Black, counter, height, counter, (20 + height));
                }
                else
                {
                    g.DrawLine(Pens.Black, counter, height, counter, (10 + height));
                }
                tempValue++;
            }
        }

        /// <summary>
        /// Stores the image if the saver lacks it, then places a node only when no donor root
        /// already carries this text. Names with "_Analysed" or "_Processed" become children of
        /// their source image node; other names go into the Images folder of the donor chosen by
        /// getParentNode.
        /// </summary>
        private void addImage(string name, Image img)
        {
            if (!saver.contains(name))
            {
                saver.addImage(name, img);
            }
            // Only root nodes are compared here; a duplicate image name deeper in the tree is
            // caught by checkIfValid.
            TreeNode[] parent = imagesTreeView.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(name)).ToArray();
            if (parent.Length == 0)
            {
                if (name.Contains("_Analysed") || name.Contains("_Processed"))
                {
                    // Rebuilds the source name from the text before the last underscore and the
                    // segment after the first dot. Example: "eye_Processed(2).png" gives "eye" +
                    // "." + "png" = "eye.png". The name needs a dot, and the suffix's underscore
                    // must be the last one.
                    string[] splitted = name.Split('.');
                    int splitIndex = name.LastIndexOf('_');
                    string originalName = name.Substring(0, splitIndex) + '.' + splitted[1];
                    foreach (TreeNode n in imagesTreeView.Nodes)
                    {
                        foreach (TreeNode folderNode in n.Nodes)
                        {
                            if (folderNode.Text.Equals("Images"))
                            {
                                foreach (TreeNode image in folderNode.Nodes)
                                {
                                    if (image.Text.Equals(originalName))
                                    {
                                        // The source image is ticked to show it has a derived
                                        // result under it.
                                        image.ImageIndex = (int)ImageIndex.Tick;
                                        image.SelectedImageIndex = (int)ImageIndex.Tick;
                                        TreeNode addedItem = new TreeNode(name);
                                        addedItem.Name = name;
                                        addedItem.ImageIndex = (int)ImageIndex.Tick;
                                        addedItem.SelectedImageIndex = (int)ImageIndex.Tick;
                                        image.Nodes.Add(addedItem);
                                        // getChildNode matches text "Statistics" exactly on
                                        // children and grandchildren; the host's statistics list
                                        // is only added when no such node exists yet.
                                        TreeNode childStatistics = getChildNode(n, "Statistics");
                                        if (childStatistics == null)
                                        {
                                            List<string> statisticsToAdd = ((CorneaAnalysis)myForm).getStatisticsName(n);
                                            if(statisticsToAdd != null)
                                            {
                                                foreach(string statistic in statisticsToAdd)
                                                {
                                                    if(!n.Nodes.ContainsKey(statistic))
                                                    {
                                                        // The donor's Name is stripped from the display
                                                        // text, e.g. "StatisticsDonator1" under donor
                                                        // "Donator1" shows as "Statistics", while Name keeps
                                                        // the full key used by ContainsKey.
                                                        TreeNode newStatistics = new TreeNode(statistic.Replace(n.Name, ""));
                                                        newStatistics.Name = statistic;
                                                        newStatistics.ImageIndex = (int)ImageIndex.Chart;
                                                        newStatistics.SelectedImageIndex = (int)ImageIndex.Chart;
                                                        n.Nodes.Add(newStatistics);
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // getParentNode returns a root for every path, creating one if needed; an
                    // Images folder is created under it on first use.
                    TreeNode parentNode = getParentNode(name);
                    TreeNode childNode = getChildNode(parentNode, "Images");
                    if (childNode == null)
                    {
                        childNode = new TreeNode("Images");
                        childNode.Name = "Images";
                        childNode.ImageIndex = ((int)ImageIndex.Eye);
                        childNode.SelectedImageIndex = ((int)ImageIndex.Eye);
                        parentNode.Nodes.Add(childNode);
                    }
                    // Rejected when the donor already lists this name or the saver maps it to a
                    // different donor.
                    if (parentNode != null && checkIfValid(parentNode, name))
                    {
                        TreeNode imageNode = new TreeNode(name);
                        imageNode.Name = name;
                        imageNode.SelectedImageIndex = ((int)ImageIndex.Default);
                        imageNode.ImageIndex = ((int)ImageIndex.Default);
                        childNode.Nodes.Add(imageNode);
                        // Records the donor's Name, not its display text, so the link survives
                        // renames through changeNodeText.
                        if (!saver.imagePatientMatch.ContainsKey(name))
                        {
                            saver.imagePatientMatch.Add(name, childNode.Parent.Name);
                        }
                        // The newly added image becomes the displayed one at its full size;
                        // autoResize may scale it afterwards.
                        selectedImageBox.Image = img;
                        selectedImageBox.Width = img.Width;
                        selectedImageBox.Height = img.Height;
                        parentNode.Expand();
                        childNode.Expand();
                        ((CorneaAnalysis)myForm).enableButtons(parentNode);
                    }
                    else
                    {
                        MessageBox.Show(name + " can't be added. It has already been added.\n\n", "Invalid image", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the icon of every node whose text equals name and adds name to analysedImages
        /// once per matching node, so setImageDataSaver can restore the icon later. Callable from
        /// worker threads.
        /// </summary>
        public void setAsAnalysed(string name, int index)
        {
            List<TreeNode> allNodes = getAllNodes();
            foreach (TreeNode node in allNodes)
            {
                if (node.Text.Equals(name))
                {
                    if (imagesTreeView.InvokeRequired)
                    {
                        imagesTreeView.Invoke((MethodInvoker)(() =>
                        {
                            node.SelectedImageIndex = index;
                            node.ImageIndex = index;
                            saver.analysedImages.Add(name);
                        }));
                    }
                    else
                    {
                        node.SelectedImageIndex = index;
                        node.ImageIndex = index;
                        saver.analysedImages.Add(name);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when any grandchild of the donor, such as an image in its Images folder,
        /// already has this Name. If the saver maps the image to a donor, it is only valid under
        /// that donor's Name or Text; e.g. "a.png" mapped to "Donator1" cannot go under "Donator2".
        /// Unknown names are valid.
        /// </summary>
        private bool checkIfValid(TreeNode parentNode, string childName)
        {
            foreach (TreeNode o in parentNode.Nodes)
            {
                foreach (TreeNode child in o.Nodes)
                {
                    if (child.Name.Equals(childName))
                        return false;
                }
            }
            if (saver.imagePatientMatch.ContainsKey(childName))
            {
                return saver.imagePatientMatch[childName].Equals(parentNode.Name) || saver.imagePatientMatch[childName].Equals(parentNode.Text);
            }
            return true;
        }

        /// <summary>
        /// Changes only the displayed text and records Name→Text in the saver, so getParentNode can
        /// translate stored donor names into the renamed roots.
        /// </summary>
        public void changeNodeText(string nodeName, string newText)
        {
            TreeNode n = getNodeByName(nodeName);
            if (n == null)
                return;
            n.Text = newText;
            if (saver.nodeNameTextMatch == null)
            {
                saver.nodeNameTextMatch = new Dictionary<string, string>();
            }
            if (saver.nodeNameTextMatch.ContainsKey(nodeName))
            {
                saver.nodeNameTextMatch[nodeName] = newText;
                return;
            }
            saver.nodeNameTextMatch.Add(nodeName, newText);
            return;
        }

        /// <summary>
        /// Picks the donor root for a new image in this order: the root above the selected node;
        /// when nothing is selected, the donor the saver maps the image to; the first root; or a
        /// new "DonatorN" root.
        /// </summary>
        private TreeNode getParentNode(string name)
        {
            TreeNode parentNode = imagesTreeView.SelectedNode;
            if (parentNode == null && saver.imagePatientMatch != null && saver.imagePatientMatch.ContainsKey(name))
            {
                string parentName = saver.imagePatientMatch[name];
                // Stored donor names may have been renamed, so the Name is translated to the
                // current text before roots are matched by Text.
                if (saver.nodeNameTextMatch.ContainsKey(parentName))
                {
                    parentName = saver.nodeNameTextMatch[parentName];
                }
                TreeNode[] parent = imagesTreeView.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(parentName)).ToArray();
                if (parent.Length > 0)
                {
                    parentNode = parent[0];
                }
                else
                {
                    // No root shows that text, so one is created; its Name is recovered from the
                    // rename table. Example: "a.png" maps to "Donator1", renamed "Left"; the new
                    // root shows "Left" with Name "Donator1", keeping later imagePatientMatch
                    // checks consistent.
                    string key = parentName;
                    if (saver.nodeNameTextMatch.Where(p => p.Value == parentName) != null)
                    {
                        List<KeyValuePair<string, string>> keyList = saver.nodeNameTextMatch.Where(p => p.Value == parentName).ToList();
                        if (keyList != null && keyList.Count > 0)
                        {
                            key = saver.nodeNameTextMatch.Where(p => p.Value == parentName).ElementAt(0).Key;
                        }
                    }
                    TreeNode newNode = new TreeNode(parentName);
                    newNode.Name = key;
                    imagesTreeView.Nodes.Add(newNode);
                    parentNode = newNode;
                    // Sort keeps roots ordered by text after the insertion.
                    imagesTreeView.Sort();
                    return parentNode;
                }
            }
            if (parentNode == null && imagesTreeView.Nodes.Count > 0)
            {
                parentNode = imagesTreeView.Nodes[0];
            }
            if (parentNode == null)
            {
                // Only reached with an empty tree, so the first donor is "Donator1".
                string cName = "Donator" + (imagesTreeView.Nodes.Count + 1);
                TreeNode newImageFolderNode = new TreeNode(cName);
                newImageFolderNode.Name = cName;
                newImageFolderNode.ImageIndex = ((int)ImageIndex.Person);
                newImageFolderNode.SelectedImageIndex = ((int)ImageIndex.Person);
                imagesTreeView.Nodes.Add(newImageFolderNode);
                return newImageFolderNode;
            }

            // Climbing to the root means a selected image or folder still yields its donor.
            while (parentNode.Parent != null)
            {
                parentNode = parentNode.Parent;
            }
            return parentNode;
        }

        /// <summary>
        /// Roots are donors; second-level nodes are told apart by their text prefix; anything else
        /// is treated as an image and deleted by its text.
        /// </summary>
        private void deleteNode(TreeNode n)
        {
            if (n.Parent == null)
            {
                deletePerson(n);
            }
            else if (n.Text.StartsWith("Statistics"))
            {
                deleteStatitics(n);
            }
            else if (n.Text.StartsWith("Images"))
            {
                deleteImages(n);
            }
            else
            {
                deleteImage(n.Text);
            }
        }

        /// <summary>
        /// Statistics nodes are collected before deleting because removal inside the foreach over
        /// node.Nodes would change the collection being enumerated. They go first, so the Images
        /// folder usually has no siblings left and deleteImages removes it without asking.
        /// </summary>
        private void deletePerson(TreeNode node)
        {
            List<TreeNode> toDelete = new List<TreeNode>();
            TreeNode imageNode = null;
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Text.StartsWith("Statistics"))
                {
                    toDelete.Add(child);
                }
                else if (child.Text.StartsWith("Images"))
                {
                    imageNode = child;
                }
            }
            foreach (TreeNode child in toDelete)
            {
                deleteStatitics(child);
            }
            if (imageNode != null)
            {
                deleteImages(imageNode);
            }

            TreeNode prev = null;
            TreeNode next = null;
            // Any exception while reading the siblings leaves them null, so no new selection is
            // made.
            try
            {
                prev = node.PrevNode;
                next = node.NextNode;
            }
            catch
            {
            }

            if (next != null || prev != null)
            {
                // The previous sibling is preferred; the selection moves before the donor's info
                // tab is closed and the node removed.
                TreeNode selectedNode = (prev == null) ? next : prev;
                setSelectedNode(selectedNode);
                ((CorneaAnalysis)myForm).showPatientInfo(imagesTreeView.SelectedNode);
            }
            ((CorneaAnalysis)myForm).closeTab("Info " + node.Name);
            imagesTreeView.Nodes.Remove(node);
        }

        private void deleteStatitics(TreeNode statisitcsNode)
        {
            ((CorneaAnalysis)myForm).deleteStatistics(statisitcsNode);
            // The host removes its data for the statistics first; the node must still have a
            // parent here.
            statisitcsNode.Parent.Nodes.Remove(statisitcsNode);
        }

        /// <summary>
        /// Asks for confirmation only when the Images folder has sibling nodes, such as statistics
        /// that depend on the images. Declining leaves everything in place.
        /// </summary>
        private void deleteImages(TreeNode imageNode)
        {
            bool confirm = (imageNode.PrevNode == null && imageNode.NextNode == null);
            if (!confirm)
                confirm = (DialogResult.Yes == MessageBox.Show("If you delete all images, statistics depending on the images will also be deleted. Are you sure you want delete all images?\n\n", "Delete images", MessageBoxButtons.YesNo, MessageBoxIcon.Information));
            if (!confirm)
            {
                return;
            }
            // Names are copied first because deleteImage removes nodes from the collection being
            // walked.
            List<string> imageNames = new List<string>();
            foreach (TreeNode image in imageNode.Nodes)
            {
                imageNames.Add(image.Text);
            }
            foreach (string name in imageNames)
            {
                deleteImage(name);
            }

            TreeNode parent = imageNode.Parent;
            if (parent != null)
            {
                // Copied into an array because deleteStatitics removes from parent.Nodes during
                // the loop.
                TreeNode[] children = new TreeNode[parent.Nodes.Count];
                parent.Nodes.CopyTo(children, 0);
                foreach (TreeNode child in children)
                {
                    if (child != null && child.Text.StartsWith("Statistics"))
                    {
                        deleteStatitics(child);
                    }
                }
                // Clears every remaining child, including the now-empty Images folder itself, then
                // selects the donor and shows its info.
                parent.Nodes.Clear();
                setSelectedNode(parent);
                ((CorneaAnalysis)myForm).showPatientInfo(imagesTreeView.SelectedNode);
            }
        }

        /// <summary>
        /// Removes the image from the saver, the first node with that text in depth-first order,
        /// and its donor link. Removing the node also removes its child nodes, such as derived
        /// images, from the tree, while only this name is deleted from the saver. The selection
        /// moves to the next visible node, else the parent's first child.
        /// </summary>
        private void deleteImage(string name)
        {
            saver.deleteImageByName(name);
            TreeNode delete = getNodeByText(name);
            TreeNode parent = null;
            TreeNode toShow = null;
            if (delete != null)
            {
                parent = delete.Parent;
                toShow = delete.NextVisibleNode;
                delete.Remove();
            }
            saver.imagePatientMatch.Remove(name);
            if (toShow != null)
            {
                imagesTreeView.SelectedNode = (toShow);
            }
            else if (parent.FirstNode != null)
            {
                imagesTreeView.SelectedNode = parent.FirstNode;
            }
            else
            {
                selectedImageBox.Image = saver.getImageByName(parent.Text);
            }
            // Refreshes the displayed image from the new selection whenever any donor remains.
            if (imagesTreeView.Nodes.Count > 0)
            {
                selectedImageBox.Image = getSelectedImage();
            }
            // Buttons are disabled once the saver holds no images at all.
            if (saver.savedImages == null || saver.savedImages.Count() == 0)
            {
                enableButtons(false);
            }
        }

        /// <summary>
        /// Deletes the selected node first, then every Ctrl-selected node still in the tree; nodes
        /// removed earlier, e.g. with their donor, have a null TreeView and are skipped.
        /// </summary>
        private void deleteImageBtn_Click(object sender, EventArgs e)
        {
            if ((imagesTreeView.Nodes.Count > 0) && imagesTreeView.SelectedNode != null)
            {
                deleteNode(imagesTreeView.SelectedNode);
            }
            if (selectedNodes != null && selectedNodes.Count > 0)
            {
                foreach (TreeNode node in selectedNodes)
                {
                    if (node.TreeView != null)
                    {
                        deleteNode(node);
                    }
                }
                // The list is emptied and the colours repainted so no stale highlight remains.
                selectedNodes.Clear();
                changeFont();
            }
        }

        /// <summary>
        /// Matches Text only and returns the first hit in depth-first order, so with duplicate
        /// texts the one nearest the top wins.
        /// </summary>
        private TreeNode getNodeByText(string text)
        {
            List<TreeNode> nodes = getAllNodes();
            foreach (TreeNode node in nodes)
            {
                if (node.Text.Equals(text))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Also matches on Name, which lets callers pass either a donor key or its renamed text.
        /// </summary>
        public TreeNode getNodeByName(string name)
        {
            List<TreeNode> nodes = getAllNodes();
            foreach (TreeNode node in nodes)
            {
                if (node.Text.Equals(name) || node.Name.Equals(name))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Flattens the tree depth-first with each parent before its children; the list is a
        /// snapshot, so nodes can be removed while iterating it.
        /// </summary>
        private List<TreeNode> getAllNodes()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode n in imagesTreeView.Nodes)
            {
                getAllNodes(nodes, n);
            }
            return nodes;
        }
        private void getAllNodes(List<TreeNode> nodes, TreeNode node)
        {
            nodes.Add(node);
            foreach (TreeNode child in node.Nodes)
            {
                getAllNodes(nodes, child);
            }
        }

        /// <summary>
        /// Builds an unused "_Processed" name for a result of parentName, defaulting to the
        /// selected node or the first root. Find matches node Names; the count is halved. Example:
        /// "eye.png" with one matching node gives 1/2 = 0 and "eye_Processed.png"; if that is
        /// stored, the loop tries "eye_Processed(1).png", then "(2)", until the saver lacks it.
        /// </summary>
        public string getResultImageName(string parentName)
        {
            if (parentName == null)
            {
                if (imagesTreeView.SelectedNode == null)
                {
                    if (imagesTreeView.Nodes.Count > 0)
                    {
                        parentName = imagesTreeView.Nodes[0].Text;
                    }
                    else
                    {
                        MessageBox.Show("Please select an image.\n\n", "Image Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return null;
                    }
                }
                else
                {
                    parentName = imagesTreeView.SelectedNode.Text;
                }
            }

            // Only the text before the first dot and the segment after it are kept, so "a.b.png"
            // becomes "a_Processed.b"; a name with no dot gets no extension.
            string[] splittedName = parentName.Split('.');
            string name = splittedName[0] + "_Processed";
            int number = imagesTreeView.Nodes.Find(parentName, true).Count() / 2;
            if (number > 0)
            {
                name = splittedName[0] + "_Processed(" + (number) + ")";
            }
            if (splittedName.Count() > 1)
            {
                name = name + '.' + splittedName[1];
            }
            while (saver.contains(name))
            {
                name = splittedName[0] + "_Processed(" + (++number) + ")";
                if (splittedName.Count() > 1)
                {
                    name = name + '.' + splittedName[1];
                }
            }
            return name;
        }

        /// <summary>
        /// A non-root selection is looked up by its text. Otherwise the displayed image is returned
        /// and the tree selection is moved to the node named after it, which fires AfterSelect;
        /// failing that, the last shown image.
        /// </summary>
        public Image getSelectedImage()
        {
            if (imagesTreeView.Nodes.Count == 0)
            {
                return null;
            }
            if (imagesTreeView.SelectedNode != null && imagesTreeView.SelectedNode.Parent != null)
            {
                return saver.getImageByName(imagesTreeView.SelectedNode.Text);
            }
            else if (selectedImageBox.Image != null)
            {
                string name = saver.getNameByImage(selectedImageBox.Image);
                imagesTreeView.SelectedNode = getNodeByText(name);

                return selectedImageBox.Image;

            }
            else if (lastSelectedImage != null)
            {
                return lastSelectedImage;
            }
            return null;
        }

        /// <summary>
        /// A new name is stored and added as a child of its source image node, or as a root when
        /// none is found. A known name is passed to saver.addImage again without touching the tree.
        /// Tree changes go through Invoke for worker-thread callers.
        /// </summary>
        public void saveProcessedImage(Image bmp, string name)
        {
            if (!saver.contains(name))
            {
                saver.addImage(name, bmp);
                TreeNode parent = getParent(name);
                if (parent != null)
                {
                    if (imagesTreeView.InvokeRequired)
                    {
                        imagesTreeView.Invoke((MethodInvoker)(() =>
                        {
                            parent.Nodes.Add(name);
                        }));
                    }
                    else
                    {
                        parent.Nodes.Add(name);
                    }
                }
                else
                {
                    imagesTreeView.Nodes.Add(name);
                }
            }
            else
            {
                saver.addImage(name, bmp);
            }
        }

        /// <summary>
        /// Strips whichever suffix occurs later in the name and reattaches the segment after the
        /// first dot; e.g. "eye_Analysed.png" gives "eye.png". Names without either suffix have no
        /// parent. A name with a suffix must contain a dot.
        /// </summary>
        private TreeNode getParent(string name)
        {
            string parentName;
            int processedIndex = name.LastIndexOf("_Processed");
            int analysedIndex = name.LastIndexOf("_Analysed");
            if (processedIndex == -1 && analysedIndex == -1)
            {
                return null;
            }
            else if (processedIndex > analysedIndex)
            {
                parentName = name.Substring(0, name.LastIndexOf("_Processed")) + "." + name.Split('.')[1];
            }
            else
            {
                parentName = name.Substring(0, name.LastIndexOf("_Analysed")) + "." + name.Split('.')[1];
            }
            return loadNodes(imagesTreeView.Nodes, name, parentName);
        }

        /// <summary>
        /// Searches children before the node itself, so the deepest node with the matching text
        /// along the first branch is returned.
        /// </summary>
        private TreeNode loadNodes(TreeNodeCollection nodes, string name, string newName)
        {
            foreach (TreeNode n in nodes)
            {
                TreeNode parent = loadNodes(n.Nodes, name, newName);
                if (parent != null)
                {
                    return parent;
                }
                string text = n.Text;
                if (text.Equals(newName))
                {
                    return n;
                }
            }
            return null;
        }

        public IDictionary<string, Image> getSavedImages()
        {
            return saver.getSavedImages();
        }

        /// <summary>
        /// Null is ignored; Invoke makes it usable from worker threads.
        /// </summary>
        public void setSelectedNode(TreeNode n)
        {
            if (n != null)
            {
                if (imagesTreeView.InvokeRequired)
                {
                    MethodInvoker me = (MethodInvoker)(() =>
                    {
                        imagesTreeView.SelectedNode = n;
                    });
                    imagesTreeView.Invoke(me);
                }
                else
                {
                    imagesTreeView.SelectedNode = n;
                }
            }
        }

        /// <summary>
        /// Reads SelectedNode on the UI thread; Invoke blocks, so n is set before return.
        /// </summary>
        public TreeNode getSelectedNode()
        {
			TreeNode n = null;
            if (imagesTreeView.InvokeRequired)
            {
                imagesTreeView.Invoke((MethodInvoker)(() =>
                {
                    n = imagesTreeView.SelectedNode;
                }));
            }
            else
            {
                n = imagesTreeView.SelectedNode;
            }
            return n;
        }

        /// <summary>
        /// Repaints the highlight first, then routes by node kind: roots show patient info, the
        /// Images folder and image nodes switch to the first tab, statistics nodes show their
        /// charts.
        /// </summary>
        private void imagesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            changeFont();
            string name = imagesTreeView.SelectedNode.Text;
            if (imagesTreeView.SelectedNode.Parent == null)
            {
                ((CorneaAnalysis)myForm).showPatientInfo(imagesTreeView.SelectedNode);
            }
            else if (name.Equals("Images"))
            {
                ((CorneaAnalysis)myForm).changeActiveTab(0);
            }
            else if (name.StartsWith("Statistics"))
            {
                ((CorneaAnalysis)myForm).showStatistics(imagesTreeView.SelectedNode);
            }
            else
            {
                // A focused version of the image held by the host's DataSaver takes precedence
                // over the stored original.
                if (((DataSaver)myForm.getDataSaver()).focusedImages != null && ((DataSaver)myForm.getDataSaver()).focusedImages.ContainsKey(name))
                {
                    selectedImageBox.Image = ((DataSaver)myForm.getDataSaver()).focusedImages[name];
                }
                else
                {
                    selectedImageBox.Image = saver.getImageByName(name);
                }
                selectedImageBox.Width = selectedImageBox.Image.Width;
                selectedImageBox.Height = selectedImageBox.Image.Height;
                // Remembered so getSelectedImageText and getSelectedImage still know the image
                // after a folder or donor node is selected.
                lastSelectedImage = selectedImageBox.Image;
                lastSelectedImageName = name;
                ((CorneaAnalysis)myForm).changeActiveTab(0);
                if (doAutoResize)
                {
                    autoResize();
                }
            }
        }

        /// <summary>
        /// With Ctrl held and a multi-selection already started, the new selection joins it. All
        /// other nodes get default colours, and the current selection is highlighted.
        /// </summary>
        private void changeFont()
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control && selectedNodes.Count != 0)
            {
                selectedNodes.Add(imagesTreeView.SelectedNode);
                imagesTreeView.SelectedNode.BackColor = SystemColors.Highlight;
                imagesTreeView.SelectedNode.ForeColor = Color.White;
            }
            List<TreeNode> nodes = getAllNodes();
            foreach (TreeNode node in nodes)
            {
                if (!selectedNodes.Contains(node))
                {
                    node.ForeColor = Color.Black;
                    node.BackColor = Color.White;
                }
            }
            if (imagesTreeView.SelectedNode != null)
            {
                imagesTreeView.SelectedNode.BackColor = SystemColors.Highlight;
                imagesTreeView.SelectedNode.ForeColor = Color.White;
            }
        }

        private void imagesTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete follows the same path as the Delete Image button.
            if (e.KeyCode == Keys.Delete)
            {
                deleteImageBtn_Click(sender, e);
            }
        }

        private void imagesTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The flag stops the single-click task in NodeMouseClick from switching tabs after the
            // host has opened the tab named by the node text.
            doubleclick = true;
            ((CorneaAnalysis)myForm).showTab(e.Node.Text);
        }

        private DateTime _lastMouseDown = DateTime.Now;

        /// <summary>
        /// Example: with a double-click time of 500 ms, presses 300 ms apart set preventExpand, so
        /// the expand a double-click causes is cancelled; collapses are not handled.
        /// </summary>
        private void imagesTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            var ts = (int)DateTime.Now.Subtract(_lastMouseDown).TotalMilliseconds;
            preventExpand = ts < System.Windows.Forms.SystemInformation.DoubleClickTime;
            _lastMouseDown = DateTime.Now;
        }

        private void imagesTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = preventExpand;
            // Cleared after one use so later expansions by arrow or keyboard still work.
            preventExpand = false;
        }

        /// <summary>
        /// Ctrl adds the selected node to the multi-selection; a plain click drops the
        /// multi-selection, resets every node's colours and highlights only the selected node.
        /// </summary>
        private void checkMultiselect()
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control && imagesTreeView.SelectedNode != null)
            {
                imagesTreeView.SelectedNode.BackColor = SystemColors.Highlight;
                imagesTreeView.SelectedNode.ForeColor = Color.White;
                selectedNodes.Add(imagesTreeView.SelectedNode);
            }
            else
            {
                selectedNodes.Clear();
                List<TreeNode> nodes = getAllNodes();
                foreach (TreeNode n in nodes)
                {
                    n.ForeColor = Color.Black;
                    n.BackColor = Color.White;
                }
                if (imagesTreeView.SelectedNode != null)
                {
                    imagesTreeView.SelectedNode.BackColor = SystemColors.Highlight;
                    imagesTreeView.SelectedNode.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Waits a third of the double-click time on a pool thread, e.g. 500 / 3 = 166 ms; if no
        /// double-click arrived meanwhile and the left button was used, the host switches to the
        /// first tab unless a statistics or donor node is selected. InvokeRequired is true on the
        /// pool thread, so the UI work goes through Invoke.
        /// </summary>
        private void imagesTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            checkMultiselect();
            TaskFactory t = new TaskFactory();
            t.StartNew(() => {
                Thread.Sleep(System.Windows.Forms.SystemInformation.DoubleClickTime / 3);
                if (!doubleclick && e.Button == MouseButtons.Left && imagesTreeView.InvokeRequired)
                {
                    imagesTreeView.Invoke((MethodInvoker)(() =>
                    {
                        if (imagesTreeView.SelectedNode != null && (!(imagesTreeView.SelectedNode.Text.StartsWith("Statistics") || imagesTreeView.SelectedNode.Name.StartsWith("Donator"))))
                        {
                            ((CorneaAnalysis)myForm).changeActiveTab(0);
                        }
                    }));
                }
                // Reset after every click so the next single click is not suppressed.
                doubleclick = false;
            });
        }

        /// <summary>
        /// Checks each child, then its children, two levels only, returning the first exact text
        /// match or null.
        /// </summary>
        private TreeNode getChildNode(TreeNode n, string name)
        {
            foreach (TreeNode child in n.Nodes)
            {
                if (child.Text.Equals(name))
                {
                    return child;
                }
                foreach (TreeNode item in child.Nodes)
                {
                    if (item.Text.Equals(name))
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The new donor has no Images folder until an image is added under it.
        /// </summary>
        private void newPatientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string name = "Donator" + getNextPatientNr();
            TreeNode newNode = new TreeNode(name);
            newNode.Name = name;
            imagesTreeView.Nodes.Add(newNode);
            imagesTreeView.SelectedNode = newNode;

            ((CorneaAnalysis)myForm).showPatientInfo(newNode);
        }

        /// <summary>
        /// Returns the donor's display text, which differs from its Name after a rename; null when
        /// no donor lists the image.
        /// </summary>
        public string getDonatorByImageName(string imageName)
        {
            foreach (TreeNode root in imagesTreeView.Nodes)
            {
                foreach (TreeNode child in root.Nodes)
                {
                    if (child.Text.StartsWith("Images"))
                    {
                        foreach (TreeNode image in child.Nodes)
                        {
                            if (imageName.Equals(image.Text))
                            {
                                return root.Text;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Starts at root count plus one and bumps past it when a root's suffix equals the current
        /// number. o is fixed per root, so each root bumps at most once. Example: roots "Donator2",
        /// "Donator3" give 3; "2" differs, "3" matches, result 4.
        /// </summary>
        private int getNextPatientNr()
        {
            int nextNr = imagesTreeView.Nodes.Count + 1;
            foreach (TreeNode n in imagesTreeView.Nodes)
            {
                if (n.Text.Contains("Donator"))
                {
                    for (string o = n.Text.Substring("Donator".Length); o.Equals(nextNr.ToString()); nextNr++) ;
                }
            }
            return nextNr;
        }

        /// <summary>
        /// Returns the live collection, so callers see and cause later changes.
        /// </summary>
        public TreeNodeCollection getPatientNodes()
        {
            return imagesTreeView.Nodes;
        }

        private void enableButtons(bool b)
        {
            button2.Enabled = b;
            ((CorneaAnalysis)myForm).enableButtons(b);
        }

        /// <summary>
        /// Fits the displayed image to the panel minus the ruler margin. It shrinks by 0.9 while
        /// both sides are too large and grows by 1.1 while both fit with room to spare. Example:
        /// panel 800×600, margin 60×40, box 1060×840 shrinks to 954×756, 858×680, 772×612, then
        /// 694×550, where the width fits 740.
        /// </summary>
        public void autoResize()
        {
            Panel panel = (Panel)selectedImageBox.Parent;
            if (getSelectedImage() == null)
            {
                return;
            }
            int width = panel.Size.Width - additionalRulerSize.Width;
            int height = panel.Size.Height - additionalRulerSize.Height;
            // Starts from the box's current size, so repeated calls continue from the last scale;
            // resizeImage always rescales from the full-size source.
            int imageWidth = selectedImageBox.Size.Width;
            int imageHeight = selectedImageBox.Size.Height;
            const double factorOut = 1.1;
            const double factorIn = 0.9;
            if (width < imageWidth && height < imageHeight)
            {
                while (width < imageWidth && height < imageHeight)
                {
                    imageWidth = (int)(imageWidth * factorIn);
                    imageHeight = (int)(imageHeight * factorIn);
                }
                resizeImage(new Size(imageWidth, imageHeight));
            }
            else if (imageWidth * factorOut < width || imageHeight * factorOut < height)
            {
                while (width > imageWidth * factorOut && height > imageHeight * factorOut)
                {
                    imageWidth = (int)(imageWidth * factorOut);
                    imageHeight = (int)(imageHeight * factorOut);
                }
                resizeImage(new Size(imageWidth, imageHeight));
            }
        }

        public bool getDoAutoResize()
        {
            return doAutoResize;
        }

        /// <summary>
        /// Flips the stored setting rather than the field and saves it, so the choice persists
        /// across runs.
        /// </summary>
        public void changeDoAutoResize()
        {
            doAutoResize = !Settings1.Default.AutoResize;
            Settings1.Default.AutoResize = doAutoResize;
            Settings1.Default.Save();
        }

        /// <summary>
        /// Scales from the full-size source each time: the host's focused image when a focused area
        /// exists and one is stored for the selected name, else the stored image.
        /// </summary>
        private void resizeImage(Size newSize)
        {
            Bitmap bmp;
            DataSaver d = (DataSaver)((CorneaAnalysis)myForm).getDataSaver();
            if (d.focusedArea == null || d.focusedArea.Count == 0 || !d.focusedImages.ContainsKey(getSelectedImageText()))
            {
                bmp = new Bitmap(getSelectedImage());
            }
            else
            {
                bmp = new Bitmap(d.focusedImages[getSelectedImageText()]);
            }
            Bitmap newBmp = new Bitmap(bmp, newSize);
            selectedImageBox.Image = newBmp;
            selectedImageBox.Width = newSize.Width;
            selectedImageBox.Height = newSize.Height;
        }
    }
}
