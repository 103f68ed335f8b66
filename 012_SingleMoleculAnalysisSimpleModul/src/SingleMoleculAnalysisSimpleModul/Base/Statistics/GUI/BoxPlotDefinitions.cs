/*
 * Draws box plots of intensity values in a Chart. The input savers are first grouped by condition
 * through DetectionAlgorithms.groupResultSaver, and each method then walks the groups in
 * dictionary order. The three layouts are one series per frame of each saver, one series per
 * saver, or one series per condition. Each plotted y-value array is read as lower whisker [0],
 * upper whisker [1] and average [4]. The whisker extremes across all boxes set the Y axis range,
 * rounded to multiples of 100. The methods only add series and a legend to the chart passed in and
 * index ChartAreas[0], so that area must already exist, as it does after resetChart.
 */
using SingleMoleculAnalysisSimpleModul.Algorithms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    /// <summary>
    /// Provides boxplot definitions for the <see cref="ResultStatistics"/>.
    /// </summary>
    public static class BoxPlotDefinitions
    {
        /// <summary>
        /// Defines the boxplots for the intensites of the image loci. Single parameters are distinguished by the frame they were recorded in.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> that should be chaned.</param>
        /// <param name="savers">The <see cref="ResultDataSaver"/> used for the intensities.</param>
        /// <param name="ignoredResults">Results that will not be shown.</param>
        public static void setFrameBoxplot(Chart chart, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            // Starts at MaxValue so that the first plotted lower whisker always replaces it; maxY
            // mirrors this with MinValue.
            double minY = double.MaxValue;
            // Running total of series added by earlier groups, used to find the index of each
            // group's middle series. The index assumes the chart held no series before the call.
            int count_s = 0;
            double maxY = double.MinValue;
            Dictionary<string, List<ResultDataSaver>> grouped = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            // One X slot per condition: it advances once per group, so every frame series of a
            // group shares x = posX + 1.
            int posX = 0;

            for (int j = 0; j < grouped.Count; j++)
            {
                string condition = grouped.ElementAt(j).Key;
                List<ResultDataSaver> group = grouped.ElementAt(j).Value;
                int count_group = 0;

                for (int i = 0; i < group.Count; i++)
                {
                    // Savers listed in ignoredResults, or with no single-molecule entries, add no
                    // series and do not count toward count_group.
                    if (!ignoredResults.Contains(group[i].filename) && group[i].singleMolecules.Count > 0)
                    {
                        // Each entry of singleMolecules is treated as one frame u, giving one
                        // series named with frame u + 1.
                        for (int u = 0; u < group[i].singleMolecules.Count; u++)
                        {
                            double[] yValues = ResultCalculator.getCellBoxplotValueFrame(group[i], u);
                            Series series = new Series(group[i].filename + " Frame " + (u + 1));
                            series.IsVisibleInLegend = false;
                            // Only the series for the group's first saver and first frame appears
                            // in the legend, under the condition name. If the first saver is
                            // skipped, that condition gets no legend entry.
                            if (i == 0 && u == 0)
                            {
                                series.IsVisibleInLegend = true;
                                series.LegendText = grouped.ElementAt(j).Key;
                            }
                            series.ChartType = SeriesChartType.BoxPlot;
                            series.Color = grouped.ElementAt(j).Value[i].color;
                            series.BorderColor = Color.Black;
                            series.BorderWidth = 1;
                            chart.Series.Add(series);
                            // Counts every series added for the group, including range-column
                            // fallbacks, so the label index below includes them.
                            count_group++;
                            // When no box values exist for this frame, the series becomes a range
                            // column spanning the minimum and maximum of the per-cell frame
                            // averages. With no cells the range is 0 to 0. These values do not
                            // widen minY or maxY.
                            if (yValues != null)
                            {
                                series.Points.Add(new DataPoint(posX + 1, yValues));
                                // The tooltip shows the box's average value, yValues[4], rounded
                                // to two decimals.
                                chart.Series[chart.Series.Count - 1].ToolTip = group[i].filename + Environment.NewLine + "Average intensity: " + Math.Round(yValues[4], 2).ToString();
                                if (minY > yValues[0])
                                {
                                    minY = yValues[0];
                                }
                                if (maxY < yValues[1])
                                {
                                    maxY = yValues[1];
                                }
                            }
                            else
                            {
                                List<double> datapoints = new List<double>();
                                for (int cell = 0; cell < group[i].cells.Count; cell++)
                                {
                                    datapoints.Add(ResultCalculator.getAverageIntensitiesForCellFrame(group[i], cell, u));
                                }
                                series.ChartType = SeriesChartType.RangeColumn;
                                double[] min_Max = new double[2];
                                min_Max[0] = 0;
                                min_Max[1] = 0;
                                if (datapoints.Count > 0)
                                {
                                    min_Max[0] = datapoints.Min();
                                    min_Max[1] = datapoints.Max();
                                }
                                series.Points.Add(new DataPoint(posX + 1, min_Max));
                            }
                        }
                    }
                }
                if (count_group > 0)
                {
                    // Puts the condition name on a series near the middle of the group. Example:
                    // with count_s = 3 and count_group = 4, the group occupies indices 3..6, and
                    // ceil(4 / 2.0 + 3) = 5 labels its third series. The Math.Min clamp keeps the
                    // index within the series list.
                    chart.Series[Math.Min((int)Math.Ceiling(count_group / 2.0 + count_s), chart.Series.Count - 1)].Label = condition;
                }
                count_s += count_group;
                count_group = 0;
                posX++;
            }

            chart.Legends.Add(new Legend());
            chart.ChartAreas[0].AxisX.LabelStyle.Angle = -90;
            // Rounds down to a multiple of 100, then adds 100 of headroom. Example: minY = 345
            // gives 345 - 45 - 100 = 200. In the next line, maxY = 1234 gives 1234 - 34 + 200 =
            // 1400.
            chart.ChartAreas[0].AxisY.Minimum = minY - minY % 100 - 100;
            chart.ChartAreas[0].AxisY.Maximum = maxY - maxY % 100 + 200;
            chart.ChartAreas[0].AxisY.Interval = 200;
            chart.ChartAreas[0].AxisX.Minimum = 0;
            // The last group sits at x = grouped.Count, so adding 1 leaves one empty slot after
            // it.
            chart.ChartAreas[0].AxisX.Maximum = grouped.Count + 1;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
        }

        /// <summary>
        ///Defines the boxplots for the intensites of the image loci. Single parameters are distinguished by the image they were recorded in.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> that should be chaned.</param>
        /// <param name="savers">The <see cref="ResultDataSaver"/> used for the intensities.</param>
        /// <param name="ignoredResults">Results that will not be shown.</param>
        public static void setImageBoxplot(Chart chart, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            Dictionary<string, List<ResultDataSaver>> grouped = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            int count_s = 0;
            for (int j = 0; j < grouped.Count; j++)
            {
                string condition = grouped.ElementAt(j).Key;
                List<ResultDataSaver> group = grouped.ElementAt(j).Value;
                int count_group = 0;

                for (int i = 0; i < group.Count; i++)
                {
                    // A series is built for every saver but only added to the chart when the
                    // condition below passes. A skipped first saver therefore leaves its condition
                    // without a legend entry.
                    Series series = new Series(group[i].filename);
                    series.IsVisibleInLegend = false;
                    if (i == 0)
                    {
                        series.IsVisibleInLegend = true;
                        series.LegendText = grouped.ElementAt(j).Key;
                    }
                    if (!ignoredResults.Contains(group[i].filename) && group[i].singleMolecules.Count > 0)
                    {
                        // One box per saver, built from values over the whole image. All savers of
                        // condition j are placed at the same x = j + 1.
                        double[] yValues = ResultCalculator.getCellBoxplotValueImage(group[i]);

                        series.Points.Add(new DataPoint(j + 1, yValues));
                        series.ChartType = SeriesChartType.BoxPlot;
                        series.Color = grouped.ElementAt(j).Value[i].color;
                        series.BorderColor = Color.Black;
                        series.BorderWidth = 1;
                        chart.Series.Add(series);
                        chart.Series[chart.Series.Count - 1].ToolTip = group[i].filename + Environment.NewLine + "Average intensity: " + Math.Round(yValues[4], 2).ToString();
                        // Hides the median line; the Chart control's BoxPlotShowMedian custom
                        // property takes the string value.
                        chart.Series[chart.Series.Count - 1]["BoxPlotShowMedian"] = "false";
                        // Counts only the series actually added, which keeps count_s aligned with
                        // chart series indices for the label placement below.
                        count_group++;
                        if (minY > yValues[0])
                        {
                            minY = yValues[0];
                        }
                        if (maxY < yValues[1])
                        {
                            maxY = yValues[1];
                        }
                    }
                }
                if (count_group > 0)
                {
                    // Uses the same middle-series label placement as setFrameBoxplot.
                    chart.Series[Math.Min((int)Math.Ceiling(count_group / 2.0 + count_s), chart.Series.Count - 1)].Label = condition;
                }
                count_s += count_group;
                count_group = 0;
            }
            chart.ChartAreas[0].AxisX.LabelStyle.Angle = -90;
            // Uses the same rounding to multiples of 100 as in setFrameBoxplot, with 100 below and
            // 200 above.
            chart.ChartAreas[0].AxisY.Minimum = minY - minY % 100 - 100;
            chart.ChartAreas[0].AxisY.Maximum = maxY - maxY % 100 + 200;
            chart.ChartAreas[0].AxisY.Interval = 200;
            // Starting slightly below zero leaves a small margin before the first box at x = 1.
            chart.ChartAreas[0].AxisX.Minimum = -0.1;
            chart.ChartAreas[0].AxisX.Maximum = grouped.Count + 1;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            chart.Legends.Add(new Legend());
        }

        /// <summary>
        /// Defines the boxplots for the intensites of the cells loci. Single parameters are distinguished by the conditions they were recorded in.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> that should be chaned.</param>
        /// <param name="savers">The <see cref="ResultDataSaver"/> used for the intensities.</param>
        /// <param name="ignoredResults">Results that will not be shown.</param>
        public static void setGroupedBoxplot(Chart chart, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            int count = 0;
            int posx = 0;
            Dictionary<string, List<ResultDataSaver>> grouped = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            for (int j = 0; j < grouped.Count; j++)
            {
                string condition = grouped.ElementAt(j).Key;
                List<ResultDataSaver> group = grouped.ElementAt(j).Value;

                // Combines all savers of the condition into one box. The count output is
                // overwritten on each iteration.
                double[] yValues = ResultCalculator.getCellBoxPlotValues(group, out count);
                // Counts conditions, so after the loop posx equals grouped.Count and sets the X
                // axis maximum.
                posx++;
                Series series = new Series(condition);
                series.Points.Add(new DataPoint(j + 1, yValues));
                series.ChartType = SeriesChartType.BoxPlot;
                // Here the condition name is the label of this condition's single series, so no
                // middle-series calculation is needed.
                series.Label = condition;
                series.Font = new Font("Verdana", 10);
                // The box takes the color of the condition's first saver, which requires each
                // group to hold at least one saver.
                series.Color = grouped.ElementAt(j).Value[0].color;
                series.BorderColor = Color.Black;
                series.BorderWidth = 1;
                chart.Series.Add(series);
                chart.Series[chart.Series.Count - 1].ToolTip = condition + Environment.NewLine + "Average intensity: " + Math.Round(yValues[4], 2).ToString();
                chart.Series[chart.Series.Count - 1]["BoxPlotShowMedian"] = "false";
                chart.ChartAreas[0].AxisX.CustomLabels.Add(new CustomLabel());

                if (minY > yValues[0])
                {
                    minY = yValues[0];
                }
                if (maxY < yValues[1])
                {
                    maxY = yValues[1];
                }
            }
            chart.ChartAreas[0].AxisX.LabelStyle.Angle = -90;
            chart.ChartAreas[0].AxisY.Minimum = minY - minY % 100 - 100;
            chart.ChartAreas[0].AxisY.Maximum = maxY - maxY % 100 + 200;
            chart.ChartAreas[0].AxisY.Interval = 200;
            // Series.Count counts every series in the chart. With exactly one, a minimum of 0 and
            // maximum of 2 center the box at x = 1. Otherwise a minimum of -1 widens the left
            // margin.
            if (chart.Series.Count == 1)
            {
                chart.ChartAreas[0].AxisX.Minimum = 0;
            }
            else
            {
                chart.ChartAreas[0].AxisX.Minimum = -1;
            }
            chart.ChartAreas[0].AxisX.Maximum = posx + 1;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            chart.Legends.Add(new Legend());
        }

    }
}
