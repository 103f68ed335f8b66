/*
 * Lets the user pick which summary files and charts to export, then writes them into a chosen
 * folder on a background worker. The constructor keeps the result savers, image savers, numeric
 * flag, trackbar and ignored-result set; the worker hands these unchanged to the summary writer
 * and the plot helpers. Clicking the export button asks for a folder and starts the worker, and
 * the completion handler reports success or failure and closes the dialog. The select-all box sets
 * every option box, and clearing any option box clears select-all, so the two kinds of handlers
 * call each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SingleMoleculeAnalysisSimpleModul;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    public partial class ExportSelectionDialog : Form
    {
        /// <summary>
        /// Result data passed to every summary writer and chart helper during export.
        /// </summary>
        private List<ResultDataSaver> savers;
        /// <summary>
        /// Image-level data passed only to the summary writer, together with the result savers.
        /// </summary>
        private List<ImageDataSaver> imageSavers;
        /// <summary>
        /// Passed as the last argument of each summary-file write.
        /// </summary>
        private bool numeric;
        /// <summary>
        /// Set handed to every chart helper along with the result savers.
        /// </summary>
        private HashSet<string> ignoredResults;
        /// <summary>
        /// The scatter-plot helpers get both this trackbar and its current Value, read on the UI
        /// thread inside the Invoke block.
        /// </summary>
        private TrackBar trackbar;



        /// <summary>
        /// InitializeComponent must run first because it creates the combobox. Selecting index 0
        /// ("Cell Intensity") means SelectedItem is not null when the chart code later calls
        /// ToString on it.
        /// </summary>
        public ExportSelectionDialog(List<ResultDataSaver> savers, List<ImageDataSaver> imageSavers, bool numeric, TrackBar bar, HashSet<string> ignoredResults)
        {
            InitializeComponent();
            this.savers = savers;
            this.imageSavers = imageSavers;
            this.numeric = numeric;
            this.ignoredResults = ignoredResults;
            this.trackbar = bar;
            featureSelection_combobox.SelectedIndex = 0;
        }

        /// <summary>
        /// Starts the export when a folder is chosen; cancelling the folder dialog shows a warning
        /// and closes this dialog without exporting.
        /// </summary>
        private void exportResults_button_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // The path is boxed in an object array because DoWork reads it back as args[0]
                // from e.Argument.
                object[] param = new object[] { fbd.SelectedPath };
                this.Cursor = Cursors.WaitCursor;
                // RunWorkerAsync returns without waiting, so the cursor goes back to default while
                // the worker is still running.
                exportBackgroundWorker.RunWorkerAsync(param);
                this.Cursor = Cursors.Default;
            }
            else 
            {
                System.Windows.Forms.MessageBox.Show("Export process cancelled.", "Export",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // Both outcomes end with the dialog closed: here on cancel, and in the completion
                // handler after an export.
                this.Close();
            }
            
        }

        /// <summary>
        /// Builds a fresh chart for one scatter export, titled with the selected feature text. The
        /// same text becomes the Y-axis title, and the flag passed with it is true only for index 1
        /// ("Density") and false for the other three features. The caller sets the size and fills
        /// the data.
        /// </summary>
        private Chart initialiseScattering()
        {
            Chart chart = new Chart();
            ChartConfigurations.resetChart(chart);
            chart.ChartAreas[0].AxisX.IsMarginVisible = false;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            ChartConfigurations.setChartTitle(chart, this.featureSelection_combobox.SelectedItem.ToString());
            if (this.featureSelection_combobox.SelectedIndex == 1)
            {
                ChartConfigurations.setTitleYAxis(chart, this.featureSelection_combobox.SelectedItem.ToString(), true);
            }
            else
            {
                ChartConfigurations.setTitleYAxis(chart, this.featureSelection_combobox.SelectedItem.ToString(), false);
            }
            return chart;
        }

        /// <summary>
        /// The image format is always PNG, whatever extension the filename carries.
        /// </summary>
        private void saveChart(Chart chart, string filename)
        {
            chart.SaveImage(filename, ChartImageFormat.Png);
        }

        /// <summary>
        /// Returns the folder joined with today's date in yyyy-MM-dd form and no extension; each
        /// output appends its own suffix such as "_frameSummary.csv". Exports made on the same day
        /// into the same folder get the same names.
        /// </summary>
        private string configureFilename(string path)
        {
            string filename = System.IO.Path.Combine(path, DateTime.Today.ToString("yyyy-MM-dd"));
            return filename;    
        }

        /// <summary>
        /// Checking always sets every option. Unchecking clears them only when select-all has
        /// focus, meaning the user clicked it. When an option handler clears select-all from code,
        /// select-all is not focused, so the other options stay as they are. Example: the user
        /// unchecks the frame boxplot, its handler clears select-all, and this handler then sees
        /// Checked false without focus and changes nothing else.
        /// </summary>
        private void selectAll_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.selectAll_checkbox.Checked || this.selectAll_checkbox.Focused)
            {
                this.changeCheckedStates(this.selectAll_checkbox.Checked);
            }
        }

        /// <summary>
        /// Sets all eleven option boxes. Clearing any of them fires its own handler, which clears
        /// select-all.
        /// </summary>
        private void changeCheckedStates(bool state)
        {
            this.boxplotImage_checkbox.Checked = state;
            this.boxplotFrame_checkbox.Checked = state;

            this.frameResult_Checkbox.Checked = state;
            this.imageResults_checkbox.Checked = state;

            this.distributionFrame_groupbox.Checked = state;
            this.distributionImage_checkbox.Checked = state;

            this.scatterFrame_checkbox.Checked = state;
            this.scatterImage_checkbox.Checked = state;

            this.cellIntensity_GroupResults.Checked = state;
            this.scatterCellResults.Checked = state;
            this.cellDist_checkbox.Checked = state;
        }

        /// <summary>
        /// Runs on the worker thread. Outputs are written in a fixed order: summaries, scatter
        /// plots, boxplots, then distributions. An exception stops the remaining outputs and
        /// reaches the completion handler as e.Error.
        /// </summary>
        private void exportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (System.Object[])e.Argument; 

            {
                // Shared prefix for all outputs of this run: the chosen folder plus today's date.
                string filename = configureFilename((args[0].ToString()));
                if (frameResult_Checkbox.Checked)
                {
                    // The two summary writes differ only in the fourth argument (true here, false
                    // below) and the file suffix.
                    DetectionAlgorithms.writeDataSummaryToFile(filename + "_frameSummary.csv", savers, imageSavers, true, numeric);
                }
                if (imageResults_checkbox.Checked)
                {
                    DetectionAlgorithms.writeDataSummaryToFile(filename + "_imageSummary.csv", savers, imageSavers, false, numeric);
                }
                // Invoke runs the scatter exports on the UI thread and blocks the worker until
                // they finish. An exception thrown inside comes back to the worker through Invoke.
                this.Invoke(new Action(() =>
                {
                if (scatterCellResults.Checked)
                {
                    // Each scatter chart is built from the same selected feature; only the helper
                    // called and the X-axis title differ.
                    Chart scatterPlot = initialiseScattering();
                    // Every exported chart is drawn at 1000 by 500 pixels.
                    scatterPlot.Width = 1000;
                    scatterPlot.Height = 500;
                    // The feature name and its index go to the helper alongside the trackbar value
                    // and the data sets.
                    ScatterPlotDefinitions.updateScatterPlotCells(scatterPlot, featureSelection_combobox.SelectedItem.ToString(),
                        trackbar.Value, featureSelection_combobox.SelectedIndex, trackbar, savers, ignoredResults);
                    ChartConfigurations.setTitleXAxis(scatterPlot, "Cells");
                    saveChart(scatterPlot, filename + "_AveragePlot_cells.jpg");
                }
                if (scatterImage_checkbox.Checked)
                {
                    Chart scatterPlot = initialiseScattering();
                    scatterPlot.Width = 1000;
                    scatterPlot.Height = 500;
                    ScatterPlotDefinitions.updateScatterPlotGroup(scatterPlot, featureSelection_combobox.SelectedItem.ToString(),
                        trackbar.Value, featureSelection_combobox.SelectedIndex, trackbar, savers, ignoredResults);
                    ChartConfigurations.setTitleXAxis(scatterPlot, "Images");
                    saveChart(scatterPlot, filename + "_AveragePlot_images.jpg");
                }
                if (scatterFrame_checkbox.Checked)
                {
                    Chart scatterPlot = initialiseScattering();
                    scatterPlot.Width = 1000;
                    scatterPlot.Height = 500;
                    ScatterPlotDefinitions.updateScatterPlotFrame(scatterPlot, featureSelection_combobox.SelectedItem.ToString(),
                        trackbar.Value, featureSelection_combobox.SelectedIndex, trackbar, savers, ignoredResults);
                    ChartConfigurations.setTitleXAxis(scatterPlot, "Frames");
                    saveChart(scatterPlot, filename + "_AveragePlot_frames.jpg");
                }
                }));
                // The three boxplots share size, Y-axis title and chart title; they differ only in
                // the helper that fills them and the X-axis title.
                if (boxplotFrame_checkbox.Checked)
                {
                    Chart boxPlot = new Chart();
                    ChartConfigurations.resetChart(boxPlot);
                    boxPlot.Width = 1000;
                    boxPlot.Height = 500;
                    BoxPlotDefinitions.setFrameBoxplot(boxPlot, savers, ignoredResults);
                    ChartConfigurations.setTitleXAxis(boxPlot, "Frames");
                    ChartConfigurations.setTitleYAxis(boxPlot, "Intensities", false);
                    ChartConfigurations.setChartTitle(boxPlot, "Cell Intensity Boxplot");
                    saveChart(boxPlot, filename + "_IntensityBoxplot_frames.jpg");
                }
                if (boxplotImage_checkbox.Checked)
                {
                    Chart boxPlot = new Chart();
                    ChartConfigurations.resetChart(boxPlot);
                    boxPlot.Width = 1000;
                    boxPlot.Height = 500;
                    BoxPlotDefinitions.setImageBoxplot(boxPlot, savers, ignoredResults);
                    ChartConfigurations.setTitleXAxis(boxPlot, "Images");
                    ChartConfigurations.setTitleYAxis(boxPlot, "Intensities", false);
                    ChartConfigurations.setChartTitle(boxPlot, "Cell Intensity Boxplot");
                    saveChart(boxPlot, filename + "_IntensityBoxplot_images.jpg");
                }
                if (cellIntensity_GroupResults.Checked)
                {
                    Chart boxPlot = new Chart();
                    ChartConfigurations.resetChart(boxPlot);
                    boxPlot.Width = 1000;
                    boxPlot.Height = 500;
                    BoxPlotDefinitions.setGroupedBoxplot(boxPlot, savers, ignoredResults);
                    ChartConfigurations.setTitleXAxis(boxPlot, "Groups");
                    ChartConfigurations.setTitleYAxis(boxPlot, "Intensities", false);
                    ChartConfigurations.setChartTitle(boxPlot, "Cell Intensity Boxplot");
                    saveChart(boxPlot, filename + "_IntensityBoxplot_groups.jpg");
                }
                // The three distribution plots share the same titles and X-axis settings, with
                // axis labels switched on; only the fill helper and file suffix differ.
                if (distributionImage_checkbox.Checked)
                {
                    Chart distributionPlot = new Chart();
                    ChartConfigurations.resetChart(distributionPlot);
                    distributionPlot.Width = 1000;
                    distributionPlot.Height = 500;
                    ChartConfigurations.setChartTitle(distributionPlot, "Cell Intensity Distributions");
                    ChartConfigurations.setTitleXAxis(distributionPlot, "Intensity");
                    ChartConfigurations.setTitleYAxis(distributionPlot, "Frequencies", true);
                    distributionPlot.ChartAreas[0].AxisX.IsMarginVisible = false;
                    distributionPlot.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
                    distributionPlot.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                    DistributionPlotDefinitions.updateDistributionPlotImage(distributionPlot, savers, ignoredResults);
                    saveChart(distributionPlot, filename + "_Distribution_images.jpg");
                }
                if (distributionFrame_groupbox.Checked)
                {
                    Chart distributionPlot = new Chart();
                    ChartConfigurations.resetChart(distributionPlot);
                    distributionPlot.Width = 1000;
                    distributionPlot.Height = 500;
                    ChartConfigurations.setChartTitle(distributionPlot, "Cell Intensity Distributions");
                    ChartConfigurations.setTitleXAxis(distributionPlot, "Intensity");
                    ChartConfigurations.setTitleYAxis(distributionPlot, "Frequencies", true);
                    distributionPlot.ChartAreas[0].AxisX.IsMarginVisible = false;
                    distributionPlot.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
                    distributionPlot.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                    DistributionPlotDefinitions.updateDistributionPlotFrame(distributionPlot, savers, ignoredResults);
                    saveChart(distributionPlot, filename + "_Distribution_frames.jpg");
                }
                if (cellDist_checkbox.Checked)
                {
                    // Unlike the other two, the size is set before resetChart here.
                    Chart distributionPlot = new Chart();
                    distributionPlot.Width = 1000;
                    distributionPlot.Height = 500;
                    ChartConfigurations.resetChart(distributionPlot);
                    ChartConfigurations.setChartTitle(distributionPlot, "Cell Intensity Distributions");
                    ChartConfigurations.setTitleXAxis(distributionPlot, "Intensity");
                    ChartConfigurations.setTitleYAxis(distributionPlot, "Frequencies", true);
                    distributionPlot.ChartAreas[0].AxisX.IsMarginVisible = false;
                    distributionPlot.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
                    distributionPlot.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                    DistributionPlotDefinitions.updateDistributionPlotGroup(distributionPlot, savers, ignoredResults);
                    saveChart(distributionPlot, filename + "_Distribution_groups.jpg");
                }
            }
        }

        /// <summary>
        /// Called after DoWork ends, whether it returned or threw. e.Error is the exception that
        /// stopped the export; files written before the failure are left in the folder.
        /// </summary>
        private void exportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                System.Windows.Forms.MessageBox.Show("Export failed: " + e.Error.Message, "Export",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            else
                System.Windows.Forms.MessageBox.Show("Export process finished.", "Export",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            this.Close();
        }

        /// <summary>
        /// Each option handler clears select-all when its box is unchecked. Checking every option
        /// by hand does not set select-all.
        /// </summary>
        private void boxplotFrame_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.boxplotFrame_checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void boxplotImage_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.boxplotImage_checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void cellIntensity_GroupResults_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.cellIntensity_GroupResults.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void distributionFrame_groupbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.distributionFrame_groupbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void distributionImage_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.distributionImage_checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void cellDist_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.cellDist_checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void scatterCellResults_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.scatterCellResults.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void scatterFrame_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.scatterFrame_checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void scatterImage_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.scatterImage_checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        /// <summary>
        /// Clearing a summary box clears select-all as well, just like the chart boxes.
        /// </summary>
        private void frameResult_Checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.frameResult_Checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

        private void imageResults_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.imageResults_checkbox.Checked)
            {
                this.selectAll_checkbox.Checked = false;
            }
        }

    }
}
