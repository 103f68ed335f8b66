using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AntigenDResultMerger
{
    /// <summary>
    /// Dialog that assigns a group and a sample ID to every loaded result file.
    /// </summary>
    public partial class SampleAssignment : Form
    {
        #region Fields
        /// <summary>
        /// Group name per (safe) file name.
        /// </summary>
        public Dictionary<string, string> groups = new Dictionary<string, string>();
        /// <summary>
        /// Sample ID per (safe) file name.
        /// </summary>
        public Dictionary<string, string> samples = new Dictionary<string, string>();
        #endregion

        #region Constructor
        /// <summary>
        /// Shows one row per file, filled with the group and sample read from the file (if any).
        /// </summary>
        public SampleAssignment(List<string> fileNames, List<string> groupNames, List<string> sampleIds)
        {
            // Only fileNames decides how many rows appear. A shorter groupNames or sampleIds list
            // leaves the missing cells empty instead of throwing.
            InitializeComponent();
            for (int i = 0; i < fileNames.Count; i++)
            {
                string group = i < groupNames.Count ? groupNames[i] : "";
                string sample = i < sampleIds.Count ? sampleIds[i] : "";
                assignment_gridview.Rows.Add(fileNames[i], group, sample);
            }
        }
        #endregion

        #region Button Listeners
        private void ok_button_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < assignment_gridview.Rows.Count; i++)
            {
                DataGridViewRow row = assignment_gridview.Rows[i];
                // The file cell is the dictionary key, so two rows with the same file name
                // collapse into one entry and the later row wins. Convert.ToString turns an empty
                // (null) cell into an empty string, so every file gets an entry.
                string file = Convert.ToString(row.Cells[0].Value);
                groups[file] = Convert.ToString(row.Cells[1].Value);
                samples[file] = Convert.ToString(row.Cells[2].Value);
            }
            // Callers of ShowDialog read groups and samples only after OK; Cancel leaves both
            // dictionaries empty.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancel_button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
