/*
 * Host form that links its image loader to its picture box and keeps one data object holding the
 * window name and an image saver. A saved data object can restore both. getDataSaver returns the
 * live instance, so later renames are part of what the caller saves.
 */
using AnalysisModul;

namespace SingleMoleculeAnalysisModul
{
    /// <summary>
    /// Host window of the D-antigen module: the experiment tree of its ImageLoader and the selected image.
    /// </summary>
    public partial class SingleMoleculeAnalysis : AnalysisForm
    {
        #region Attributes
        private DataSaver dataSaver;
        #endregion Attributes

        #region Constructor
        public SingleMoleculeAnalysis()
        {
            InitializeComponent();
            imageLoader.setPictureBox(pictureBox);
            dataSaver = new DataSaver();
            dataSaver.name = this.Text;
            dataSaver.imageSaver = new DAntigenAnalysisModule.DAntigenModuleUserControl.ImageDataSaver();
        }

        public SingleMoleculeAnalysis(DataSaver savedData) : this()
        {
            // A saved object without an image saver keeps the empty one made by the chained
            // constructor.
            if (savedData.imageSaver != null)
            {
                dataSaver.imageSaver = savedData.imageSaver;
            }
            setName(savedData.name);
        }
        #endregion Constructor

        #region Methods
        public override AnalysisData getDataSaver()
        {
            return dataSaver;
        }

        public override void setName(string name)
        {
            // A null name, such as from saved data without one, keeps the current title and stored
            // name; otherwise both are set so they stay equal.
            if (name == null)
            {
                return;
            }
            base.setName(name);
            dataSaver.name = name;
        }
        #endregion Methods
    }
}
