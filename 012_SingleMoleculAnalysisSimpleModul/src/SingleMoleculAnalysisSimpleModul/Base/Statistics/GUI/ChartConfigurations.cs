using System.Windows.Forms.DataVisualization.Charting;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    /// <summary>
    /// Provides a variety of commen paramters of chart configurations.
    /// </summary>
    public static class ChartConfigurations
    {
        /// <summary>
        /// Seting the title of the displayed graph.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> that should be changed.</param>
        /// <param name="value">The new title of the chart.</param>
        public static void setChartTitle(Chart chart, string value)
        {
            // Clearing first keeps Titles[0] pointing at the new title, so the font applies to it.
            chart.Titles.Clear();
            chart.Titles.Add(new Title(value));
            chart.Titles[0].Font = new System.Drawing.Font("Verdana", 14, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Sets the title of the y axis of the displayed graph.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> that should be changed.</param>
        /// <param name="value">The new title of the y axis.</param>
        /// <param name="numbers">True for number on the y axis.</param>
        public static void setTitleYAxis(Chart chart, string value, bool numbers)
        {
            if(!numbers)
            {
                // # placeholders drop insignificant digits: 1234.567 shows as 1235 here and as
                // 1234.57 in the other branch.
                chart.ChartAreas[0].AxisY.LabelStyle.Format = "{####}";
            }
            else
            {
                chart.ChartAreas[0].AxisY.LabelStyle.Format = "{#.00}";
            }
            chart.ChartAreas[0].AxisY.TitleFont = new System.Drawing.Font("Verdana", 10);
            chart.ChartAreas[0].AxisY.Title = value;
        }

        /// <summary>
        /// Sets the title of the x axis of the displayed graph.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> that should be changed.</param>
        /// <param name="value">The new title of the x axis.</param>
        public static void setTitleXAxis(Chart chart, string value)
        {
            // The boxplot setters label conditions through series labels, so the axis labels and
            // the vertical grid lines are hidden.
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            chart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            chart.ChartAreas[0].AxisX.TitleFont = new System.Drawing.Font("Verdana", 10);
            chart.ChartAreas[0].AxisX.Title = value;
        }

        /// <summary>
        ///  Resets the displayed chart and generates an empty chart.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> that should be changed.</param>
        public static void resetChart(Chart chart)
        {
            chart.Series.Clear();
            // Recreating the area discards earlier axis ranges, intervals and label formats.
            // Callers can then address ChartAreas[0] from a default state.
            chart.ChartAreas.Clear();
            chart.ChartAreas.Add(new ChartArea());
            chart.ChartAreas[0].AxisX.Minimum = 0;
            // Minimum and maximum of 0 leave an empty X range until a boxplot setter sets its own.
            chart.ChartAreas[0].AxisX.Maximum = 0;
            chart.ChartAreas[0].AxisX.LabelStyle.Angle = 0;
            chart.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
            // Each boxplot setter adds a new Legend, so clearing here stops legends from piling up
            // across redraws. Titles are not cleared.
            chart.Legends.Clear();
        }
    }
}
