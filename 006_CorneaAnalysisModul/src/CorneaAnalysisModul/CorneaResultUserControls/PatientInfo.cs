/*
 * Edits one donor. The boxes are filled from saved PatientInfoData or, without it, the name box
 * starts with the donor id. getPatientInfoData reads the boxes back into a new object with the
 * same id, and name edits are passed to the image loader under that id.
 */
using System;
using System.Windows.Forms;

namespace CorneaAnalysisModul.CorneaResultUserControls
{
    /// <summary>
    /// shows and edits the information about one donor (name, age, comment)
    /// </summary>
    public partial class PatientInfo : UserControl
    {
        private string id;
        private myImageLoader imageLoader;

        public PatientInfo(string id, myImageLoader imageLoader, PatientInfoData data)
        {
            InitializeComponent();
            this.id = id;
            this.imageLoader = imageLoader;
            if (data != null)
            {
                nameTextBox.Text = data.name;
                ageTextBox.Text = data.age;
                commentTextBox.Text = data.comment;
            }
            else
            {
                nameTextBox.Text = id;
            }
            // Attached after the boxes are filled, so putting saved data in them doesn't send a
            // node text change.
            nameTextBox.TextChanged += new EventHandler(nameTextBox_TextChanged);
        }

        public PatientInfoData getPatientInfoData()
        {
            PatientInfoData data = new PatientInfoData();
            data.id = id;
            data.name = nameTextBox.Text;
            data.age = ageTextBox.Text;
            data.comment = commentTextBox.Text;
            return data;
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Blank or whitespace-only names are not passed on, so the node keeps its last
            // non-empty text.
            if (nameTextBox.Text.Trim().Length > 0)
            {
                imageLoader.changeNodeText(id, nameTextBox.Text);
            }
        }
    }
}
