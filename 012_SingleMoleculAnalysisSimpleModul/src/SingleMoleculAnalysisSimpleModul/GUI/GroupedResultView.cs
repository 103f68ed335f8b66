/*
 * Keeps one result saver and one image saver per sample file in two parallel lists. It turns the
 * samples on which both cell and single-molecule detection ran into two tables, three charts and
 * an export dialog. Callers add, replace or remove pairs. updateResults rebuilds both tables and
 * then the charts, while update redraws only the charts, as the feature box and the track bar do.
 * The ignoredResults set is handed to every table, chart and export helper, so they all work from
 * the same set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SingleMoleculAnalysisSimpleModul.Algorithms;
using SingleMoleculeAnalysisSimpleModul;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    /// <summary>
    /// Overall results of all analysed samples: frame and image tables, group boxplot, distribution and scatter plot,
    /// and the export of these results.
    /// </summary>
    public partial class GroupedResultView : UserControl
    {
        /// <summary>
        /// Parallel to imageSavers: the saver at index i and the image saver at index i belong to
        /// the same sample, so every add and remove touches both lists at the same index.
        /// </summary>
        private List<ResultDataSaver> savers = new List<ResultDataSaver>();
        private List<ImageDataSaver> imageSavers = new List<ImageDataSaver>();
        private HashSet<string> ignoredResults = new HashSet<string>();

        /// <summary>
        /// Each header becomes one column in both tables, so the frame table and the image table
        /// get the same columns in this order.
        /// </summary>
        private static readonly string[] columnNames = { "Group", "Filename", "Frame", "Count Molecules", "Average Intensity", "Median",
            "First Quartile", "Third Quartile", "Distance Complete", "Distance Nearest", "Density", "Average Cell Intensity",
            "Standard Deviation Cell Intensity", "Bulk Intensity", "Background Bulk Intensity", "Bulk Intensity Ratio", "Sum Intensities" };

        public GroupedResultView()
        {
            InitializeComponent();
            for (int i = 0; i < columnNames.Length; i++)
            {
                // Column names get a per-table prefix (frame0, image0, ...) so each grid has its
                // own names while the headers match.
                frame_dataGridView.Columns.Add("frame" + i, columnNames[i]);
                image_dataGridView.Columns.Add("image" + i, columnNames[i]);
            }
            // Selects the first feature so SelectedItem is not null when update builds the scatter
            // plot; with no savers yet, the change handler skips the redraw.
            feature_combobox.SelectedIndex = 0;
        }

        #region Savers

        public void addResults(ResultDataSaver saver, ImageDataSaver imageSaver, string filename)
        {
            // A file name already present is replaced in place, keeping its position in both
            // lists; otherwise the pair is appended at the end of both.
            int index = savers.FindIndex(r => r.filename == filename);
            if (index >= 0)
            {
                savers[index] = saver;
                imageSavers[index] = imageSaver;
            }
            else
            {
                savers.Add(saver);
                imageSavers.Add(imageSaver);
            }
        }

        public void removeSaver(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
            // Found by IndexOf on savers; the same index is removed from imageSavers so the lists
            // stay aligned.
            int index = savers.IndexOf(saver);
            if (index >= 0)
            {
                savers.RemoveAt(index);
                imageSavers.RemoveAt(index);
            }
        }

        public void replaceSaver(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
            // The pair at the found index is overwritten. update then redraws the charts whether
            // or not the saver was found, but the tables are not rebuilt.
            int index = savers.IndexOf(saver);
            if (index >= 0)
            {
                savers[index] = saver;
                imageSavers[index] = imageSaver;
            }
            update();
        }

        public void removeImage(string filename)
        {
            // Same removal as removeSaver, but the pair is found by file name, and no redraw
            // follows.
            int index = savers.FindIndex(r => r.filename == filename);
            if (index >= 0)
            {
                savers.RemoveAt(index);
                imageSavers.RemoveAt(index);
            }
        }

        /// <summary>
        /// Copies only the pairs whose saver reports both cellsDetected and
        /// singleMoleculesDetected, keeping the two output lists aligned by index. For example,
        /// with three savers where the second lacks molecules, both outputs hold the first and the
        /// third.
        /// </summary>
        private void analysedResults(out List<ResultDataSaver> results, out List<ImageDataSaver> images)
        {
            results = new List<ResultDataSaver>();
            images = new List<ImageDataSaver>();
            for (int i = 0; i < savers.Count; i++)
            {
                if (savers[i].cellsDetected && savers[i].singleMoleculesDetected)
                {
                    results.Add(savers[i]);
                    images.Add(imageSavers[i]);
                }
            }
        }

        #endregion

        #region Views

        public void updateResults()
        {
            List<ResultDataSaver> results;
            List<ImageDataSaver> images;
            analysedResults(out results, out images);

            // Rows are cleared before refilling so repeated calls never duplicate rows; the
            // helpers return the text for the label of each table.
            frame_dataGridView.Rows.Clear();
            image_dataGridView.Rows.Clear();
            frame_label.Text = GridViewDefinitions.actualizeDataGridViewFrame(results, ignoredResults, images, frame_dataGridView);
            image_label.Text = GridViewDefinitions.actualizeDataGridViewImage(results, ignoredResults, images, image_dataGridView);
            update();
        }

        public void update()
        {
            List<ResultDataSaver> results;
            List<ImageDataSaver> images;
            analysedResults(out results, out images);

            // the plots need more than five cell intensities per sample
            results = results.Where(r => ResultCalculator.getCellBoxplotValueImage(r) != null).ToList();

            // All three charts are reset before drawing, so they stay empty when no result is left
            // after the boxplot filter.
            ChartConfigurations.resetChart(boxplot_chart);
            ChartConfigurations.resetChart(distribution_chart);
            ChartConfigurations.resetChart(scatter_chart);
            if (results.Count > 0)
            {
                BoxPlotDefinitions.setGroupedBoxplot(boxplot_chart, results, ignoredResults);
                ChartConfigurations.setChartTitle(boxplot_chart, "Cell Intensity Boxplot");
                ChartConfigurations.setTitleYAxis(boxplot_chart, "Intensities", false);

                DistributionPlotDefinitions.updateDistributionPlotGroup(distribution_chart, results, ignoredResults);
                ChartConfigurations.setChartTitle(distribution_chart, "Cell Intensity Distributions");
                ChartConfigurations.setTitleXAxis(distribution_chart, "Intensity");
                ChartConfigurations.setTitleYAxis(distribution_chart, "Frequencies", true);

                // The scatter plot gets both the feature text and its index, plus the track bar
                // value and the track bar itself.
                ScatterPlotDefinitions.updateScatterPlotGroup(scatter_chart, feature_combobox.SelectedItem.ToString(), scatter_trackbar.Value,
                    feature_combobox.SelectedIndex, scatter_trackbar, results, ignoredResults);
                ChartConfigurations.setChartTitle(scatter_chart, feature_combobox.SelectedItem.ToString());
            }
            Invalidate(true);
        }

        #endregion

        #region Handlers

        private void feature_combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without savers there is nothing to plot, so setting the initial SelectedIndex in the
            // constructor does no work here.
            if (savers.Count > 0)
                update();
        }

        private void scatter_trackbar_Scroll(object sender, EventArgs e)
        {
            // Every scroll redraws all three charts from the current savers.
            update();
        }

        private void export_button_Click(object sender, EventArgs e)
        {
            List<ResultDataSaver> results;
            List<ImageDataSaver> images;
            // Export takes the analysed pairs without the boxplot filter of update, so samples
            // left out of the charts can still be exported.
            analysedResults(out results, out images);

            ExportSelectionDialog dialog = new ExportSelectionDialog(results, images, numeric_checkbox.Checked, scatter_trackbar, ignoredResults);
            dialog.ShowDialog();
        }

        #endregion
    }
}
