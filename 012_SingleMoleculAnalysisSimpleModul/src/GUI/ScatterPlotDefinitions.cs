/*
 * Builds Windows Forms chart views of analysis results. Each public update method groups the
 * result savers through DetectionAlgorithms.groupResultSaver. Every saver with both cells and
 * single molecules detected becomes its own point series, and the axis ranges are then set from
 * running counters and the largest plotted value. The selected index picks the quantity through
 * getMethod, getMethodFrame or getValues, and in the trackbar variants it also picks a Y step
 * through getDividorForIndex. Group views plot one value per saver plus a dashed average line per
 * group; frame views plot one value per single-molecule entry; cell views plot every value
 * returned for each frame. All axis settings go to ChartAreas[0], so the chart needs at least one
 * chart area.
 */
using SingleMoleculAnalysisSimpleModul.Algorithms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    /// <summary>
    /// Stateless helpers: every method works only on the chart, trackbar and lists passed in, and
    /// adds series to the chart without removing existing ones.
    /// </summary>
    public static class ScatterPlotDefinitions
    {
        /**
         * static void updateScatterPlotGroup(Chart, string,int,int,TrackBar,List<ResultDataSaver>,HashSet<string>)
         * This function is a definitions for the construction of a bubble graph
         * The type must be determined by the selectedIndex. This function will 
         * access the method specified by getMethod(int).
         * Each group is marked by a treshold and therefor contains a spacer to seperate them.
         * For every group a dashed line shows the average value.
         */
        public static void updateScatterPlotGroup(Chart chart, string title,int bubbleValue, int selectedIndex,TrackBar trackbar, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            // Indexes 0 to 3 select a ResultCalculator quantity. The same index later picks the Y
            // step in getDividorForIndex, so the two switches must stay aligned.
            Func<ResultDataSaver, double> method = getMethod(selectedIndex);

            // Sets x ticks and grid to an interval of 1; the group-based values written after the
            // loop replace these.
            Dictionary<string, List<ResultDataSaver>> groupedResults = initialiseGroupedBubbleChart(chart, savers, ignoredResults);
            int idx = 0;
            getMaxValueOfResultSaver(groupedResults);
            // Sets the trackbar range to 1 up to the largest group size and returns
            // Double.MinValue, so the first plotted value always becomes max.
            double max = initialiseGroupedJitter(groupedResults, false, trackbar);
            // In this method idx and alwaysMax always change together. They grow per point once a
            // group has reached bubbleValue points, and once more per group as a spacer, so
            // alwaysMax ends as the last x slot used.
            int alwaysMax = 0;
            List<Series> seriesList = new List<Series>();
            List<Series> seriesAverageList = new List<Series>();
            for (int i = 0; i < groupedResults.Count; i++)
            {
                double localSum = 0;
                int localCells = 0;
                // Groups are walked in the dictionary's enumeration order, which also fixes their
                // left-to-right order on the chart.
                for (int j = 0; j < groupedResults.ElementAt(i).Value.Count; j++)
                {
                    var tmpSaver = groupedResults.ElementAt(i).Value[j];
                    // Savers lacking cell or single-molecule detections add no series and no
                    // point, and do not count toward the group average.
                    if (tmpSaver.cellsDetected && tmpSaver.singleMoleculesDetected)
                    {
                        Series series = new Series();
                        series.IsVisibleInLegend = false;
                        // Only the saver at index 0 of a group carries the group key into the
                        // legend. If that saver fails the detection check, the group gets no point
                        // entry in the legend.
                        if (j == 0)
                        {
                            series.IsVisibleInLegend = true;
                            series.LegendText = groupedResults.ElementAt(i).Key;
                        }
                        series.ChartType = SeriesChartType.Point;
                        series.MarkerStyle = MarkerStyle.Circle;
                        series.MarkerSize = 35;
                        series.MarkerBorderColor = Color.Black;
                        series.MarkerColor = tmpSaver.color;
                        series.XValueType = ChartValueType.String;
                        // Set again for every point; the final minimum of -1 is written after the
                        // loop.
                        chart.ChartAreas[0].AxisX.Minimum = 1;
                        var value = method(tmpSaver);
                        double[] doubles = new double[2] { value, 0.1 };
                        if (max < value)
                            max = value;
                        series.Points.Add(new DataPoint(idx + 1, doubles));
                        series.ToolTip = tmpSaver.filename + Environment.NewLine + title + " " + Math.Round(value, 3);
                        seriesList.Add(series);
                        localSum += value;
                        localCells++;
                        // The first bubbleValue points of a group share one x slot, and each later
                        // point moves one slot right. Example with bubbleValue 3, a group of 5 and
                        // idx starting at 0: the points land at x 1, 1, 1, 2, 3. The spacer step
                        // below then leaves idx at 4, so the next group starts at x 5.
                        if (localCells >= bubbleValue)
                        {
                            idx++;
                            alwaysMax++;
                        }
                    }
                }
                double sum = localSum;
                // Mean over the plotted savers only; a group with no plotted saver gets an average
                // of 0.
                double res = localCells > 0 ? sum / localCells : 0;

                Series seriesAverage = new Series();
                seriesAverage.LegendText = "Average " + groupedResults.ElementAt(i).Key;
                seriesAverage.ChartType = SeriesChartType.Line;
                // Takes the colour of the group's first saver, whether or not that saver was
                // plotted.
                seriesAverage.Color = groupedResults.ElementAt(i).Value[0].color;
                seriesAverage.BorderDashStyle = ChartDashStyle.Dash;
                // The line starts at x 0 and ends at the current alwaysMax. The end point is moved
                // to the final alwaysMax after the loop, so every average line spans the whole
                // plot.
                seriesAverage.Points.Add(new DataPoint(0, res));
                seriesAverage.Points.Add(new DataPoint(alwaysMax, res));
                DataPoint p = seriesAverage.Points[seriesAverage.Points.Count - 1];
                // Only the end point is labelled, so the value text sits at the right-hand end of
                // the dashed line.
                p.Label = title + " " + groupedResults.ElementAt(i).Key + Environment.NewLine + " " + Math.Round(res, 3);
                seriesAverage.ToolTip = title + " " + groupedResults.ElementAt(i).Key + " " + Math.Round(res, 3);
                seriesAverageList.Add(seriesAverage);
                idx++;
                alwaysMax++;
            }
            // All point series are added first and all average lines after them, so the averages
            // follow every point series in chart.Series.
            for (int i = 0; i < seriesList.Count; i++)
            {
                chart.Series.Add(seriesList[i]);
            }
            for (int i = 0; i < seriesAverageList.Count; i++)
            {
                // Example: groups whose last slots are 4 and 9 both end their average lines at x
                // 9.
                seriesAverageList[i].Points[seriesAverageList[i].Points.Count - 1].XValue = alwaysMax;
                chart.Series.Add(seriesAverageList[i]);
            }
            // With no plotted point, max would still be Double.MinValue; resetting it to 0 keeps
            // the Y axis arithmetic finite.
            if (max == Double.MinValue)
                max = 0;
            int dividor = getDividorForIndex(selectedIndex);
            chart.ChartAreas[0].AxisX.Minimum = -1;
            // Interval and offset are alwaysMax times the group count plus 3. Example: 2 groups
            // and alwaysMax 10 give 23, while the axis spans -1 to 14.
            chart.ChartAreas[0].AxisX.MajorTickMark.Interval = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.MajorTickMark.IntervalOffset = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.MajorGrid.IntervalOffset = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.MajorGrid.Interval = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            // The range runs from -1 to alwaysMax + 4. With alwaysMax 9 that is -1 to 13, which
            // leaves space before the first slot at x 1 and after the last one.
            chart.ChartAreas[0].AxisX.Maximum = alwaysMax + 4;
            if (dividor == 1)
            {
                // For index 1 the step is 0.1, and the maximum is max rounded down to a whole
                // number plus 1. For example, 0.45 gives 1 and 2.3 gives 3.
                chart.ChartAreas[0].AxisY.Interval = 0.1;
                chart.ChartAreas[0].AxisY.Minimum = -0.1;
                chart.ChartAreas[0].AxisY.Maximum = max - (max % dividor) + dividor;
            }
            else
            {
                // The maximum is max rounded down to a multiple of the step, plus one step. Index
                // 0 with max 237 gives 237 - 37 + 100 = 300; index 2 with max 12.4 gives 10 + 5 =
                // 15. The minimum sits one step below zero.
                chart.ChartAreas[0].AxisY.Interval = dividor;
                chart.ChartAreas[0].AxisY.Minimum = -dividor;
                chart.ChartAreas[0].AxisY.Maximum = max - (max % dividor) + dividor;
            }
            chart.Legends.Add(new Legend());

        }
        private static int getDividorForIndex(int selectedIndex)
        {
            // Y axis step per quantity: 100 for index 0 and any unknown index, 1 for index 1, and
            // 5 for indexes 2 and 3. A step of 1 makes the callers switch to a 0.1 interval.
            switch (selectedIndex)
            {
                case 0: return 100;
                case 1: return 1;
                case 2: return 5;
                case 3: return 5;
                default: return 100;

            }
        }
        /**
         * public static void updateScatterPlotGroup(Chart, string, int, List<ResultDataSaver>, HashSet<string>)
         * This function works similarily as the first updateScatterPlotGroup function.
         * But without bubbles or tresholds.
         */
        public static void updateScatterPlotGroup(Chart chart, string title, int selectedIndex, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            // Uses the same grouping and averaging as the bubble variant, but every point of a
            // group shares one x slot, group index + 1. alwaysMax still counts every point plus
            // one per group, and it sets the length of the average lines and the x range.
            Func<ResultDataSaver, double> method = getMethod(selectedIndex);
            Dictionary<string, List<ResultDataSaver>> groupedResults = initialiseGroupedBubbleChart(chart, savers, ignoredResults);
            int idx = 0;
            int maxValue = getMaxValueOfResultSaver(groupedResults);
            int alwaysMax = 0;
            // max starts at 0 rather than Double.MinValue. With no point or only negative values,
            // the Y maximum therefore becomes 0.
            double max = 0;
            List<Series> seriesList = new List<Series>();
            List<Series> seriesAverageList = new List<Series>();
            for (int i = 0; i < groupedResults.Count; i++)
            {
                double localSum = 0;
                int localCells = 0;
                for (int j = 0; j < groupedResults.ElementAt(i).Value.Count; j++)
                {
                    var tmpSaver = groupedResults.ElementAt(i).Value[j];
                    if (tmpSaver.cellsDetected && tmpSaver.singleMoleculesDetected)
                    {
                        Series series = new Series();
                        series.ChartType = SeriesChartType.Point;
                        series.MarkerStyle = MarkerStyle.Circle;
                        series.MarkerSize = 35;
                        series.MarkerBorderColor = Color.Black;
                        series.MarkerColor = tmpSaver.color;
                        series.XValueType = ChartValueType.String;
                        chart.ChartAreas[0].AxisX.Minimum = 1;

                        var value = method(tmpSaver);
                        double[] doubles = new double[2] { value, 0.1 };
                        if (max < value)
                            max = value;
                        series.Points.Add(new DataPoint(idx + 1, doubles));
                        series.ToolTip = tmpSaver.filename + Environment.NewLine + title + " " + Math.Round(value, 3);
                        seriesList.Add(series);
                        localSum += value;
                        localCells++;
                        // Counts points for the x range only; idx is not advanced here, which
                        // keeps the group on one slot.
                        alwaysMax++;
                    }
                }
                double sum = localSum;
                double res = localCells > 0 ? sum / localCells : 0;

                Series seriesAverage = new Series();
                seriesAverage.ChartType = SeriesChartType.Line;
                seriesAverage.Color = groupedResults.ElementAt(i).Value[0].color;
                seriesAverage.BorderDashStyle = ChartDashStyle.Dash;
                seriesAverage.Points.Add(new DataPoint(0, res));
                // Example: groups with 3 and 2 plotted savers give alwaysMax 3 + 1 + 2 + 1 = 7.
                // Both average lines then end at x 7, and the x axis runs to 11.
                seriesAverage.Points.Add(new DataPoint(alwaysMax, res));
                DataPoint p = seriesAverage.Points[seriesAverage.Points.Count - 1];
                p.Label = title + " " + groupedResults.ElementAt(i).Key + Environment.NewLine + " " + Math.Round(res, 3);
                seriesAverage.ToolTip = title + " " + groupedResults.ElementAt(i).Key + " " + Math.Round(res, 3);
                seriesAverageList.Add(seriesAverage);
                idx++;
                alwaysMax++;
            }
            for (int i = 0; i < seriesList.Count; i++)
            {
                chart.Series.Add(seriesList[i]);
            }
            for (int i = 0; i < seriesAverageList.Count; i++)
            {
                seriesAverageList[i].Points[seriesAverageList[i].Points.Count - 1].XValue = alwaysMax;
                chart.Series.Add(seriesAverageList[i]);
            }
            chart.ChartAreas[0].AxisX.Minimum = -1;
            chart.ChartAreas[0].AxisX.MajorTickMark.Interval = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.MajorTickMark.IntervalOffset = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.MajorGrid.IntervalOffset = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.MajorGrid.Interval = alwaysMax * groupedResults.Count + 3;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            chart.ChartAreas[0].AxisX.Maximum = alwaysMax + 4;
            // Leaves headroom of one third above the largest value, so max 30 gives an axis top of
            // 40. The axis starts at 0.
            chart.ChartAreas[0].AxisY.Maximum = max + ((max * 1.0 / 3.0));
            chart.ChartAreas[0].AxisY.Minimum = 0;

        }
        /*
         * Groups the results and sets the tick marks and grid of the x axis to an interval of one.
         */
        private static Dictionary<string, List<ResultDataSaver>> initialiseGroupedBubbleChart(Chart chart, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            // Both group variants call this first, and their final axis settings later overwrite
            // these interval values.
            Dictionary<string, List<ResultDataSaver>> groupedResults = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            chart.ChartAreas[0].AxisX.MajorTickMark.Interval = 1;
            chart.ChartAreas[0].AxisX.MajorTickMark.IntervalOffset = 1;
            chart.ChartAreas[0].AxisX.MajorGrid.IntervalOffset = 1;
            chart.ChartAreas[0].AxisX.MajorGrid.Interval = 1;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            return groupedResults;
        }
        public static void updateScatterPlotFrame(Chart chart, string title,int bubbleValue,int selectedIndex,TrackBar trackbar, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {

            // Each saver contributes one point per entry in singleMolecules, and the entry index k
            // is passed to the selected calculator as the frame index.
            Func<ResultDataSaver, int, double> method = getMethodFrame(selectedIndex);
            Dictionary<string, List<ResultDataSaver>> groupedResults = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            int idx = 0;
            // The trackbar maximum becomes the total of single-molecule entries and cells over all
            // savers, plus one.
            int maxValue = getMaxValueOfResultSaverCells(groupedResults) + 1;
            int alwaysMax = 0;
            int alwaysMaxJitter = 0;
            double max = Double.MinValue;
            int jitter = 0;
            trackbar.Maximum = maxValue;
            for (int i = 0; i < groupedResults.Count; i++)
            {
                // alwaysMax restarts for each group, so the trackbar threshold counts points
                // across that group's savers and starts again for the next group.
                alwaysMax = 0;
                for (int j = 0; j < groupedResults.ElementAt(i).Value.Count; j++)
                {
                    var tmpSaver = groupedResults.ElementAt(i).Value[j];
                    if (tmpSaver.cellsDetected && tmpSaver.singleMoleculesDetected)
                    {
                        Series series = new Series();
                        series.IsVisibleInLegend = false;
                        if (j == 0)
                        {
                            series.IsVisibleInLegend = true;
                            series.LegendText = groupedResults.ElementAt(i).Key;
                        }
                        series.ChartType = SeriesChartType.Point;
                        series.MarkerStyle = MarkerStyle.Circle;
                        series.MarkerSize = 35;
                        series.MarkerBorderColor = Color.Black;
                        series.MarkerColor = tmpSaver.color;
                        series.XValueType = ChartValueType.String;
                        chart.ChartAreas[0].AxisX.Minimum = 1;
                        for (int k = 0; k < tmpSaver.singleMolecules.Count; k++)
                        {

                            var value = method(tmpSaver, k);
                            double[] doubles = new double[2] { value, 0 };
                            series.Points.Add(new DataPoint(idx + 1, doubles));
                            /*
                             * This is supposed to create an spacer to seperate the cells
                             * used for (0)Average Intensity (1)Density (2)AverageCompleteDistance and (3)AverageNearestDistance
                             */
                            alwaysMax++;
                            jitter++;
                            if (value > max)
                                max = value;
                            // The first trackbar.Value points of a group share a slot, and later
                            // ones step right. With Value 3 and a group of 5 points starting at
                            // idx 0, the x values are 1, 1, 1, 2, 3. alwaysMaxJitter grows by 3
                            // for that group.
                            if (alwaysMax >= trackbar.Value)
                            {
                                idx++;
                                alwaysMaxJitter++;
                            }
                        }
                        series.ToolTip = tmpSaver.filename;
                        chart.Series.Add(series);
                    }
                }
                // Spacer slot between groups; it is not counted in alwaysMaxJitter.
                idx++;
            }
            if (max == Double.MinValue)
                max = 0;
            // Uses the same step and rounding as the bubble group view. For example, index 0 with
            // max 180 gives an axis from -100 to 200.
            int dividor = getDividorForIndex(selectedIndex);
            if (dividor == 1)
            {
                chart.ChartAreas[0].AxisY.Interval = 0.1;
                chart.ChartAreas[0].AxisY.Minimum = -0.1;
                chart.ChartAreas[0].AxisY.Maximum = max - (max % dividor) + dividor;
            }
            else
            {
                chart.ChartAreas[0].AxisY.Interval = dividor;
                chart.ChartAreas[0].AxisY.Minimum = -dividor;
                chart.ChartAreas[0].AxisY.Maximum = max - (max % dividor) + dividor;
            }
            // The x range ends 3 past the number of threshold steps, so the per-group spacer steps
            // in idx are not part of this bound.
            chart.ChartAreas[0].AxisX.Maximum = alwaysMaxJitter + 3;
            chart.ChartAreas[0].AxisX.Minimum = -1;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            chart.Legends.Add(new Legend());
        }

        public static void updateScatterPlotFrame(Chart chart, string title, int selectedIndex, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            Func<ResultDataSaver, int, double> method = getMethodFrame(selectedIndex);
            Dictionary<string, List<ResultDataSaver>> groupedResults = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            int idx = 0;
            int maxValue = getMaxValueOfResultSaverCells(groupedResults);
            int alwaysMax = 0;
            int alwaysMaxJitter = 0;
            double max = Double.MinValue;
            // Without a threshold, every point of a group sits at x = group index + 1.
            // alwaysMaxJitter counts all plotted frame points and only sets the x range.
            for (int i = 0; i < groupedResults.Count; i++)
            {
                alwaysMax = 0;
                for (int j = 0; j < groupedResults.ElementAt(i).Value.Count; j++)
                {
                    var tmpSaver = groupedResults.ElementAt(i).Value[j];
                    if (tmpSaver.cellsDetected && tmpSaver.singleMoleculesDetected)
                    {
                        Series series = new Series();
                        series.ChartType = SeriesChartType.Point;
                        series.MarkerStyle = MarkerStyle.Circle;
                        series.MarkerSize = 35;
                        series.MarkerBorderColor = Color.Black;
                        series.MarkerColor = tmpSaver.color;
                        series.XValueType = ChartValueType.String;
                        chart.ChartAreas[0].AxisX.Minimum = 1;
                        for (int k = 0; k < tmpSaver.singleMolecules.Count; k++)
                        {

                            var value = method(tmpSaver, k);
                            double[] doubles = new double[2] { value, 0 };
                            series.Points.Add(new DataPoint(idx + 1, doubles));
                            alwaysMax++;
                            if (value > max)
                                max = value;
                            
                            alwaysMaxJitter++;
                        }
                        series.ToolTip = tmpSaver.filename;
                        chart.Series.Add(series);
                    }
                }
                idx++;
            }
            chart.ChartAreas[0].AxisX.Maximum = alwaysMaxJitter + 3;
            chart.ChartAreas[0].AxisX.Minimum = -1;
            // The Y maximum is four thirds of the largest value, so 90 gives 120. With no point,
            // max stays at Double.MinValue and the maximum becomes NaN, which is the chart's
            // automatic setting.
            chart.ChartAreas[0].AxisY.Maximum = max > Double.MinValue ? max + ((max * 1.0 / 3.0)) : Double.NaN;
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
        }
        public static void updateScatterPlotCells(Chart chart, string title,int bubbleValue, int selectedIndex,TrackBar trackbar, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {

            // Works like the frame variant, except that each frame yields a list of values from
            // getValues and every entry in that list becomes a point.
            Dictionary<string, List<ResultDataSaver>> groupedResults = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            int idx = 0;
            int maxValue = getMaxValueOfResultSaverCells(groupedResults);
            int alwaysMax = 0;
            int alwaysMaxJitter = 0;
            double max = Double.MinValue;
            int jitter = 0;
            for (int i = 0; i < groupedResults.Count; i++)
            {
                alwaysMax = 0;
                for (int j = 0; j < groupedResults.ElementAt(i).Value.Count; j++)
                {
                    var tmpSaver = groupedResults.ElementAt(i).Value[j];
                    if (tmpSaver.cellsDetected && tmpSaver.singleMoleculesDetected)
                    {
                        Series series = new Series();
                        series.IsVisibleInLegend = false;
                        if (j == 0)
                        {
                            series.IsVisibleInLegend = true;
                            series.LegendText = groupedResults.ElementAt(i).Key;
                        }
                        series.ChartType = SeriesChartType.Point;
                        series.MarkerStyle = MarkerStyle.Circle;
                        series.MarkerSize = 35;
                        series.MarkerBorderColor = Color.Black;
                        series.MarkerColor = tmpSaver.color;
                        series.XValueType = ChartValueType.String;
                        chart.ChartAreas[0].AxisX.Minimum = 1;
                        for (int k = 0; k < tmpSaver.singleMolecules.Count; k++)
                        {

                            // An index outside 0 to 3 yields an empty list, so that frame adds no
                            // point.
                            var values = getValues(tmpSaver, k, selectedIndex);
                            for (int l = 0; l < values.Count; l++)
                            {

                                double[] doubles = new double[2] { values[l], 0 };
                                series.Points.Add(new DataPoint(idx + 1, doubles));
                                /*
                                 * This is supposed to create an spacer to seperate the cells
                                 */
                                alwaysMax++;
                                jitter++;
                                if ((values[l]) > max)
                                    max = values[l];
                                // The threshold counts every value of every frame and saver in the
                                // group. With Value 4 and two frames of 3 values each, the first
                                // four values share a slot and the last two step right.
                                if (alwaysMax >= trackbar.Value)
                                {
                                    idx++;
                                    alwaysMaxJitter++;
                                }
                            }
                        }
                        series.ToolTip = tmpSaver.filename;
                        chart.Series.Add(series);

                    }
                }
                idx++;
            }
            if (max == Double.MinValue)
                max = 0;
            int dividor = getDividorForIndex(selectedIndex);
            if (dividor == 1)
            {
                chart.ChartAreas[0].AxisY.Interval = 0.1;
                chart.ChartAreas[0].AxisY.Minimum = -0.1;
                // For index 1 the maximum is max + 1 without rounding, so 0.45 gives 1.45. Other
                // indexes round as in the group view.
                chart.ChartAreas[0].AxisY.Maximum = max + dividor;
            }
            else
            {
                chart.ChartAreas[0].AxisY.Interval = dividor;
                chart.ChartAreas[0].AxisY.Minimum = -dividor;
                chart.ChartAreas[0].AxisY.Maximum = max - (max % dividor) + dividor;
            }
            // The trackbar maximum becomes the total number of values plotted over all groups.
            // This draw has already used the earlier trackbar.Value.
            trackbar.Maximum = jitter;
            chart.ChartAreas[0].AxisX.Maximum = alwaysMaxJitter + 3;
            chart.ChartAreas[0].AxisX.Minimum = -1;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            chart.Legends.Add(new Legend());
        }

        public static void updateScatterPlotCells(Chart chart, string title, int selectedIndex, List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {

            // Same traversal as the trackbar cell view, but without a threshold: each group stays
            // on x = group index + 1, and alwaysMaxJitter counts every value.
            Dictionary<string, List<ResultDataSaver>> groupedResults = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            int idx = 0;
            int maxValue = getMaxValueOfResultSaverCells(groupedResults);
            int alwaysMax = 0;
            int alwaysMaxJitter = 0;
            double max = Double.MinValue;
            int jitter = 0;
            for (int i = 0; i < groupedResults.Count; i++)
            {
                alwaysMax = 0;
                for (int j = 0; j < groupedResults.ElementAt(i).Value.Count; j++)
                {
                    var tmpSaver = groupedResults.ElementAt(i).Value[j];
                    if (tmpSaver.cellsDetected && tmpSaver.singleMoleculesDetected)
                    {
                        Series series = new Series();
                        series.ChartType = SeriesChartType.Point;
                        series.MarkerStyle = MarkerStyle.Circle;
                        series.MarkerSize = 35;
                        series.MarkerBorderColor = Color.Black;
                        series.MarkerColor = tmpSaver.color;
                        series.XValueType = ChartValueType.String;
                        chart.ChartAreas[0].AxisX.Minimum = 1;
                        for (int k = 0; k < tmpSaver.singleMolecules.Count; k++)
                        {

                            var values = getValues(tmpSaver, k, selectedIndex);
                            for (int l = 0; l < values.Count; l++)
                            {

                                double[] doubles = new double[2] { values[l], 0 };
                                series.Points.Add(new DataPoint(idx + 1, doubles));
                                alwaysMax++;
                                jitter++;
                                if ((values[l]) > max)
                                    max = values[l];
                                alwaysMaxJitter++;
                            }
                        }
                        series.ToolTip = tmpSaver.filename;
                        chart.Series.Add(series);

                    }
                }
                idx++;
            }
            chart.ChartAreas[0].AxisX.Maximum = alwaysMaxJitter + 3;
            chart.ChartAreas[0].AxisX.Minimum = -1;
            // Four thirds of the largest value, or NaN when no value was plotted; the axis starts
            // at 0.
            chart.ChartAreas[0].AxisY.Maximum = max > Double.MinValue ? max + ((max * 1.0 / 3.0)) : Double.NaN;
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
        }
        private static List<double> getValues(ResultDataSaver tmpSaver, int frameIdx, int selectedIndex)
        {
            // Maps the index to a per-frame, per-cell list calculator, keeping the same 0 to 3
            // order as getMethod and getMethodFrame so that one selector drives every view.
            switch (selectedIndex)
            {
                case (0): return ResultCalculator.getAverageIntensitiesForFrameCells(tmpSaver, frameIdx);
                case (1): return ResultCalculator.getAverageDensityForFrameCells(tmpSaver, frameIdx);
                case (2): return ResultCalculator.getAverageDistanceCompleteForFrameCells(tmpSaver, frameIdx);
                case (3): return ResultCalculator.getAverageDistanceNearestForFrameCells(tmpSaver, frameIdx);
                default: return new List<double>();
            }
        }
        /**
         * private static Func<ResultDataSaver,double> getMethod(int)
         * 
         * returns the method desired for the specified index:
         * 0 - getAverageCellIntensity
         * 1 - getAverageDensity
         * 2 - getAverageDistanceAll
         * 3 - getAverageDistanceNearest
         * E - returns NULL
         */
        private static Func<ResultDataSaver, double> getMethod(int index)
        {
            switch (index)
            {
                case (0): return ResultCalculator.getAverageCellIntensity;
                case (1): return ResultCalculator.getAverageDensity;
                case (2): return ResultCalculator.getAverageDistanceAll;
                case (3): return ResultCalculator.getAverageDistanceNearest;
                default: return null;
            }
        }

        /**
         * private static Func<ResultDataSaver,int,double> getMethodFrame(int)
         * 
         * Returns the method that takes an additional frame index.
         * returns the method desired for the specified index:
         * 0 - getAverageCellIntensityFrame
         * 1 - getDensityFrame
         * 2 - getAverageDistanceAllFrame
         * 3 - getAverageDistanceNearestFrame
         * E - returns NULL
         */
        private static Func<ResultDataSaver, int, double> getMethodFrame(int index)
        {
            switch (index)
            {
                case (0): return ResultCalculator.getAverageCellIntensityFrame;
                case (1): return ResultCalculator.getDensityFrame;
                case (2): return ResultCalculator.getAverageDistanceAllFrame;
                case (3): return ResultCalculator.getAverageDistanceNearestFrame;
                default: return null;
            }
        }
        /**
         * private static int getMaxValueOfResultSaver(Dictionary<string, List<ResultDataSaver>>)
         * 
         * returns the largest number of results in a group, or 1 if there are no groups
         */
        private static int getMaxValueOfResultSaver(Dictionary<string, List<ResultDataSaver>> groupedResults)
        {
            // Any group, even an empty one with Count 0, replaces Int32.MinValue, so 1 comes back
            // only when there are no groups. For example, groups of 4 and 7 savers give 7.
            int max = Int32.MinValue;
            for (int i = 0; i < groupedResults.Count; i++)
            {
                if (max < groupedResults.ElementAt(i).Value.Count)
                {
                    max = groupedResults.ElementAt(i).Value.Count;
                }
            }
            if (max == Int32.MinValue)
                return 1;
            return max;
        }
        /**
         * private static double initialiseGroupedJitter(Dictionary<string, List<ResultDataSaver>>, bool, TrackBar)
         * 
         * sets the range of the trackbar and returns the start value for the maximum
         */
        private static double initialiseGroupedJitter(Dictionary<string, List<ResultDataSaver>> groupedResults, bool frames, TrackBar trackbar)
        {
            // Returned as the caller's starting maximum, which lies below any real value.
            double max = Double.MinValue;
            int maxValue = 0;
            // When frames is true the range uses the total of single-molecule entries and cells;
            // otherwise it uses the largest group size. With groups of 4 and 7 and frames false,
            // the range is 1 to 7.
            if (frames)
            {
                maxValue = getMaxValueOfResultSaverCells(groupedResults);
            }
            else
            {
                maxValue = getMaxValueOfResultSaver(groupedResults);
            }
            trackbar.Minimum = 1;
            trackbar.Maximum = maxValue;
            return max;
        }
        /**
         * private static int getMaxValueOfResultSaverCells(Dictionary<string, List<ResultDataSaver>>)
         * 
         * returns the total number of single molecule frames and cells over all results
         */
        private static int getMaxValueOfResultSaverCells(Dictionary<string, List<ResultDataSaver>> groupedResults)
        {
            int maxValue = Int32.MinValue;
            int temp = 0;
            for (int i = 0; i < groupedResults.Count; i++)
            {
                for (int j = 0; j < groupedResults.ElementAt(i).Value.Count; j++)
                {
                    // Every saver is counted, including those the chart methods skip for missing
                    // detections. Savers with 10 entries and 3 cells, and with 5 entries and 2
                    // cells, give 20.
                    temp += groupedResults.ElementAt(i).Value[j].singleMolecules.Count;
                    temp += groupedResults.ElementAt(i).Value[j].cells.Count;
                }

            }
            // temp is never negative, so the sum is always returned, and it is 0 when there are no
            // groups.
            if (temp > maxValue)
                maxValue = temp;
            return maxValue;
        }
    }
}
