/*
 * A modal Windows Forms dialog for importing SPE image files. The user picks files and can bundle
 * them into pairs. They also choose the target group, the fluorescence and white-light frame
 * settings, a crop size and a preview intensity scale. After choosing files, the folder handler
 * reads each file's frame count, builds the sorted file grid and writes default frame settings.
 * Every text or combo change stores its value in importSettings, groupName, scaling or cropSize,
 * then re-runs checkImportStatus, which enables Start Import and toggles the warning label and
 * icon. On OK, the caller reads the public properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Calculator;
using DataStructure;
using System.Drawing.Drawing2D;

namespace SingleMoleculAnalysisSimpleModul
{
    public partial class FileImporter : FileImporterWindow
    {

        /// <summary>
        /// Four values indexed by position: 0 total frames, 1 begin fluro frame, 2 end fluro value,
        /// 3 white light frame; the list stays empty until files are chosen.
        /// </summary>
        public List<int> importSettings { get; set; }

        /// <summary>
        /// Folder of the chosen files, with its trailing separator, because it is cut out of a full
        /// file name; it is also the dialog's starting directory.
        /// </summary>
        public string path { get; set; }
        public string groupName { get; set; }
        /// <summary>
        /// Frame count of the last chosen file that is not a white-light file; it is the upper
        /// bound in every frame check, and while it is zero every frame value fails.
        /// </summary>
        private int maxnumberFrames { get; set; }
        /// <summary>
        /// Scale taken from scale_combobox, or -1 when no item could be parsed.
        /// </summary>
        public int scaling { get; set; }
        /// <summary>
        /// Positive value from crop_textbox, or -1 after input that is zero, negative or not a
        /// number.
        /// </summary>
        public int cropSize { get; set; }

        /// <summary>
        /// Set once a group is selected; checkImportStatus requires it.
        /// </summary>
        private bool groupIdentified { get; set; } 


        /// <summary>
        /// names are the existing groups offered in group_combobox. scaling preselects a scale
        /// option, where -1 picks index 1 (512); a value that is not in the list gives IndexOf -1
        /// and so leaves no selection.
        /// </summary>
        public FileImporter(string[] names, int idx, int scaling)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            if (!DesignMode)
            {
                InitializeComponent();

                // Warning icon shown next to error_label whenever a check fails.
                error_picturebox.Image = SystemIcons.Warning.ToBitmap();

                // A dividor of 1 accepts any file count; pair mode sets it to 2 so that
                // checkDividor demands an even count.
                this.dividor = 1;
                this.importSettings = new List<int>();

                // Add EventHandler 
                this.selectFolder_button.Click += this.selectFolder_button_Click;
                // The buttons inherited from the base window get their handlers here; the designer
                // only wires delete_button.
                this.analysis_button.Click += this.analysis_button_Click;
                this.up_button.Click += this.up_button_Click;
                this.down_button.Click += this.down_button_Click;

                this.KeyUp += this.FileImporter_KeyUp;

                group_combobox.SelectedIndex = -1;

                groupIdentified = false;

                // Runs after groupIdentified is cleared, because with no groups initialiseCombobox
                // sets it to true.
                this.initialiseCombobox(names, idx);

                // Assigning the text fires crop_textbox_TextChanged, which sets cropSize to 400;
                // with no files yet, checkImportStatus fails and the button stays disabled.
                crop_textbox.Text = "400";

                // Powers of two from 256 to 16384; selecting one fires
                // comboBox1_SelectedIndexChanged, which with no files only stores scaling.
                Object[] options = { 256, 512, 1024, 2048, 4096, 8192, 16384 };
                this.scale_combobox.Items.AddRange(options);

                if (scaling != -1)
                {
                    this.scale_combobox.SelectedIndex = this.scale_combobox.Items.IndexOf(scaling);
                }
                else
                {
                    this.scale_combobox.SelectedIndex = 1;
                }

                maxnumberFrames = 0;
            }
        }




        /// <summary>
        /// Fills the group list. When no groups exist, it adds a single placeholder entry, selects
        /// it and disables the box, so the user cannot choose and the group counts as identified.
        /// </summary>
        private void initialiseCombobox(string[] names, int idx)
        {
            for (int i = 0; i < names.Length; i++)
            {
                group_combobox.Items.Add(names[i]);
            }

            if (names.Length == 0)
            {
                group_combobox.Items.Add("New Group");
                group_combobox.Enabled = false;
                group_combobox.SelectedIndex = 0;
                groupIdentified = true;

                group_combobox.Font = new System.Drawing.Font(group_combobox.Font, System.Drawing.FontStyle.Regular);

                groupName = group_combobox.SelectedItem.ToString();
                // At construction files is still null, so this check returns false and the warning
                // is shown.
                if (checkImportStatus())
                {
                    analysis_button.Enabled = true;
                    error_label.Visible = false;
                    error_picturebox.Visible = false;
                }
                else
                {
                    analysis_button.Enabled = false;
                    error_label.Visible = true;
                    error_picturebox.Visible = true;
                }

                Invalidate();
            }
        }




        /// <summary>
        /// Start Import only closes with OK; the caller then reads importSettings, groupName,
        /// scaling, cropSize and path.
        /// </summary>
        private void analysis_button_Click(object sender, EventArgs e)
        {

            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Clears the grid, files, names and importSettings before the dialog result is checked, so
        /// cancelling also discards the previous selection.
        /// </summary>
        private void selectFolder_button_Click(object sender, EventArgs e)
        {
            fileDialog.InitialDirectory = path;
            fileDialog.RestoreDirectory = false;

            fileDialog.Filter = "SPE Files |*.SPE;*.spe";

            DialogResult result = fileDialog.ShowDialog();

            files_dataGridView.Rows.Clear();
            this.files = null;
            this.names = null;
            this.importSettings = new List<int>();
            int maxFrames = -1;

            if (result == DialogResult.OK)
            {
                List<String> filePaths = new List<string>();
                // Removes the first file name from the full name to get the folder, e.g.
                // "C:\data\a.SPE" minus "a.SPE" gives "C:\data\".
                string path = fileDialog.FileName.Replace(fileDialog.SafeFileNames[0], "");

                this.path = path;

                for (int i = 0; i < fileDialog.SafeFileNames.Length; i++)
                {
                    filePaths.Add(path + fileDialog.SafeFileNames[i]);

                    Image_Importer.ImporterSPE spe = new Image_Importer.ImporterSPE();
                    // Reads each file's metadata only for its frame count.
                    Image_Importer.Metainformation metaInfo = spe.getMetaInformation(path + fileDialog.SafeFileNames[i]);

                    maxFrames = metaInfo.hw_data.frames;

                    // File names containing white, weiss or weiß do not set the frame bound, so
                    // white-light captures with other lengths are ignored; among the others the
                    // last one wins.
                    if (!fileDialog.SafeFileNames[i].Contains("white") && !fileDialog.SafeFileNames[i].Contains("weiss") && !fileDialog.SafeFileNames[i].Contains("weiß"))
                        this.maxnumberFrames = maxFrames;
                }

                this.setFolderName(path);

                string[] files = filePaths.ToArray();

                this.files = files;

                // The display names come from the chosen folder and are sorted, so pair mode pairs
                // neighbours in sorted order.
                string[] names = this.seperateFilePaths(path);

                //sort for case 10xxx 1000xxx 1001xxx
                System.Array.Sort(names);


                this.initialiseListbox(names);
            }
            else
            {
                up_button.Enabled = false;
                down_button.Enabled = false;
            }

            if (this.files != null && this.files.Length > 0)
            {
                analysis_button.Enabled = true;
                up_button.Enabled = true;
                down_button.Enabled = true;
            }
            else
            {
                analysis_button.Enabled = false;
            }

            // Rebuilds the grid for the current pair mode and applies the divisibility check. It
            // then writes default settings; the textbox writes can fire the TextChanged handlers,
            // whose checkImportStatus results overwrite the button and warning state.
            this.actualizeListbox();
            this.checkDividor();

            this.actualizeTextboxes(this.maxnumberFrames);
        }


        /// <summary>
        /// Adds one row per file with a sample number. In pair mode, two consecutive files share a
        /// number and a colour; e.g. five files give samples 1,1,2,2,3, and the lone fifth file
        /// shows the warning.
        /// </summary>
        private void initialiseListbox(string[] fileNames)
        {
            files_dataGridView.Rows.Clear();

            int sampleNumber = 1;
            int counter = 0;
            Random randomizer = new Random();
            while (counter < fileNames.Length)
            {
                string name = fileNames[counter];
                name = name.Replace(" ", "");

                // generate random pastel colors
                Color color = Color.FromArgb(randomizer.Next(128) + 127, randomizer.Next(128) + 127, randomizer.Next(128) + 127);
                // Black text on backgrounds with perceived brightness above 130, white text
                // otherwise.
                Color textColor = DetectionAlgorithms.PerceivedBrightness(color) > 130 ? Color.Black : Color.White;

                files_dataGridView.Rows.Add(new object[] { sampleNumber, name });
                files_dataGridView.Rows[files_dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = color;
                files_dataGridView.Rows[files_dataGridView.Rows.Count - 1].DefaultCellStyle.ForeColor = textColor;

                if (twoFiles_checkbox.Checked)
                {
                    counter++;
                    if (counter < fileNames.Length)
                    {
                        name = fileNames[counter];
                        name = name.Replace(" ", "");

                        files_dataGridView.Rows.Add(new object[] { sampleNumber, name });
                        files_dataGridView.Rows[files_dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = color;
                        files_dataGridView.Rows[files_dataGridView.Rows.Count - 1].DefaultCellStyle.ForeColor = textColor;

                        error_label.Visible = false;
                        error_picturebox.Visible = false;

                    }
                    else
                    {
                        error_label.Visible = true;
                        error_picturebox.Visible = true;

                    }
                }
                counter++;
                sampleNumber++;
            }

            files_dataGridView.Invalidate();

            // Re-evaluates the divisibility rule after every rebuild, including pair mode toggles.
            this.checkDividor();
        }

        /// <summary>
        /// Writes defaults into importSettings and the textboxes, only when files exist. For 100
        /// frames: begin = ceil(50) - 10 = 40, end = 100 - 40 - 10 = 50, white = 1. For 101 frames:
        /// begin = 51 - 10 = 41, end = 50.
        /// </summary>
        private void actualizeTextboxes(int countFrames)
        {
            if (this.files != null && this.files.Length > 0)
            {
                importSettings.Clear();

                importSettings.Add(countFrames);
                importSettings.Add((int)Math.Ceiling((importSettings[0] * 1.0 / 2.0)) - 10);
                importSettings.Add(importSettings[0] - importSettings[1] - 10);
                importSettings.Add(1);

                this.frames_textbox.Text = importSettings[0].ToString();
                this.beginFluro_textbox.Text = importSettings[1].ToString();
                this.countFluro_Textbox.Text = importSettings[2].ToString();
                this.whitelight_textbox.Text = importSettings[3].ToString();
            }
        }

        /// <summary>
        /// Enables import only when the file count is a multiple of dividor; e.g. three files in
        /// pair mode give 3 % 2 = 1 and disable it.
        /// </summary>
        private void checkDividor()
        {
            if (files != null && dividor != 0)
            {
                if (files.Length % dividor == 0)
                {
                    analysis_button.Enabled = true;
                    error_label.Visible = false;
                    error_picturebox.Visible = false;
                }
                else
                {
                    analysis_button.Enabled = false;
                    error_label.Visible = true;
                    error_picturebox.Visible = true;

                }
            }
        }


        //-----------Textbox changing for beginn delete and end of import---------

        private void beginFluro_textbox_TextChanged(object sender, EventArgs e)
        {
            // Empty text leaves the stored value unchanged. TryParse yields 0 for non-numeric
            // text, which fails the 1..maxnumberFrames-1 range and is still stored.
            if (!beginFluro_textbox.Text.Equals(""))
            {
                int beginn = -1;
                int.TryParse(beginFluro_textbox.Text, out beginn);

                if (beginn != -1 && beginn != 0 && beginn < this.maxnumberFrames && beginn > 0)
                {
                    error_label.Visible = false;
                    error_picturebox.Visible = false;
                }
                else
                {
                    error_label.Visible = true;
                    error_picturebox.Visible = true;
                }

                // The guard skips storing while importSettings is still empty before files are
                // chosen.
                if (this.importSettings.Count > 1)
                    this.importSettings[1] = beginn;
            }


            // The full check decides the final button and warning state, overriding the local
            // range result above.
            if (checkImportStatus())
            {
                analysis_button.Enabled = true;
                error_label.Visible = false;
                error_picturebox.Visible = false;
            }
            else
            {
                analysis_button.Enabled = false;
                error_label.Visible = true;
                error_picturebox.Visible = true;
            }

        }

        /// <summary>
        /// Same pattern as the begin field, for index 2. The local check requires a value below
        /// maxnumberFrames, but checkImportStatus accepts a value equal to it and decides last.
        /// </summary>
        private void countFluro_Textbox_TextChanged(object sender, EventArgs e)
        {
            if (!countFluro_Textbox.Text.Equals(""))
            {
                int count = -1;
                int.TryParse(countFluro_Textbox.Text, out count);

                if (count != -1 && count != 0 && count < this.maxnumberFrames && count > 0)
                {
                    error_label.Visible = false;
                    error_picturebox.Visible = false;

                    analysis_button.Enabled = true;
                }
                else
                {
                    error_label.Visible = true;
                    error_picturebox.Visible = true;

                    analysis_button.Enabled = false;
                }

                if (this.importSettings.Count > 2)
                    this.importSettings[2] = count;

            }

            if (checkImportStatus())
            {
                analysis_button.Enabled = true;
                error_label.Visible = false;
                error_picturebox.Visible = false;
            }
            else
            {
                analysis_button.Enabled = false;
                error_label.Visible = true;
                error_picturebox.Visible = true;
            }

        }

        /// <summary>
        /// Same pattern for the white-light frame at index 3, accepted in the range
        /// 1..maxnumberFrames-1.
        /// </summary>
        private void whitelight_textbox_TextChanged(object sender, EventArgs e)
        {
            if (!whitelight_textbox.Text.Equals(""))
            {
                int whitelight = -1;
                int.TryParse(whitelight_textbox.Text, out whitelight);

                if (whitelight != -1 && whitelight != 0 && whitelight < this.maxnumberFrames && whitelight > 0)
                {
                    error_label.Visible = false;
                    error_picturebox.Visible = false;
                }
                else
                {
                    error_label.Visible = true;
                    error_picturebox.Visible = true;
                }

                if (this.importSettings.Count > 3)
                    this.importSettings[3] = whitelight;


            }

            if (checkImportStatus())
            {
                analysis_button.Enabled = true;
                error_label.Visible = false;
                error_picturebox.Visible = false;
            }
            else
            {
                analysis_button.Enabled = false;
                error_label.Visible = true;
                error_picturebox.Visible = true;
            }

        }

        /// <summary>
        /// An index of -1 keeps the previous group. A real selection stores its name, marks the
        /// group identified and resets the bold "Add to Group" label to regular.
        /// </summary>
        private void group_combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (group_combobox.SelectedIndex != -1)
            {
                groupName = group_combobox.SelectedItem.ToString();
                groupIdentified = true;

                group_label.Font = new System.Drawing.Font(group_label.Font, System.Drawing.FontStyle.Regular);
            }

            if (checkImportStatus())
            {
                analysis_button.Enabled = true;
                error_label.Visible = false;
                error_picturebox.Visible = false;
            }
            else
            {
                analysis_button.Enabled = false;
                error_label.Visible = true;
                error_picturebox.Visible = true;
            }
        }

        /// <summary>
        /// Return confirms the dialog only when all settings are valid.
        /// </summary>
        private void FileImporter_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && checkImportStatus())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }


        //------checking complete import---------
        private bool checkImportStatus()
        {
            // Short-circuits on null or empty files before indexing importSettings. Example with
            // maxnumberFrames 100: begin 40, end 50, white 1 passes, because each value is within
            // range and 50 > 40.
            return (this.files != null
                     && this.files.Length > 0
                     && this.groupIdentified
                     && this.importSettings[1] < this.maxnumberFrames //BEGIN FLURO
                     && this.importSettings[1] > 0
                     && this.importSettings[2] <= this.maxnumberFrames //END FLURO
                     && this.importSettings[2] > 0
                     && this.importSettings[3] < this.maxnumberFrames //WHITE LIGHT
                     && this.importSettings[3] > 0
                     && this.importSettings[2] > this.importSettings[1] //END - BEGIN FLURO
                   );
        }

        /// <summary>
        /// A user choice of scale redraws the preview without picking a scale automatically.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.changeScalingPicturebox(false);
        }

        /// <summary>
        /// Stores the selected scale. When files exist, it loads one preview frame of the first
        /// file and draws it with that scale. If first is true, it replaces the scale with the one
        /// chosen from the frame's mean intensity and selects it in the combobox.
        /// </summary>
        private void changeScalingPicturebox(bool first)
        {
            int scale = -1;
            if (scale_combobox.SelectedItem != null)
            {
                int.TryParse(scale_combobox.SelectedItem.ToString(), out scale);
            }

            scaling = scale;

            if (files != null && files.Length != 0)
            {
                Image_Importer.ImporterSPE spe = new Image_Importer.ImporterSPE();

                // print first frame after white frame --> +1
                // find actual first frame -1
                Image_Importer.ImageData imageData = spe.preview(path, files[0].Replace(path, ""), importSettings[1] - 1);

                if (first)
                {
                    // The sum of the frame is divided by its first dimension squared to give the
                    // average intensity.
                    double averagInt = Operations_2D.sum(imageData.data[0].data) / (imageData.data[0].data.GetLength(0) * imageData.data[0].data.GetLength(0));
                    int index = 0;
                    scale = getOptimalScaling(averagInt, out index);
                    scale_combobox.SelectedIndex = index;
                }



                preview_picturebox.Image = ImageOperations.createGeneralBitmap_scaling(imageData.data[0].data, scale, true);
            }

            this.Invalidate();

        }

        /// <summary>
        /// Returns the first option strictly greater than avgInt, with its index; e.g. 700 gives
        /// 1024 at index 2. An average of 16384 or more falls back to index 0 (256).
        /// </summary>
        private int getOptimalScaling(double avgInt, out int index)
        {
            for (int i = 0; i < scale_combobox.Items.Count; i++)
            {
                if (int.Parse(scale_combobox.Items[i].ToString()) > avgInt)
                {
                    index = i;
                    return int.Parse(scale_combobox.Items[i].ToString());
                }
            }

            index = 0;
            return int.Parse(scale_combobox.Items[0].ToString());
        }


        /// <summary>
        /// Walks the selection from last to first and removes the same index from names, files and
        /// the grid.
        /// </summary>
        private void delete_button_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedItems = files_dataGridView.SelectedRows;

            if (selectedItems != null && selectedItems.Count > 0)
            {
                List<string> new_names = names.ToList();
                List<string> new_files = files.ToList();

                for (int counter = selectedItems.Count - 1; counter >= 0; counter--)
                {

                    new_names.RemoveAt(selectedItems[counter].Index);
                    new_files.RemoveAt(selectedItems[counter].Index);

                    files_dataGridView.Rows.RemoveAt(selectedItems[counter].Index);
                }

                names = new_names.ToArray();
                files = new_files.ToArray();

                this.listBoxColors.Clear();

                // An empty list disables every action button.
                if (files_dataGridView.Rows.Count == 0)
                {
                    up_button.Enabled = false;
                    down_button.Enabled = false;
                    delete_button.Enabled = false;
                    analysis_button.Enabled = false;
                }

                files_dataGridView.Invalidate();
            }

        }

        /// <summary>
        /// Switching pair mode changes the divisor and rebuilds the grid, which also re-runs
        /// checkDividor.
        /// </summary>
        private void twoFiles_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (twoFiles_checkbox.Checked)
            {
                dividor = 2;
            }
            else
            {
                dividor = 1;
            }

            this.actualizeListbox();
            Invalidate();
        }

        /// <summary>
        /// Acts only while rows remain, so Rows.Clear, which leaves zero rows, never touches names
        /// or files; the divisibility check runs in both cases.
        /// </summary>
        private void files_dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            //handle the rows clear event
            if (files_dataGridView.Rows.Count > 0)
            {
                List<string> new_names = names.ToList();
                List<string> new_files = files.ToList();

                new_names.RemoveAt(e.RowIndex);
                new_files.RemoveAt(e.RowIndex);

                names = new_names.ToArray();
                files = new_files.ToArray();

                this.listBoxColors.Clear();

                if (files_dataGridView.Rows.Count == 0)
                {
                    up_button.Enabled = false;
                    down_button.Enabled = false;
                    delete_button.Enabled = false;
                    analysis_button.Enabled = false;
                }

                files_dataGridView.Invalidate();
            }
            checkDividor();

        }

        /// <summary>
        /// Rebuilds the grid from names; does nothing before any files were chosen.
        /// </summary>
        protected void actualizeListbox()
        {
            if (names != null)
            {
                files_dataGridView.Rows.Clear();

                this.initialiseListbox(names);
                files_dataGridView.Invalidate();
            }
        }

        private void group_label_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Zero, negative or non-numeric input is replaced by "-1" and cropSize becomes -1. The
        /// replacement re-enters this handler once and writes the same "-1", which raises no
        /// further event.
        /// </summary>
        private void crop_textbox_TextChanged(object sender, EventArgs e)
        {
            if (!crop_textbox.Text.Equals(""))
            {
                int size = -1;
                int.TryParse(crop_textbox.Text, out size);

                if (size > 0)
                {
                    error_label.Visible = false;
                    error_picturebox.Visible = false;

                    this.cropSize = size;
                }
                else
                {
                    crop_textbox.Text = "-1";
                    this.cropSize = -1;

                    error_label.Visible = true;
                    error_picturebox.Visible = true;
                }

            }

            if (checkImportStatus())
            {
                analysis_button.Enabled = true;
                error_label.Visible = false;
                error_picturebox.Visible = false;
            }
            else
            {
                analysis_button.Enabled = false;
                error_label.Visible = true;
                error_picturebox.Visible = true;
            }

        }

        /// <summary>
        /// Locking the textbox keeps the current cropSize; it does not reset it.
        /// </summary>
        private void crop_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (crop_checkbox.Checked)
            {
                crop_textbox.ReadOnly = false;
            }
            else
            {
                crop_textbox.ReadOnly = true;
            }
        }

    }
}
