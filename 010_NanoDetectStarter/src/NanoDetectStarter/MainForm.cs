/*
 * Main window whose menu handlers pass their work to one DataSaver, created with a reference to
 * this form, which adds analyses, loads and saves projects and handles users. The form itself
 * shows the file dialogs and arranges the MDI child windows.
 */
using System;
using System.Windows.Forms;

namespace NanoDetectStarter
{
    /// <summary>
    /// Main MDI window of NanoDetect: opens the analysis modules, saves and opens projects, manages the users.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Attributes
        private DataSaver dataSaver;
        #endregion Attributes

        #region Constructor
        public MainForm()
        {
            InitializeComponent();
            dataSaver = new DataSaver(this);
        }
        #endregion Constructor

        #region Methods
        private void newAnalysis_Click(object sender, EventArgs e)
        {
            // The menu item's Tag must hold the Type of the analysis to open. A Tag of another
            // kind makes the cast throw.
            dataSaver.addAnalysis((Type)((ToolStripItem)sender).Tag);
        }

        private void openProject_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // Opening and saving use the same .nd filter. Cancelling either dialog leaves the
            // project untouched.
            dialog.Filter = "NanoDetect project (*.nd)|*.nd";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                dataSaver.load(dialog.FileName);
            }
        }

        private void saveProject_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "NanoDetect project (*.nd)|*.nd";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                dataSaver.save(dialog.FileName);
            }
        }

        private void login_Click(object sender, EventArgs e)
        {
            dataSaver.registerUser();
        }

        private void userOptions_Click(object sender, EventArgs e)
        {
            dataSaver.userOptions();
        }

        private void cascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void tile_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void exit_Click(object sender, EventArgs e)
        {
            // Closing the main form ends Application.Run in Program.Main, and with it the program.
            Close();
        }
        #endregion Methods
    }
}
