namespace MachineLearningMethods
{
    partial class MLParameter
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.parameter_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.ok_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // parameter_propertyGrid
            // 
            this.parameter_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameter_propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.parameter_propertyGrid.Name = "parameter_propertyGrid";
            this.parameter_propertyGrid.Size = new System.Drawing.Size(384, 468);
            this.parameter_propertyGrid.TabIndex = 0;
            // 
            // ok_button
            // 
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ok_button.Location = new System.Drawing.Point(0, 468);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(384, 30);
            this.ok_button.TabIndex = 1;
            this.ok_button.Text = "OK";
            this.ok_button.UseVisualStyleBackColor = true;
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // MLParameter
            // 
            this.AcceptButton = this.ok_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 498);
            this.Controls.Add(this.parameter_propertyGrid);
            this.Controls.Add(this.ok_button);
            this.Name = "MLParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Machine Learning Parameter";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PropertyGrid parameter_propertyGrid;
        private System.Windows.Forms.Button ok_button;
    }
}
