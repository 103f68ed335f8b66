/*
 * A user control that lists images in a tree view, keeps the images in an ImageDataSaver and shows
 * the chosen one in a PictureBoxZoomable. Nodes are keyed by image name, and names containing a
 * closing parenthesis followed by spaces are nested under the node whose text is the part before
 * the last "(". Selecting a node shows its image and switches the analysis form to tab 0.
 * Multi-selection is recorded only as highlight colours, which the delete handler reads back.
 * setPictureBox and setAnalysisForm must be called before images are added or nodes selected,
 * because addImage and the selection handler call into both. Several public methods use Invoke so
 * they can be called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using StemCellDifferentiationAnalysisModel.StemCellDifferentiationUserControls;
using System.IO;

namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    public partial class ImageLoader : UserControl
    {
        /// <summary>
        /// Receives every image that is added, selected or left showing after a delete.
        /// </summary>
        private PictureBoxZoomable picturebox;
        /// <summary>
        /// Owns the images; setImageDataSaver replaces it and rebuilds the tree from its contents.
        /// </summary>
        private StemCellDifferentiationAnalysisModel.StemCellDifferentiationUserControls.ImageDataSaver saver = new ImageDataSaver();
        /// <summary>
        /// Used only to switch the analysis form to tab 0 after a selection.
        /// </summary>
        private StemCellDifferentiationAnalysis myForm;
        /// <summary>
        /// Filled by Ctrl-clicks and Ctrl+A and cleared only by a plain click; arrow keys reset the
        /// colours through unselectAll but leave this list as it is.
        /// </summary>
        private List<TreeNode> selectedNodes = new List<TreeNode>();

        public ImageLoader()
        {
            InitializeComponent();
        }

        public void setAnalysisForm(StemCellDifferentiationAnalysis form)
        {
            this.myForm = form;
        }

        /// <summary>
        /// Sets the picture box
        /// </summary>
        /// <param name="pbz"></param>
        public void setPictureBox(PictureBoxZoomable pbz)
        {
            this.picturebox = pbz;
        }

        /// <summary>
        /// Gets the value of the  currently selected image
        /// </summary>
        /// <returns></returns>
        public String getSelectedImageName()
        { 
            String result=null;
            // Invoke runs synchronously, so result is set before it is returned; with no selected
            // node, reading Text throws a NullReferenceException.
            if (imagesTreeView.InvokeRequired)
            {
                imagesTreeView.Invoke(new MethodInvoker(delegate{ result = imagesTreeView.SelectedNode.Text; }));
            }
            else
            {
                result = imagesTreeView.SelectedNode.Text;
            }
            return result;
        }

        /// <summary>
        /// Gets the name of the image. If the image is not found, the empty string is returned.
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public String getNameByImage(Image img)
        {
            // Compares by reference and reads only the Image cache, so an equal copy of a stored
            // image still returns "".
            foreach (KeyValuePair<String, Image> x in saver.savedImages)
                if (x.Value == img)
                    return x.Key;
            return "";
        }

        /// <summary>
        /// Button for adding more images in the .NET Project
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addImageBtn_Click(object sender, EventArgs e)
        {
        
            // A new dialog is built on each click and replaces the one from the designer; the
            // filter lists both upper and lower case extensions.
            chooseImageDialog = new OpenFileDialog();
            chooseImageDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIF;*.PNG;*.bmp;*.jpg;*.gif;*.tif;*.png" + "|All files (*.*)|*.*";
            chooseImageDialog.Multiselect = true;

            DialogResult result = chooseImageDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The delete button is enabled as soon as files are chosen, even if none of them
                // loads.
                if (chooseImageDialog.FileNames.Count() > 0)
                {
                    enableButtons(true);
                }
                foreach (String s in chooseImageDialog.FileNames)
                {
                    try
                    {
                        // Entries are keyed by file name alone, so files with the same name from
                        // different folders share one entry; addImage then keeps the stored image
                        // but still displays the new one.
                        addImage(Path.GetFileName(s), global::System.Drawing.Image.FromFile(s));
                    }
                    catch (OutOfMemoryException)
                    {
                        // Not a valid image file; skip it and continue with the rest.
                    }
                }
                // Setting SelectedNode raises AfterSelect, which shows the first image and
                // switches to tab 0.
                if (imagesTreeView.SelectedNode == null && imagesTreeView.Nodes.Count > 0)
                {
                    imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
                }
                
            }

        }

        /// <summary>
        /// Adds an image to the TreeView that is responsible for the selection of different images
        /// </summary>
        /// <param name="name"></param>
        /// <param name="img"></param>
        public void addImage(String name, Image img)
        {
            // An existing name keeps its stored image; only the tree and the viewer are updated
            // below.
            if (!saver.contains(name))
            {
                saver.addImage(name, img);
            }
            // Only top-level nodes are checked, and they are matched by Text.
            TreeNode[] result = imagesTreeView.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(name)).ToArray();

            if (result.Length == 0)
            {
                TreeNode tn = new TreeNode(name);
                tn.Name = name;
                // A derived name is nested under its parent when getParent finds one and is added
                // at top level otherwise; either way it gets the finished icon.
                if (name.Contains(")     "))
                {
                    TreeNode parent = getParent(name);
                    tn.ImageIndex = (int)ImageIndex.ImageOk;
                    tn.SelectedImageIndex = (int)ImageIndex.ImageOk;
                    (parent == null ? imagesTreeView.Nodes : parent.Nodes).Add(tn);
                }
                else
                {
                    tn.ImageIndex = (int)ImageIndex.Image;
                    tn.SelectedImageIndex = (int)ImageIndex.Image;
                    imagesTreeView.Nodes.Add(tn);
                }
            }
            // The viewer shows the given image even when nothing new was stored or added.
            picturebox.setImage(img);
            
        }

        public void addImage(String name, Image img, String parent)
        {
            // Only top-level nodes are searched, by Name; if none matches, parentNode stays null
            // and the Add below throws a NullReferenceException.
            TreeNode parentNode=null;
            foreach(TreeNode n in imagesTreeView.Nodes)
            {
                if(n.Name.Equals(parent))
                {
                    parentNode = n;
                    break;
                }
            }
            TreeNode newNode = new TreeNode(name);
            newNode.Name = name;
            newNode.ImageIndex = (int)ImageIndex.ImageOk;
            newNode.SelectedImageIndex = (int)ImageIndex.ImageOk;
            // The node is added on the UI thread, while the saver is updated on the calling
            // thread; no duplicate check is made, so a repeated name gets another node and the
            // stored image is replaced.
            if (imagesTreeView.InvokeRequired)
            {
                imagesTreeView.Invoke(new MethodInvoker(delegate { parentNode.Nodes.Add(newNode); }));
            }
            else
            {
                parentNode.Nodes.Add(newNode);
            }
            saver.addImage(name, img);
        }

        /// <summary>
        /// Changes the state of a single node from the selection list
        /// </summary>
        /// <param name="name"></param>
        /// <param name="state"></param>
        public void setNodeState(String name, ImageIndex state)
        {
            // The lookup runs on the calling thread across all levels; an unknown name leaves n
            // null.
            TreeNode n = getNodeByText(name);
            if (imagesTreeView.InvokeRequired)
            {
                imagesTreeView.Invoke(new MethodInvoker(delegate { n.ImageIndex = (int)state;n.SelectedImageIndex=(int)state; }));
            }
            else
            {
                n.ImageIndex = (int)state; n.SelectedImageIndex = (int)state;
            }
        }

        public void setAsAnalysed(String name)
        {
            List<TreeNode> allNodes = getAllNodes();
            // Each node whose text matches adds the name once, so the list is not deduplicated;
            // node icons are left to setNodeState.
            foreach (TreeNode n in allNodes)
            {
                if (n.Text.Equals(name))
                {
                    if(imagesTreeView.InvokeRequired)
                    {
                        imagesTreeView.Invoke(new MethodInvoker(delegate { saver.analysedImages.Add(name); }));
                    }
                    else
                    {
                        saver.analysedImages.Add(name);
                    }
                }
            }
        }

        /// <summary>
        /// If one image is selected and the delete button is pressed, it deletes the image from the image selection list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imagesTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The handler is called directly, so the Delete key works even while the button is
                // disabled.
                deleteImageBtn_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                // Resets colours on top-level nodes only.
                unselectAll();
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                selectAll();
            }
        }

        private void selectAll()
        {
            // Marks only top-level nodes and appends them to selectedNodes without checking for
            // repeats.
            foreach (TreeNode n in imagesTreeView.Nodes)
            {
                n.BackColor = System.Drawing.SystemColors.Highlight;
                n.ForeColor = System.Drawing.Color.White;
                selectedNodes.Add(n);
            }
        }
        private void unselectAll()
        {
            foreach (TreeNode n in imagesTreeView.Nodes)
            {
                n.BackColor = System.Drawing.Color.White;
                n.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Deletes an image from the TreeView that is responsible for the selection of different images
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteImageBtn_Click(object sender, EventArgs e)
        {
            // The nodes to delete are the highlighted top-level nodes plus the selected node,
            // counted once; for example, highlighted A and B with C selected gives three
            // deletions.
            List<TreeNode> highlightedNodes = new List<TreeNode>();
            foreach (TreeNode n in imagesTreeView.Nodes)
            {
                if (n.BackColor == System.Drawing.SystemColors.Highlight)
                {
                    highlightedNodes.Add(n);
                }
            }
            TreeNode selectedNode = imagesTreeView.SelectedNode;
            if (selectedNode != null && !highlightedNodes.Contains(selectedNode))
            {
                highlightedNodes.Add(selectedNode);
            }
            foreach (TreeNode n in highlightedNodes)
            {
                // Passes Name while deleteImage searches by Text; the two are equal for nodes
                // created by this control.
                deleteImage(n.Name);
            }
            if (imagesTreeView.Nodes.Count == 0)
            {
                enableButtons(false);
            }
        }

        /// <summary>
        /// Searches depth first, parents before children, and returns the first match.
        /// </summary>
        private TreeNode getNodeByText(String text)
        {
            List<TreeNode> allNodes = getAllNodes();
            foreach (TreeNode n in allNodes)
            {
                if (n.Text.Equals(text))
                {
                    return n;
                }
            }
            return null;
        }

        /// <summary>
        /// Method responsible for deleting an image
        /// </summary>
        /// <param name="name"></param>
        private void deleteImage(String name)
        {
            TreeNode tn = getNodeByText(name);
            // The image is removed from the saver before its node; removing a node also drops its
            // child nodes from the tree, but their images stay in the saver.
            saver.deleteImageByName(name);
            TreeNode parentNode = tn.Parent;
            tn.Remove();
            // After deleting a top-level node the first remaining image is shown, or the viewer is
            // cleared if none is left; after deleting a child its parent is shown and selected.
            if (parentNode==null)
            {
                if (imagesTreeView.Nodes != null && imagesTreeView.Nodes.Count > 0)
                {
                    this.picturebox.setImage(getImageByName(imagesTreeView.Nodes[0].Name));
                    return;
                }

                this.picturebox.setImage(null);
                return;
            }
            this.picturebox.setImage(getImageByName(parentNode.Text));
            imagesTreeView.SelectedNode = parentNode;
        }

        /// <summary>
        /// Flattens the tree in pre-order: for top-level A with child A1, followed by B, the list
        /// is A, A1, B.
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
            foreach (TreeNode n in node.Nodes)
            {
                getAllNodes(nodes, n);
            }
        }
        /// <summary>
        /// method that return an image from the Image selection TreeView
        /// </summary>
        /// <returns></returns>
        public Image getSelectedImage()
        {
            // An empty tree gives null; with no selection the viewer's current image is returned;
            // otherwise the selected node's Text is looked up.
            if(imagesTreeView.Nodes.Count==0)
            {
                return null;
            }
               
                
            if (imagesTreeView.SelectedNode == null)
            {
                if (this.picturebox.getImage() == null)
                    return null;
                return this.picturebox.getImage();
            }
            else
            {
                return getImageByName(imagesTreeView.SelectedNode.Text);
            }
        }

        /// <summary>
        /// Method that saves the processed image to the TreeView and to an internal Directory
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="name"></param>
        public void saveProcessedImage(Bitmap bmp, String name)
        {

            // Writes only the saver's Image cache, not the byte dictionary that ImageDataSaver
            // serializes.
            if (!saver.savedImages.ContainsKey(name))
            {
                saver.savedImages.Add(name, bmp);
                TreeNode tn = getParent(name);

                // Nodes added here get no icon of their own, so they use the tree's default image
                // index 0.
                if (tn != null)
                {
                    tn.Nodes.Add(name, name);
                }
                else
                {
                    imagesTreeView.Nodes.Add(name, name);
                }
                if (imagesTreeView.SelectedNode == null)
                {
                    // Selecting the first node when nothing is selected raises AfterSelect and
                    // shows that image.
                    imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
                }
            }
            else
            {
                // For a name already stored, only the image is replaced and the tree is left
                // unchanged.
                saver.savedImages[name] = bmp;
            }
        }

        /// <summary>
        /// Returns the TreeNode of selected Image in TreeView 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private TreeNode getParent(String name)
        {
            String tempName;
            // Example: for "cells.png(1)     edges", the last "(" is at index 9, so the parent
            // text searched for is "cells.png".
            if (name.LastIndexOf(")     ")==-1)
            {
                return null;
            }

            tempName = name.Substring(0, (name.LastIndexOf("(")));
            return loadNodes(imagesTreeView.Nodes, name, tempName);
        }

        /// <summary>
        /// Help method for searching for the parent of the selected node
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="name"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        private TreeNode loadNodes(TreeNodeCollection nodes, String name, String newName)
        {
            // Each child's subtree is searched before the child itself, so a matching descendant
            // is returned ahead of its ancestor.
            foreach (TreeNode child in nodes)
            {
                TreeNode node=loadNodes(child.Nodes, name, newName);
                if(node!=null)
                {
                    return node;
                }
                String text = child.Text;
                if (text.Equals(newName))
                {
                    return child;
                }
            }
            return null;
        }

        public IDictionary<string, Image> getSavedImages()
        {
            // Returns the saver's live dictionary, not a copy.
            return this.saver.savedImages;
        }

        private void imagesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Looks the image up by node Text, then brings the analysis form to its first tab.
            picturebox.setImage(getImageByName(imagesTreeView.SelectedNode.Text));
            myForm.changeActiveTab(0);

        }

        /// <summary>
        /// Only the delete button is toggled; the add button stays enabled.
        /// </summary>
        private void enableButtons(Boolean b)
        {
            deleteImageBtn.Enabled = b;
        }

        /// <summary>
        /// Method that assures that the selection like selecting several images using the CTRL shortcut
        /// </summary>
        /// <param name="selectedNode"></param>
        void checkMultiselect(TreeNode selectedNode)
        {
           
            // Ctrl-click highlights the clicked node and adds it to selectedNodes.
            if ((ModifierKeys & Keys.Control) == Keys.Control && selectedNode != null)
            {
                selectedNode.BackColor = System.Drawing.SystemColors.Highlight;
                selectedNode.ForeColor = System.Drawing.Color.White;
                selectedNodes.Add(selectedNode);

            }
            else if (ModifierKeys == Keys.Shift)
            {
               // Shift-click walks the top-level nodes and flips active at the selected node and
               // at the clicked node. With A, B, C, D, B selected and D clicked, B and C are
               // highlighted but D is not. Clicking the selected node flips twice and highlights
               // nothing. Nodes marked here are not added to selectedNodes.
               TreeNode end=imagesTreeView.SelectedNode;
                Boolean active=false;
                foreach(TreeNode n in imagesTreeView.Nodes)
                {
                    if(n.Name==end.Name ||n.Name==selectedNode.Name)
                    {
                        active=!active;
                    }
                    if(active)
                    {
                        n.BackColor = System.Drawing.SystemColors.Highlight;
                        n.ForeColor = System.Drawing.Color.White;
                    }
                }
            }
            else
            {
                // A plain click clears the list, resets colours at all levels and highlights only
                // the clicked node.
                selectedNodes.Clear();
                List<TreeNode> nodes = getAllNodes();
                foreach (TreeNode n in nodes)
                {
                    n.ForeColor = System.Drawing.Color.Black;
                    n.BackColor = System.Drawing.Color.White;
                }
                if (selectedNode != null)
                {
                    selectedNode.BackColor = System.Drawing.SystemColors.Highlight;
                    selectedNode.ForeColor = System.Drawing.Color.White;
                }
            }
        }

        private void changeFont()
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control && selectedNodes.Count != 0)
            {
                selectedNodes.Add(imagesTreeView.SelectedNode);
                imagesTreeView.SelectedNode.BackColor = System.Drawing.SystemColors.Highlight;
                imagesTreeView.SelectedNode.ForeColor = System.Drawing.Color.White;
            }
            List<TreeNode> allNodes = getAllNodes();

            foreach (TreeNode n in allNodes)
            {
                if (!selectedNodes.Contains(n))
                {
                    n.ForeColor = System.Drawing.Color.Black;
                    n.BackColor = System.Drawing.Color.White;
                }
            }
            imagesTreeView.SelectedNode.BackColor = System.Drawing.SystemColors.Highlight;
            imagesTreeView.SelectedNode.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Reads only the saver's Image cache; unknown names give null.
        /// </summary>
        public Image getImageByName(String name)
        {
            if (!saver.savedImages.ContainsKey(name))
            {
                return null;
            }
            return saver.savedImages[name];
        }


        private void imagesTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            
            checkMultiselect(e.Node);
        }

        public Dictionary<string, Image> getParentImages()
        {
            // Builds a new dictionary holding only the names isChildImage rejects.
            Dictionary<String, Image> parentImages = new Dictionary<string, Image>();
            foreach (String name in saver.savedImages.Keys)
            {
                if (!isChildImage(name))
                {
                    parentImages.Add(name, saver.savedImages[name]);
                }
            }

            return parentImages;
        }

        private Boolean isChildImage(String name)
        {
            // After trimming, a name ending in ")" counts as a child: "scan.png (2)  " gives true
            // and "scan.png" gives false; a name that is empty after trimming makes ElementAt
            // throw.
            name = name.Trim();
            if (name.ElementAt(name.Count() - 1).Equals(')'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Cast to int these are 0, 1 and 2, the positions of the first three images in imageList1,
        /// so reordering either changes the icons.
        /// </summary>
        public enum ImageIndex
        {
            Image,
            InProgress,
            ImageOk
        }

        public StemCellDifferentiationAnalysisModel.StemCellDifferentiationUserControls.ImageDataSaver getImageSaver()
        {
            // Returns the live saver, so callers' changes affect this control.
            return this.saver;
        }

        private TreeNode getNodeByName(String name)
        {
            List<TreeNode> allNodes = getAllNodes();
            foreach (TreeNode n in allNodes)
            {
                // Matches either Text or Name, across all levels.
                if (n.Text.Equals(name) || n.Name.Equals(name))
                {
                    return n;
                }
            }
            return null;
        }

        public void setImageDataSaver(StemCellDifferentiationAnalysisModel.StemCellDifferentiationUserControls.ImageDataSaver imageDataSaver)
        {
            this.saver = imageDataSaver;
            // getSavedImages rebuilds the Image cache from the stored bytes. Keys come out in
            // sorted order, and a name sorts before any longer name it prefixes, so "cells.png"
            // gets its node before "cells.png(1)     edges" looks for its parent.
            IDictionary<String, Image> images = saver.getSavedImages();
            foreach (String name in images.Keys)
            {
                // The saver already holds the name, so addImage only builds the node and shows the
                // image; the last image stays on screen until a node is selected.
                addImage(name, images[name]);
                if (saver.analysedImages.Contains(name))
                {
                    // Names recorded as analysed get the finished icon.
                    TreeNode tn = getNodeByName(name);
                    tn.SelectedImageIndex = (int)ImageIndex.ImageOk;
                    tn.ImageIndex = (int)ImageIndex.ImageOk;
                }
            }
            if (imagesTreeView.SelectedNode == null && imagesTreeView.Nodes.Count > 0)
            {
                // Selecting the first node raises AfterSelect; the delete button is enabled
                // because the tree now has images.
                this.imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
                enableButtons(true);
            }
        }
    }
}
