using System.Collections.Generic;
using System.Windows.Forms;
using MachineLearningMethods;

namespace AntigenDResultMerger
{
    /// <summary>
    /// Machine-learning tab of the result merger: the user checks the algorithms and sets their parameters.
    /// </summary>
    public partial class HeuristicLabML : UserControl
    {
        #region Fields
        private MLParam mlParam;
        #endregion

        #region Constructor
        public HeuristicLabML()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Algorithms (the *checked flags) and parameters used for the machine learning; edited in the property grid.
        /// </summary>
        public MLParam param
        {
            get { return mlParam; }
            set
            {
                mlParam = value;
                param_propertyGrid.SelectedObject = value;
            }
        }

        /// <summary>
        /// Features chosen for the machine learning.
        /// </summary>
        public List<string> checkedFeatures { get; set; }

        /// <summary>
        /// Name of the class (target) variable.
        /// </summary>
        public string classLabel { get; set; }
        #endregion
    }
}
