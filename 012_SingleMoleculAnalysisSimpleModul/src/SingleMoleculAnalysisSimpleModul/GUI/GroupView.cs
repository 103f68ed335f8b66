/*
 * Shows one group's ResultDataSaver list. Every change through addSaver, removeSaver or
 * changeColor rebuilds the whole view. The table gets one row per saver in list order, coloured
 * with the saver's colour. The boxplot is drawn only from savers that have both cells and single
 * molecules detected and that give a cell boxplot value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SingleMoleculAnalysisSimpleModul.Algorithms;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    /// <summary>
    /// Results of the samples of one group: one row per sample and the cell intensity boxplot per image.
    /// </summary>
    public partial class GroupView : UserControl
    {
        private List<ResultDataSaver> savers = new List<ResultDataSaver>();
        private HashSet<string> ignoredResults = new HashSet<string>();

        public GroupView(string groupName)
        {
            InitializeComponent();
            group_label.Text = groupName;
        }

        #region Savers

        public void addSaver(ResultDataSaver saver)
        {
            // IndexOf compares with Equals, so a saver equal to one already held replaces it in
            // place and keeps its row position. Any other saver is appended.
            int index = savers.IndexOf(saver);
            if (index >= 0)
                savers[index] = saver;
            else
                savers.Add(saver);
            actualizeView();
        }

        public void removeSaver(ResultDataSaver saver)
        {
            savers.Remove(saver);
            actualizeView();
        }

        public void changeColor()
        {
            actualizeView();
        }

        #endregion

        #region View

        private void actualizeView()
        {
            // The label follows the first saver's group name, so a renamed group shows its new
            // name. With no savers the last text stays.
            if (savers.Count > 0)
                group_label.Text = savers[0].groupName;

            samples_dataGridView.Rows.Clear();
            List<ResultDataSaver> analysed = new List<ResultDataSaver>();
            for (int i = 0; i < savers.Count; i++)
            {
                ResultDataSaver saver = savers[i];
                // Savers not fully analysed still get a row with filename and cell count, but the
                // molecule and intensity cells stay empty.
                if (saver.cellsDetected && saver.singleMoleculesDetected)
                {
                    // a box needs more than five cell intensities
                    if (ResultCalculator.getCellBoxplotValueImage(saver) != null)
                        analysed.Add(saver);
                    samples_dataGridView.Rows.Add(new object[] { saver.filename, saver.cells.Count, ResultCalculator.getMoleculeCount(saver),
                        Math.Round(ResultCalculator.getAverageIntensity(saver), 3) });
                }
                else
                {
                    samples_dataGridView.Rows.Add(new object[] { saver.filename, saver.cells.Count, "", "" });
                }
                DataGridViewRow row = samples_dataGridView.Rows[samples_dataGridView.Rows.Count - 1];
                row.DefaultCellStyle.BackColor = saver.color;
                // Text turns black on backgrounds with a perceived brightness above 130 and white
                // otherwise, so it stays readable on the saver colour.
                row.DefaultCellStyle.ForeColor = DetectionAlgorithms.PerceivedBrightness(saver.color) > 130 ? Color.Black : Color.White;
            }

            // The chart is reset on every rebuild, so with no analysed saver it stays empty.
            ChartConfigurations.resetChart(boxplot_chart);
            if (analysed.Count > 0)
            {
                // Only savers with a boxplot value reach the chart, although every saver has a
                // table row.
                BoxPlotDefinitions.setImageBoxplot(boxplot_chart, analysed, ignoredResults);
                ChartConfigurations.setChartTitle(boxplot_chart, "Cell Intensity Boxplot");
                ChartConfigurations.setTitleYAxis(boxplot_chart, "Intensities", false);
            }
            boxplot_chart.Invalidate();
        }

        #endregion
    }
}
