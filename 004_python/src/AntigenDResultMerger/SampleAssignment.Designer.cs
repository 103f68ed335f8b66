namespace AntigenDResultMerger
{
    partial class SampleAssignment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView assignment_gridview;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn group_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn sample_column;
        private System.Windows.Forms.Panel button_panel;
        private System.Windows.Forms.Button ok_button;
        private System.Windows.Forms.Button cancel_button;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.assignment_gridview = new System.Windows.Forms.DataGridView();
            this.file_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.group_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sample_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_panel = new System.Windows.Forms.Panel();
            this.ok_button = new System.Windows.Forms.Button();
            this.cancel_button = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.assignment_gridview)).BeginInit();
            this.button_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // assignment_gridview
            // 
            this.assignment_gridview.AllowUserToAddRows = false;
            this.assignment_gridview.AllowUserToDeleteRows = false;
            this.assignment_gridview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.assignment_gridview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.file_column,
            this.group_column,
            this.sample_column});
            this.assignment_gridview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assignment_gridview.Location = new System.Drawing.Point(0, 0);
            this.assignment_gridview.Name = "assignment_gridview";
            this.assignment_gridview.Size = new System.Drawing.Size(484, 281);
            this.assignment_gridview.TabIndex = 0;
            // 
            // file_column
            // 
            this.file_column.HeaderText = "File";
            this.file_column.Name = "file_column";
            this.file_column.ReadOnly = true;
            // 
            // group_column
            // 
            this.group_column.HeaderText = "Group (0 = negative, 1 = positive)";
            this.group_column.Name = "group_column";
            // 
            // sample_column
            // 
            this.sample_column.HeaderText = "Sample ID";
            this.sample_column.Name = "sample_column";
            // 
            // button_panel
            // 
            this.button_panel.Controls.Add(this.ok_button);
            this.button_panel.Controls.Add(this.cancel_button);
            this.button_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_panel.Location = new System.Drawing.Point(0, 281);
            this.button_panel.Name = "button_panel";
            this.button_panel.Size = new System.Drawing.Size(484, 40);
            this.button_panel.TabIndex = 1;
            // 
            // ok_button
            // 
            this.ok_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ok_button.Location = new System.Drawing.Point(316, 8);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 25);
            this.ok_button.TabIndex = 0;
            this.ok_button.Text = "OK";
            this.ok_button.UseVisualStyleBackColor = true;
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // cancel_button
            // 
            this.cancel_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel_button.Location = new System.Drawing.Point(397, 8);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 25);
            this.cancel_button.TabIndex = 1;
            this.cancel_button.Text = "Cancel";
            this.cancel_button.UseVisualStyleBackColor = true;
            this.cancel_button.Click += new System.EventHandler(this.cancel_button_Click);
            // 
            // SampleAssignment
            // 
            this.AcceptButton = this.ok_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel_button;
            this.ClientSize = new System.Drawing.Size(484, 321);
            this.Controls.Add(this.assignment_gridview);
            this.Controls.Add(this.button_panel);
            this.Name = "SampleAssignment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sample Assignment";
            ((System.ComponentModel.ISupportInitialize)(this.assignment_gridview)).EndInit();
            this.button_panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
