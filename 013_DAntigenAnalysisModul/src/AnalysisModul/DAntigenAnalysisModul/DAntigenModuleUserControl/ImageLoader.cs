/*
 * User control that lists experiments in a tree. Each confirmed file dialog adds a numbered
 * top-level experiment node, with one child per picked .spe image or .txt position file. Deleting
 * removes the selected node and then either clears the shared picture box, which must first be
 * supplied through setPictureBox, or selects the removed node's parent. Helper methods find a
 * processed image's parent node by removing its _Processed or _Preprocessed suffix.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SingleMoleculeAnalysisModul.DAntigenModuleUserControl;

namespace DAntigenAnalysisModule.DAntigenModuleUserControl
{
    public partial class ImageLoader : UserControl
    {
        /// <summary>
        /// Incremented once per confirmed dialog and never lowered on delete, so experiment numbers
        /// are not reused.
        /// </summary>
        private int counter = 1;

        private ExperimentData data = new ExperimentData();

        public ImageLoader()
        {
            InitializeComponent();
        }

        public void setPictureBox(PictureBox selectedImageBox)
        {
            this.selectedImageBox = selectedImageBox;
        }

        public String getSelectedImageName()
        {
            // Expects a selected node; with no selection SelectedNode is null.
            return imagesTreeView.SelectedNode.Text;
        }

        private void addImageBtn_Click(object sender, EventArgs e)
        {
            chooseImageDialog = new OpenFileDialog();
            chooseImageDialog.Filter = "Image files (*.spe; *.txt)|*.spe;*.txt|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            chooseImageDialog.Multiselect = true;
            DialogResult result = chooseImageDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                TreeNode node = new TreeNode("D Antigen Experiment " + counter);
                imagesTreeView.Nodes.Add(node);
                node.ImageIndex = 0;
                counter++;
                // SafeFileNames have no path. The extension test only matches all-lower or
                // all-upper case, so "a.Spe" is skipped, and any other file adds no child.
                foreach (String filename in chooseImageDialog.SafeFileNames)
                    if (filename.EndsWith(".SPE") || filename.EndsWith(".spe"))
                    {
                        TreeNode newChild = new TreeNode(filename);
                        newChild.SelectedImageIndex = 1;
                        newChild.ImageIndex = 1;
                        (node).Nodes.Add(newChild);
                    }
                else if (filename.EndsWith(".txt") || filename.EndsWith(".TXT"))
                {
                    TreeNode newChild = new TreeNode("Single molecule positions: " + filename);
                    newChild.SelectedImageIndex = 2;
                    newChild.ImageIndex = 2;
                    (node).Nodes.Add(newChild);
                }
                // Gives the tree a selection after the first experiment is added.
                if (imagesTreeView.SelectedNode == null)
                    imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
            }
        }

        private void addImage(String name)
        {
            // Only top-level node texts are checked, so a name is added at most once at that
            // level.
            if (imagesTreeView.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(name)).ToArray().Length == 0)
            {
                if (name.Contains("_Preprocessed") || name.Contains("_Processed"))
                {
                    String[] splitName = name.Split('.');
                    int index = name.LastIndexOf('_');
                    // Example: "cell_Processed.spe" splits to extension "spe", the last '_' is at
                    // index 4, and parentName becomes "cell.spe".
                    String parentName = name.Substring(0, index) + '.' + splitName[1];
                    TreeNode[] parentNodes = imagesTreeView.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(parentName)).ToArray();
                    // If no top-level parent matches, the processed name is not added at all.
                    if (parentNodes.Length > 0)
                    {
                        parentNodes[0].Nodes.Add(name);
                        parentNodes[0].Expand();
                    }

                }
                else
                    imagesTreeView.Nodes.Add(name);
            }
        }

        private void deleteImageBtn_Click(object sender, EventArgs e)
        {
            if (imagesTreeView.SelectedNode == null)
                return;
            String name = imagesTreeView.SelectedNode.Text;
            // Parent is read before Remove, which detaches the node from the tree.
            TreeNode parent = imagesTreeView.SelectedNode.Parent;
            imagesTreeView.SelectedNode.Remove();
            if (parent == null)
                selectedImageBox.Image = null;
            else
                imagesTreeView.SelectedNode = parent;
        }

        private TreeNode getParent(String name)
        {
            String newName;
            // When both suffixes occur, the later one is cut. For example,
            // "x_Preprocessed_Processed.spe" yields "x_Preprocessed.spe".
            int indexProcessed = name.LastIndexOf("_Processed");
            int indexPreprocessed = name.LastIndexOf("_Preprocessed");
            if (indexProcessed == -1 && indexPreprocessed == -1)
                return null;
            if (indexProcessed > indexPreprocessed)
                newName = name.Substring(0, name.LastIndexOf("_Processed")) + "." + name.Split('.')[1];
            else
                newName = name.Substring(0, name.LastIndexOf("_Preprocessed")) + "." + name.Split('.')[1];
            return loadNodes(imagesTreeView.Nodes, name, newName);
        }

        /// <summary>
        /// Depth-first search that checks a node's children before the node itself and returns the
        /// first node whose text equals newName.
        /// </summary>
        private TreeNode loadNodes(TreeNodeCollection nodes, String name, String newName)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode node2 = loadNodes(node.Nodes, name, newName);
                if (node2 != null)
                    return node2;
                String currentNodeName = node.Text;
                if (currentNodeName.Equals(newName))
                    return node;
            }
            return null;
        }

        private void imagesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void imagesTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Each double-click overwrites the stored id with that node's text.
            data.id = e.Node.Text;
        }
    }
}
