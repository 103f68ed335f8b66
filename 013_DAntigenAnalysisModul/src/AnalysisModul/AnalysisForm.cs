using System.Windows.Forms;

namespace AnalysisModul
{
    /// <summary>
    /// Base of every module window that the NanoDetect starter hosts as an MDI child.
    /// </summary>
    public class AnalysisForm : Form
    {
        public AnalysisForm()
        {
        }

        /// <summary>
        /// The project data of this window; saved by the starter inside the .nd project.
        /// </summary>
        public virtual AnalysisData getDataSaver()
        {
            return null;
        }

        public virtual void setName(string name)
        {
            this.Text = name;
        }
    }
}
