/*
 * Runs the single-molecule analysis view for one image series. It loads raw and white-light frames
 * from the ImageDataSaver (dataSaver), runs molecule and cell detection through the algorithm
 * classes, and shows the results in the grids, charts and picture boxes built by
 * InitializeComponent. Detection state is kept in the ResultDataSaver (saver) and image caches in
 * dataSaver, and this control mostly reads and redraws them. The usual path is a detection step,
 * then updateCellDetectionResults to assign molecules to cells and rebuild the painted bitmaps,
 * then actualizeResultWindow, which fills the frame and overall views only once both cellsDetected
 * and singleMoleculesDetected are true. Manual edits (adding polygon cells, deleting cells,
 * erasing molecules) rerun that same refresh chain, and changes are reported through
 * resultsUpdate.
 */
using AnalysisModul;
using Bioinformatics;
using Calculator;
using Image_Importer;
using SingleMoleculAnalysisSimpleModul.Algorithms;
using SingleMoleculAnalysisSimpleModul.GUI;
using SingleMoleculeAnalysisSimpleModul;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SingleMoleculAnalysisSimpleModul.Snake_Active_Contour
{
    public partial class Analysis_Control : UserControl
    {

        /// <summary>
        /// Last mouse-down position on whitelight_picturebox, in control coordinates. The Click
        /// handler reads it because EventArgs in Click carries no position, so MouseDown must have
        /// stored it first.
        /// </summary>
        private Point coordinate;
        /// <summary>
        /// Blank bitmap the size of the white-light image, created when add-cell mode is switched
        /// on. In this class it is only written out in addToDataObject.
        /// </summary>
        private Bitmap paintBitmap;

        /// <summary>
        /// Raised without a null check everywhere in this class, so a handler must be attached
        /// before any detection or edit path runs. actualizeGroupWindow raises it with
        /// ResultsUpdateEventArgs instead of EventArgs.Empty.
        /// </summary>
        public event EventHandler resultsUpdate;

        /// <summary>
        /// Set by doMoleculDetection to report whether the last molecule detection took the failure
        /// branch; saved by addToDataObject.
        /// </summary>
        public bool problem;

        public ResultDataSaver saver { set; get; }
        public ImageDataSaver dataSaver { set; get; }
        public string filename { set; get; }
        public AntigenDAnalysis analysisControl { set; get; }

        
        /// <summary>
        /// Builds the UI and stores the two savers and the file name that later indexes dataSaver's
        /// per-file dictionaries and fileConnections.
        /// </summary>
        public Analysis_Control(ResultDataSaver saver, ImageDataSaver datasaver,string filename)
        {
           
            InitializeComponent();
            // The range must be widened before Value is assigned, because TrackBar throws when
            // Value lies outside Minimum..Maximum. For example, an intensityReference of 120 would
            // fail against the designer default maximum of 10.
            threshold_trackbar.Minimum = 0;
            threshold_trackbar.Maximum = 255;
            this.saver = saver;
            dataSaver = datasaver;
            this.filename = filename;
            frame_label.Text = "";

            // The slider starts at the saver's current detection threshold, and its label mirrors
            // that number.
            this.threshold_trackbar.Value = saver.intensityReference;
            selectedThreshold_label.Text = threshold_trackbar.Value.ToString();
            this.Invalidate();
            
        }

        /// <summary>
        /// Shows frame idx of the given file in the raw-data view. The old image is disposed first,
        /// so the box must already hold an image when this is called.
        /// </summary>
        public void UpdatePicturebox(string filename, int idx)
        {
           
            selectedImageBox.Image.Dispose();
            selectedImageBox.Image = dataSaver.getImageByNameBitmap(filename, saver.startFrame, saver.scalingFactor, true, saver.crop, saver, idx);
            this.Invalidate();
        }

        /// <summary>
        /// The order matters. Detection fills saver.singleMolecules, checkResults refreshes the
        /// result views, updateCellDetectionResults reassigns molecules to cells and rebuilds the
        /// overlays, and listeners are told last.
        /// </summary>
        private void startDetection_button_Click(object sender, EventArgs e)
        {
            doMoleculDetection();
            checkResults();
            updateCellDetectionResults();
            resultsUpdate(this,EventArgs.Empty);

        }

        /// <summary>
        /// Clears earlier molecule results in both savers, runs the detection algorithm, and queues
        /// the UI updates with BeginInvoke. Those updates run later on the UI thread, after this
        /// method has returned when it is called from that thread.
        /// </summary>
        private void doMoleculDetection()
        {
            dataSaver.resetDetectionResults();
            saver.resetMoleculeResults();

            this.BeginInvoke(new Action(
                  () =>
                  {
                      this.Cursor = Cursors.WaitCursor;
                  }
              ));

            MoleculeDetectionAlgorithms.doSingleMoleculeDetection(dataSaver, saver);
            // Only the else branch marks success: it queues the list and picture refresh and sets
            // saver.singleMoleculesDetected.
            if (saver.singleMoleculesTocells.Count < 0 && saver.singleMoleculesTocells.Count < 0)
            {
                problem = true;
                MessageBox.Show("Single molecule failure - to much molecules detected, please select higher threshold!");
                BeginInvoke(new Action(
                    () =>
                    {
                        this.Cursor = Cursors.Default;
                    }));
            }
            else
            {
                problem = false;
                BeginInvoke(new Action(
                    () =>
                    {
                        // Fills the molecule grid for the frame selected on singleMol_scrollbar.
                        fillListBox(saver.singleMolecules);
                    }
                ));

                BeginInvoke(new Action(
                    () =>
                    {
                        // Shows frame 0 of the detection overlays and sets the scrollbar to one
                        // position per frame. For example, 5 frames give a range of 0..4. With no
                        // frames, Maximum is set equal to Minimum so the range stays valid.
                        changeDetectionPicturebox(0);
                        singleMol_scrollbar.Minimum = 0;
                        if (saver.singleMolecules.Count > 0)
                        {
                            singleMol_scrollbar.Maximum = saver.singleMolecules.Count - 1;
                        }
                        else
                        {
                            singleMol_scrollbar.Maximum = singleMol_scrollbar.Minimum;
                        }

                        this.Refresh();
                        this.Cursor = Cursors.Default;
                    }
                ));
                saver.singleMoleculesDetected = true;
            }

            // This cursor reset is queued on both branches, so the wait cursor is cleared even
            // when the failure branch ran.
            this.BeginInvoke(new Action(
                  () =>
                  {
                      this.Cursor = Cursors.Default;
                  }
              ));
            // Forces a collection to free the large bitmaps released by the reset and detection
            // steps.
            GC.Collect();

            this.Invalidate();
        }

        /// <summary>
        /// Lists the molecules of the frame at singleMol_scrollbar.Value, one row per molecule,
        /// with a 1-based ID, the coordinate and the intensity. Each row's Tag holds the 0-based
        /// index into that frame's list, which the selection handler uses to find the molecule
        /// again. An empty outer list leaves the grid empty.
        /// </summary>
        private void fillListBox(List<List<SingleMolecule>> dictionary)
        {
            molecules_dataGridView.Rows.Clear();
            if (dictionary.Count > 0)
            {
                List<SingleMolecule> list = new List<SingleMolecule>();

                list = dictionary[singleMol_scrollbar.Value];
                for (int i = 0; i < list.Count; i++)
                {
                    molecules_dataGridView.Rows.Add(new object[] { i + 1, list.ElementAt(i).coordinate.X, list.ElementAt(i).coordinate.Y, list.ElementAt(i).intensity });
                    molecules_dataGridView.Rows[molecules_dataGridView.Rows.Count - 1].Tag = i;
                }
            }
        }

        /// <summary>
        /// The picture is switched with e.NewValue, and the grid is then refilled from the
        /// scrollbar position.
        /// </summary>
        private void singleMol_scrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            changeDetectionPicturebox(e.NewValue);
            fillListBox(saver.singleMolecules);
        }

        /// <summary>
        /// Loads white-light frame startFrameWhite of the linked file, named by
        /// fileConnections[filename], into the cell-detection picture box. The previous image is
        /// disposed first. The loaded bitmap is cloned, so the box owns its own copy.
        /// </summary>
        public void initialiseWhitelight() { 
         
            if (this.whitelight_picturebox.Image != null)
            {
                this.whitelight_picturebox.Image.Dispose();
            }

            whitelight_picturebox.Image = (Image)dataSaver.getImageByNameBitmap(dataSaver.fileConnections[filename],
                                             saver.startFrameWhite, saver.scalingFactor_white, false, saver.crop, saver, 0).Clone();

            this.Invalidate();
        }

        /// <summary>
        /// Shows detection frame index in binaryPicturebox. With "show molecules" checked, this is
        /// a clone of the painted overlay from getPaintedDetectionBitmaps; otherwise it is the raw
        /// frame. Nothing changes until paintedDetectionBitmaps has entries. An index of -1 is
        /// treated as frame 0, and the scrollbar is moved there too.
        /// </summary>
        private void changeDetectionPicturebox(int index)
        {
            
            if (dataSaver.paintedDetectionBitmaps.Count != 0)
            {
                if (index == -1)
                {
                    index = 0;
                    singleMol_scrollbar.Value = index;
                }
                if (showMolecules.Checked)
                {
                    if (binaryPicturebox != null)
                    {
                        binaryPicturebox.Image = null;
                    }

                    // Cloning keeps the cached overlay untouched when the box's image is later
                    // drawn on or replaced.
                    binaryPicturebox.Image = (Image)dataSaver.getPaintedDetectionBitmaps()[filename][index].Clone();
                }
                else
                {
                    if (binaryPicturebox != null)
                    {
                        binaryPicturebox.Image = null;
                    }

                    binaryPicturebox.Image = (Image)dataSaver.getImageByNameBitmap(filename,
                                      saver.startFrame, saver.scalingFactor, true, saver.crop, saver, index).Clone();
                    this.Invalidate();
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Wired to Click, so Checked already holds the new state. Checked shows a clone of the
        /// first detected-cells overlay of the linked white-light file; unchecked reloads the plain
        /// white-light frame.
        /// </summary>
        private void showCells_checkbox_CheckedChanged(object sender, EventArgs e)
        {
           
            string dfilename = dataSaver.fileConnections[filename];

            if (showCells_checkbox.Checked)
            {
                if (whitelight_picturebox != null)
                {
                    whitelight_picturebox.Image = null;
                }
                whitelight_picturebox.Image = (Image)dataSaver.detectedCellsBitmap[dataSaver.fileConnections[filename]][0].Clone();
            }
            else
            {
                if (whitelight_picturebox != null)
                {
                    whitelight_picturebox.Image = null;
                }
                whitelight_picturebox.Image = dataSaver.getImageByNameBitmap(dataSaver.fileConnections[filename],
                saver.startFrameWhite, saver.scalingFactor_white, false, saver.crop, saver, 0);
            }
        }

        /// <summary>
        /// Refreshes the single-frame result view when the cell selection changes.
        /// </summary>
        private void cells_listbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            actualizeResultSingle();
        }

        /// <summary>
        /// Last mouse position over binaryPicturebox, in control coordinates. It is used to draw
        /// and apply the molecule eraser circle.
        /// </summary>
        private Point local
        {
            get;
            set;
        }

        /// <summary>
        /// Polygon nodes of the cell being drawn by hand, in image pixel coordinates. The list is
        /// emptied after each double click and by clear_button_Click.
        /// </summary>
        private List<Point> points = new List<Point>();
        /// <summary>
        /// A shared stock pen from Pens, so it is used without being disposed.
        /// </summary>
        Pen coloredPen = Pens.Red;

        /// <summary>
        /// Has two modes. In add-cell mode, each click projects the stored mouse-down point into
        /// image coordinates, keeps it as a polygon node and marks it with a 2x2 red square drawn
        /// straight onto the displayed image. In delete mode, the projected point goes to
        /// DetectionAlgorithms.searchCell, and the cell and result views are then refreshed.
        /// </summary>
        private void whitelight_picturebox_Click(object sender, EventArgs e)
        {
            
            if ((addcell_checkbox.Checked) && (whitelight_picturebox.Image != null))
            {
                clear_button.Enabled = true;

                int[] imagePoint = ImageOperations.xy_projection((Bitmap)whitelight_picturebox.Image, coordinate.X, coordinate.Y, whitelight_picturebox);

                // Points that project outside the bitmap are rejected with a warning, so the node
                // list only holds coordinates inside the image.
                if (imagePoint[0] < 0 || imagePoint[1] < 0 || imagePoint[0] > whitelight_picturebox.Image.Width || imagePoint[1] > whitelight_picturebox.Image.Height)
                {
                    MessageBox.Show("Please select a point inside the picture.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    Point point = new Point(imagePoint[0], imagePoint[1]);
                    points.Add(point);

                    using (Graphics g = Graphics.FromImage(whitelight_picturebox.Image))
                    {
                        Rectangle rec = new Rectangle(point.X, point.Y, 2, 2);
                        g.DrawRectangle(coloredPen, rec);
                    }
                }
                whitelight_picturebox.Invalidate();
            }
            else
            {
                if (delete_checkbox.Checked)
                {
                    int[] detecteCell_xyProjection = ImageOperations.xy_projection((Bitmap)whitelight_picturebox.Image, coordinate.X, coordinate.Y, whitelight_picturebox);

                    if (detecteCell_xyProjection[0] < 0 || detecteCell_xyProjection[1] < 0 || detecteCell_xyProjection[0] > whitelight_picturebox.Image.Width || detecteCell_xyProjection[1] > whitelight_picturebox.Image.Height)
                    {
                        MessageBox.Show("Please select a point inside the picture.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        Point point = new Point(detecteCell_xyProjection[0], detecteCell_xyProjection[1]);
                        // The picture box's control size is passed along with the image point, so
                        // searchCell receives both coordinate spaces.
                        DetectionAlgorithms.searchCell(point, saver, whitelight_picturebox.Width, whitelight_picturebox.Height);

                    }
                    // The refresh runs even after an out-of-image warning, so the views are
                    // redrawn either way.
                    updateCellDetectionResults();
                    actualizeResultWindow();

                }

            }
        }

        /// <summary>
        /// Stores the press position for the Click handler, which fires after MouseDown.
        /// </summary>
        private void whitelight_picturebox_MouseDown(object sender, MouseEventArgs e)
        {
         
            this.coordinate = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Wired to Click, so Checked already holds the toggled state. Turning delete mode on
        /// switches add-cell mode off, so at most one of the two is active.
        /// </summary>
        private void delete_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            
            if (delete_checkbox.Checked == true)
            {
                addcell_checkbox.Checked = false;
            }
        }

        /// <summary>
        /// Turning add-cell mode on (only when an image is shown) allocates paintBitmap at the
        /// image size and switches delete mode off.
        /// </summary>
        private void addcell_checkbox_CheckedChanged(object sender, EventArgs e)
        {
          
            if ((addcell_checkbox.Checked == true) && (whitelight_picturebox.Image != null))
            {
                this.paintBitmap = new Bitmap(whitelight_picturebox.Image.Width, whitelight_picturebox.Image.Height);
                delete_checkbox.Checked = false;
            }
        }

        /// <summary>
        /// Closes the hand-drawn polygon into a new cell. The first click of a double click has
        /// already added a node through the Click handler, so that last node is removed first. The
        /// remaining nodes are redrawn, and the outline is drawn once two or more remain.
        /// </summary>
        private void whitelight_picturebox_DoubleClick(object sender, EventArgs e)
        {
           
            if (points.Count > 0)
            {

                points.Remove(points.Last());
                using (Graphics g = Graphics.FromImage(whitelight_picturebox.Image))
                {
                    foreach (Point p in points)
                    {
                        Rectangle rec = new Rectangle(p.X, p.Y, 2, 2);
                        g.DrawRectangle(coloredPen, rec);
                    }
                }
                using (Graphics g = Graphics.FromImage(whitelight_picturebox.Image))
                {
                    if (points.Count > 1)
                    {
                        g.DrawPolygon(coloredPen, points.ToArray());
                        this.whitelight_picturebox.Invalidate();
                    }
                    else
                    {
                        MessageBox.Show("Please select more than one node.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                clear_button.Enabled = true;
                // A cell is stored only when at least three nodes remain. For example, clicks at 4
                // places followed by a double click leave 4 nodes, which form a quadrilateral
                // cell. Two nodes are drawn as a line but not stored.
                Cell cell = new Cell();
                cell.points = new List<Point>();
                if (points.Count > 2)
                {
                    Point[] xy = new Point[points.Count];
                    points.CopyTo(xy);
                    cell.points = xy.ToList();
                    // The bounding box is computed from the nodes, and configureOriginalPart
                    // receives the image list built from both savers, so the new cell carries the
                    // same data as automatically detected cells.
                    cell.boundingBox = ImageOperations.searchBoundingBox(cell.points.ToArray());
                    cell.configureOriginalPart(DetectionAlgorithms.configureImagelist(dataSaver, saver));
                    saver.cellsDetected = true;

                    // Adding the cell before updateCellDetectionResults lets molecules be
                    // reassigned with the new cell included.
                    saver.cells.Add(cell);

                    updateCellDetectionResults();
                    actualizeResultWindow();
                    resultsUpdate(this, EventArgs.Empty);
                }
                // Cleared whether or not a cell was created, so the next click starts a new
                // polygon.
                this.points.Clear();
            }
        }

        /// <summary>
        /// Drops all pending polygon nodes and reloads the picture box image, which erases the node
        /// marks drawn onto it. When overlays are shown and exist, the image becomes a fresh clone
        /// of the cell overlay with the white-light frame as background. Otherwise the plain frame
        /// is loaded for both.
        /// </summary>
        private void clear_button_Click(object sender, EventArgs e)
        {
          
            points = new List<Point>();

            if (showCells_checkbox.Checked == true && dataSaver.detectedCellsBitmap.Count > 0)
            {
                whitelight_picturebox.Image.Dispose();
                whitelight_picturebox.BackgroundImage = dataSaver.getImageByNameBitmap(dataSaver.fileConnections[filename],
                                                            saver.startFrameWhite, saver.scalingFactor_white, true, saver.crop, saver, 0);
                whitelight_picturebox.Image = (Image)dataSaver.detectedCellsBitmap[dataSaver.fileConnections[filename]][0].Clone();
            }
            else
            {
                whitelight_picturebox.Image.Dispose();
                whitelight_picturebox.Image = dataSaver.getImageByNameBitmap(dataSaver.fileConnections[filename],
                                                            saver.startFrameWhite, saver.scalingFactor_white, false, saver.crop, saver, 0);
                whitelight_picturebox.BackgroundImage = dataSaver.getImageByNameBitmap(dataSaver.fileConnections[filename],
                                                            saver.startFrameWhite, saver.scalingFactor_white, true, saver.crop, saver, 0);
            }
        }

        /// <summary>
        /// Writes one pixel only when 0 &lt; x &lt; Width and 0 &lt; y &lt; Height. Coordinates
        /// outside that range, including 0, are silently skipped, so the cross drawn near an edge
        /// is clipped instead of throwing.
        /// </summary>
        public void setPixel(Bitmap image, int x, int y, Color color)
        {
         
            if (image.Width > x && x > 0 && image.Height > y && y > 0)
            {
                image.SetPixel(x, y, color);
            }
        }

        /// <summary>
        /// Asks for a CSV path and passes all frames' molecules, the raw-data scrollbar position
        /// and the saver to writeResultstoFile.
        /// </summary>
        private void exportResults_button_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".csv";
            sfd.Filter = "Comma seperated files (*.csv)|*.csv|All files (*.*)|*.*";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string name = sfd.FileName;

                DetectionAlgorithms.writeResultstoFile(name, saver.singleMolecules, image_scrollbar.Value, saver);
                MessageBox.Show("Export finished!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills the "Cell Results" grid for the frame on singleResults_scrollbar, with one row per
        /// key of the first frame's cell-to-molecules dictionary. Each row holds the average,
        /// count, sum and standard deviation of that cell's molecule intensities, rounded to 3
        /// places. For example, intensities 100, 200 and 300 give 200, 3, 600 and the deviation
        /// that Operations_1D returns. A cell with no molecules gets NaN values. Row headers read
        /// "Cell 1", "Cell 2" and so on.
        /// </summary>
        private void fillGridView()
        {
            result_Gridview.Rows.Clear();
            if (saver.singleMoleculesTocells.Count > 0 && saver.singleMoleculesTocells.Count > 0)
            {
                Dictionary<Cell, List<SingleMolecule>> dictionary = saver.singleMoleculesTocells[0];
                ICollection<Cell> cells = dictionary.Keys;

                double count = 0;
                int sum_mol = 0;
                for (int i = 0; i < cells.Count; i++)
                {
                    List<double> intensities = ResultCalculator.getIntensitiesForCell(saver, singleResults_scrollbar.Value, i);
                    if (intensities != null && intensities.Count > 0)
                    {
                        double int_av = Math.Round(intensities.Average(), 3);
                        result_Gridview.Rows.Add(new object[] { int_av, intensities.Count, Math.Round(intensities.Sum(), 3), Math.Round(Operations_1D.standardDeviation(intensities), 3) });
                        count += (int_av * intensities.Count);
                        sum_mol += intensities.Count;
                    }
                    else
                    {
                        result_Gridview.Rows.Add(new object[] { Double.NaN, intensities.Count, Double.NaN, Double.NaN });
                    }
                    result_Gridview.Rows[result_Gridview.Rows.Count - 1].HeaderCell.Value = "Cell " + (i + 1).ToString();
                }
            }

            result_Gridview.Update();
        }

        /// <summary>
        /// Draws the relative intensity histogram of the current frame. Each bin's count is divided
        /// by the total count, so the y axis is fixed at 0..1.
        /// </summary>
        private void actualizeDistributionChart_current()
        {
            intensity_chart.Series.Clear();
            double average, std;

            int countIntensity = 0;
            // Returns a map from bin position to count, built with HistInterval as the bin width,
            // and outputs the total count used to normalise.
            Dictionary<double, int> dictionary = ResultCalculator.calculateHistogramIntensities(saver, this.singleResults_scrollbar.Value, out average, out std, out countIntensity, saver.experimentSettings.HistInterval);
            if (dictionary.Count > 0)
            {
                Series series = new Series();
                double minimum = double.MaxValue;
                double maximum = double.MinValue;
                for (int i = 0; i < dictionary.Count; i++)
                {
                    if (minimum > dictionary.Keys.ElementAt(i))
                    {
                        minimum = dictionary.Keys.ElementAt(i);
                    }
                    if (maximum < dictionary.Keys.ElementAt(i))
                    {
                        maximum = dictionary.Keys.ElementAt(i);
                    }
                    series.Points.Add(new DataPoint(dictionary.Keys.ElementAt(i), (dictionary[dictionary.Keys.ElementAt(i)] * 1.0) / countIntensity));
                }

                // Zero points one interval below the lowest bin and one above the highest close
                // the curve at both ends.
                series.Points.Add(new DataPoint(minimum - saver.experimentSettings.HistInterval, 0));
                series.Points.Add(new DataPoint(maximum + saver.experimentSettings.HistInterval, 0));


                // Empty bins between min and max are filled with zeros. For example, bins 100 and
                // 300 with an interval of 100 give extra points at 0, 200 and 400. Sorting by X
                // afterwards puts these added points into line order.
                for (double d = minimum; d < maximum; d += saver.experimentSettings.HistInterval)
                {
                    if (!DetectionAlgorithms.containsXValue(series.Points, d))
                    {
                        series.Points.Add(new DataPoint(d, 0));
                    }
                }

                intensity_chart.Series.Clear();
                series.BorderWidth = 3;
                intensity_chart.Series.Add(series);
                intensity_chart.Series[0].Color = saver.color;
                intensity_chart.ChartAreas[0].AxisX.Title = "Intensity";
                intensity_chart.ChartAreas[0].AxisY.Title = "Frequency";
                intensity_chart.ChartAreas[0].AxisY.Minimum = 0;
                intensity_chart.ChartAreas[0].AxisY.Maximum = 1;
                intensity_chart.Series[0].Sort(PointSortOrder.Ascending, "X");
            }
        }

        /// <summary>
        /// Draws the histogram over all frames. Each bin value from
        /// calculateAverageHistrogram_relativ is divided by countIntensity before plotting, and the
        /// value is also written back into the dictionary. It is padded with zero bins in the same
        /// way as the current-frame chart, but the y axis is left to autoscale.
        /// </summary>
        private void actualizeDistributionChart_overall()
        {
            int countIntensity = 0;
            intensity_chart2.Series.Clear();

            Dictionary<double, double> dictionary = ResultCalculator.calculateAverageHistrogram_relativ(saver, out countIntensity);
            if (dictionary.Count > 0)
            {
                Series series = new Series();
                double minimum = double.MaxValue;
                double maximum = double.MinValue;
                for (int i = 0; i < dictionary.Count; i++)
                {

                    if (minimum > dictionary.Keys.ElementAt(i))
                    {
                        minimum = dictionary.Keys.ElementAt(i);
                    }
                    if (maximum < dictionary.Keys.ElementAt(i))
                    {
                        maximum = dictionary.Keys.ElementAt(i);
                    }
                    dictionary[dictionary.ElementAt(i).Key] = dictionary.ElementAt(i).Value / countIntensity * 1;
                    series.Points.Add(new DataPoint(dictionary.Keys.ElementAt(i), dictionary[dictionary.Keys.ElementAt(i)]));
                }
                series.Points.Add(new DataPoint(minimum - saver.experimentSettings.HistInterval, 0));
                series.Points.Add(new DataPoint(maximum + saver.experimentSettings.HistInterval, 0));

                for (double d = minimum; d < maximum; d += saver.experimentSettings.HistInterval)
                {
                    if (!DetectionAlgorithms.containsXValue(series.Points, d))
                    {
                        series.Points.Add(new DataPoint(d, 0));
                    }
                }


                series.ChartType = SeriesChartType.Line;
                series.BorderWidth = 3;
                intensity_chart2.Series.Clear();
                intensity_chart2.Series.Add(series);
                intensity_chart2.Series[0].Color = saver.color;
                intensity_chart2.ChartAreas[0].AxisX.Title = "Intensity";
                intensity_chart2.ChartAreas[0].AxisY.Title = "Frequency";
                intensity_chart2.Series[0].Sort(PointSortOrder.Ascending, "X");
            }
        }

        /// <summary>
        /// Refreshes the three overall charts: the box plot, the distribution curve and the
        /// per-cell bubble chart.
        /// </summary>
        private void actualizeCharts()
        {
            actualizeBoxplot_overall();
            actualizeDistributionChart_overall();
            actualizeBubbleChart();
        }

        /// <summary>
        /// Plots one point for every cell in every frame. X is the 1-based cell number and Y is
        /// that cell's average molecule intensity in the frame, or 0 when the frame has none. For
        /// example, 3 cells over 4 frames give 12 points in 3 columns. The second Y value of 0 is
        /// the bubble size.
        /// </summary>
        private void actualizeBubbleChart()
        {
            bubble_chart.Series.Clear();

            if (saver.singleMoleculesTocells.Count > 0 && saver.singleMoleculesTocells.Count > 0)
            {
                Series series = new Series();
                series.ChartType = SeriesChartType.Bubble;
                series.MarkerStyle = MarkerStyle.Circle;
                series.MarkerBorderWidth = 2;
                series.MarkerBorderColor = Color.Black;
                series.MarkerColor = saver.color;
                series.XValueType = ChartValueType.String;

                // The axis starts at 1 with a step of 1, so each cell number gets its own tick.
                bubble_chart.ChartAreas[0].AxisX.Minimum = 1;
                bubble_chart.ChartAreas[0].AxisX.IntervalOffset = 1;
                bubble_chart.ChartAreas[0].AxisX.Interval = 1;

                for (int i = 0; i < saver.cells.Count; i++)
                {

                    for (int ii = 0; ii < saver.singleMolecules.Count; ii++)
                    {
                        List<double> intensities = ResultCalculator.getIntensitiesForCell(saver, ii, i);

                        double intensity_avg = 0;
                        if (intensities.Count > 0)
                        {
                            intensity_avg = intensities.Average();
                        }

                        series.Points.Add(new DataPoint((double)i + 1, new double[] { intensity_avg, 0 }));
                    }
                }

                bubble_chart.Series.Add(series);
            }
        }

        /// <summary>
        /// Shows one box plot of all intensities in the image. The array follows the chart's six
        /// BoxPlot Y values: lower whisker, upper whisker, lower box, upper box, average and
        /// median. The tooltip shows the average.
        /// </summary>
        private void actualizeBoxplot_overall()
        {
            boxplot_overall.Series.Clear();

            double[] temp = ResultCalculator.getBoxPlotValuesImage(saver);
            if (temp != null)
            {
                Series series = new Series();
                series.Points.Add(new DataPoint(0, temp));
                series.ChartType = SeriesChartType.BoxPlot;
                series.Font = new Font("Verdana", 10);
                series.Color = saver.color;
                series.ToolTip = "Average Intensity: " + Math.Round(temp[4], 3).ToString();
                boxplot_overall.Series.Add(series);
                // The axis limits round the whiskers down or up to a multiple of 100, with 100 of
                // margin. For example, whiskers of 1234 and 5678 give an axis of 1100..5700.
                boxplot_overall.ChartAreas[0].AxisY.Minimum = temp[0] - temp[0] % 100 - 100;
                boxplot_overall.ChartAreas[0].AxisY.Maximum = temp[1] - temp[1] % 100 + 100;
                boxplot_overall.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
                boxplot_overall.ChartAreas[0].AxisX.LabelStyle.Format = "{####}";
                boxplot_overall.ChartAreas[0].AxisY.LabelStyle.Format = "{####}";
                boxplot_overall.ChartAreas[0].AxisY.Title = "Intensity";
                boxplot_overall.ChartAreas[0].AxisY.Interval = 500;
            }
        }

        /// <summary>
        /// Shows the current frame's box plot, but scales its axis from the whole-image values with
        /// the same rounding as actualizeBoxplot_overall. This keeps frames comparable while
        /// scrolling, and nothing is drawn unless both arrays exist.
        /// </summary>
        private void actualizeBoxplot_current()
        {
            boxplot_current.Series.Clear();

            double[] current = ResultCalculator.getBoxPlotValuesFrame(saver, singleResults_scrollbar.Value);
            double[] overall = ResultCalculator.getBoxPlotValuesImage(saver);
            if (current != null && overall != null)
            {

                Series series = new Series();
                series.Points.Add(new DataPoint(0, current));
                series.ChartType = SeriesChartType.BoxPlot;
                series.Font = new Font("Verdana", 10);
                series.Color = saver.color;
                series.ToolTip = "Average Intensity: " + Math.Round(current[4], 3).ToString();

                boxplot_current.Series.Add(series);

                this.boxplot_current.ChartAreas[0].AxisY.Maximum = overall[1] - overall[1] % 100 + 100;
                this.boxplot_current.ChartAreas[0].AxisY.Minimum = overall[0] - overall[0] % 100 - 100;
                this.boxplot_current.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
                this.boxplot_current.ChartAreas[0].AxisX.LabelStyle.Format = "{####}";
                this.boxplot_current.ChartAreas[0].AxisY.LabelStyle.Format = "{####}";
                this.boxplot_current.ChartAreas[0].AxisY.Title = "Intensity";
                this.boxplot_current.ChartAreas[0].AxisY.Interval = 500;
            }
        }

        /// <summary>
        /// Shows the cell with index idx cut out by its bounding box, once from the cell overlay
        /// and once from the current frame's molecule overlay. An idx of -1, or having no cells,
        /// leaves both boxes empty.
        /// </summary>
        private void actualizePictureBoxesResultSingle(int idx)
        {
            // The images are cleared before the dispose checks below, so those checks do not find
            // an image to dispose.
            cell_picturebox.Image = null;
            molecules_picturebox.Image = null;
            if (idx != -1 && saver.cells.Count > 0 && saver.cells.Count > 0)
            {
                if (cell_picturebox.Image != null)
                {
                    cell_picturebox.Image.Dispose();
                }
                if (molecules_picturebox.Image != null)
                {
                    molecules_picturebox.Image.Dispose();
                }

                cell_picturebox.Image = (Bitmap)ImageOperations.extractBoundaryBox2((Bitmap)dataSaver.detectedCellsBitmap[dataSaver.fileConnections[filename]][0],
                                                saver.cells[idx].boundingBox).Clone();
                molecules_picturebox.Image = (Bitmap)ImageOperations.extractBoundaryBox2((Bitmap)dataSaver.detectedMoleculesBitmap[dataSaver.fileConnections[filename]][singleResults_scrollbar.Value],
                                                saver.cells[idx].boundingBox).Clone();
            }
            this.Invalidate();
        }

        /// <summary>
        /// Replaces the raw-data image with frame e.NewValue and then forces a collection to
        /// reclaim the replaced bitmap.
        /// </summary>
        private void image_scrollbar_Scroll(object sender, ScrollEventArgs e)
        {

            selectedImageBox.Image = dataSaver.getImageByNameBitmap(filename, saver.startFrame, saver.scalingFactor, true, saver.crop, saver, e.NewValue);
            GC.Collect();

        }

        /// <summary>
        /// Rebuilds the single-frame result view while keeping the selected cell row. The index is
        /// read before fillGridView clears the rows, and it falls back to 0 if it no longer fits
        /// the grid or the cell list. For example, row 4 selected when only 3 cells remain selects
        /// row 0. After the charts and scrollbar range are updated, the picture boxes show that
        /// cell, or nothing when no molecule-to-cell data exists.
        /// </summary>
        private void actualizeResultSingle()
        {
            int idx = 0;
            if (result_Gridview.SelectedRows.Count > 0)
            {
                idx = result_Gridview.SelectedRows[0].Index;
            }
            fillGridView();
            result_Gridview.ClearSelection();
            if (idx >= result_Gridview.Rows.Count || idx >= saver.cells.Count)
            {
                idx = 0;
            }

            actualizeDistributionChart_current();
            actualizeBoxplot_current();

            singleResults_scrollbar.Minimum = 0;
            // One scrollbar position per frame, 0..frames-1.
            singleResults_scrollbar.Maximum = saver.singleMolecules.Count - 1;

            if (saver.singleMoleculesTocells.Count > 0 && saver.singleMoleculesTocells.Count > 0)
            {
                actualizePictureBoxesResultSingle(idx);
            }
            else
            {
                actualizePictureBoxesResultSingle(-1);
            }
            if (result_Gridview.Rows.Count > 0)
            {
                result_Gridview.Rows[idx].Selected = true;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Fills the overall statistics grid.
        /// </summary>
        private void fillTextboxes()
        {
            actualizeOverallTextboxes();
        }

        /// <summary>
        /// Adds the number and sum of all molecule intensities over every frame, then posts the
        /// statistic rows to the UI thread. Since BeginInvoke is used, the control needs a created
        /// handle, which createHandler can force.
        /// </summary>
        private void actualizeOverallTextboxes()
        {
            intensity_Gridview.Rows.Clear();
            double count = 0;
            double sum = 0;
            if (saver.singleMoleculesTocells.Count > 0 && saver.singleMoleculesTocells.Count > 0)
            {
                for (int i = 0; i < saver.singleMolecules.Count; i++)
                {
                    List<double> intensities = ResultCalculator.returnIntensities(saver, i);
                    if (intensities.Count > 0)
                    {
                        count += intensities.Count;
                        sum += intensities.Sum();
                    }
                }
            }
            this.BeginInvoke(new Action(
                    () =>
                    {
                        intensity_Gridview.Rows.Add(new object[] { sum });
                        intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Sum";

                        intensity_Gridview.Rows.Add(new object[] { Math.Round(ResultCalculator.getAverageCellIntensity(saver), 3) });
                        intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Average Intensity Cell";

                        intensity_Gridview.Rows.Add(new object[] { Math.Round(ResultCalculator.getAverageIntensityCellStandardDeviation(saver), 3) });
                        intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Standard Deviation Cell Intensity";

                        intensity_Gridview.Rows.Add(new object[] { Math.Round(ResultCalculator.getAverageIntensity(saver), 3) });
                        intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Average Intensity";

                        intensity_Gridview.Rows.Add(new object[] { Math.Round(ResultCalculator.getAverageIntensityStandardDeviation(saver), 3) });
                        intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Standard Deviation Intensity";

                        intensity_Gridview.Rows.Add(new object[] { saver.cells.Count.ToString() });
                        intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Count Cells";

                        intensity_Gridview.Rows.Add(new object[] { count });
                        intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Count Single Molecules";

                        // The average count divides the total molecule count by the number of
                        // entries in singleMoleculesTocells. For example, 120 molecules over 4
                        // entries gives 30. With no entries, "0" is shown.
                        if (saver.singleMoleculesTocells.Count > 0)
                        {
                            intensity_Gridview.Rows.Add(new object[] { Math.Round(count * 1.0 / saver.singleMoleculesTocells.Count, 3) });
                            intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Average Count Single Molecules";
                        }
                        else
                        {
                            intensity_Gridview.Rows.Add(new object[] { "0" });
                            intensity_Gridview.Rows[intensity_Gridview.Rows.Count - 1].HeaderCell.Value = "Average Count Single Molecules";
                        }
                    }
                    ));
        }

        /// <summary>
        /// Refreshes the result views after a detection step.
        /// </summary>
        private void checkResults()
        {
            actualizeResultWindow();
        }

        /// <summary>
        /// Does nothing until both cell and molecule detection have finished. It then resets the
        /// frame label, refreshes the frame view and the overall view, and notifies the group
        /// listeners.
        /// </summary>
        public void actualizeResultWindow()
        {
            if (saver.cellsDetected == true && saver.singleMoleculesDetected == true)
            {
                frame_label.Text = "Frame 1/" + (singleResults_scrollbar.Maximum + 1).ToString();
                fillGridView();
                actualizeResultSingle();
                actualizeResultOverall();
                actualizeGroupWindow();
            }
        }

        /// <summary>
        /// Raises resultsUpdate with a "group" tag and the saver's file name, so listeners can tell
        /// this update from the plain EventArgs.Empty notifications.
        /// </summary>
        private void actualizeGroupWindow()
        {
            resultsUpdate(this, new ResultsUpdateEventArgs("group",saver.filename));
        }

        /// <summary>
        /// Fills the per-frame table of cell averages, the overall charts and the statistics grid.
        /// </summary>
        private void actualizeResultOverall()
        {
            actualizeCellGridView();
            actualizeCharts();
            fillTextboxes();
        }

        /// <summary>
        /// Rebuilds the table of cell averages with one column per cell, one row per frame and a
        /// final bold "Average" row. Columns are created on the first frame only. Each cell value
        /// is the average rounded to 3 places, or 0 when that cell has no molecules in the frame.
        /// For example, 2 cells over 3 frames give 2 columns and 4 rows.
        /// </summary>
        private void actualizeCellGridView()
        {
            this.cell_gridview.Rows.Clear();
            cell_gridview.Columns.Clear();
            if (saver.cells.Count > 0 && saver.singleMoleculesTocells.Count > 0 && saver.singleMoleculesTocells.Count > 0)
            {
                for (int i = 0; i < saver.singleMolecules.Count; i++)
                {
                    if (i == 0)
                    {
                        for (int k = 0; k < saver.cells.Count; k++)
                        {
                            DataGridViewColumn column = new DataGridViewTextBoxColumn();
                            cell_gridview.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            cell_gridview.ColumnHeadersDefaultCellStyle.Font = new Font(Control.DefaultFont, FontStyle.Bold);
                            column.HeaderText = "Cell " + (k + 1).ToString();
                            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                            this.cell_gridview.Columns.Add(column);
                            
                        }

                        this.cell_gridview.Rows.Add();
                        for (int k = 0; k < saver.cells.Count; k++)
                        {
                            List<double> temp_intensities = ResultCalculator.getIntensitiesForCell(saver, i, k);
                            double temp_avg = 0;
                            if (temp_intensities.Count > 0)
                            {
                                temp_avg = Math.Round(temp_intensities.Average(), 3);
                            }

                            this.cell_gridview.Rows[this.cell_gridview.Rows.Count - 1].Cells[k].Value = (temp_avg);
                        }
                    }
                    else
                    {
                        this.cell_gridview.Rows.Add();
                        for (int k = 0; k < saver.cells.Count; k++)
                        {
                            List<double> temp_intensities = ResultCalculator.getIntensitiesForCell(saver, i, k);
                            double temp_avg = 0;
                            if (temp_intensities.Count > 0)
                            {
                                temp_avg = Math.Round(temp_intensities.Average(), 3);
                            }

                            this.cell_gridview.Rows[this.cell_gridview.Rows.Count - 1].Cells[k].Value = (temp_avg);
                        }
                    }

                    this.cell_gridview.Rows[this.cell_gridview.Rows.Count - 1].HeaderCell.Value = "Frame " + (i + 1);
                }

                this.cell_gridview.Rows.Add();
                for (int k = 0; k < saver.cells.Count; k++)
                {
                    // The last row comes from getAverageIntensitiesForCell, not from averaging the
                    // frame rows above.
                    double temp_avg = ResultCalculator.getAverageIntensitiesForCell(saver, k);
                    this.cell_gridview.Rows[this.cell_gridview.Rows.Count - 1].Cells[k].Value = (Math.Round(temp_avg, 3));
                }
                this.cell_gridview.Rows[this.cell_gridview.Rows.Count - 1].HeaderCell.Value = "Average";
                this.cell_gridview.Rows[this.cell_gridview.Rows.Count - 1].HeaderCell.Style.Font = new Font(Control.DefaultFont, FontStyle.Bold);
            }

        }

        /// <summary>
        /// Clears earlier detection results in both savers and detects cells on frame 0 of the
        /// linked white-light image. It then assigns molecules and redraws, sets cellsDetected
        /// before checkResults so the result window passes its guard, and notifies listeners.
        /// </summary>
        private void cellDetection_button_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            dataSaver.resetDetectionResults();
            saver.resetDetectionResults();
            string fname = dataSaver.fileConnections[filename];
            CellDetectionAlgorithms.doCellDetection(dataSaver.getImageWhitelight(fname, 0, saver.crop), fname, saver, dataSaver);
            updateCellDetectionResults();
            saver.cellsDetected = true;
            checkResults();
            resultsUpdate(this, EventArgs.Empty);
            GC.Collect();
            this.Refresh();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Brings every cell-dependent view up to date. The overlay caches are cleared, molecules
        /// are reassigned to cells using the frame size from getSizes, cells are configured, and
        /// updateDetectionBitmaps rebuilds the overlays. The display code below reads
        /// detectedCellsBitmap[...][0], so it depends on that rebuild having run first.
        /// </summary>
        private void updateCellDetectionResults()
        {
            string fname = dataSaver.fileConnections[filename];

            detectedCells_textbox.Text = saver.cells.Count.ToString();

            int[] values = dataSaver.getSizes(saver.filename, saver.startFrame, saver.crop);

            dataSaver.detectedMoleculesBitmap.Clear();
            dataSaver.detectedCellsBitmap.Clear();

            // values[0] and values[1] are the frame sizes from getSizes and are passed through as
            // the two size arguments.
            DetectionAlgorithms.connectSingleMoleculesTocells(saver, values[0], values[1]);

            DetectionAlgorithms.configureCells(saver, dataSaver);
            DetectionAlgorithms.updateDetectionBitmaps(saver, dataSaver, fname);

            // fill cell list
            addCellsToList(saver.cells);

            // The overlay is shown as a clone so the drawing done in add-cell mode never changes
            // the cached bitmap.
            if (showCells_checkbox.Checked == true)
            {
                if (whitelight_picturebox != null)
                {
                    whitelight_picturebox.Image = null;
                }

                whitelight_picturebox.Image = (Image)((Bitmap)dataSaver.detectedCellsBitmap[dataSaver.fileConnections[filename]][0]).Clone();
            }
            else
            {
                whitelight_picturebox.Image = dataSaver.getImageByNameBitmap(dataSaver.fileConnections[filename],
                saver.startFrameWhite, saver.scalingFactor_white, false, saver.crop, saver, 0);
            }

            updateMoleculePicture();

            GC.Collect();
        }

        /// <summary>
        /// Lists cells as "Cell 1".."Cell n" in the same order as saver.cells, so the listbox
        /// indices match the cell indices used by delete_Click.
        /// </summary>
        private void addCellsToList(List<Cell> list)
        {
            cell_listbox.Items.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                cell_listbox.Items.Add("Cell " + (i + 1).ToString());
            }
        }

        /// <summary>
        /// Repaints the molecule overlays from the saver and shows the one for the current
        /// detection frame.
        /// </summary>
        private void updateMoleculePicture()
        {
            dataSaver.refreshingleMoleculeDetectionResults(saver);
            changeDetectionPicturebox(singleMol_scrollbar.Value);
        }

        /// <summary>
        /// Maximum is set to saver.imageCount itself, and the bar is hidden when that equals
        /// minimum. Value must fall inside the new range, or the ScrollBar throws.
        /// </summary>
        public void SetScrollbar(int minimum, int value)
        {
            image_scrollbar.Minimum = minimum;
            image_scrollbar.Maximum = saver.imageCount;
            image_scrollbar.Value = value;
            if (image_scrollbar.Minimum == image_scrollbar.Maximum)
            {
                image_scrollbar.Visible = false;
            }

        }

        /// <summary>
        /// Shows frame index in the raw-data view. With white set, it is taken from the linked
        /// white-light file; otherwise from this file. The scrollbar is moved to match.
        /// </summary>
        public void changePicturebox(int index, bool white)
        {

            Bitmap bitmap = null;
            if (white)
            {
                bitmap = dataSaver.getImageByNameBitmap(dataSaver.fileConnections[filename], saver.startFrame, saver.scalingFactor, true, saver.crop, saver, index);
            }
            else
            {
                bitmap = dataSaver.getImageByNameBitmap(filename, saver.startFrame, saver.scalingFactor,
                                  true, saver.crop, saver, index);
            }
            selectedImageBox.Image = bitmap;
            image_scrollbar.Value = index;
        }

        /// <summary>
        /// Recomputes the whole result window on scroll.
        /// </summary>
        private void distribution_scrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            actualizeResultWindow();
        }

        /// <summary>
        /// Runs the full analysis without user clicks. Both savers and both done flags are reset,
        /// then molecule detection runs. With userFeedback set, the UserFeedback dialog is shown
        /// and the chosen value is written with writeFeedbackToFile. The molecules are then written
        /// to "&lt;saver.filename&gt;_molecules.csv", cells are detected on white-light frame 0,
        /// and the refresh is queued.
        /// </summary>
        public void DoExperiment(bool userFeedback = false)
        {
            dataSaver.resetDetectionResults();
            saver.resetDetectionResults();
            saver.resetMoleculeResults();
            saver.singleMoleculesDetected = false;
            saver.cellsDetected = false;
            if (userFeedback == true)
            {
                // These lists are local and hold one entry each, so only the single feedback value
                // written below is kept.
                List<int> feedback = new List<int>();
                List<int> intensities = new List<int>();

                this.doMoleculDetection();
                UserFeedback ufForm = new UserFeedback(saver, dataSaver, saver.intensityReference, -1);
                ufForm.ShowDialog();
                int result = ufForm.getFeedback();
                KeyValuePair<bool, int> value = new KeyValuePair<bool, int>(false, result);
                feedback.Add(value.Value);
                intensities.Add(saver.intensityReference);
                DetectionAlgorithms.writeFeedbackToFile(saver, dataSaver, feedback[feedback.Count - 1]);
            }
            else
            {
                this.doMoleculDetection();
            }

            string resultFile = saver.filename + "_molecules.csv";
            DetectionAlgorithms.writeResultstoFile(resultFile, saver.singleMolecules, 0, saver);
            saver.singleMoleculesDetected = true;
            string fname = dataSaver.fileConnections[filename];
            CellDetectionAlgorithms.doCellDetection(dataSaver.getImageWhitelight(fname, 0, saver.crop), fname, saver, dataSaver);
            // The queued refresh runs when the UI thread handles its messages. When this method
            // runs on that thread, cellsDetected has already been set below by then, so
            // checkResults passes its guard.
            this.BeginInvoke(new Action(
                () =>
                {
                    updateCellDetectionResults();
                    checkResults();
                }));
            saver.cellsDetected = true;
            // Tells the owning analysis object that the experiment has finished.
            analysisControl.InvokeUpdate();

        }

        /// <summary>
        /// Forces creation of the window handle, which BeginInvoke needs when the control has not
        /// been shown yet.
        /// </summary>
        public void createHandler() {
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
        }

        /// <summary>
        /// Lets other code raise resultsUpdate on this control.
        /// </summary>
        public void sendEvent()
        {
            resultsUpdate(this, EventArgs.Empty);
        }

        /// <summary>
        /// Switches the detection view between the painted overlay and the raw frame.
        /// </summary>
        private void showMolecules_CheckedChanged(object sender, EventArgs e)
        {
            changeDetectionPicturebox(singleMol_scrollbar.Value);
        }

        /// <summary>
        /// Imports a chosen SPE file with ImporterSPE, then asks the saver to refresh its molecule
        /// lists and reloads the molecule grid. The local filename here is the chosen path, not the
        /// control's filename property.
        /// </summary>
        private void doBackgroundRemoval_button_Click(object sender, EventArgs e)
        {

            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string filename = ofd.FileName;
                string nameFile = System.IO.Path.GetFileName(filename);
                string filePath = System.IO.Path.GetDirectoryName(filename) + System.IO.Path.DirectorySeparatorChar;

                ImporterSPE im = new ImporterSPE();
                im.import(filePath, nameFile);

                saver.actualizeSingleMolecules();
                fillListBox(saver.singleMolecules);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Only stores the new threshold and updates its label. It takes effect at the next
        /// molecule detection.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            saver.intensityReference = threshold_trackbar.Value;
            selectedThreshold_label.Text = threshold_trackbar.Value.ToString();
        }

        /// <summary>
        /// Refreshes the frame view only when a row other than the last one is selected.
        /// </summary>
        private void showDetectedMolecules_checkbox_CheckedChanged(object sender, EventArgs e)
        {

            if (result_Gridview.SelectedRows.Count > 0 && result_Gridview.SelectedRows[0].Index != result_Gridview.Rows.Count - 1)
            {
                actualizeResultSingle();
            }
        }

        /// <summary>
        /// Same row rule as above. The label shows 1-based positions, so value 0 with maximum 4
        /// reads "Frame 1/5".
        /// </summary>
        private void singleResults_scrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            if (result_Gridview.SelectedRows.Count > 0 && result_Gridview.SelectedRows[0].Index != result_Gridview.Rows.Count - 1)
            {
                actualizeResultSingle();
                frame_label.Text = "Frame " + (singleResults_scrollbar.Value + 1) + "/" + (singleResults_scrollbar.Maximum + 1);
            }
        }

        /// <summary>
        /// Saves both savers and then this control's own state under fixed names. Loading code must
        /// use the same keys: "coordinate", "filename", "points", "paintBitmap" and "problem".
        /// </summary>
        public void addToDataObject(CompositeData dataObject)
        {
            this.saver.addToDataObject(dataObject);
            this.dataSaver.addToDataObject(dataObject);

            dataObject.addData(new PointData(this.coordinate, "coordinate"));
            dataObject.addData(new StringData(this.filename, "filename"));
            dataObject.addData(new PointListData(this.points, "points"));
            dataObject.addData(new BitmapData(this.paintBitmap, "paintBitmap"));
            dataObject.addData(new BoolData(this.problem, "problem"));
        }


        /// <summary>
        /// Redraws the detection picture with a red plus of 9 pixels (centre and 2 pixels each way)
        /// over every selected molecule. Each row Tag is mapped back to the molecule list of the
        /// frame on singleMol_scrollbar. The base image is a clone of the painted overlay or a
        /// freshly loaded frame, so the cached overlay is not drawn on.
        /// </summary>
        private void molecules_dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            Bitmap bmp = null;
            if (showMolecules.Checked)
            {
                bmp = (Bitmap)dataSaver.paintedDetectionBitmaps[filename][singleMol_scrollbar.Value].Clone();
            }
            else
            {
                bmp = dataSaver.getImageByNameBitmap(filename, saver.startFrame, saver.scalingFactor, false, saver.crop, saver, image_scrollbar.Value);
            }

            List<SingleMolecule> list = saver.singleMolecules[singleMol_scrollbar.Value];
            DataGridViewSelectedRowCollection collection = molecules_dataGridView.SelectedRows;
            if (collection.Count > 0)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i].Tag != null)
                    {
                        Point p = list[(int)collection[i].Tag].coordinate;
                        Color color = Color.Red;

                        if (saver.checkBackground(list[(int)collection[i].Tag], singleMol_scrollbar.Value))
                        {
                            color = Color.Red;
                        }
                        // coordinate.Y is passed as the bitmap x and coordinate.X as the bitmap y,
                        // so molecule coordinates are treated as (row, column) here. setPixel
                        // drops any arm of the cross that falls outside the image.
                        setPixel(bmp, p.Y, p.X, color);
                        setPixel(bmp, p.Y + 1, p.X, color);
                        setPixel(bmp, p.Y + 2, p.X, color);
                        setPixel(bmp, p.Y - 1, p.X, color);
                        setPixel(bmp, p.Y - 2, p.X, color);
                        setPixel(bmp, p.Y, p.X + 1, color);
                        setPixel(bmp, p.Y, p.X + 2, color);
                        setPixel(bmp, p.Y, p.X - 1, color);
                        setPixel(bmp, p.Y, p.X - 2, color);
                    }
                }
            }

            binaryPicturebox.Image = bmp;

            molecules_dataGridView.Invalidate();
        }

        /// <summary>
        /// Shows the selected cell's images unless the last row is selected.
        /// </summary>
        private void result_Gridview_SelectionChanged(object sender, EventArgs e)
        {
            if (result_Gridview.SelectedRows.Count > 0)
            {
                if (result_Gridview.SelectedRows[0].Index != result_Gridview.Rows.Count - 1)
                {
                    actualizePictureBoxesResultSingle(result_Gridview.SelectedRows[0].Index);
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// The Delete key removes every selected molecule from the current frame's list. Each one
        /// is rebuilt from the row's X, Y and intensity text, and List.Remove then matches it
        /// through SingleMolecule's Equals. Cells and overlays are then recomputed and the grid
        /// refilled.
        /// </summary>
        private void molecules_dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            this.UseWaitCursor = true;
            if (e.KeyCode == Keys.Delete)
            {
                DataGridViewSelectedRowCollection collection = molecules_dataGridView.SelectedRows;

                foreach (DataGridViewRow r in collection)
                {
                    SingleMolecule molecule = new SingleMolecule(new Point(int.Parse(r.Cells[1].Value.ToString()),
                                                           int.Parse(r.Cells[2].Value.ToString())), int.Parse(r.Cells[3].Value.ToString()));
                    int frame = singleMol_scrollbar.Value;
                    this.saver.singleMolecules[frame].Remove(molecule);
                }
                updateCellDetectionResults();
                this.fillListBox(saver.singleMolecules);
                this.Invalidate();
            }
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Tracks the cursor and repaints so the eraser circle follows it.
        /// </summary>
        private void binaryPicturebox_MouseMove(object sender, MouseEventArgs e)
        {
         

            local = new Point(e.X, e.Y);
            binaryPicturebox.Invalidate();
        }

        /// <summary>
        /// In remove mode, draws a 20-pixel circle around the cursor on top of the image. This only
        /// paints the control and does not change the bitmap.
        /// </summary>
        private void binaryPicturebox_Paint(object sender, PaintEventArgs e)
        {
          
            if (removeCheckbox.Checked)
            {
                e.Graphics.DrawEllipse(Pens.Red, local.X - 10, local.Y - 10, 20, 20);
                this.Invalidate();
            }
        }

        /// <summary>
        /// In remove mode, builds a blank mask the size of the shown image and paints a filled
        /// 15-pixel red disc at the click point projected into image coordinates.
        /// removeSingleMolecules receives that mask for the current frame, and cells, overlays and
        /// the molecule grid are then refreshed.
        /// </summary>
        private void binaryPicturebox_Click(object sender, EventArgs e)
        {

            if (removeCheckbox.Checked)
            {
                this.UseWaitCursor = true;
                Bitmap bitmap = new Bitmap(binaryPicturebox.Image.Width, binaryPicturebox.Image.Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    int[] xy = ImageOperations.xy_projection(bitmap, local.X, local.Y, binaryPicturebox);
                    g.FillEllipse(Brushes.Red, xy[0] - 10, xy[1] - 10, 15, 15);
                }
                DetectionAlgorithms.removeSingleMolecules(bitmap, saver, singleMol_scrollbar.Value);
                updateCellDetectionResults();
                fillListBox(saver.singleMolecules);
                this.Invalidate();
                this.UseWaitCursor = false;
            }

        }

        /// <summary>
        /// Deletes the cells selected in the listbox, whose indices match saver.cells through
        /// addCellsToList, then reassigns molecules and refreshes the results.
        /// </summary>
        private void delete_Click(object sender, EventArgs e)
        {
            DetectionAlgorithms.deleteCells(saver, cell_listbox.SelectedIndices);
            updateCellDetectionResults();
            actualizeResultWindow();
        }

        /// <summary>
        /// A new ToolTip is attached on each hover to describe the cell image.
        /// </summary>
        private void cell_picturebox_MouseHover(object sender, EventArgs e)
        {
            ToolTip tipl = new ToolTip();
            tipl.SetToolTip(cell_picturebox, "Detected cell on white-light image");
        }

        /// <summary>
        /// A new ToolTip is attached on each hover to describe the molecule image of the selected
        /// cell and frame.
        /// </summary>
        private void molecules_picturebox_MouseHover(object sender, EventArgs e)
        {
            ToolTip tipl = new ToolTip();
            tipl.SetToolTip(molecules_picturebox, "Detected molecules on selected cell within selected frame");
        }
    }
}
