namespace DAntigenAnalysisModule.DAntigenModuleUserControl
{
    partial class ImageLoader
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageLoader));
            this.deleteImageBtn = new System.Windows.Forms.Button();
            this.addImageBtn = new System.Windows.Forms.Button();
            this.imagesTreeView = new System.Windows.Forms.TreeView();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.chooseImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // deleteImageBtn
            // 
            this.deleteImageBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.deleteImageBtn.Location = new System.Drawing.Point(99, 533);
            this.deleteImageBtn.Name = "deleteImageBtn";
            this.deleteImageBtn.Size = new System.Drawing.Size(90, 23);
            this.deleteImageBtn.TabIndex = 0;
            this.deleteImageBtn.Text = "Delete Image";
            this.deleteImageBtn.UseVisualStyleBackColor = true;
            this.deleteImageBtn.Click += new System.EventHandler(this.deleteImageBtn_Click);
            // 
            // addImageBtn
            // 
            this.addImageBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.addImageBtn.Location = new System.Drawing.Point(3, 533);
            this.addImageBtn.Name = "addImageBtn";
            this.addImageBtn.Size = new System.Drawing.Size(90, 23);
            this.addImageBtn.TabIndex = 1;
            this.addImageBtn.Text = "Add Image";
            this.addImageBtn.UseVisualStyleBackColor = true;
            this.addImageBtn.Click += new System.EventHandler(this.addImageBtn_Click);
            // 
            // imagesTreeView
            // 
            this.imagesTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imagesTreeView.ImageIndex = 0;
            this.imagesTreeView.ImageList = this.iconImageList;
            this.imagesTreeView.Location = new System.Drawing.Point(0, 0);
            this.imagesTreeView.Name = "imagesTreeView";
            this.imagesTreeView.SelectedImageIndex = 0;
            this.imagesTreeView.Size = new System.Drawing.Size(193, 527);
            this.imagesTreeView.TabIndex = 2;
            this.imagesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.imagesTreeView_AfterSelect);
            this.imagesTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.imagesTreeView_NodeMouseDoubleClick);
            // 
            // iconImageList
            // 
            this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.SetKeyName(0, "users.ico");
            this.iconImageList.Images.SetKeyName(1, "camera.ico");
            this.iconImageList.Images.SetKeyName(2, "textdoc.ico");
            // 
            // chooseImageDialog
            // 
            this.chooseImageDialog.FileName = "openFileDialog1";
            // 
            // ImageLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imagesTreeView);
            this.Controls.Add(this.addImageBtn);
            this.Controls.Add(this.deleteImageBtn);
            this.Name = "ImageLoader";
            this.Size = new System.Drawing.Size(193, 556);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox selectedImageBox;
        private System.Windows.Forms.Button deleteImageBtn;
        private System.Windows.Forms.Button addImageBtn;
        private System.Windows.Forms.TreeView imagesTreeView;
        private System.Windows.Forms.OpenFileDialog chooseImageDialog;
        private System.Windows.Forms.ImageList iconImageList;
    }
}
