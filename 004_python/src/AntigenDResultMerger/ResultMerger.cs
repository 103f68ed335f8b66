/*
 * Merges per-frame analysis results from several input files and lets the user compare and export
 * them. Clicking add reads each chosen file line by line, parses every row after the first with
 * loadfromXml, and can let a SampleAssignment dialog rename groups and samples by source file
 * before the rows join the shared results list. Every change to that list is followed by
 * rebuilding the file grid, the summary grid and the chart of the feature picked in
 * plotSettings_combobox, with points grouped by groupName. Two exports write semicolon-separated
 * text: one row per loaded frame, or one averaged row per sample ID. Machine learning runs on
 * backgroundWorker1, which reads results and the parameters from the HeuristicLabML control on the
 * third tab, and ends by showing an MLResults dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SingleMoleculAnalysisSimpleModul.Data_Objects;
using AnalysisModul;
using Calculator;
using MachineLearningMethods;

namespace AntigenDResultMerger
{
    public partial class ResultMerger : AnalysisForm
    {
        /// <summary>
        /// List that contains all results read from different input files
        /// </summary>
        List<FrameAnalysisResult> results = new List<FrameAnalysisResult>();

        public ResultMerger()
        {
            InitializeComponent();
            // Setting the index raises SelectedIndexChanged, so the chart is drawn once here over
            // the still empty result list. Index 1 selects the molecule count. updatePlot calls
            // ToString on SelectedItem, which is null while the index is -1, so this line must run
            // before any other plot refresh.
            plotSettings_combobox.SelectedIndex = 1;
        }

        public override AnalysisData getDataSaver()
        {
            return new DataSaver();
        }
        /// <summary>
        /// Load Input Files by pressing button, then assign sample and group names
        /// </summary>
        private void addFile_button_Click(object sender, EventArgs e)
        {
            // Several files can be picked at once, and each one is parsed separately.
            OpenFileDialog d = new OpenFileDialog();
            d.Multiselect = true;
            //only used to check which groups do appear:
            List<string> checkGroupCount = new List<string>();
            //only used for Sample Assignment Window opens
            List<string> sampleNames = new List<string>();
            // New rows are kept apart from results so that the assignment dialog can rename them
            // before they are merged.
            List<FrameAnalysisResult> newResults = new List<FrameAnalysisResult>();
            if (d.ShowDialog() == DialogResult.OK)
            {
                // SafeFileNames and FileNames are read with the same index. The full path is used
                // for reading, and the bare name is used for tagging rows and for the assignment
                // dialog.
                for (int n = 0; n < d.SafeFileNames.Length; n++)
                {
                    string path = d.FileNames[n];
                    string text = System.IO.File.ReadAllText(path);
                    // The first element is the header line, which the loop below skips by starting
                    // at 1.
                    string[] rows = text.Split('\n');

                    //index 0 is not needed as it refers to header
                    for (int line = 1; line < rows.Length; line++)
                    {
                        FrameAnalysisResult r = new FrameAnalysisResult();
                        // Empty lines, such as the one after a trailing newline, are skipped. The
                        // object created for them is simply dropped.
                        if (rows[line] != "")
                        {
                            r.loadfromXml(rows[line]);
                            checkGroupCount.Add(r.groupName);
                            sampleNames.Add(r.sampleID);
                            // sourceFile is the key the assignment dialog's groups and samples
                            // dictionaries are looked up with below.
                            r.result.sourceFile = d.SafeFileNames[n];
                            newResults.Add(r);
                        }
                    }
                }
            }
            //Sample Assignment Window opens
            if (d.SafeFileNames.Length > 0 && checkGroupCount.Count <= d.SafeFileNames.Length)
            {
                // The dialog is reached only when at least one file was chosen and the number of
                // parsed rows is at most the number of files. For example, three files with one
                // row each give 3 ≤ 3 and open it, while two files holding five rows give 5 > 2
                // and skip it.
                SampleAssignment s = new SampleAssignment(d.SafeFileNames.ToList(), checkGroupCount, sampleNames);
                if (s.ShowDialog() == DialogResult.OK)
                {
                    // Names are looked up by source file, so every row from the same file receives
                    // the same group and sample. If the dialog is cancelled, the names read from
                    // the files stay.
                    for (int i = 0; i < newResults.Count; i++)
                    {
                        newResults.ElementAt(i).groupName = s.groups[newResults.ElementAt(i).result.sourceFile];
                        newResults.ElementAt(i).sampleID = s.samples[newResults.ElementAt(i).result.sourceFile];
                    }
                }
            }
            // Rows are appended whether or not the assignment dialog ran. Loading the same file
            // twice adds its rows twice.
            results.AddRange(newResults);
            actualizeFileListbox();
            updateResults();
        }

        private void updateResults()
        {
            // The grid is rebuilt from scratch so that its rows always follow results in the same
            // order.
            dataSummary_gridview.Rows.Clear();
            for (int i = 0; i < results.Count; i++)
            {
                addRowToGridView(results[i]);
            }
            updateGroupedScatterPlot();
            Invalidate();
        }

        private void addRowToGridView(FrameAnalysisResult data)
        {
            String name = data.groupName;
            // The argument order must match the 18 columns added to dataSummary_gridview.
            // bulkIntensity lands in the column named dataGridViewTextBoxColumn13, whose header
            // reads Bulk Intensity.
            dataSummary_gridview.Rows.Add(name, data.result.filename, data.sampleID,
                  data.result.frameCounter, data.result.countMolecules, data.result.countCells, data.result.averageIntensity,
                  data.result.median, data.result.firstQuantil, data.result.thirdQuantil, data.result.distanceComplete,
                  data.result.distanceNearest, data.result.density, data.result.averageCellIntensity, data.result.stdCellIntensity,
                  data.result.bulkIntensity, data.result.backgroundBulkIntensity, data.result.bulkRatio);
        }
        /// <summary>
        /// Load or remove files
        /// </summary>
        private void actualizeFileListbox()
        {
            // The second cell holds result.filename, which removeFile_button_Click reads back as
            // the key for deleting rows.
            files_dataGridView.Rows.Clear();
            for (int i = 0; i < results.Count; i++)
            {
                files_dataGridView.Rows.Add(results[i].sampleID, results[i].result.filename);
            }
        }



        private void plotSettings_combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateGroupedScatterPlot();
            Invalidate();
        }

        private void updatePlot(int idx)
        {
            // Every redraw starts from empty series, a new legend and a new title, so nothing from
            // the previously chosen feature remains.
            groupedBubbleChart.Series.Clear();
            groupedBubbleChart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            groupedBubbleChart.ChartAreas[0].AxisY.Title = plotSettings_combobox.SelectedItem.ToString();
            groupedBubbleChart.ChartAreas[0].AxisY.TitleFont = new Font("Microsoft Sans Serif", 12);
            groupedBubbleChart.Legends.Clear();
            groupedBubbleChart.Legends.Add(new Legend());
            groupedBubbleChart.Legends[0].Font = new Font("Microsoft Sans Serif", 12);
            groupedBubbleChart.Titles.Clear();
            groupedBubbleChart.Titles.Add(plotSettings_combobox.SelectedItem.ToString());
            groupedBubbleChart.Titles[0].Font = new Font("Microsoft Sans Serif", 25);




            double max = double.MinValue;
            // Each key of dataPerGroup is a group name, and each value holds the chosen metric of
            // every result in that group.
            Dictionary<string,List<double>> dataPerGroup = extractValues(idx, out max);
            // count is the total number of points. For example, groups with 4 and 6 rows give
            // count 10.
            int count = 0;
            //all points are xPos from 0 - n, get n (=maximal value)
            for(int i = 0; i< dataPerGroup.Count; i++)
            {
                count = count + dataPerGroup.ElementAt(i).Value.Count;
            }

            double maxG = double.MinValue;
            List<Series> trendlines = new List<Series>();
            groupedBubbleChart.ChartAreas[0].AxisY.Maximum = max;
            // xPos keeps counting across groups, so with 4 and 6 rows the first group sits at x
            // 0–3 and the second at 4–9. This places the groups side by side on an axis whose
            // labels are hidden.
            int xPos = 0;
            for (int i = 0; i < dataPerGroup.Count; i++)
            {
                // One colour per group, shared by its points and its dashed mean line.
                Color c = Operations_1D.generateRandomColor();
                var group = dataPerGroup.ElementAt(i);
                Series s = new Series(group.Key);
                s.ChartType = SeriesChartType.Point;
                s.MarkerBorderColor = Color.Black;
                s.Color = c;
                s.MarkerSize = 35;
                double meanG = 0;
                for (int j = 0; j < group.Value.Count; j++,xPos++)
                {
                    s.Points.Add(new DataPoint(xPos, group.Value[j]));
                    meanG = meanG + group.Value[j];
                }
                // maxG ends as the largest value over all groups and sets the upper limit of the Y
                // axis below.
                if(maxG < dataPerGroup.ElementAt(i).Value.Max())
                {
                    maxG = dataPerGroup.ElementAt(i).Value.Max();
                }
                // The list is never empty, because extractValues creates a group only when adding
                // its first value, so this division has a nonzero divisor.
                meanG = meanG / dataPerGroup.ElementAt(i).Value.Count;
                Series s2 = new Series();
                s2.IsVisibleInLegend = false;
                s2.ChartType = SeriesChartType.Line;
                s2.BorderDashStyle = ChartDashStyle.Dash;
                // The mean line spans the whole plot width from 0 to count. Its right end carries
                // a label with the feature, the group and the mean rounded to three decimals, such
                // as "Median A" followed by 12.346.
                s2.Points.Add(new DataPoint(0, meanG));
                s2.Points.Add(new DataPoint(count, meanG));
                s2.Points[s2.Points.Count-1].Label = plotSettings_combobox.SelectedItem.ToString()+" "+dataPerGroup.ElementAt(i).Key + System.Environment.NewLine + " " + Math.Round(meanG, 3).ToString();
                groupedBubbleChart.Series.Add(s);
                s2.Color = c;
                trendlines.Add(s2);
            }
            // Integer division: count 10 gives 10 + 10 / 4 = 12, which leaves room right of the
            // last point for the mean labels.
            groupedBubbleChart.ChartAreas[0].AxisX.Maximum = count + (count / 4);
            // maxG 80 gives a limit of 100. With no points, NaN hands the maximum back to the
            // chart's automatic scaling. This assignment replaces the one made before the loop.
            groupedBubbleChart.ChartAreas[0].AxisY.Maximum = count > 0 ? maxG + (Math.Abs(maxG) / 4) : double.NaN;
            // Mean lines are added only after all point series.
            for (int i= 0;i < trendlines.Count; i++)
            {
                groupedBubbleChart.Series.Add(trendlines[i]);
            }
            Invalidate();    
        }

        /// <summary>
        /// Walks results once, appending each row's selected metric to the list of its group, and
        /// returns the largest value seen through max.
        /// </summary>
        private Dictionary<string,List<double>> extractValues(int idx, out double max)
        {
            max = double.MinValue;
            Dictionary<string, List<double>> dataPerGroup = new Dictionary<string, List<double>>();
      
            foreach (var row in results)
            {
                if(!dataPerGroup.ContainsKey(row.groupName))
                {
                    dataPerGroup.Add(row.groupName, new List<double>());
                }
                double value = getParamValue(idx, row);
                dataPerGroup[row.groupName].Add(value);
                if(max < value)
                {
                    max = value;
                }
            }
            return dataPerGroup;
        }

        /// <summary>
        /// Case numbers follow the order of the items in plotSettings_combobox. Adding or
        /// reordering an item needs a matching case here. Any other index plots 0 for every row.
        /// </summary>
        private double getParamValue(int idx, FrameAnalysisResult row)
        {
            switch (idx)
            {
                //Cells
                case 0: return row.result.countCells;
                case 1: return row.result.countMolecules;
                case 2: return row.result.backgroundBulkIntensity;
                case 3: return row.result.bulkIntensity;
                case 4: return row.result.bulkRatio;
                case 5: return row.result.averageCellIntensity;
                case 6: return row.result.stdCellIntensity;
                case 7: return row.result.density;
                case 8: return row.result.distanceComplete;
                case 9: return row.result.distanceNearest;
                case 10: return row.result.averageIntensity;
                case 11: return row.result.median;
                case 12: return row.result.firstQuantil;
                case 13: return row.result.thirdQuantil;
                case 14: return row.result.sumIntensity;
                default: return 0;
            }
        }

        private void updateGroupedScatterPlot()
        {
            updatePlot(plotSettings_combobox.SelectedIndex);
        }

        /// <summary>
        /// Start Machine Learning
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws while the worker is busy, so this check makes a click during
            // training do nothing.
            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void removeFile_button_Click(object sender, EventArgs e)
        {
            // Each selected row removes every result carrying that file name, so all frames loaded
            // under that name go at once.
            for (int i = 0; i < files_dataGridView.SelectedRows.Count; i++)
            {
                //remove selected entry of the listbox and all resulting entries from results
              
                results.RemoveAll(x=>x.result.filename == files_dataGridView.SelectedRows[i].Cells[1].Value.ToString());                      
            }

            // Both grids and the chart are rebuilt from the reduced list.
            updateResults();
            actualizeFileListbox();
        }

        private void heuristicLabML1_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Export Results
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            SaveFileDialog s = new SaveFileDialog();
            if (s.ShowDialog() == DialogResult.OK)
            {
                string path = s.FileName;

                StringBuilder builder = new StringBuilder();
                // The header line is followed by one block per result written by saveToFile. That
                // block's field order has to follow writeHeaders for the columns to line up.
                writeHeaders(builder);
                builder.Append("\n");

                for (int i = 0; i < results.Count; i++)
                {
                    results[i].saveToFile(builder);
                }
                System.IO.File.WriteAllText(path, builder.ToString());
            }
        }
        /// <summary>
        /// Writes header to file
        /// </summary>
        /// <param name="builder"></param>
        private void writeHeaders(StringBuilder builder)
        {
            // Twenty column names, each followed by a semicolon. Both exports use this order, so
            // the per-sample rows in button1_Click_2 must keep the same sequence.
            builder.Append("Group" + ";");
            builder.Append("Filename" + ";");
            builder.Append("Sample" + ";");
            builder.Append("FrameCounter" + ";");
            builder.Append("Count Molecules" + ";");
            builder.Append("Count Cells" + ";");
            builder.Append("Average Intensity" + ";");
            builder.Append("Median" + ";");
            builder.Append("firstQuantil" + ";");
            builder.Append("thirdQuantil" + ";");
            builder.Append("Distance Complete" + ";");
            builder.Append("Distance Nearest" + ";");
            builder.Append("Density" + ";");
            builder.Append("Average Cell Intensity" + ";");
            builder.Append("Standard Deviation Cell Intensity" + ";");
            builder.Append("Bulk Intensity" + ";");
            builder.Append("Background Bulk Intensity" + ";");
            builder.Append("Bulk Intensity Ratio" + ";");
            builder.Append("Sum Intensities" + ";");
            builder.Append("Negative Filtering" + ";");
        }

        private void heuristicLabML1_Load_1(object sender, EventArgs e)
        {

        }


        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // These feature names go to MachineLearning together with the class label "Group".
            List<string> neededFeatures = new List<string>() { "Distance All Average","Distance Nearest Average","Density * 100","Average Cell Intensity","Standard Deviation Cell Intensity","Bulk Intensity Ratio","Median","firstQuantil","thirdQuantil","Sum Intensities", "negative Filtering"};
            // The parameters come from the first control on the third tab, which the designer
            // fills with heuristicLabML1.
            HeuristicLabML h = (HeuristicLabML)tabControl1.TabPages[2].Controls[0];
            // Whatever the control holds, LRchecked is switched off and batchruns is fixed at 10
            // for every run.
            h.param.LRchecked = false;
            h.param.batchruns = 10;
            // The adjusted parameters are stored on the form so that the completion handler can
            // give the same values to MLResults.
            this.param = h.param;
            MachineLearning m = new MachineLearning("Group", neededFeatures, h.param);
            // Progress is shared evenly among the algorithms: 4 algorithms give 25 percent each.
            // Math.Max keeps a count of zero from dividing by zero.
            int interval = 100 / Math.Max(1, m.getNrAlgorithms());
            m.trainModels(results, null, backgroundWorker1, 0, interval);
            // The majority-voting result travels to backgroundWorker1_RunWorkerCompleted through
            // e.Result.
            e.Result = m.performMajorityVoting();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {          
                // The handler runs on the UI thread. When DoWork threw, only the message is shown
                // and the method returns before e.Result is read, which would rethrow the error.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                progressbarML.Value = 100;
                progress_label.Text = "Machine Learning finished!";
                // This cast must match the type returned by performMajorityVoting.
                Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>> k = (Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>>)e.Result;
                MLResults r = new MLResults(k,this.param);
                r.ShowDialog();       
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values above 100 are not applied, since setting ProgressBar.Value beyond its
            // Maximum, 100 by default here, throws. The label text is still updated.
            if(e.ProgressPercentage <= 100)
            {
                progressbarML.Value = e.ProgressPercentage;
            }
            // Each progress report is expected to carry a non-null UserState text.
            progress_label.Text = e.UserState.ToString();
        }

        /// <summary>
        /// Written by backgroundWorker1_DoWork before training and read by the completion handler
        /// when the results dialog opens.
        /// </summary>
        public MLParam param = new MLParam();
        /// <summary>
        /// Export Downloaded Sample File
        /// </summary>
        private void button1_Click_2(object sender, EventArgs e)
        {
            // Results are grouped by sampleID. Each list gets at least one entry, so the averages
            // below never run over an empty list.
            Dictionary<string, List<FrameAnalysisResult>> results_sampleID = new Dictionary<string, List<FrameAnalysisResult>>();
            for (int i = 0; i < results.Count; i++)
            {
                if(!results_sampleID.ContainsKey(results[i].sampleID))
                {
                    results_sampleID.Add(results[i].sampleID, new List<FrameAnalysisResult>());
                }
                results_sampleID[results[i].sampleID].Add(results[i]);
            }


            SaveFileDialog s = new SaveFileDialog();
            if (s.ShowDialog() == DialogResult.OK)
            {
                string path = s.FileName;

                StringBuilder builder = new StringBuilder();
                writeHeaders(builder);
                builder.Append("\n");

                for (int i = 0; i < results_sampleID.Count; i++)
                {
                    List<FrameAnalysisResult> result = results_sampleID.ElementAt(i).Value;
                    // Group and sample come from the sample's first frame. The sample ID also
                    // fills the Filename column, and 0 stands in the FrameCounter column.
                    builder.Append(result[0].groupName + ";");
                    builder.Append(result[0].sampleID + ";");
                    builder.Append(result[0].sampleID + ";");
                    builder.Append(0 + ";");
                    // Each value is the mean over all frames of the sample. For example, molecule
                    // counts 10, 20 and 30 give 20. The last field ends with a newline instead of
                    // a semicolon.
                    builder.Append( getCountMolecules(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getCountCells(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getAvgInt(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getMedian(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getFirstQuantil(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getThirdQuantil(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getDistComplete(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getDistNearest(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getDensity(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getAvgCellInt(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getStd(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getBulkInt(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getBackgroundBulkd(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getBulkRatio(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getSum(result, true).ToString());
                    builder.Append(";");
                    builder.Append(getNegativeFiltering(result, true).ToString());
                    builder.Append("\n");
                }
                
                System.IO.File.WriteAllText(path, builder.ToString());
            }
        }


        /// <summary>
        /// Collects one metric from every frame of a sample. The other get helpers below repeat
        /// this pattern, each for its own field.
        /// </summary>
        private double getThirdQuantil(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.thirdQuantil);
            }
            // With avg true, LINQ Average returns the arithmetic mean. It throws on an empty list,
            // which the per-sample grouping rules out.
            if (avg == true)
            {
                return k.Average();
            }
            // With avg false, Operations_1D.standardDeviation is used instead. Every call in this
            // class passes true.
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Mean or standard deviation of sumIntensity, which the per-sample export writes under Sum
        /// Intensities.
        /// </summary>
        private double getSum(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.sumIntensity);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Works on stdCellIntensity, so its mean is an average of per-frame standard deviations,
        /// not a deviation computed over the pooled cells.
        /// </summary>
        private double getStd(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.stdCellIntensity);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// negativeFiltering fills the last column of the per-sample export.
        /// </summary>
        private double getNegativeFiltering(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.negativeFiltering);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }
        /// <summary>
        /// bulkRatio is taken per frame and then averaged, rather than recomputed from the averaged
        /// bulk and background values.
        /// </summary>
        private double getBulkRatio(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.bulkRatio);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// The per-frame medians are averaged, so the result is not the median of all intensities
        /// in the sample.
        /// </summary>
        private double getMedian(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.median);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Same pattern for the first quantile of each frame.
        /// </summary>
        private double getFirstQuantil(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.firstQuantil);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Averages each frame's distanceNearest value.
        /// </summary>
        private double getDistNearest(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.distanceNearest);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Averages each frame's distanceComplete value.
        /// </summary>
        private double getDistComplete(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.distanceComplete);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// density is averaged as stored. It is the value the summary grid shows under Density *
        /// 100.
        /// </summary>
        private double getDensity(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.density);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// countMolecules is converted to double as it is added, so the average can be fractional,
        /// for example 2.5 from counts 2 and 3.
        /// </summary>
        private double getCountMolecules(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.countMolecules);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Same pattern for countCells, which can also average to a fractional value.
        /// </summary>
        private double getCountCells(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.countCells);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Averages bulkIntensity over the frames of a sample.
        /// </summary>
        private double getBulkInt(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.bulkIntensity);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Averages backgroundBulkIntensity, written under Background Bulk Intensity.
        /// </summary>
        private double getBackgroundBulkd(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.backgroundBulkIntensity);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Averages the per-frame averageIntensity values with equal weight per frame, whatever
        /// each frame's molecule count.
        /// </summary>
        private double getAvgInt(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.averageIntensity);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }

        /// <summary>
        /// Same pattern for averageCellIntensity, again weighting every frame equally.
        /// </summary>
        private double getAvgCellInt(List<FrameAnalysisResult> resultPerSample, bool avg)
        {
            List<double> k = new List<double>();
            for (int i = 0; i < resultPerSample.Count; i++)
            {
                k.Add(resultPerSample[i].result.averageCellIntensity);
            }
            if (avg == true)
            {
                return k.Average();
            }
            return Operations_1D.standardDeviation(k);
        }
    }
}
