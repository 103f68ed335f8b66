/*
 * Builds, from the per-model predictions of a trained ensemble, a table of coverage and accuracy
 * for confidence levels 50 to 100 % in steps of 5, and lists the covered ids for the selected
 * level. One constructor computes these from the MachineLearning object; the other shows a data
 * object made earlier. getData hands the data on and createFile writes it out. Both constructors
 * call showData after InitializeComponent, because it fills controls the designer creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    /// <summary>
    /// Shows the trained ensemble: for every confidence level the coverage (share of image parts on which the models
    /// agree at least that much), the accuracy of the majority vote on the covered parts and the covered parts.
    /// </summary>
    public partial class EnsembleModellingView : UserControl
    {
        private EnsembleModellingData data;

        public EnsembleModellingView(MachineLearning ml)
        {
            data = new EnsembleModellingData();
            data.myParameters = ml.getParameters();
            // Runs before InitializeComponent, since it only fills data and touches no control.
            calculateResults(ml.getResults(), ml.getIds(), ml.getTargets());
            InitializeComponent();
            showData();
        }

        public EnsembleModellingView(EnsembleModellingData data)
        {
            this.data = data;
            InitializeComponent();
            showData();
        }

        #region Methods

        public EnsembleModellingData getData()
        {
            return data;
        }

        /// <summary>
        /// Writes the coverage and accuracy per confidence level into a csv file.
        /// </summary>
        public void createFile(string path)
        {
            List<string> lines = new List<string>();
            lines.Add("Confidence;Coverage;Accuracy");
            // One line per level, in the order of the dictionary's keys; values use the default
            // number format of the current culture.
            foreach (int confidence in data.coverageResultsMaps.Keys)
            {
                lines.Add(confidence + ";" + data.coverageResultsMaps[confidence] + ";" + data.accuracyResultsMaps[confidence]);
            }
            // An existing file at path is overwritten.
            File.WriteAllLines(path, lines);
        }

        private void calculateResults(Dictionary<string, double[]> results, List<string> ids, List<string> targets)
        {
            // Eleven levels: 50, 55, ..., 100.
            for (int confidence = 50; confidence <= 100; confidence += 5)
            {
                List<string> covered = new List<string>();
                int correct = 0;

                for (int row = 0; row < ids.Count; row++)
                {
                    // Each value array in results is one model's predictions, indexed in step with
                    // ids and targets; entries other than 0 and 1 are not counted as votes.
                    int zeros = results.Values.Count(v => v[row] == 0.0);
                    int ones = results.Values.Count(v => v[row] == 1.0);
                    // Agreement is the larger vote share. With 5 votes for 1 and 2 for 0 it is
                    // 71.4 %, so the row is covered at 50 to 70 % and dropped from 75 % on. A row
                    // without any 0 or 1 vote is never covered.
                    if (zeros + ones == 0 || 100.0 * Math.Max(zeros, ones) / (zeros + ones) < confidence)
                    {
                        continue;
                    }
                    covered.Add(ids[row]);
                    // The majority class is 0 only if zeros outnumber ones, so a tie counts as
                    // class 1; the target text is parsed as a number for the comparison.
                    if ((zeros > ones ? 0.0 : 1.0) == double.Parse(targets[row]))
                    {
                        correct++;
                    }
                }

                data.coverageResults[confidence] = covered.ToArray();
                // Coverage is a share of all ids and accuracy a share of the covered ones, both in
                // percent and 0 when their base is empty. For example, 8 of 10 covered with 6
                // right gives 80 and 75.
                data.coverageResultsMaps[confidence] = ids.Count == 0 ? 0 : 100.0 * covered.Count / ids.Count;
                data.accuracyResultsMaps[confidence] = covered.Count == 0 ? 0 : 100.0 * correct / covered.Count;
            }
        }

        private void showData()
        {
            foreach (int confidence in data.coverageResultsMaps.Keys)
            {
                ListViewItem item = new ListViewItem(confidence + " %");
                item.SubItems.Add(Math.Round(data.coverageResultsMaps[confidence], 2) + " %");
                item.SubItems.Add(Math.Round(data.accuracyResultsMaps[confidence], 2) + " %");
                item.Tag = confidence;
                resultsListView.Items.Add(item);
                // Only the level equal to defaultConfidence is selected at start, and its covered
                // ids are listed.
                if (confidence == data.defaultConfidence)
                {
                    item.Selected = true;
                    showCoveredParts(confidence);
                }
            }
        }

        private void showCoveredParts(int confidence)
        {
            coveredListBox.Items.Clear();
            if (data.coverageResults.ContainsKey(confidence))
            {
                coveredListBox.Items.AddRange(data.coverageResults[confidence]);
            }
            coveredLabel.Text = "Image parts covered at confidence " + confidence + " % (image;part):";
        }

        #endregion

        #region Events

        private void resultsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (resultsListView.SelectedItems.Count > 0)
            {
                // The Tag set in showData holds the row's level.
                showCoveredParts((int)resultsListView.SelectedItems[0].Tag);
            }
        }

        #endregion
    }
}
