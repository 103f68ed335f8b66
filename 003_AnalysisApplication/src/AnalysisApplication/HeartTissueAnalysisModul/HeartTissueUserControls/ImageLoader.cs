/*
 * A user control that keeps named images in an ImageDataSaver store, lists them in a tree and
 * shows the selected one in the PictureBox given to setPictureBox. Images arrive from the file
 * dialog, from a restored store via setImageDataSaver, or from saveProcessedImage. Names
 * containing _Processed or _Preprocessed become child nodes of the image whose name they derive
 * from. getResultImageName proposes a free name for a new result of the selected image, which can
 * then be passed to saveProcessedImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace HeartTissueAnalysisModul.HeartTissueUserControls
{
    public partial class ImageLoader : UserControl
    {
        private ImageDataSaver saver = new ImageDataSaver();
        public ImageLoader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds tree nodes for a restored store. Each name is already in the store, so addImage
        /// only adds nodes and the dictionary being enumerated is not changed. Afterwards the first
        /// root is selected if nothing is.
        /// </summary>
        public void setImageDataSaver(ImageDataSaver imageData)
        {
            saver = imageData;
            IDictionary<string, Image> savedImgs = saver.getSavedImages();
            foreach (String name in savedImgs.Keys)
            {
                addImage(name, savedImgs[name]);
            }

            if (imagesTreeView.SelectedNode == null && imagesTreeView.Nodes.Count>0)
                {
                    imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
                }
        }

        public ImageDataSaver getImageSaver()
        {
            return saver;
        }

        void addImageBtn_Click(object sender, EventArgs e)
        {

            chooseImageDialog = new OpenFileDialog();
            chooseImageDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIF)|*.BMP;*.JPG;*.GIF;*.TIF;*.bmp;*.jpg;*.gif;*.tif|" + "All files (*.*)|*.*";

            chooseImageDialog.Multiselect = true;
            DialogResult result = chooseImageDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                foreach (string file in chooseImageDialog.FileNames)
                {
                    try
                    {
                        addImage(Path.GetFileName(file), Image.FromFile(file));
                    }
                    catch (OutOfMemoryException)
                    {
                        // Not a valid image file; skip it and continue with the rest.
                    }

                }
                // Selecting a node fires AfterSelect, which shows that image.
                if (imagesTreeView.SelectedNode == null && imagesTreeView.Nodes.Count > 0)
                {
                    imagesTreeView.SelectedNode = imagesTreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Stores the image unless the name is taken, then adds a node only if no root node has
        /// this text. Example: scan_Processed.bmp splits into scan_Processed and bmp, and cutting
        /// at the last underscore gives scan, so the parent is scan.bmp and the new node goes under
        /// it. If no such node exists anywhere in the tree, the image is stored but gets no node.
        /// </summary>
        private void addImage(String name, Image img)
        {

            if (!saver.contains(name))
            {
                saver.addImage(name, img);
            }

            TreeNode[] tn = imagesTreeView.Nodes.Cast<TreeNode>().Where(r => r.Text.Equals(name)).ToArray();
                if (tn.Length == 0)
                {

                    //Aktuelle Bilder die mit Processed* enden, werden "Kindknoten" des Originalbildes

                    if (name.Contains("_Preprocessed") || name.Contains("_Processed"))
                    {
                        String[] splitedName = name.Split('.');
                        int index = name.LastIndexOf('_');
                        String parentName = (name.Substring(0, index) + (splitedName.Length > 1 ? "." + splitedName[1] : ""));
                        TreeNode[] parentNode = new[] { loadNodes(imagesTreeView.Nodes, name, parentName) }.Where(r => r != null).ToArray();
                        if (parentNode.Length > 0)
                        {
                            parentNode[0].Nodes.Add(name);
                            parentNode[0].Expand();

                        }
                    }
                    else
                    {
                        imagesTreeView.Nodes.Add(name);
                    }
                }
            
        }

        /// <summary>
        /// The image is removed from the store first, and the parent is read before Remove detaches
        /// the node. The picture box then shows the parent with the parent selected, or is cleared
        /// when a root was deleted.
        /// </summary>
        void deleteImageBtn_Click(object sender, EventArgs e)
        {
            if (imagesTreeView.SelectedNode == null)
            {
                return;
            }
            String selectedName = imagesTreeView.SelectedNode.Text;
            
           
            saver.deleteImageByName(selectedName);

            TreeNode parent = imagesTreeView.SelectedNode.Parent;

            imagesTreeView.SelectedNode.Remove();
            if (parent == null)
            {
                selectedImageBox.Image = null;
            }
            else
            {
                selectedImageBox.Image = saver.getImageByName(parent.Text);
                imagesTreeView.SelectedNode = parent;
            }

        }



        /// <summary>
        /// Uses the part before the first dot and the first extension segment. Example: scan.bmp
        /// with no children gives scan_Processed.bmp. With five children, count is 5/2 = 2, giving
        /// scan_Processed(2).bmp; if that name is stored, count rises to 3, 4 and so on until the
        /// name is free. Requires a selected node.
        /// </summary>
        public String getResultImageName()
        {
            string selectedName =  imagesTreeView.SelectedNode.Text;

            String[] splitedName = selectedName.Split('.');
            String newName = splitedName[0] + "_Processed";
            int count  = imagesTreeView.SelectedNode.Nodes.Count/2;
            if (count > 0)
            {
                newName = splitedName[0] + "_Processed(" +  count + ")";
            }
            if(splitedName.Count()>1)
                newName += '.' + splitedName[1];

            while(saver.contains(newName)){
                count++;
                newName = splitedName[0] + "_Processed(" +  count + ")";

                if(splitedName.Count()>1)
                    newName += '.' + splitedName[1];
            }

            return newName;
        }

        /// <summary>
        /// A new name is stored and its node placed under the parent from getParent, or at root
        /// level when there is none. An existing name only has its stored image replaced, and the
        /// tree is left unchanged.
        /// </summary>
        public void saveProcessedImage(Bitmap bmp, string name)
        {
            if (!saver.contains(name))
            {


                saver.addImage(name, bmp);
                TreeNode parent = getParent(name);
                if (parent != null)
                {
                    parent.Nodes.Add(name);
                    parent.Expand();
                }
                else
                {
                    imagesTreeView.Nodes.Add(name);
                }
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

        /// <summary>
        /// Uses whichever suffix occurs last. Example: a_Preprocessed_Processed.bmp has _Processed
        /// later, so the parent name is a_Preprocessed.bmp. Names with neither suffix return null.
        /// </summary>
        private TreeNode getParent(String name)
        {
            String parentName;

            int processedIndex = name.LastIndexOf("_Processed");
            int prepIndex = name.LastIndexOf("_Preprocessed");
            if (processedIndex == -1 && prepIndex == -1)
            {
                return null;
            }
            else
            {
                if (processedIndex > prepIndex)
                {
                    parentName = name.Substring(0, name.LastIndexOf("_Processed")) + (name.Split('.').Length > 1 ? "." + name.Split('.')[1] : "");
                }
                else
                {
                    parentName = name.Substring(0, name.LastIndexOf("_Preprocessed")) + (name.Split('.').Length > 1 ? "." + name.Split('.')[1] : "");
                }
                return loadNodes(imagesTreeView.Nodes, name, parentName);
            }
        }

        /// <summary>
        /// Depth-first search in which each node's subtree is checked before the node itself. The
        /// first node whose text equals newName is returned, and null is returned when none
        /// matches.
        /// </summary>
        private TreeNode loadNodes(TreeNodeCollection nodes, String name, String newName)
        {
            foreach (TreeNode n in nodes)
            {
                TreeNode newNode = loadNodes(n.Nodes, name, newName);
                if (newNode != null)
                {
                    return newNode;
                }
                else
                {
                    String nodeName = n.Text;
                    if (nodeName.Equals(newName))
                    {
                        return n;
                    }

                }
            }
            return null;
        }

        public IDictionary<string, Image> getSavedImages()
        {
            return saver.getSavedImages();
        }

        public void setPictureBox(PictureBox selectedImageBox)
        {
            this.selectedImageBox = selectedImageBox;
        }

        public String getSelectedImageName()
        {
            return imagesTreeView.SelectedNode.Text;
        }

        /// <summary>
        /// selectedImageBox must already have been set by setPictureBox.
        /// </summary>
        private void imagesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (imagesTreeView.SelectedNode == null)
            {
                return;
            }
            selectedImageBox.Image = saver.getImageByName(imagesTreeView.SelectedNode.Text);
        }


    }
}
