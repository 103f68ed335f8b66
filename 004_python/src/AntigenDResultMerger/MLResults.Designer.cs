using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace AntigenDResultMerger
{
    partial class MLResults
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.TabControl training_tabcontrol;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.TabControl test_tabcontrol;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button save_button;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button showParam_button;


        public class DialogState
        {
            public DialogResult result;
            public FileDialog dialog;

            public void ThreadProcShowDialog()
            {
                result = dialog.ShowDialog();
            }
        }
        



        //=============================================================================
        #region Designer generated code
        //=============================================================================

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MLResults));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.training_tabcontrol = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.test_tabcontrol = new System.Windows.Forms.TabControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.showParam_button = new System.Windows.Forms.Button();
            this.save_button = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(538, 299);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.training_tabcontrol);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(530, 273);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Training";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // training_tabcontrol
            // 
            this.training_tabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.training_tabcontrol.Location = new System.Drawing.Point(0, 0);
            this.training_tabcontrol.Name = "training_tabcontrol";
            this.training_tabcontrol.SelectedIndex = 0;
            this.training_tabcontrol.Size = new System.Drawing.Size(530, 273);
            this.training_tabcontrol.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.test_tabcontrol);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(530, 273);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Test";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // test_tabcontrol
            // 
            this.test_tabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.test_tabcontrol.Location = new System.Drawing.Point(0, 0);
            this.test_tabcontrol.Name = "test_tabcontrol";
            this.test_tabcontrol.SelectedIndex = 0;
            this.test_tabcontrol.Size = new System.Drawing.Size(530, 273);
            this.test_tabcontrol.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.showParam_button);
            this.splitContainer1.Panel2.Controls.Add(this.save_button);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Size = new System.Drawing.Size(538, 346);
            this.splitContainer1.SplitterDistance = 299;
            this.splitContainer1.TabIndex = 1;
            // 
            // showParam_button
            // 
            this.showParam_button.Image = ((System.Drawing.Image)(resources.GetObject("showParam_button.Image")));
            this.showParam_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.showParam_button.Location = new System.Drawing.Point(270, 6);
            this.showParam_button.Name = "showParam_button";
            this.showParam_button.Size = new System.Drawing.Size(108, 32);
            this.showParam_button.TabIndex = 2;
            this.showParam_button.Text = "Show Parameter";
            this.showParam_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showParam_button.UseVisualStyleBackColor = true;
            this.showParam_button.Click += new System.EventHandler(this.button2_Click);
            // 
            // save_button
            // 
            this.save_button.Image = ((System.Drawing.Image)(resources.GetObject("save_button.Image")));
            this.save_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.save_button.Location = new System.Drawing.Point(384, 6);
            this.save_button.Name = "save_button";
            this.save_button.Size = new System.Drawing.Size(69, 32);
            this.save_button.TabIndex = 1;
            this.save_button.Text = "Save";
            this.save_button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.save_button.UseVisualStyleBackColor = true;
            this.save_button.Click += new System.EventHandler(this.save_button_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(458, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 32);
            this.button1.TabIndex = 0;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // MLResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 346);
            this.Controls.Add(this.splitContainer1);
            this.Name = "MLResults";
            this.Text = "MLResults";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>> results;
        private MachineLearningMethods.MLParam config;

        #endregion
        //=============================================================================
    }
}
