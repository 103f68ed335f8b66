/*
 * Fills a caller-supplied Chart from the statistics in a ResultDataSaver, in one of three ways: a
 * cell-diameter histogram, a pie chart of cell-free versus cell area, or a column chart of cell
 * forms. Each method works on Series[0] and adds one first if the chart has none. A title is set
 * only when the chart has none yet. New points are added to whatever the series already holds.
 * When the chart has a positive size, it is rendered to a bitmap and appended to
 * resultData.charts, which is created on first use, so the images collect in the order the methods
 * are called.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace CorneaAnalysisModul
{
    /// <summary>
    ///     Creates the diagrams for the statistics that are to be drawn into the PDF document.
    /// </summary>
    public static class ChartCreator
    {
        /// <summary>
        ///     Creates a histogram for the statistics that are to be drawn into the PDF document.
        /// </summary>
        /// <param name="resultData">ResultDataSaver object</param>
        /// <param name="chart">Chart that is to create the histogram from the data</param>
        public static void createHistogram(CorneaResultUserControls.ResultDataSaver resultData, Chart chart)
        {
            if (chart.Series.Count == 0)
            {
                chart.Series.Add(new Series());
            }

            // Keys become the x-axis category labels and values the bar heights; the last bin
            // takes the _bigger28Smaller8 count.
            Dictionary<string, int> cellSizeDictionary = new Dictionary<string, int>()
            {
                {"[8µm  - 12µm[", resultData._8to12 },
                {"[12µm - 16µm[", resultData._12to16},
                {"[16µm - 20µm[", resultData._16to20},
                {"[20µm - 24µm[", resultData._20to24},
                {"[24µm - 28µm[", resultData._24to28},
                {"others", resultData._bigger28Smaller8}
            };

            chart.Series[0].Color = Color.Green;
            chart.Series[0].LegendText = "Number of cells";

            if (chart.Titles.Count == 0)
                chart.Titles.Add("Distribution of cell diameters");

            // Entries are read by position with ElementAt, so the bars appear in the order the
            // dictionary enumerates them.
            for (int i = 0; i < cellSizeDictionary.Count(); i++)
            {
                chart.Series[0].Points.AddXY(cellSizeDictionary.ElementAt(i).Key, cellSizeDictionary.ElementAt(i).Value);
            }

            // Assumes the chart already has at least one chart area; only the grid lines along the
            // category axis are turned off.
            chart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;

            chart.Series[0].IsValueShownAsLabel = true;

            // A Bitmap cannot be created with a zero width or height, so a chart that has no size
            // yet adds no image.
            if (chart.Width > 0 && chart.Height > 0)
            {
                Bitmap bmp = new Bitmap(chart.Width, chart.Height);
                // Renders the whole chart, from its top-left corner at its current size, into the
                // new bitmap.
                chart.DrawToBitmap(bmp, new Rectangle(new Point(0, 0), chart.Size));
                if (resultData.charts == null)
                {
                    resultData.charts = new List<Image>();
                }
                resultData.charts.Add(bmp);
            }
        }

        /// <summary>
        ///     Creates a pie-chart for the statistics that are to be drawn into the PDF document.
        /// </summary>
        /// <param name="resultData">ResultDataSaver object</param>
        /// <param name="chart">Chart that is to create the pie-chart from the data</param>
        public static void createPieChart(CorneaResultUserControls.ResultDataSaver resultData, Chart chart)
        {
            if (chart.Series.Count == 0)
            {
                chart.Series.Add(new Series());
            }
            if (chart.Titles.Count == 0)
                chart.Titles.Add("Cell Proportion (in %)");

            chart.Series[0].ChartType = SeriesChartType.Pie;

            // The two slices always add up to 100; for example, a cellfreePerc of 30 gives slices
            // of 30 and 70.
            chart.Series[0].Points.AddXY("Cellfree Area", resultData.cellfreePerc);
            chart.Series[0].Points.AddXY("Cell Area", 100 - resultData.cellfreePerc);
            // Indexes 0 and 1 point to the two slices just added only when the series was empty
            // before this call.
            chart.Series[0].Points[0].Color = Color.Gray;
            chart.Series[0].Points[1].Color = Color.Green;

            chart.Series[0].IsValueShownAsLabel = true;
            chart.Series[0].LabelForeColor = Color.White;

            if (chart.Width > 0 && chart.Height > 0)
            {
                Bitmap bmp = new Bitmap(chart.Width, chart.Height);
                chart.DrawToBitmap(bmp, new Rectangle(new Point(0, 0), chart.Size));
                if (resultData.charts == null)
                    resultData.charts = new List<Image>();
                resultData.charts.Add(bmp);
            }
        }

        /// <summary>
        ///     Creates a bar-chart for the statistics that are to be drawn into the PDF document.
        /// </summary>
        /// <param name="resultData">ResultDataSaver object</param>
        /// <param name="chart">Chart that is to create the bar-chart from the data</param>
        public static void createColumChart(CorneaResultUserControls.ResultDataSaver resultData, Chart chart)
        {
            if (chart.Series.Count == 0)
            {
                chart.Series.Add(new Series());
            }
            // Same positional pattern as the histogram: the category order here sets the column
            // order and must line up with labelNames below.
            Dictionary<string, int> cellFormDictionary = new Dictionary<string, int>()
            {
                {"quadrangular", resultData.quadrNr },
                {"pentagonal", resultData.pentNr},
                {"hexagonal", resultData.hexNr},
                {"heptagonal", resultData.heptNr},
                {"other", resultData.otherNr},
                {"cellfree", resultData.cellfreeNr}
            };

            // Keys 0 to 5 match the loop index below, so each label lands on the column in the
            // same position; for example, quadrNr 12 with quadrPerc 20 gives the label "12 (20%)".
            Dictionary<int, string> labelNames = new Dictionary<int, string>()
            {
                {0, resultData.quadrNr + " (" + resultData.quadrPerc + "%)" },
                {1, resultData.pentNr + " (" + resultData.pentPerc + "%)" },
                {2, resultData.hexNr + " (" + resultData.hexPerc + "%)" },
                {3, resultData.heptNr + " (" + resultData.heptPerc + "%)" },
                {4, resultData.otherNr + " (" + resultData.otherPerc + "%)" },
                {5, resultData.cellfreeNr + " (" + resultData.cellfreePerc + "%)" }
    };

            chart.Series[0].Color = Color.Green;
            chart.Series[0].LegendText = "Number of Cells";

            if (chart.Titles.Count == 0)
                chart.Titles.Add("Distribution of Cell Forms");

            for (int i = 0; i < cellFormDictionary.Count(); i++)
            {
                chart.Series[0].Points.AddXY(cellFormDictionary.ElementAt(i).Key, cellFormDictionary.ElementAt(i).Value);
                // Points[i] is the point just added only if the series started empty; otherwise
                // this label goes on an older point.
                chart.Series[0].Points[i].Label = labelNames[i];
            }

            chart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;

            chart.Series[0].IsValueShownAsLabel = true;

            // Same size guard and bitmap capture as the other two charts.
            if (chart.Width > 0 && chart.Height > 0)
            {
                Bitmap bmp = new Bitmap(chart.Width, chart.Height);
                chart.DrawToBitmap(bmp, new Rectangle(new Point(0, 0), chart.Size));
                if (resultData.charts == null)
                {
                    resultData.charts = new List<Image>();
                }
                resultData.charts.Add(bmp);
            }
        }
    }
}
