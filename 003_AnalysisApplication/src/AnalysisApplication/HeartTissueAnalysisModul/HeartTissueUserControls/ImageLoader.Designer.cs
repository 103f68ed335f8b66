using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HeartTissueAnalysisModul.HeartTissueUserControls
{
    partial class ImageLoader
    {
        private PictureBox selectedImageBox;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TreeView imagesTreeView;
        private System.Windows.Forms.OpenFileDialog chooseImageDialog;
        private System.Windows.Forms.Button button1;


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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button2 = new System.Windows.Forms.Button();
            this.imagesTreeView = new System.Windows.Forms.TreeView();
            this.chooseImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.button2.Location = new System.Drawing.Point(3, 533);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Add Image";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.addImageBtn_Click);
            // 
            // imagesTreeView
            // 
            this.imagesTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.imagesTreeView.Location = new System.Drawing.Point(0, 0);
            this.imagesTreeView.Name = "imagesTreeView";
            this.imagesTreeView.Size = new System.Drawing.Size(193, 527);
            this.imagesTreeView.TabIndex = 2;
            this.imagesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.imagesTreeView_AfterSelect);
            // 
            // chooseImageDialog
            // 
            this.chooseImageDialog.FileName = "openFileDialog1";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(99, 533);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Delete Image";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.deleteImageBtn_Click);
            // 
            // ImageLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.imagesTreeView);
            this.Controls.Add(this.button2);
            this.Name = "ImageLoader";
            this.Size = new System.Drawing.Size(193, 556);
            this.ResumeLayout(false);
        }


    }
}
