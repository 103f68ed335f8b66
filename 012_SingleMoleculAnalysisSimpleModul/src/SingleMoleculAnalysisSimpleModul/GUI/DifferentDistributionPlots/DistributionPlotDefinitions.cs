using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    /// <summary>
    /// Fills a Chart with column histograms, one group colour per saver group. Series and a new
    /// Legend are added to what the chart already holds; nothing is cleared first.
    /// </summary>
    public static class DistributionPlotDefinitions
    {
        /// <summary>
        /// Displays the distribution of single cells in the given save regarding the fluorescent intensity
        /// </summary>
        /// <param name="chart"> the chart to display into </param>
        /// <param name="savers"> a list of single molecule sets with cell data to be saved </param>
        /// <param name="ignoredResults"> a Hashset with the directories to be ignored </param>
        public static void updateDistributionPlotFrame(Chart chart, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            // min and max span every series drawn so far and are never reset per group or cell.
            // The zero bins of a later series therefore sit at the running extremes, not at that
            // series' own range. With no bins at all, double.MaxValue and double.MinValue reach
            // the axis unchanged.
            double min = double.MaxValue;
            double max = double.MinValue;
            Dictionary<string, List<ResultDataSaver>> savergroups = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            for (int j = 0; j < savergroups.Count; j++)
            {
                for (int i = 0; i < savergroups.ElementAt(j).Value.Count; i++)
                {
                    for (int c = 0; c < savergroups.ElementAt(j).Value[i].singleMolecules.Count; c++)
                    {
                        /// load the histogram for the current cell
                        var data_e = savergroups.ElementAt(j);
                        Dictionary<double, double> cellhistogram = SingleMoleculAnalysisSimpleModul.Algorithms.ResultCalculator.calculateHistogramCellIntensities(data_e.Value[i], c, savergroups.ElementAt(j).Value[i].experimentSettings.HistInterval);
                        /// calculate the sum of the values of the cell 
                        double sum = 0;
                        // Example: counts 2, 6 and 2 give sum 10, so the points become 0.2, 0.6
                        // and 0.2.
                        for (int e = 0; e < cellhistogram.Count; e++)
                        {
                            sum = sum + cellhistogram.ElementAt(e).Value;
                        }
                        /// relativate all values to the sum of values of the cell
                        Series series = new Series();
                        series.IsVisibleInLegend = false;
                        // Only the first cell of the first saver in a group shows in the legend,
                        // labelled with the group key. The other series share its colour, so one
                        // entry stands for the group.
                        if (c == 0 && i == 0)
                        {
                            series.IsVisibleInLegend = true;
                            series.LegendText = savergroups.ElementAt(j).Key;
                        }

                        series.ChartType = SeriesChartType.Column;
                        // Series names must be unique within chart.Series, and Chart throws on a
                        // duplicate. The cell index is 1-based here.
                        series.Name = savergroups.ElementAt(j).Value[i].filename + "_" + (c + 1);
                        // The colour always comes from the group's first saver, so the whole group
                        // is drawn in one colour.
                        series.Color = savergroups.ElementAt(j).Value[0].color;
                        series.BorderColor = System.Drawing.Color.Black;

                        /// normalize and add the data points for the current cell
                        for (int e = 0; e < cellhistogram.Count; e++)
                        {
                            if (min > cellhistogram.Keys.ElementAt(e))
                            {
                                min = cellhistogram.Keys.ElementAt(e);
                            }
                            if (max < cellhistogram.Keys.ElementAt(e))
                            {
                                max = cellhistogram.Keys.ElementAt(e);
                            }
                            // A cell whose histogram sums to zero gives NaN or infinite Y values
                            // here.
                            series.Points.Add(new DataPoint(cellhistogram.Keys.ElementAt(e), cellhistogram[cellhistogram.Keys.ElementAt(e)] / sum));
                        }
                        /// add two zero bins to be shown in the histogram as well (for nicer visualization)
                        var s_e = savergroups.ElementAt(j);
                        // The interval comes from the group's first saver, while the histogram
                        // above used each saver's own HistInterval.
                        double ints = s_e.Value[0].experimentSettings.HistInterval;
                        series.Points.Add(new DataPoint(min - ints, 0));
                        series.Points.Add(new DataPoint(max + ints, 0));
                        // The two zero bins are appended last, and sorting restores ascending X
                        // order.
                        series.Sort(PointSortOrder.Ascending, "X");
                        series.BorderWidth = 1;
                        chart.Series.Add(series);
                    }
                }
            }
            /// set the range of the axis to the real found values (+ 2 zero bins)
            chart.ChartAreas[0].AxisY.Maximum = 1;
            chart.ChartAreas[0].AxisY.Minimum = 0;
            // The X limits are the smallest and largest bin keys over all series.
            chart.ChartAreas[0].AxisX.Minimum = min;
            chart.ChartAreas[0].AxisX.Maximum = max;
            chart.Legends.Add(new Legend());
        }

        /// <summary>
        /// Displays the distribution of single cells in the given save regarding the fluorescent intensity (treated as an image)
        /// </summary>
        /// <param name="chart"> the chart to display into </param>
        /// <param name="savers"> a list of single molecule sets with cell data to be saved </param>
        /// <param name="ignoredResults"> a Hashset with the directories to be ignored </param>
        internal static void updateDistributionPlotImage(Chart chart, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            Dictionary<string, List<ResultDataSaver>> savergroups = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            for (int j = 0; j < savergroups.Count; j++)
            {
                for (int i = 0; i < savergroups.ElementAt(j).Value.Count; i++)
                {
                    /// get the normalized histogram for current cell
                    var data = savergroups.ElementAt(j);
                   Dictionary<double, double> cellhistogram = SingleMoleculAnalysisSimpleModul.Algorithms.ResultCalculator.calculateAverageCellHistrogram_relativ(data.Value[i]);
                    Series series = new Series();
                    series.IsVisibleInLegend = false;
                    if (i == 0)
                    {
                        series.IsVisibleInLegend = true;
                        series.LegendText = savergroups.ElementAt(j).Key;
                    }
                    series.ChartType = SeriesChartType.Column;
                    // The name is the filename alone, so two savers with the same filename give
                    // duplicate series names.
                    series.Name = savergroups.ElementAt(j).Value[i].filename;
                    series.Color = savergroups.ElementAt(j).Value[0].color;
                    series.BorderColor = System.Drawing.Color.Black;
                    /// add all data points for the current cell
                    for (int c = 0; c < cellhistogram.Count; c++)
                    {
                        series.Points.Add(new DataPoint(cellhistogram.ElementAt(c).Key, cellhistogram.ElementAt(c).Value));
                        if (min > cellhistogram.ElementAt(c).Key)
                        {
                            min = cellhistogram.ElementAt(c).Key;
                        }
                        if (max < cellhistogram.ElementAt(c).Key)
                        {
                            max = cellhistogram.ElementAt(c).Key;
                        }
                    }
                    /// ad two zero bins for nicer visualization
                    var ss_e = savergroups.ElementAt(j);
                    double ints = ss_e.Value[0].experimentSettings.HistInterval;
                    series.Points.Add(new DataPoint(min - ints, 0));
                    series.Points.Add(new DataPoint(max + ints, 0));
                    series.Sort(PointSortOrder.Ascending, "X");
                    series.BorderWidth = 1;
                    chart.Series.Add(series);
                }
            }
            /// set the range of the axis
            chart.ChartAreas[0].AxisY.Maximum = 1;
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisX.Minimum = min;
            chart.ChartAreas[0].AxisX.Maximum = max;
            chart.Legends.Add(new Legend());
        }

        /// <summary>
        /// Draws one series per group: the bin-wise mean of the relative histograms of all savers
        /// in that group.
        /// </summary>
        public static void updateDistributionPlotGroup(Chart chart, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            Dictionary<string, List<ResultDataSaver>> savergroups = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            Dictionary<double, double> summary = new Dictionary<double, double>();
            for (int j = 0; j < savergroups.Count; j++)
            {
                // summary is reused for every group and must be emptied before the next group is
                // summed.
                summary.Clear();
                for (int i = 0; i < savergroups.ElementAt(j).Value.Count; i++)
                {
                    /// get the normalized histogram for current cell
                    var data = savergroups.ElementAt(j);
                    Dictionary<double, double> cellhistogram = SingleMoleculAnalysisSimpleModul.Algorithms.ResultCalculator.calculateAverageCellHistrogram_relativ(data.Value[i]);
                    for (int c = 0; c < cellhistogram.Count; c++)
                    {
                        if (!summary.ContainsKey(cellhistogram.ElementAt(c).Key))
                        {
                            summary.Add(cellhistogram.ElementAt(c).Key, 0);
                        }
                        // A bin missing from one saver counts as zero. Example: 0.4 in one saver
                        // and absent in the other averages to (0.4 + 0) / 2 = 0.2 after the
                        // division below.
                        summary[cellhistogram.ElementAt(c).Key] = summary[cellhistogram.ElementAt(c).Key] + cellhistogram.ElementAt(c).Value;
                    }
                }

                Series series = new Series();
                series.ChartType = SeriesChartType.Column;
                // The group key serves as the series name and is unique because it is a dictionary
                // key.
                series.Name = savergroups.ElementAt(j).Key;
                series.Color = savergroups.ElementAt(j).Value[0].color;
                series.BorderColor = System.Drawing.Color.Black;

                for (int i = 0; i < summary.Count; i++)
                {
                    // The divisor is the number of savers in the group, not the number that
                    // contained this bin.
                    summary[summary.ElementAt(i).Key] = summary[summary.ElementAt(i).Key] / savergroups.ElementAt(j).Value.Count;
                    series.Points.Add(new DataPoint(summary.ElementAt(i).Key, summary.ElementAt(i).Value));
                    if (min > summary.ElementAt(i).Key)
                    {
                        min = summary.ElementAt(i).Key;
                    }
                    if (max < summary.ElementAt(i).Key)
                    {
                        max = summary.ElementAt(i).Key;
                    }
                }

                double ints = savergroups.ElementAt(j).Value[0].experimentSettings.HistInterval;
                series.Points.Add(new DataPoint(min-ints, 0));
                series.Points.Add(new DataPoint(max+ints, 0));
                series.Sort(PointSortOrder.Ascending, "X");
                series.BorderWidth = 1;
                chart.Series.Add(series);
            }
            /// set the range of the axis
            chart.ChartAreas[0].AxisY.Maximum = 1;
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisX.Minimum = min;
            chart.ChartAreas[0].AxisX.Maximum = max;
            chart.Legends.Add(new Legend());
        }
    }
}
