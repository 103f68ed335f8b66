using System;
using System.Drawing;
using System.Windows.Forms;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Asks for the name, sample id and (for a new group) the colour of a group.
    /// </summary>
    public partial class GroupInput : Form
    {
        public string name;
        public string sampleID;
        public Color color;

        /// <summary>
        /// isNew shows the colour controls; the colour always starts as black.
        /// </summary>
        public GroupInput(bool isNew, string name, string sampleID)
        {
            InitializeComponent();
            this.name = name;
            this.sampleID = sampleID;
            this.color = Color.Black;

            name_textbox.Text = name;
            sampleID_textbox.Text = sampleID;
            color_button.Visible = isNew;
            color_panel.Visible = isNew;
            color_panel.BackColor = color;
        }

        #region Handlers

        private void color_button_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = color;
            // Colour changes only on OK in the colour dialog.
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                color = colorDialog.Color;
                color_panel.BackColor = color;
            }
        }

        /// <summary>
        /// Fields are copied from the text boxes only here; Cancel leaves the constructor values.
        /// </summary>
        private void ok_button_Click(object sender, EventArgs e)
        {
            name = name_textbox.Text;
            sampleID = sampleID_textbox.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
