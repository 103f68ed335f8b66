namespace SingleMoleculAnalysisSimpleModul
{
    partial class FileImporter
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileImporter));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.fluroBegin_label = new System.Windows.Forms.Label();
            this.beginFluro_textbox = new System.Windows.Forms.TextBox();
            this.countFluro_label = new System.Windows.Forms.Label();
            this.countFluro_Textbox = new System.Windows.Forms.TextBox();
            this.frames_label = new System.Windows.Forms.Label();
            this.frames_textbox = new System.Windows.Forms.TextBox();
            this.whitelabel = new System.Windows.Forms.Label();
            this.whitelight_textbox = new System.Windows.Forms.TextBox();
            this.group_combobox = new System.Windows.Forms.ComboBox();
            this.group_label = new System.Windows.Forms.Label();
            this.crop_checkbox = new System.Windows.Forms.CheckBox();
            this.error_picturebox = new System.Windows.Forms.PictureBox();
            this.error_label = new System.Windows.Forms.Label();
            this.scale_combobox = new System.Windows.Forms.ComboBox();
            this.scaling_combobox = new System.Windows.Forms.Label();
            this.preview_picturebox = new System.Windows.Forms.PictureBox();
            this.scalingPreview_groupbox = new System.Windows.Forms.GroupBox();
            this.options_groupbox = new System.Windows.Forms.GroupBox();
            this.category_picturebox = new System.Windows.Forms.PictureBox();
            this.scaling_picturebox = new System.Windows.Forms.PictureBox();
            this.twoFiles_checkbox = new System.Windows.Forms.CheckBox();
            this.files_picturebox = new System.Windows.Forms.PictureBox();
            this.files_dataGridView = new System.Windows.Forms.DataGridView();
            this.pairNumber_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Filename_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crop_textbox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.error_picturebox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preview_picturebox)).BeginInit();
            this.scalingPreview_groupbox.SuspendLayout();
            this.options_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.category_picturebox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaling_picturebox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.files_picturebox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.files_dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // selectFolder_button
            // 
            this.selectFolder_button.Image = ((System.Drawing.Image)(resources.GetObject("selectFolder_button.Image")));
            this.selectFolder_button.Location = new System.Drawing.Point(385, 54);
            // 
            // folder_Textbox
            // 
            this.folder_Textbox.Size = new System.Drawing.Size(281, 20);
            this.folder_Textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // down_button
            // 
            this.down_button.Location = new System.Drawing.Point(385, 144);
            // 
            // delete_button
            // 
            this.delete_button.Location = new System.Drawing.Point(385, 189);
            this.delete_button.Click += new System.EventHandler(this.delete_button_Click);
            // 
            // analysis_button
            // 
            this.analysis_button.Image = ((System.Drawing.Image)(resources.GetObject("analysis_button.Image")));
            this.analysis_button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.analysis_button.Location = new System.Drawing.Point(711, 534);
            this.analysis_button.Size = new System.Drawing.Size(105, 46);
            this.analysis_button.Text = "  Start Import";
            this.analysis_button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // up_button
            // 
            this.up_button.Location = new System.Drawing.Point(385, 99);
            // 
            // fileDialog
            // 
            this.fileDialog.RestoreDirectory = true;
            // 
            // fluroBegin_label
            // 
            this.fluroBegin_label.AutoSize = true;
            this.fluroBegin_label.Location = new System.Drawing.Point(11, 52);
            this.fluroBegin_label.Name = "fluroBegin_label";
            this.fluroBegin_label.Size = new System.Drawing.Size(63, 13);
            this.fluroBegin_label.TabIndex = 32;
            this.fluroBegin_label.Text = "Begin Fluro:";
            // 
            // beginFluro_textbox
            // 
            this.beginFluro_textbox.Location = new System.Drawing.Point(97, 49);
            this.beginFluro_textbox.Name = "beginFluro_textbox";
            this.beginFluro_textbox.Size = new System.Drawing.Size(53, 20);
            this.beginFluro_textbox.TabIndex = 33;
            this.beginFluro_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.beginFluro_textbox.TextChanged += new System.EventHandler(this.beginFluro_textbox_TextChanged);
            // 
            // countFluro_label
            // 
            this.countFluro_label.AutoSize = true;
            this.countFluro_label.Location = new System.Drawing.Point(11, 75);
            this.countFluro_label.Name = "countFluro_label";
            this.countFluro_label.Size = new System.Drawing.Size(55, 13);
            this.countFluro_label.TabIndex = 34;
            this.countFluro_label.Text = "End Fluro:";
            // 
            // countFluro_Textbox
            // 
            this.countFluro_Textbox.Location = new System.Drawing.Point(97, 75);
            this.countFluro_Textbox.Name = "countFluro_Textbox";
            this.countFluro_Textbox.Size = new System.Drawing.Size(53, 20);
            this.countFluro_Textbox.TabIndex = 35;
            this.countFluro_Textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.countFluro_Textbox.TextChanged += new System.EventHandler(this.countFluro_Textbox_TextChanged);
            // 
            // frames_label
            // 
            this.frames_label.AutoSize = true;
            this.frames_label.Location = new System.Drawing.Point(11, 30);
            this.frames_label.Name = "frames_label";
            this.frames_label.Size = new System.Drawing.Size(54, 13);
            this.frames_label.TabIndex = 36;
            this.frames_label.Text = "# Frames:";
            // 
            // frames_textbox
            // 
            this.frames_textbox.Location = new System.Drawing.Point(97, 23);
            this.frames_textbox.Name = "frames_textbox";
            this.frames_textbox.ReadOnly = true;
            this.frames_textbox.Size = new System.Drawing.Size(53, 20);
            this.frames_textbox.TabIndex = 37;
            this.frames_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // whitelabel
            // 
            this.whitelabel.AutoSize = true;
            this.whitelabel.Location = new System.Drawing.Point(11, 102);
            this.whitelabel.Name = "whitelabel";
            this.whitelabel.Size = new System.Drawing.Size(64, 13);
            this.whitelabel.TabIndex = 38;
            this.whitelabel.Text = "White Light:";
            // 
            // whitelight_textbox
            // 
            this.whitelight_textbox.Location = new System.Drawing.Point(97, 99);
            this.whitelight_textbox.Name = "whitelight_textbox";
            this.whitelight_textbox.Size = new System.Drawing.Size(53, 20);
            this.whitelight_textbox.TabIndex = 39;
            this.whitelight_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.whitelight_textbox.TextChanged += new System.EventHandler(this.whitelight_textbox_TextChanged);
            // 
            // group_combobox
            // 
            this.group_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.group_combobox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.group_combobox.FormattingEnabled = true;
            this.group_combobox.Location = new System.Drawing.Point(138, 129);
            this.group_combobox.Name = "group_combobox";
            this.group_combobox.Size = new System.Drawing.Size(104, 21);
            this.group_combobox.TabIndex = 40;
            this.group_combobox.SelectedIndexChanged += new System.EventHandler(this.group_combobox_SelectedIndexChanged);
            // 
            // group_label
            // 
            this.group_label.AutoSize = true;
            this.group_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.group_label.Location = new System.Drawing.Point(46, 135);
            this.group_label.Name = "group_label";
            this.group_label.Size = new System.Drawing.Size(86, 13);
            this.group_label.TabIndex = 41;
            this.group_label.Text = "Add to Group:";
            this.group_label.Click += new System.EventHandler(this.group_label_Click);
            // 
            // crop_checkbox
            // 
            this.crop_checkbox.AutoSize = true;
            this.crop_checkbox.Checked = true;
            this.crop_checkbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.crop_checkbox.Location = new System.Drawing.Point(386, 234);
            this.crop_checkbox.Name = "crop_checkbox";
            this.crop_checkbox.Size = new System.Drawing.Size(48, 17);
            this.crop_checkbox.TabIndex = 42;
            this.crop_checkbox.Text = "Crop";
            this.crop_checkbox.UseVisualStyleBackColor = true;
            this.crop_checkbox.CheckedChanged += new System.EventHandler(this.crop_checkbox_CheckedChanged);
            // 
            // error_picturebox
            // 
            this.error_picturebox.Location = new System.Drawing.Point(156, 49);
            this.error_picturebox.Name = "error_picturebox";
            this.error_picturebox.Size = new System.Drawing.Size(45, 46);
            this.error_picturebox.TabIndex = 43;
            this.error_picturebox.TabStop = false;
            this.error_picturebox.Visible = false;
            // 
            // error_label
            // 
            this.error_label.AutoSize = true;
            this.error_label.Location = new System.Drawing.Point(207, 65);
            this.error_label.Name = "error_label";
            this.error_label.Size = new System.Drawing.Size(151, 13);
            this.error_label.TabIndex = 44;
            this.error_label.Text = "Parameter combination invalid!";
            this.error_label.Visible = false;
            // 
            // scale_combobox
            // 
            this.scale_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scale_combobox.FormattingEnabled = true;
            this.scale_combobox.Location = new System.Drawing.Point(138, 155);
            this.scale_combobox.Name = "scale_combobox";
            this.scale_combobox.Size = new System.Drawing.Size(104, 21);
            this.scale_combobox.TabIndex = 45;
            this.scale_combobox.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // scaling_combobox
            // 
            this.scaling_combobox.AutoSize = true;
            this.scaling_combobox.Location = new System.Drawing.Point(46, 160);
            this.scaling_combobox.Name = "scaling_combobox";
            this.scaling_combobox.Size = new System.Drawing.Size(70, 13);
            this.scaling_combobox.TabIndex = 46;
            this.scaling_combobox.Text = "Scale Factor:";
            // 
            // preview_picturebox
            // 
            this.preview_picturebox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preview_picturebox.Location = new System.Drawing.Point(3, 16);
            this.preview_picturebox.Name = "preview_picturebox";
            this.preview_picturebox.Size = new System.Drawing.Size(330, 315);
            this.preview_picturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.preview_picturebox.TabIndex = 47;
            this.preview_picturebox.TabStop = false;
            // 
            // scalingPreview_groupbox
            // 
            this.scalingPreview_groupbox.Controls.Add(this.preview_picturebox);
            this.scalingPreview_groupbox.Location = new System.Drawing.Point(488, 25);
            this.scalingPreview_groupbox.Name = "scalingPreview_groupbox";
            this.scalingPreview_groupbox.Size = new System.Drawing.Size(336, 334);
            this.scalingPreview_groupbox.TabIndex = 48;
            this.scalingPreview_groupbox.TabStop = false;
            this.scalingPreview_groupbox.Text = "Scaling Preview";
            // 
            // options_groupbox
            // 
            this.options_groupbox.Controls.Add(this.category_picturebox);
            this.options_groupbox.Controls.Add(this.scaling_picturebox);
            this.options_groupbox.Controls.Add(this.error_picturebox);
            this.options_groupbox.Controls.Add(this.fluroBegin_label);
            this.options_groupbox.Controls.Add(this.scaling_combobox);
            this.options_groupbox.Controls.Add(this.beginFluro_textbox);
            this.options_groupbox.Controls.Add(this.scale_combobox);
            this.options_groupbox.Controls.Add(this.countFluro_label);
            this.options_groupbox.Controls.Add(this.error_label);
            this.options_groupbox.Controls.Add(this.countFluro_Textbox);
            this.options_groupbox.Controls.Add(this.frames_label);
            this.options_groupbox.Controls.Add(this.frames_textbox);
            this.options_groupbox.Controls.Add(this.group_label);
            this.options_groupbox.Controls.Add(this.whitelabel);
            this.options_groupbox.Controls.Add(this.group_combobox);
            this.options_groupbox.Controls.Add(this.whitelight_textbox);
            this.options_groupbox.Location = new System.Drawing.Point(12, 402);
            this.options_groupbox.Name = "options_groupbox";
            this.options_groupbox.Size = new System.Drawing.Size(367, 188);
            this.options_groupbox.TabIndex = 49;
            this.options_groupbox.TabStop = false;
            this.options_groupbox.Text = "Import Options";
            // 
            // category_picturebox
            // 
            this.category_picturebox.Image = ((System.Drawing.Image)(resources.GetObject("category_picturebox.Image")));
            this.category_picturebox.Location = new System.Drawing.Point(14, 125);
            this.category_picturebox.Name = "category_picturebox";
            this.category_picturebox.Size = new System.Drawing.Size(26, 26);
            this.category_picturebox.TabIndex = 48;
            this.category_picturebox.TabStop = false;
            // 
            // scaling_picturebox
            // 
            this.scaling_picturebox.Image = ((System.Drawing.Image)(resources.GetObject("scaling_picturebox.Image")));
            this.scaling_picturebox.Location = new System.Drawing.Point(14, 155);
            this.scaling_picturebox.Name = "scaling_picturebox";
            this.scaling_picturebox.Size = new System.Drawing.Size(26, 26);
            this.scaling_picturebox.TabIndex = 47;
            this.scaling_picturebox.TabStop = false;
            // 
            // twoFiles_checkbox
            // 
            this.twoFiles_checkbox.AutoSize = true;
            this.twoFiles_checkbox.Location = new System.Drawing.Point(386, 282);
            this.twoFiles_checkbox.Name = "twoFiles_checkbox";
            this.twoFiles_checkbox.Size = new System.Drawing.Size(49, 17);
            this.twoFiles_checkbox.TabIndex = 50;
            this.twoFiles_checkbox.Text = "Pairs";
            this.twoFiles_checkbox.UseVisualStyleBackColor = true;
            this.twoFiles_checkbox.CheckedChanged += new System.EventHandler(this.twoFiles_checkbox_CheckedChanged);
            // 
            // files_picturebox
            // 
            this.files_picturebox.Image = ((System.Drawing.Image)(resources.GetObject("files_picturebox.Image")));
            this.files_picturebox.Location = new System.Drawing.Point(13, 12);
            this.files_picturebox.Name = "files_picturebox";
            this.files_picturebox.Size = new System.Drawing.Size(26, 26);
            this.files_picturebox.TabIndex = 49;
            this.files_picturebox.TabStop = false;
            // 
            // files_dataGridView
            // 
            this.files_dataGridView.AllowUserToAddRows = false;
            this.files_dataGridView.AllowUserToResizeRows = false;
            this.files_dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.files_dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.files_dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.files_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.files_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pairNumber_col,
            this.Filename_col});
            this.files_dataGridView.Location = new System.Drawing.Point(13, 54);
            this.files_dataGridView.Name = "files_dataGridView";
            this.files_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.files_dataGridView.Size = new System.Drawing.Size(366, 302);
            this.files_dataGridView.TabIndex = 51;
            this.files_dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.files_dataGridView_RowsRemoved);
            // 
            // pairNumber_col
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.pairNumber_col.DefaultCellStyle = dataGridViewCellStyle2;
            this.pairNumber_col.HeaderText = "Sample";
            this.pairNumber_col.Name = "pairNumber_col";
            this.pairNumber_col.ReadOnly = true;
            this.pairNumber_col.Width = 73;
            // 
            // Filename_col
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Filename_col.DefaultCellStyle = dataGridViewCellStyle3;
            this.Filename_col.HeaderText = "Filename";
            this.Filename_col.Name = "Filename_col";
            this.Filename_col.ReadOnly = true;
            this.Filename_col.Width = 82;
            // 
            // crop_textbox
            // 
            this.crop_textbox.Location = new System.Drawing.Point(386, 256);
            this.crop_textbox.Name = "crop_textbox";
            this.crop_textbox.Size = new System.Drawing.Size(49, 20);
            this.crop_textbox.TabIndex = 52;
            this.crop_textbox.TextChanged += new System.EventHandler(this.crop_textbox_TextChanged);
            // 
            // FileImporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 592);
            this.Controls.Add(this.crop_textbox);
            this.Controls.Add(this.files_dataGridView);
            this.Controls.Add(this.files_picturebox);
            this.Controls.Add(this.twoFiles_checkbox);
            this.Controls.Add(this.options_groupbox);
            this.Controls.Add(this.scalingPreview_groupbox);
            this.Controls.Add(this.crop_checkbox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FileImporter";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FileImporter_KeyUp);
            this.Controls.SetChildIndex(this.importedFiles_label, 0);
            this.Controls.SetChildIndex(this.crop_checkbox, 0);
            this.Controls.SetChildIndex(this.scalingPreview_groupbox, 0);
            this.Controls.SetChildIndex(this.options_groupbox, 0);
            this.Controls.SetChildIndex(this.twoFiles_checkbox, 0);
            this.Controls.SetChildIndex(this.selectFolder_button, 0);
            this.Controls.SetChildIndex(this.folder_Textbox, 0);
            this.Controls.SetChildIndex(this.folder_label, 0);
            this.Controls.SetChildIndex(this.up_button, 0);
            this.Controls.SetChildIndex(this.down_button, 0);
            this.Controls.SetChildIndex(this.delete_button, 0);
            this.Controls.SetChildIndex(this.analysis_button, 0);
            this.Controls.SetChildIndex(this.files_picturebox, 0);
            this.Controls.SetChildIndex(this.files_dataGridView, 0);
            this.Controls.SetChildIndex(this.crop_textbox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.error_picturebox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preview_picturebox)).EndInit();
            this.scalingPreview_groupbox.ResumeLayout(false);
            this.options_groupbox.ResumeLayout(false);
            this.options_groupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.category_picturebox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaling_picturebox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.files_picturebox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.files_dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label fluroBegin_label;
        private System.Windows.Forms.TextBox beginFluro_textbox;
        private System.Windows.Forms.Label countFluro_label;
        private System.Windows.Forms.TextBox countFluro_Textbox;
        private System.Windows.Forms.Label frames_label;
        private System.Windows.Forms.TextBox frames_textbox;
        private System.Windows.Forms.Label whitelabel;
        private System.Windows.Forms.TextBox whitelight_textbox;
        private System.Windows.Forms.ComboBox group_combobox;
        private System.Windows.Forms.Label group_label;
        public System.Windows.Forms.CheckBox crop_checkbox;
        private System.Windows.Forms.PictureBox error_picturebox;
        private System.Windows.Forms.Label error_label;
        private System.Windows.Forms.ComboBox scale_combobox;
        private System.Windows.Forms.Label scaling_combobox;
        private System.Windows.Forms.PictureBox preview_picturebox;
        private System.Windows.Forms.GroupBox scalingPreview_groupbox;
        private System.Windows.Forms.GroupBox options_groupbox;
        private System.Windows.Forms.PictureBox scaling_picturebox;
        private System.Windows.Forms.PictureBox category_picturebox;
        private System.Windows.Forms.PictureBox files_picturebox;
        private System.Windows.Forms.DataGridView files_dataGridView;
        public System.Windows.Forms.CheckBox twoFiles_checkbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn pairNumber_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filename_col;
        private System.Windows.Forms.TextBox crop_textbox;
    }
}
