/*
 * Builds the heart tissue window around its image loader and keeps a DataSaver holding the window
 * name and the loader's image saver, which getDataSaver hands out. The restoring constructor runs
 * the plain one first, then gives the saved images to the loader and reads the loader's saver
 * again.
 */
using AnalysisModul;

namespace HeartTissueAnalysisModul
{
    /// <summary>
    /// Host window of the heart tissue module: the image list of its ImageLoader and the selected image.
    /// </summary>
    public partial class HeartTissueAnalysis : AnalysisForm
    {
        #region Attributes
        private DataSaver dataSaver;
        #endregion Attributes

        #region Constructor
        public HeartTissueAnalysis()
        {
            InitializeComponent();
            imageLoader.setPictureBox(pictureBox);
            dataSaver = new DataSaver();
            dataSaver.name = this.Text;
            dataSaver.imageSaver = imageLoader.getImageSaver();
        }

        /// <summary>
        /// Chains to the plain constructor so imageLoader and dataSaver exist before saved images
        /// are applied. Without saved images the loader keeps the saver it started with.
        /// </summary>
        public HeartTissueAnalysis(DataSaver savedData) : this()
        {
            if (savedData.imageSaver != null)
            {
                imageLoader.setImageDataSaver(savedData.imageSaver);
            }
            // Read again after setImageDataSaver, since the loader may now return a different
            // saver than the one stored in the plain constructor.
            dataSaver.imageSaver = imageLoader.getImageSaver();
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
            // A null name, as from saved data without one, leaves both the window title and
            // dataSaver.name unchanged.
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
