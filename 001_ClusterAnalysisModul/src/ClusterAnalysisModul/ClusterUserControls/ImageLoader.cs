/*
 * A user control that lists the stored images in a tree and keeps them in an ImageDataSaver. Root
 * nodes are plain images. Names containing "_Processed" or "_Preprocessed" go under the node named
 * by the text before that suffix plus the extension. Selecting a node shows its image in the
 * PictureBox given to setPictureBox, so that must be called before any selection or deletion.
 * getResultImageName proposes an unused name for a result of the selected image, and
 * saveProcessedImage stores that result and places it in the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ClusterAnalysisModul.ClusterUserControls
{
    public partial class ImageLoader : UserControl
    {
        public ImageLoader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tree is rebuilt in the saver's key order. A derived image appears only if its parent
        /// node was already added when its name is reached. The images are not stored again,
        /// because the saver already contains them.
        /// </summary>
        public void setImageDataSaver(ImageDataSaver imageData)
        {
            this.saver = imageData;
            IDictionary<string, Image> images = saver.getSavedImages();

            foreach (string s in images.Keys)
            {
                this.addImage(s, images[s]);
            }
            // Selecting a node raises AfterSelect, which shows the image in the picture box.
            if (imagesTreeView.SelectedNode == null && imagesTreeView.Nodes.Count > 0)
            {
                imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
            }
        }


        public ImageDataSaver getImageSaver()
        {
            return this.saver;
        }

        public void setPictureBox(PictureBox selectedImageBox)
        {
            this.selectedImageBox = selectedImageBox;
        }

        public string getSelectedImageName()
        {
            // A node must be selected first; otherwise SelectedNode is null.
            return this.imagesTreeView.SelectedNode.Text;
        }


        private void addImageBtn_Click(object sender, EventArgs e)
        {
            this.chooseImageDialog = new System.Windows.Forms.OpenFileDialog();

            this.chooseImageDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIF)|*.BMP;*.JPG;*.GIF;*.TIF;*.bmp;*.jpg;*.gif;*.tif|All files (*.*)|*.*";
            this.chooseImageDialog.Multiselect = true;
            DialogResult res = chooseImageDialog.ShowDialog();


            if (res == DialogResult.OK)
            {
                // The key is the bare file name, so a second file with the same name from another
                // folder is not stored.
                foreach (string name in chooseImageDialog.FileNames)
                {
                    try
                    {
                        this.addImage(Path.GetFileName(name), Image.FromFile(name));
                    }
                    catch (OutOfMemoryException)
                    {
                        // Not a valid image file; skip it and continue with the rest.
                    }
                }

                if (imagesTreeView.SelectedNode == null && imagesTreeView.Nodes.Count > 0)
                {
                    imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
                }
            }
            
        }


        private void addImage(string name, Image img)
        {
            // An existing name keeps its stored image and the new image is dropped.
            if (!saver.contains(name))
            {
                saver.addImage(name, img);
            }
            // The duplicate check covers root nodes only.
            var elemets = imagesTreeView.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(name)).ToArray();
            if (elemets.Length == 0)
            {
                // Example: for "cell_Processed.jpg", temp is ["cell_Processed","jpg"] and the last
                // '_' is at 4, so the parent is "cell.jpg". For "a_Preprocessed_Processed.png" the
                // parent is "a_Preprocessed.png".
                if (name.Contains("_Preprocessed")||name.Contains("_Processed"))
                {
                    string[] temp = name.Split('.');
                    int index=name.LastIndexOf('_');
                    string parentName = 
                        name.Substring(0, index)
                        + (temp.Length > 1 ? "." + temp[1] : "");

                    // If no parent node is found, the image stays stored but no node is added.
                    var parents = new[] { loadNodes(imagesTreeView.Nodes, name, parentName) }.Where(r => r != null).ToArray();
                    if (parents.Length > 0)
                    {
                        parents.First().Nodes.Add(name);
                        parents.First().Expand();
                    }
                }
                else
                {
                    imagesTreeView.Nodes.Add(name);
                }
            }
        }


        private void deleteImageBtn_Click(object sender, EventArgs e)
        {
            if (imagesTreeView.SelectedNode == null)
            {
                return;
            }
            string originalImageName = this.imagesTreeView.SelectedNode.Text;
            this.saver.deleteImageByName(originalImageName);
            // The parent is read before Remove, which detaches the node from the tree.
            TreeNode parent = imagesTreeView.SelectedNode.Parent;
            imagesTreeView.SelectedNode.Remove();

            // Deleting a root clears the picture. Deleting a child shows and selects its parent
            // instead.
            if(parent == null)
            {
                selectedImageBox.Image = null;

            }
            else
            {
                selectedImageBox.Image = saver.getImageByName(parent.Text);
                imagesTreeView.SelectedNode = parent;
            }
        }


        /**
         * Get result image name
         **/
        public string getResultImageName()
        {
            string name = imagesTreeView.SelectedNode.Text;
            // temp[0] is the text before the first dot, and temp[1] is used as the extension.
            string[] temp = name.Split('.');
            string newName = temp[0] + "_Processed";
            // Example: "cell.jpg" with 0 children gives "cell_Processed.jpg". With 4 children the
            // index is 2, giving "cell_Processed(2).jpg". If that name is taken, the loop below
            // tries (3), (4) and so on.
            int index = imagesTreeView.SelectedNode.Nodes.Count / 2;
            if (index > 0)
            {
                newName = temp[0] + "_Processed(" + index + ")";
            }

            if (temp.Count() > 1)
            {
                newName = newName + '.' + temp[1];
            }

            while (saver.contains(newName))
            {
                newName = temp[0] +  "_Processed" + "(" + ++index + ")";
                if (temp.Count() > 1)
                {
                    newName = newName + '.' + temp[1];
                }
            }

            return newName;
        }


        public void saveProcessedImage(Bitmap bmp, string name)
        {
            // A new name is stored and added to the tree. An existing name only has its stored
            // image replaced and the tree is left unchanged.
            if (!saver.contains(name))
            {
                saver.addImage(name, bmp);
                TreeNode parentNode = getParent(name);
                if (parentNode != null)
                {
                    parentNode.Nodes.Add(name);
                    parentNode.Expand();
                }
                else
                {
                    this.imagesTreeView.Nodes.Add(name);
                }
                // Selects the first root so the picture box shows an image.
                if (imagesTreeView.SelectedNode == null)
                {
                    imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
                }
            }
            else
            {
                saver.addImage(name, bmp);
            }
        }


        

        private TreeNode getParent(string name)
        {
            string parentName;
            // The later of the two suffixes is stripped. For example,
            // "a_Preprocessed_Processed.png" gives "a_Preprocessed.png".
            int indexOfProcessed = name.LastIndexOf("_Processed");
            int indexOfPreprocessed = name.LastIndexOf("_Preprocessed");
            if (indexOfProcessed == -1 && indexOfPreprocessed == -1)
            {
                return null;
            }
            else if (indexOfProcessed > indexOfPreprocessed)
            {
                // The extension is the second dot-separated piece of the full name.
                parentName = name.Substring(0, name.LastIndexOf("_Processed")) + (name.IndexOf('.') >= 0 ? "." + name.Split('.')[1] : "");
            }
            else
            {
                parentName = name.Substring(0, name.LastIndexOf("_Preprocessed")) + (name.IndexOf('.') >= 0 ? "." + name.Split('.')[1] : "");
            }
            return loadNodes(imagesTreeView.Nodes, name, parentName);
        }

        /// <summary>
        /// Depth-first search that checks a node's children before the node itself and returns the
        /// first node whose text equals newName, or null.
        /// </summary>
        private TreeNode loadNodes(TreeNodeCollection nodes, string name, string newName)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode foundNode = loadNodes(node.Nodes, name, newName);
                if (foundNode != null)
                {
                    return foundNode;
                }
                string text = node.Text;
                if (text.Equals(newName))
                {
                    return node;
                }
            }
            return null;
        }


        /**
         * To save images in Model
         **/
        public IDictionary<string, Image> getSavedImages()
        {
            return this.saver.getSavedImages();
        }

        private void imagesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Looks the image up by the node's text; getImageByName throws if that name is not
            // stored.
            this.selectedImageBox.Image = this.saver.getImageByName(this.imagesTreeView.SelectedNode.Text);
        }

    }
}
