namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    partial class ImageLoader
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button deleteImageBtn;
        private System.Windows.Forms.Button addImageBtn;
        private System.Windows.Forms.TreeView imagesTreeView;
        private System.Windows.Forms.OpenFileDialog chooseImageDialog;
        private System.Windows.Forms.ImageList imageList1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageLoader));
            this.imagesTreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chooseImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.addImageBtn = new System.Windows.Forms.Button();
            this.deleteImageBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imagesTreeView
            // 
            this.imagesTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imagesTreeView.ImageIndex = 0;
            this.imagesTreeView.ImageList = this.imageList1;
            this.imagesTreeView.Location = new System.Drawing.Point(0, 0);
            this.imagesTreeView.Name = "imagesTreeView";
            this.imagesTreeView.SelectedImageIndex = 0;
            this.imagesTreeView.Size = new System.Drawing.Size(193, 513);
            this.imagesTreeView.TabIndex = 2;
            this.imagesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.imagesTreeView_AfterSelect);
            this.imagesTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.imagesTreeView_NodeMouseClick);
            this.imagesTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.imagesTreeView_KeyDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "image-1-icon.png");
            this.imageList1.Images.SetKeyName(1, "Refresh-icon.png");
            this.imageList1.Images.SetKeyName(2, "tick-icon.png");
            this.imageList1.Images.SetKeyName(3, "RefreshArrow_Blue.ico");
            // 
            // chooseImageDialog
            // 
            this.chooseImageDialog.FileName = "openFileDialog1";
            // 
            // addImageBtn
            // 
            this.addImageBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.addImageBtn.Image = ((System.Drawing.Image)(resources.GetObject("addImageBtn.Image")));
            this.addImageBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addImageBtn.Location = new System.Drawing.Point(0, 519);
            this.addImageBtn.Name = "addImageBtn";
            this.addImageBtn.Size = new System.Drawing.Size(90, 29);
            this.addImageBtn.TabIndex = 1;
            this.addImageBtn.Text = "Add Image";
            this.addImageBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addImageBtn.UseVisualStyleBackColor = true;
            this.addImageBtn.Click += new System.EventHandler(this.addImageBtn_Click);
            // 
            // deleteImageBtn
            // 
            this.deleteImageBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.deleteImageBtn.Enabled = false;
            this.deleteImageBtn.Image = ((System.Drawing.Image)(resources.GetObject("deleteImageBtn.Image")));
            this.deleteImageBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteImageBtn.Location = new System.Drawing.Point(96, 519);
            this.deleteImageBtn.Name = "deleteImageBtn";
            this.deleteImageBtn.Size = new System.Drawing.Size(97, 29);
            this.deleteImageBtn.TabIndex = 0;
            this.deleteImageBtn.Text = "Delete Image";
            this.deleteImageBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.deleteImageBtn.UseVisualStyleBackColor = true;
            this.deleteImageBtn.Click += new System.EventHandler(this.deleteImageBtn_Click);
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
    }
}
