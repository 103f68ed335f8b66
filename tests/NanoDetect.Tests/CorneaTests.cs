/*
 * Runs the cornea cell analysis on honeycomb images drawn in code, so the cell positions are known
 * in advance. drawCells paints dark hexagons on a light field with white margins, and detect runs
 * CellDetection on such an image. The module tests check counts, form and size totals, edge
 * handling, focus finding, and the manual corrections that change a result in place. The window
 * test drives the form through reflection and button clicks and pumps the background worker's
 * completion through QueueContext. It then serialises the project data and opens a new window from
 * the copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using CorneaAnalysisModul;
using CorneaAnalysisModul.CorneaResultUserControls;
using Xunit;

namespace NanoDetect.Tests
{
    /// <summary>
    /// The Cornea module (006) on honeycombs drawn here: dark cells with light borders, the 70x40 ruler margin right and below.
    /// </summary>
    public class CorneaTests
    {
        /// <summary>
        /// W and H bound the honeycomb, R sets the cell size and spacing, and DX = R·√3 ≈ 24.25 is
        /// the horizontal distance between neighbouring centres.
        /// </summary>
        private const int W = 160, H = 120, R = 14;
        private static readonly double DX = R * Math.Sqrt(3);

        #region drawing and helpers

        private static Point cellCenter(int row, int col)
        {
            // Odd rows shift half a spacing right and rows lie 1.5 R = 21 px apart; e.g. (2, 2)
            // lands at (48, 42), (2, 3) at (72, 42), (1, 1) at (36, 21) and (3, 2) at (60, 63).
            return new Point((int)(col * DX + (row % 2 != 0 ? DX / 2 : 0)), (int)(row * 1.5 * R));
        }

        // honeycomb of dark cells (radius 14 px) with 4 px light borders; merged: the cells (2,2) and (2,3) are one
        private static Bitmap drawCells(bool merged = false)
        {
            Bitmap bmp = new Bitmap(W + 70, H + 40);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(new SolidBrush(Color.FromArgb(235, 235, 235)), 0, 0, W, H);
                // Rows and columns start at -1 and run past the edges so that partly visible cells
                // cover the borders of the area too.
                for (int row = -1; row * 1.5 * R < H + R; row++)
                {
                    for (int col = -1; col * DX < W + R; col++)
                    {
                        Point c = cellCenter(row, col);
                        PointF[] pts = new PointF[6];
                        for (int k = 0; k < 6; k++)
                        {
                            double a = Math.PI / 3 * k + Math.PI / 6;
                            // Corners start at 30°, giving pointy-topped hexagons, and use radius
                            // R - 2, which leaves light gaps between neighbours.
                            pts[k] = new PointF((float)(c.X + (R - 2) * Math.Cos(a)), (float)(c.Y + (R - 2) * Math.Sin(a)));
                        }
                        g.FillPolygon(new SolidBrush(Color.FromArgb(60, 60, 60)), pts);
                    }
                }
                if (merged)
                {
                    Point c = cellCenter(2, 2);
                    // The dark 10 x 12 block spans x 55 to 65 and y 36 to 48 over the gap between
                    // (2, 2) and (2, 3), so the two cells form one dark region.
                    g.FillRectangle(new SolidBrush(Color.FromArgb(60, 60, 60)), (int)(c.X + DX / 2) - 5, c.Y - 6, 10, 12);
                }
                // The margins are painted white last, covering cells that reached into them;
                // detect passes the same 70 and 40.
                g.FillRectangle(Brushes.White, W, 0, 70, H + 40);
                g.FillRectangle(Brushes.White, 0, H, W + 70, 40);
            }
            return bmp;
        }

        private static ResultDataSaver detect(Bitmap bmp, List<PointF> focus = null, double threshold = 160)
        {
            // Apart from the image, focus polygon and threshold, every argument is fixed; later
            // assertions read the user, the age "61" and the transplant number "T-7" back from the
            // result.
            return new CellDetection("Jane Doe", focus, bmp, threshold, 20, 1, 5, 1.0, 70, 40, 100, 300, "61", "T-7").getAnalysisResult();
        }

        private static int formSum(ResultDataSaver r)
        {
            // All six form categories, cell-free included; the tests expect the sum to equal the
            // number of selected cells.
            return r.quadrNr + r.pentNr + r.hexNr + r.heptNr + r.otherNr + r.cellfreeNr;
        }

        private static T roundTrip<T>(T obj)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                ser.WriteObject(ms, obj);
                // The stream must be rewound after writing, or ReadObject would start at its end.
                ms.Position = 0;
                return (T)ser.ReadObject(ms);
            }
        }

        private static bool hasColor(Image img, Func<Color, bool> test)
        {
            // Copying into a new Bitmap allows GetPixel on any Image; only even columns and rows
            // are tested, so a mark one pixel wide can be missed.
            Bitmap bmp = new Bitmap(img);
            for (int x = 0; x < bmp.Width; x += 2)
                for (int y = 0; y < bmp.Height; y += 2)
                    if (test(bmp.GetPixel(x, y)))
                        return true;
            return false;
        }

        // the background worker's completion is posted here and run on the test's thread
        private class QueueContext : SynchronizationContext
        {
            private readonly System.Collections.Concurrent.ConcurrentQueue<Action> posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                // Callbacks are only queued here; nothing runs until run() is called on the test's
                // thread.
                posted.Enqueue(() => d(state));
            }

            public void run()
            {
                Action a;
                // The loop also runs callbacks queued while earlier ones execute, until the queue
                // is empty.
                while (posted.TryDequeue(out a))
                    a();
            }
        }

        private static object call(object target, string method, params object[] args)
        {
            // Public and non-public instance methods are both found, so private handlers of the
            // form can be called by name.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static T field<T>(object target, string name)
        {
            // A private field declared on a base class is not found this way, only fields of the
            // object's own type.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static void assertPdf(string path, int minImages)
        {
            // ISO-8859-1 maps every byte to one character, so the binary PDF can be searched as
            // text without losing bytes.
            string text = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF", text);
            Assert.Contains("%%EOF", text);
            // Each embedded picture appears with /Subtype /Image, so the match count gives a lower
            // bound on the images in the report.
            Assert.True(System.Text.RegularExpressions.Regex.Matches(text, "/Subtype\\s*/Image").Count >= minImages);
        }

        #endregion

        #region module classes

        [Fact]
        public void cellDetectionCountsFormsDensityDiametersAndMarksCells()
        {
            Bitmap original = drawCells();
            ResultDataSaver r = detect(original);

            Assert.InRange(r.cellsDetected, 25, 40);
            // Without a focus polygon every detected cell is expected to be selected, and each
            // must fall into exactly one form class and one size class.
            Assert.Equal(r.cellsDetected, r.cellsSelected);
            Assert.Equal(r.cellsSelected, formSum(r));
            Assert.Equal(r.cellsSelected, r._8to12 + r._12to16 + r._16to20 + r._20to24 + r._24to28 + r._bigger28Smaller8);
            Assert.InRange(r.quadrPerc + r.pentPerc + r.hexPerc + r.heptPerc + r.otherPerc + r.cellfreePerc, 99.9, 100.1);
            Assert.EndsWith("cells / 100µm²", r.density);
            Assert.True(double.Parse(r.density.Split(' ')[0]) > 0);
            // The marked image must contain at least one blue, green or red marking pixel.
            Assert.True(hasColor(r.originalDetectionImage, c => c.B > 200 && c.R < 50 || c.G > 100 && c.R < 50 || c.R > 200 && c.G < 50));
            Assert.Equal("Jane Doe", r.user);
            Assert.Equal("61", r.donatorAge);
        }

        [Fact]
        public void cellDetectionLeavesOutCellsCutByTheImageEdges()
        {
            // the honeycomb 1.4 times larger and also under the ruler margin: 12 cells wholly inside, the others cut by the four edges
            Bitmap bmp = new Bitmap(W + 70, H + 40);
            using (Graphics g = Graphics.FromImage(bmp))
                g.DrawImage(drawCells(), 0, 0, (W + 70) * 1.4f, (H + 40) * 1.4f);
            ResultDataSaver r = detect(bmp);
            // A whole scaled cell of radius 12 · 1.4 = 16.8 covers about 2.6 · 16.8² ≈ 730 pixels,
            // well above the 300 required of each detected cell.
            Assert.Equal(12, r.cellsDetected);
            Assert.All(r.idxCellPairs.Values, cell => Assert.True(cell.Count > 300));
        }

        [Fact]
        public void cellDetectionOnAPlainImageFindsNoCellAndStillGivesAResult()
        {
            Bitmap plain = new Bitmap(W + 70, H + 40);
            using (Graphics g = Graphics.FromImage(plain))
                g.Clear(Color.LightGray);
            // A uniform image, here with threshold 100, must give an empty but complete result.
            ResultDataSaver r = detect(plain, null, 100);
            Assert.Equal(0, r.cellsDetected);
            Assert.Empty(r.focused);
        }

        [Fact]
        public void focusIsFoundOnTheSharpPartAndThePolygonLimitsTheDetection()
        {
            Bitmap bmp = drawCells();
            using (Graphics g = Graphics.FromImage(bmp))
                g.FillRectangle(new SolidBrush(Color.FromArgb(150, 150, 150)), 80, 0, 80, H); // right half without contrast
            List<PointF> sharp = new List<PointF>();
            // findFocus fills sharp through its ref parameter and returns an image in which pure
            // red marks are expected.
            Bitmap marked = FocusCalculator.findFocus(bmp, "cells.png", ref sharp, 70, 40);
            Assert.NotEmpty(sharp);
            // Points left of x = 70 lie in the untouched honeycomb and those right of x = 110 in
            // the flat block from x = 80 to 160, so the sharp side must outnumber the flat side
            // more than tenfold.
            Assert.True(sharp.Count(p => p.X < 70) > 10 * sharp.Count(p => p.X > 110));
            Assert.True(hasColor(marked, c => c.R == 255 && c.G == 0 && c.B == 0));

            List<PointF> polygon = new List<PointF> { new PointF(0, 0), new PointF(75, 0), new PointF(75, 75), new PointF(0, 75) };
            List<PointF> normalized = new List<PointF>(polygon);
            // normalized starts as a copy of the polygon; the call is expected to fill it with
            // points inside the 0 to 75 square, so it holds (40, 40) but not (100, 40).
            FocusCalculator.addToFocusedArea(new Bitmap(bmp), bmp, ref polygon, ref normalized);
            Assert.Contains(new PointF(40, 40), normalized);
            Assert.DoesNotContain(new PointF(100, 40), normalized);

            ResultDataSaver r = detect(drawCells(), normalized);
            // The square covers less than half the honeycomb, so at least one and at most half of
            // the detected cells are selected, and only selected cells enter the forms.
            Assert.InRange(r.cellsSelected, 1, r.cellsDetected / 2);
            Assert.Equal(r.cellsSelected, formSum(r));
        }

        [Fact]
        public void manualCorrectionsRemoveSeparateChangeAndAddCells()
        {
            // With merged set, the cells centred at (48, 42) and (72, 42) are joined by the dark
            // bridge from x 55 to 65.
            ResultDataSaver r = detect(drawCells(true));
            Point merged = cellCenter(2, 2);
            // (int)(48 + 12.12) = 60, the middle of the bridge.
            int bridgeX = (int)(merged.X + DX / 2);
            int cells = r.idxCellPairs.Count;

            // separate: a line across the bridge of the merged cell
            Assert.Contains(r.idxCellPairs.Values, v => v.Contains(new Point(merged.X, merged.Y)) && v.Contains(cellCenter(2, 3)));
            // The cut from (58, 30) to (62, 54) crosses the bridge, which spans y 36 to 48; the
            // two centres must then belong to different cells, and the cell count grows by one.
            CellSeparator.seperateCells(r, new Point(bridgeX - 2, merged.Y - 12), new Point(bridgeX + 2, merged.Y + 12), 1.0, 1, 5, 20);
            Assert.Equal(cells + 1, r.idxCellPairs.Count);
            Assert.DoesNotContain(r.idxCellPairs.Values, v => v.Contains(new Point(merged.X, merged.Y)) && v.Contains(cellCenter(2, 3)));
            cells = r.idxCellPairs.Count;

            // remove: a click into a cell
            int forms = formSum(r);
            // A click at (36, 21) inside cell (1, 1) must remove that cell and take it out of its
            // form count.
            CellRemover.unmarkCell(r, cellCenter(1, 1));
            Assert.Equal(cells - 1, r.idxCellPairs.Count);
            Assert.Equal(forms - 1, formSum(r));
            Assert.DoesNotContain(r.idxCellPairs.Values, v => v.Contains(cellCenter(1, 1)));

            // change form: the cell at (3,2) becomes "other"
            int other = r.otherNr;
            // The form total stays at forms - 1 while the other count rises, so the cell must
            // leave its former form when it joins the other one.
            CellFormChanger.changeCellForm(r, cellCenter(3, 2), r.otherColor);
            Assert.Equal(other + 1, r.otherNr);
            Assert.Equal(forms - 1, formSum(r));

            // add: a quadrangle drawn where the removed cell was
            Point c = cellCenter(1, 1);
            // A 12 x 12 square around (36, 21), where the removed cell was, with corners (30, 15),
            // (42, 15), (42, 27) and (30, 27).
            List<Point> corners = new List<Point> { new Point(c.X - 6, c.Y - 6), new Point(c.X + 6, c.Y - 6), new Point(c.X + 6, c.Y + 6), new Point(c.X - 6, c.Y + 6) };
            int quadr = r.quadrNr;
            CellAdding.addCell(r, corners, corners[0], corners[3]);
            Assert.Equal(quadr + 1, r.quadrNr);
            Assert.Contains(r.idxCellPairs.Values, v => v.Contains(c));
            // Among the points shifted by (3, 3) from each corner, the centre and the pixel right
            // of it, at least one must carry the quadrangle colour in the marked image.
            Assert.Contains(corners.Select(p => new Point(p.X + 3, p.Y + 3)).Concat(new[] { c, new Point(c.X + 1, c.Y) }),
                p => r.originalDetectionImage.GetPixel(p.X, p.Y).ToArgb() == r.quadrangualColor.ToArgb());
        }

        #endregion

        #region the window

        [Fact]
        public void windowRunsEveryJobOnADrawnImageAndReopensFromItsProject()
        {
            CorneaAnalysis form = new CorneaAnalysis();
            form.Show();
            // Private controls are read through field; the form's data object is shared by all
            // steps below and is checked after each action.
            myImageLoader loader = field<myImageLoader>(form, "imageLoader");
            DataSaver data = (DataSaver)form.getDataSaver();

            // Each line holds semicolon-separated fields; two lines give two entries, and choosing
            // the first must set the user to its first two fields joined by a space.
            form.setUsers("Jane; Doe; jane@example.org; true\nJohn; Roe; john@example.org; false");
            ComboBox users = field<ComboBox>(form, "userComboBox");
            Assert.Equal(2, users.Items.Count);
            users.SelectedIndex = 0;
            Assert.Equal("Jane Doe", data.user);

            // add a drawn image (what "Add Image" does after its file dialog) and a second one to delete
            call(loader, "addImage", "cells.png", drawCells());
            call(loader, "addImage", "other.png", drawCells());
            TreeNode donor = loader.getPatientNodes()[0];
            Assert.Equal(2, donor.Nodes["Images"].Nodes.Count);
            // The node is selected before deleting; deleteImage must then remove it from the
            // donor's Images node and from the name lookup.
            loader.setSelectedNode(loader.getNodeByName("other.png"));
            call(loader, "deleteImage", "other.png");
            Assert.Single(donor.Nodes["Images"].Nodes);
            Assert.Null(loader.getNodeByName("other.png"));
            loader.setSelectedNode(loader.getNodeByName("cells.png"));

            // donor info
            form.showPatientInfo(donor);
            PatientInfo info = data.patientInfo[donor.Name];
            // Typing into the donor form is expected to update the tree node text and the stored
            // age at once, without a save step.
            field<TextBox>(info, "nameTextBox").Text = "Donor A";
            field<TextBox>(info, "ageTextBox").Text = "61";
            Assert.Equal("Donor A", donor.Text);
            Assert.Equal("61", data.patientData[donor.Name].age);
            loader.setSelectedNode(loader.getNodeByName("cells.png"));

            // focus: found automatically on the image
            field<ToolStripButton>(form, "findFocusButton").PerformClick();
            // More than 1000 focused points are expected on the honeycomb, stored under the
            // image's file name.
            Assert.True(data.focusedArea["cells.png"].Count > 1000);
            Assert.True(data.focusedImages.ContainsKey("cells.png"));

            // cell detection with the parameters of the window (background worker)
            field<NumericUpDown>(form, "generationsNumeric").Value = 20;
            field<NumericUpDown>(form, "childrenNumeric").Value = 5;
            field<TextBox>(form, "transplantTextBox").Text = "T-7";
            QueueContext context = new QueueContext();
            // The context must be installed before the click, because a background worker captures
            // the current context when it starts and posts its completion there.
            SynchronizationContext.SetSynchronizationContext(context);
            field<ToolStripButton>(form, "runButton").PerformClick();
            // Polls for up to 60 seconds, running queued completions every 20 ms, until a result
            // arrives.
            DateTime until = DateTime.Now.AddSeconds(60);
            while (data.results.Count == 0 && DateTime.Now < until)
            {
                context.run();
                Thread.Sleep(20);
            }
            Assert.Single(data.results);
            string processed = data.results.Keys.First();
            ResultDataSaver result = data.results[processed];
            // The result is keyed by the image name with _Processed before the extension; a tab of
            // that name and three charts are expected.
            Assert.Equal("cells_Processed.png", processed);
            Assert.Equal("T-7", result.transplantNr);
            Assert.InRange(result.cellsDetected, 20, 40);
            Assert.Equal(3, result.charts.Count);
            Assert.Contains("cells.png", loader.getImageSaver().analysedImages);
            Assert.NotNull(loader.getNodeByName(processed));
            TabControl tabs = field<TabControl>(form, "tabControl");
            Assert.Equal(processed, tabs.SelectedTab.Name);

            // manual correction on the processed image: remove the clicked cell
            loader.setSelectedNode(loader.getNodeByName(processed));
            field<ToolStripButton>(form, "removeButton").PerformClick();
            int cells = result.idxCellPairs.Count;
            Point c = cellCenter(2, 2);
            // The handler is invoked directly with a null sender and a left click at the centre
            // (48, 42) of cell (2, 2); both the cell table and cellsDetected must drop by one.
            call(form, "pictureBox_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, c.X, c.Y, 0));
            Assert.Equal(cells - 1, result.idxCellPairs.Count);
            Assert.Equal(cells - 1, result.cellsDetected);

            // fit to window and zoom
            PictureBox box = field<PictureBox>(form, "pictureBox");
            // Zooming in must widen the picture box, and fitting must make it no wider than its
            // container.
            int width = box.Width;
            field<ToolStripButton>(form, "zoomInButton").PerformClick();
            Assert.True(box.Width > width);
            field<ToolStripButton>(form, "fitButton").PerformClick();
            Assert.True(box.Width <= box.Parent.Width);

            // donor statistics
            loader.setSelectedNode(donor);
            field<ToolStripButton>(form, "statisticsButton").PerformClick();
            // Statistics are stored per donor under "Statistics" plus the node name; with one
            // result, the average equals that result's count, which already reflects the removed
            // cell.
            StatisticDataSaver statistic = data.patientStatistics[donor.Name]["Statistics" + donor.Name];
            Assert.Equal("1", statistic.evalutatedResults);
            Assert.Equal(result.cellsDetected.ToString(), statistic.avgCellsDetected);
            Assert.Equal(new[] { "Statistics" + donor.Name }, form.getStatisticsName(donor));

            // PDF report
            string pdf = Path.Combine(Path.GetTempPath(), "cornea-window-" + Guid.NewGuid() + ".pdf");
            // The GUID keeps the report file name unique; the report must be a PDF with at least
            // nine images.
            call(form, "createReport", pdf);
            assertPdf(pdf, 9);
            File.Delete(pdf);

            // the project: saved and reopened
            DataSaver saved = roundTrip(data);
            form.Close();
            // The window is rebuilt from the serialised copy; the donor name, processed node,
            // statistics node, result tab and age must all reappear.
            CorneaAnalysis reopened = new CorneaAnalysis(saved);
            reopened.Show();
            myImageLoader loader2 = field<myImageLoader>(reopened, "imageLoader");
            TreeNode donor2 = loader2.getPatientNodes()[0];
            Assert.Equal("Donor A", donor2.Text);
            Assert.NotNull(loader2.getNodeByName(processed));
            Assert.True(donor2.Nodes.ContainsKey("Statistics" + donor2.Name));
            Assert.True(field<TabControl>(reopened, "tabControl").TabPages.ContainsKey(processed));
            Assert.Equal("61", ((DataSaver)reopened.getDataSaver()).patientData[donor2.Name].age);
            reopened.Close();
        }

        #endregion
    }
}
