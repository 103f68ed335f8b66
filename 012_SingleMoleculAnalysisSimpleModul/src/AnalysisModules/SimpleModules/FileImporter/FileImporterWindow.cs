/*
 * Holds the chosen file paths in files and their shortened names in names, and keeps both arrays
 * in step with the file grid. The up and down handlers swap the selected entry with its neighbour
 * in both arrays and in the grid's second column. They then move the selection along, so repeated
 * clicks keep moving the same file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Base window of the file importers: folder selection, the list of chosen files and the buttons to order them.
    /// The subclass wires the buttons and keeps the file grid.
    /// </summary>
    public partial class FileImporterWindow : Form
    {
        protected int dividor;
        protected string[] files;
        public string[] names = new string[0];
        protected List<Color> listBoxColors = new List<Color>();

        public FileImporterWindow()
        {
            InitializeComponent();
        }

        #region Files

        protected void setFolderName(string path)
        {
            folder_Textbox.Text = path;
        }

        protected string[] seperateFilePaths(string path)
        {
            // Removes every occurrence of path from each file path. For example, "C:\data\a.tif"
            // with path "C:\data\" gives "a.tif". names is replaced by the new array.
            names = files.Select(r => r.Replace(path, "")).ToArray();
            return names;
        }

        #endregion

        #region Handlers

        protected void up_button_Click(object sender, EventArgs e)
        {
            moveSelectedFile(-1);
        }

        protected void down_button_Click(object sender, EventArgs e)
        {
            moveSelectedFile(1);
        }

        private void moveSelectedFile(int step)
        {
            // Only the form's direct child controls are searched. A grid nested in a panel isn't
            // found, and then the move does nothing.
            DataGridView grid = Controls.OfType<DataGridView>().FirstOrDefault();
            if (grid == null || names == null || grid.SelectedRows.Count == 0)
                return;

            int index = grid.SelectedRows[0].Index;
            int target = index + step;
            // Moving the first row up or the last row down stops here. For example, index 0 with
            // step -1 gives target -1.
            if (target < 0 || target >= names.Length || target >= grid.Rows.Count)
                return;

            string name = names[index];
            names[index] = names[target];
            names[target] = name;

            string file = files[index];
            files[index] = files[target];
            files[target] = file;

            // Only the second column's values are swapped, matching the swap in names and files;
            // the other cells of the two rows stay.
            object cell = grid.Rows[index].Cells[1].Value;
            grid.Rows[index].Cells[1].Value = grid.Rows[target].Cells[1].Value;
            grid.Rows[target].Cells[1].Value = cell;

            grid.ClearSelection();
            // The selection follows the moved file, so the next click moves the same file again.
            grid.Rows[target].Selected = true;
            grid.Invalidate();
        }

        #endregion
    }
}
