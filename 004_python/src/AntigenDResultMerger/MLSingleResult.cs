using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AntigenDResultMerger
{
    /// <summary>
    /// Result of one algorithm: specificity, sensitivity and accuracies (mean +/- std over the runs)
    /// and the falsely classified samples of every run.
    /// </summary>
    public partial class MLSingleResult : UserControl
    {
        #region Constructor
        /// <param name="result">Key: lines "Run n" / "False Positive: s" / "False Negative: s"; Value: 4 means followed by their 4 standard deviations.</param>
        /// <param name="algorithmName">Name of the algorithm.</param>
        public MLSingleResult(KeyValuePair<List<string>, List<double>> result, string algorithmName)
        {
            InitializeComponent();
            algorithm_groupBox.Text = algorithmName;
            string[] measures = { "Specificity", "Sensitivity", "Accuracy Majority Voting", "Overall Accuracy" };
            for (int i = 0; i < measures.Length; i++)
            {
                // Column 2 shows the mean at index i and column 3 its standard deviation at i + 4,
                // so Value needs at least 8 entries in the order of measures. Both are rounded to
                // 4 decimals.
                measures_gridview.Rows.Add(measures[i], Math.Round(result.Value[i], 4), Math.Round(result.Value[i + 4], 4));
            }
            falseClassified_listBox.Items.AddRange(result.Key.ToArray());
        }
        #endregion
    }
}
