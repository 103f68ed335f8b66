using System;
using System.Windows.Forms;

namespace MachineLearningMethods
{
    // Shows the machine-learning parameters of an MLParam and edits them in place.
    public partial class MLParameter : Form
    {
        #region Constructor

        public MLParameter(MLParam param)
        {
            InitializeComponent();
            parameter_propertyGrid.SelectedObject = param;
        }

        #endregion

        #region Button Listeners

        private void ok_button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
