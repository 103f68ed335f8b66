/*
 * Shows machine-learning results in a window with a Training tab and a Test tab, each holding one
 * inner tab per entry of the matching result dictionary, and can export the same data as
 * semicolon-separated text. The results-taking constructor stores the nested dictionary and the
 * MLParam, then builds the tabs. The save handler serialises both halves through writeData and
 * writeResult and writes the text to a file chosen in a dialog opened on a separate STA thread.
 * The stored configuration is passed to an MLParameter window when the parameter button is
 * clicked.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using MachineLearningMethods;
using System.Collections.Generic;
using System.Linq;

namespace AntigenDResultMerger
{
    public partial class MLResults : Form
    {
        //=============================================================================
        #region Constructors
        //=============================================================================

        /// <summary>
        /// Constructor.
        /// </summary>
        public MLResults()
        {
            // Builds only the designer controls; results and config stay null, so no result tabs
            // are created.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="results">Results of Machine Learning process.</param>
        /// <param name="mlConfiguration">Configuration of Machine Learning process.</param>
        public MLResults(Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>> results, MLParam mlConfiguration)
        {
            // InitializeComponent must run first, because initialiseGUI adds pages to
            // training_tabcontrol and test_tabcontrol, which it creates.
            InitializeComponent();
            this.results = results;
            this.config = mlConfiguration;
            initialiseGUI();
        }

        private void initialiseGUI()
        {
            // Requires the outer dictionary to hold both a "training" and a "test" key, since
            // indexing a missing key throws KeyNotFoundException. ElementAt walks the dictionary's
            // enumeration order, so the tabs appear in that order.
            for (int i = 0; i < results["training"].Count; i++)
            {
                MLSingleResult mlTrainResult = new MLSingleResult(results["training"].ElementAt(i).Value, results["training"].ElementAt(i).Key);
                training_tabcontrol.TabPages.Add(results["training"].ElementAt(i).Key);
                // The page added on the line above is always the last one, so Count - 1 addresses
                // it; a key "A" gives the tab text "Results A".
                training_tabcontrol.TabPages[training_tabcontrol.TabPages.Count - 1].Text = "Results " + results["training"].ElementAt(i).Key;
                training_tabcontrol.TabPages[training_tabcontrol.TabPages.Count - 1].Controls.Add(mlTrainResult);
                // Fills the page with the control added on the previous line, which is the last
                // entry in its Controls collection.
                training_tabcontrol.TabPages[training_tabcontrol.TabPages.Count - 1].Controls[training_tabcontrol.TabPages[training_tabcontrol.TabPages.Count - 1].Controls.Count - 1].Dock = DockStyle.Fill;
            }

            for (int i = 0; i < results["test"].Count; i++)
            {
                MLSingleResult mlTestResult = new MLSingleResult(results["test"].ElementAt(i).Value, results["test"].ElementAt(i).Key);
                test_tabcontrol.TabPages.Add(results["test"].ElementAt(i).Key);
                test_tabcontrol.TabPages[test_tabcontrol.TabPages.Count - 1].Text = "Results " + results["test"].ElementAt(i).Key;
                test_tabcontrol.TabPages[test_tabcontrol.TabPages.Count - 1].Controls.Add(mlTestResult);
                test_tabcontrol.TabPages[test_tabcontrol.TabPages.Count - 1].Controls[test_tabcontrol.TabPages[test_tabcontrol.TabPages.Count - 1].Controls.Count - 1].Dock = DockStyle.Fill;
            }


            Invalidate();
        }
        
        private void save_button_Click(object sender, EventArgs e)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendLine("Training Results");
            stringBuilder.AppendLine();
            // The training block comes first and is separated from the test block by three empty
            // lines.
            writeData(results["training"], stringBuilder);
            stringBuilder.AppendLine();
            stringBuilder.AppendLine();
            stringBuilder.AppendLine();
            stringBuilder.AppendLine("Test Results");
            stringBuilder.AppendLine();
            writeData(results["test"], stringBuilder);

            SaveFileDialog dialog = new SaveFileDialog();
            // Blocks this handler until the dialog closes; the text is written only on OK, so
            // cancelling discards the built export.
            DialogResult dialogResult = STAShowDialog(dialog);

            if (dialogResult == DialogResult.OK)
            {
                // WriteAllText creates the chosen file or overwrites an existing one.
                File.WriteAllText(dialog.FileName, stringBuilder.ToString());
                MessageBox.Show("Export finished!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } 

        }

        /// <summary>
        /// Runs the dialog on a new thread set to a single-threaded apartment, which Windows file
        /// dialogs need, and Join waits for it so the result can be returned synchronously. The
        /// DialogState object carries the dialog in and the DialogResult out.
        /// </summary>
        private DialogResult STAShowDialog(FileDialog dialog)
        {
            DialogState state = new DialogState();
            state.dialog = dialog;
            Thread t = new Thread(state.ThreadProcShowDialog);
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            return state.result;
        }

        /// <summary>
        /// For each entry, writes the key as a heading, four metric lines read by index from the
        /// double list, then the entry's string list. Each metric is paired with its +/- value four
        /// positions later (2 with 6, 3 with 7, 0 with 4, 1 with 5), so every list must hold at
        /// least eight values.
        /// </summary>
        private void writeData(Dictionary<string, KeyValuePair<List<string>, List<double>>> data, StringBuilder stringBuilder)
        {
            for (int i = 0; i < data.Count; i++)
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendLine(data.ElementAt(i).Key);
                stringBuilder.AppendLine();
                stringBuilder.Append("Accuracy Majority Voting: ;" + writeResult(data.ElementAt(i).Value.Value, 2) + ";+/-;" + writeResult(data.ElementAt(i).Value.Value, 6) + "\n");
                stringBuilder.Append("Overall Accuracy: ;" + writeResult(data.ElementAt(i).Value.Value, 3) + ";+/-;" + writeResult(data.ElementAt(i).Value.Value, 7) + "\n");
                stringBuilder.Append("Specificity: ;" + writeResult(data.ElementAt(i).Value.Value, 0) + ";+/-;" + writeResult(data.ElementAt(i).Value.Value, 4) + "\n");
                stringBuilder.Append("Sensitivity: ;" + writeResult(data.ElementAt(i).Value.Value, 1) + ";+/-;" + writeResult(data.ElementAt(i).Value.Value, 5) + "\n");
                // The first string follows "Wrong files: " on the same line, and each later string
                // gets its own line. With an empty list the label has no line break, and the next
                // entry's leading AppendLine ends it.
                stringBuilder.Append("Wrong files: ");
                for (int j = 0; j < data.ElementAt(i).Value.Key.Count; j++)
                {
                    stringBuilder.AppendLine(data.ElementAt(i).Value.Key[j]);
                }
            }
        }

        private string writeResult(List<double> list, int p)
        {
            // Rounds to four decimals and formats with the current culture, so 0.912345 becomes
            // "0.9123", or "0,9123" under a culture that uses a comma as decimal separator. An
            // index outside the list throws ArgumentOutOfRangeException.
            return Math.Round(list[p], 4).ToString();
        }
        //=============================================================================
        #endregion
        //=============================================================================

        //=============================================================================
        #region Button Listeners
        //=============================================================================

        private void button2_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so this results window stays blocked until the parameter window
            // closes.
            MLParameter mlParameter = new MLParameter(config);
            mlParameter.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //=============================================================================
        #endregion
        //=============================================================================
    }
}
