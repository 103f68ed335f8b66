/*
 * Wraps one donor's StatisticDataSaver, whose averages are stored as strings. The get methods hand
 * those strings out unchanged. The chart methods parse them into a fresh ResultDataSaver, because
 * the ChartCreator drawing methods take a ResultDataSaver and a Chart. Each chart call builds its
 * own temporary Chart, lets the chosen creator draw into it and returns the first entry of the
 * ResultDataSaver's charts list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using CorneaAnalysisModul.CorneaResultUserControls;

namespace CorneaAnalysisModul
{
    /// <summary>
    /// the statistics of one donor (averages over its analysed images) as strings and charts for the report
    /// </summary>
    public class CorneaStatistic
    {
        private StatisticDataSaver data;

        public CorneaStatistic(StatisticDataSaver data)
        {
            this.data = data;
        }

        #region values
        public string getEvaluatedResults() { return data.evalutatedResults; }
        /// <summary>
        /// Null image names become an empty list, so callers can enumerate the result without a
        /// null check.
        /// </summary>
        public IEnumerable<string> getEvaluatedImageNames() { return data.evaluatedImageNames ?? new List<string>(); }
        public string getAvgCellDensity() { return data.avgCellDensity; }
        public string getAvgCellsDetected() { return data.avgCellsDetected; }
        public string getAvgCellsSelected() { return data.avgCellsSelected; }
        public string getQuadrNr() { return data.quadrNr; }
        public string getQuadrPerc() { return data.quadrPerc; }
        public string getPentNr() { return data.pentNr; }
        public string getPentPerc() { return data.pentPerc; }
        public string getHexNr() { return data.hexNr; }
        public string getHexPerc() { return data.hexPerc; }
        public string getHeptNr() { return data.heptNr; }
        public string getHeptPerc() { return data.heptPerc; }
        public string getOtherNr() { return data.otherNr; }
        public string getOtherPerc() { return data.otherPerc; }
        public string getCellfreeNr() { return data.cellfreeNr; }
        public string getCellfreePerc() { return data.cellfreePerc; }
        #endregion

        #region charts
        public System.Drawing.Image getPieChart()
        {
            return createChart(ChartCreator.createPieChart);
        }

        public System.Drawing.Image getColumChart()
        {
            return createChart(ChartCreator.createColumChart);
        }

        public System.Drawing.Image getHistogram()
        {
            return createChart(ChartCreator.createHistogram);
        }

        // the averages (rounded) in a ResultDataSaver, drawn by the ChartCreator
        private System.Drawing.Image createChart(Action<ResultDataSaver, Chart> create)
        {
            // Counts are rounded to int and percentages kept as double. Any string that doesn't
            // parse counts as 0.
            ResultDataSaver averages = new ResultDataSaver();
            averages.quadrNr = toInt(data.quadrNr);
            averages.pentNr = toInt(data.pentNr);
            averages.hexNr = toInt(data.hexNr);
            averages.heptNr = toInt(data.heptNr);
            averages.otherNr = toInt(data.otherNr);
            averages.cellfreeNr = toInt(data.cellfreeNr);
            averages.quadrPerc = toDouble(data.quadrPerc);
            averages.pentPerc = toDouble(data.pentPerc);
            averages.hexPerc = toDouble(data.hexPerc);
            averages.heptPerc = toDouble(data.heptPerc);
            averages.otherPerc = toDouble(data.otherPerc);
            averages.cellfreePerc = toDouble(data.cellfreePerc);
            // The bin values are converted to int in the same way as the counts.
            averages._8to12 = toInt(data._8to12);
            averages._12to16 = toInt(data._12to16);
            averages._16to20 = toInt(data._16to20);
            averages._20to24 = toInt(data._20to24);
            averages._24to28 = toInt(data._24to28);
            averages._bigger28Smaller8 = toInt(data._bigger28Smaller8);

            // The Chart is disposed when this block ends, so the image must already be in
            // averages.charts by then. Only that image leaves the method.
            using (Chart chart = new Chart())
            {
                chart.ChartAreas.Add(new ChartArea());
                chart.Size = new System.Drawing.Size(500, 300);
                create(averages, chart);
            }
            // First() throws if the creator method added no image to averages.charts.
            return averages.charts.First();
        }

        private static double toDouble(string s)
        {
            double d;
            // Parsed with the invariant culture, so "12.5" reads as 12.5 whatever the system
            // locale is. Null, empty or other text gives 0.
            return Double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private static int toInt(string s)
        {
            // Math.Round rounds halves to the even neighbour by default: "2.5" gives 2, "3.5"
            // gives 4 and "2.6" gives 3.
            return (int)Math.Round(toDouble(s));
        }
        #endregion
    }
}
