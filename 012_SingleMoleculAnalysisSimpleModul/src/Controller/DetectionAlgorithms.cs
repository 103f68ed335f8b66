/*
 * Runs one analysis pass and handles the bookkeeping around it. performAnalysis links an image
 * file with its white-light partner and runs cell and molecule detection. It then assigns each
 * frame's molecules to cell polygons, prepares the cells, paints result bitmaps and packs the
 * figures into a CompositeData tree. Cell membership is tested by drawing polygons into
 * black/white masks with GDI+ and looking up each molecule with X as the first array index and Y
 * as the second, which is why the SetPixel and GetPixel calls here pass (Y, X). A separate
 * region-growing path floods connected areas of an inverted picture and reports the brightest
 * pixel inside each large enough bounding box. The remaining methods write results as delimited
 * text, group saved results by group name and append to a feedback file.
 */
using Bioinformatics;
using Calculator;
using Image_Importer;
using SingleMoleculAnalysisSimpleModul.Algorithms;
using SingleMoleculeAnalysisSimpleModul;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Every member is static and the class has no fields; all state lives in the ResultDataSaver
    /// and ImageDataSaver objects that callers pass in and that these methods change.
    /// </summary>
    public class DetectionAlgorithms
    {
        /// <summary>
        /// Fills saver.singleMoleculesTocells with, for each frame, a map from every cell to the
        /// molecules inside its polygon, and sets each cell's area on the way. width and height
        /// size the masks, and every molecule coordinate must fall inside them, or the mask lookup
        /// throws IndexOutOfRangeException. With no molecules, no areas are set, the mapping
        /// becomes an empty list and backgroundMolecules keeps its old value.
        /// </summary>
        public static void connectSingleMoleculesTocells(ResultDataSaver saver, int width, int height)
        {
            // Outer index is the frame and the inner key is the cell. The loops run cell by cell,
            // so a frame's dictionary is created when the first cell reaches it, and later cells
            // add their entries to that existing dictionary.
            List<Dictionary<Cell, List<SingleMolecule>>> moleculesToCells = new List<Dictionary<Cell, List<SingleMolecule>>>();
            List<HashSet<SingleMolecule>> background = new List<HashSet<SingleMolecule>>();
            saver.estimatedBackground.Clear();
            if (saver.singleMolecules.Count > 0)
            {
                for (int i = 0; i < saver.cells.Count; i++)
                {
                    double[][] mask = generateCellMask(width, height, saver.cells[i].points.ToArray());
                    // If the mask holds only 0 and 255, dividing the sum by 255 gives the number
                    // of filled pixels. For example, a polygon covering 200 pixels sums to 51000,
                    // so its area is 200.
                    saver.cells[i].area = Operations_2D.sum(mask) / 255.0;
                    for (int j = 0; j < saver.singleMolecules.Count; j++)
                    {
                        // Only true while the first cell is processed; the list then grows to one
                        // dictionary per frame.
                        if (moleculesToCells.Count < j + 1)
                        {
                            moleculesToCells.Add(new Dictionary<Cell, List<SingleMolecule>>());
                        }
                        // Dictionary.Add throws ArgumentException if the same Cell object appears
                        // twice in saver.cells, so each cell must be listed only once.
                        moleculesToCells[j].Add(saver.cells[i], new List<SingleMolecule>());
                        List<SingleMolecule> tmpList = saver.singleMolecules[j];
                        for (int k = 0; k < tmpList.Count; k++)
                        {
                            // A molecule counts as inside only where the mask is exactly 255. The
                            // coordinate's X is the first index, matching the (Y, X) order used
                            // with SetPixel further down.
                            if (mask[tmpList[k].coordinate.X][tmpList[k].coordinate.Y]  == 255)
                            {
                                moleculesToCells[j][saver.cells[i]].Add(tmpList[k]);
                            }
                        }
                    }
                }
                // Runs after every cell has been handled; the background test uses one combined
                // mask of all cells rather than the per-cell masks above.
                saver.backgroundMolecules = calculateEstimatedBackground(saver, width, height);
            }
            // Assigned even when there are no molecules, so an earlier assignment is replaced
            // rather than kept.
            saver.singleMoleculesTocells = moleculesToCells;
            
        }
        /// <summary>
        /// Returns a width-by-height intensity array in which the polygon's pixels are white and
        /// everything else is black. A fresh bitmap is drawn for every cell, so building the map
        /// costs one full-image fill and conversion per cell.
        /// </summary>
        private static double[][] generateCellMask(int width, int height, Point[] points)
        {
            Bitmap bitmap = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.FillRectangle(Brushes.Black, new Rectangle(0, 0, width, height));
            graphics.FillPolygon(Brushes.White, points);
            graphics.Dispose();


            return ImageOperations.convertToIntensity(bitmap, null);
        }
        /// <summary>
        /// Treats molecules lying outside every cell polygon as background. It collects them per
        /// frame and writes their mean intensity into saver.estimatedBackground, with 0.0 for a set
        /// that holds no molecules. With no molecules or no cells, only the single initial empty
        /// set exists, so estimatedBackground ends up as one 0.0 entry.
        /// </summary>
        private static List<HashSet<SingleMolecule>> calculateEstimatedBackground(ResultDataSaver saver, int width, int height)
        {
            List<HashSet<SingleMolecule>> backgroundMolecules = new List<HashSet<SingleMolecule>>();
            backgroundMolecules.Add(new HashSet<SingleMolecule>());
            saver.estimatedBackground.Clear();

            if (saver.singleMolecules.Count > 0 && saver.cells.Count > 0)
            {
                // All cell polygons are drawn into one mask, so the outside test needs a single
                // lookup, and overlapping cells do not matter.
                double[][] cell_mask = generateCellsMask(width, height, saver.cells);
                for (int i = 0; i < saver.singleMolecules.Count; i++)
                {
                    List<SingleMolecule> tmpList = saver.singleMolecules[i];
                    backgroundMolecules.Add(new HashSet<SingleMolecule>());
                    for (int j = 0; j < tmpList.Count; j++)
                    {
                        // Any value other than 255 counts as outside all polygons. Molecules of
                        // frame i are collected in set i.
                        if (cell_mask[tmpList[j].coordinate.X][tmpList[j].coordinate.Y] != 255)
                        {
                            backgroundMolecules[i].Add(tmpList[j]);
                        }
                    }
                }
            }

            // Replaced with a fresh list holding one entry per set. For example, a set with
            // intensities 100, 120 and 140 yields 120.
            saver.estimatedBackground = new List<double>();
            for (int i = 0; i < backgroundMolecules.Count; i++)
            {
                if (backgroundMolecules[i].Count > 0)
                {
                    saver.estimatedBackground.Add(calculateAverage(backgroundMolecules[i]));

                }
                else
                {
                    saver.estimatedBackground.Add(0.0);
                }

            }

            return backgroundMolecules;
        }
        private static double[][] generateCellsMask(int width, int height, List<Cell> cells)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.FillRectangle(Brushes.Black, new Rectangle(0, 0, width, height));
                for (int i = 0; i < cells.Count; i++)
                {
                    graphics.FillPolygon(Brushes.White, cells[i].points.ToArray());
                }
            }
            return ImageOperations.convertToIntensity(bitmap, null);


        }
        /// <summary>
        /// Mean intensity of the set. ElementAt on a HashSet enumerates from the start on every
        /// call, so the loop is quadratic in the set size; the order does not affect the sum. An
        /// empty set would give 0/0, which is NaN, but the caller only passes non-empty sets.
        /// </summary>
        private static double calculateAverage(HashSet<SingleMolecule> molecules)
        {
            double result = 0.0;
            for (int i = 0; i < molecules.Count; i++)
            {
                result += molecules.ElementAt(i).intensity;
            }
            return result / molecules.Count;
        }


        /// <summary>
        /// Finds peak positions in a picture. The picture is inverted, connected regions are
        /// flooded one seed at a time, and each region's bounding box is reduced to the position of
        /// its maximum in originalData. counter is returned unchanged alongside the result. A null
        /// picture yields an empty array.
        /// </summary>
        public static KeyValuePair<int, Point[]> doRegionGrowing(double[][] picture, int counter, double[][] originalData, int scale)
        {
            List<Point[]> regions = new List<Point[]>();
            if (picture != null)
            {
                // The growing step overwrites flooded pixels with 255, so they stop qualifying as
                // seeds or region members. The loop ends when getMinAntigen reports no further
                // seed.
                picture = Operations_2D.invertPicture(picture);
                int coordinate_x = 0;
                int coordinate_y = 0;
                bool minP = Operations_2D.getMinAntigen(picture, ref coordinate_x, ref coordinate_y);
                while (minP)
                {
                    Point[] points = doRegionGrowing(ref picture, coordinate_x, coordinate_y);
                    regions.Add(points);
                    minP = Operations_2D.getMinAntigen(picture, ref coordinate_x, ref coordinate_y);


                }
                // originalData, not the inverted picture, is searched for the maximum inside each
                // box.
                return new KeyValuePair<int, Point[]>(counter, calculateExactPositions(regions, originalData, scale));
            }


            return new KeyValuePair<int, Point[]>(counter, new Point[0]);
        }
        /// <summary>
        /// Same flooding as doRegionGrowing, but it returns each peak as a double[] of {row,
        /// column} through calculateExactPositions2 instead of as a Point.
        /// </summary>
        public static KeyValuePair<int, List<double[]>> doRegionGrowing_4(double[][] picture, int counter, double[][] originalData, int scale)
        {
            List<Point[]> regions = new List<Point[]>();
            if (picture != null)
            {
                picture = Operations_2D.invertPicture(picture);
                int coordinate_x = 0;
                int coordinate_y = 0;
                bool minP = Operations_2D.getMinAntigen(picture, ref coordinate_x, ref coordinate_y);
                while (minP)
                {
                    Point[] points = doRegionGrowing(ref picture, coordinate_x, coordinate_y);
                    regions.Add(points);
                    minP = Operations_2D.getMinAntigen(picture, ref coordinate_x, ref coordinate_y);


                }
                return new KeyValuePair<int, List<double[]>>(counter, calculateExactPositions2(regions, originalData, scale));
            }


            return new KeyValuePair<int, List<double[]>>(counter, new List<double[]>());
        }

        /// <summary>
        /// Each region is four corners built by the private doRegionGrowing, as (minY,minX),
        /// (maxY,minX), (minY,maxX), (maxY,maxX). A box is reduced to the offset of its maximum
        /// pixel in originalPicture, and that offset is moved back into full-image coordinates.
        /// </summary>
        private static Point[] calculateExactPositions(List<Point[]> regions, double[][] originalPicture, int scaling)
        {
            List<Point> resultPoints = new List<Point>();


            for (int i = 0; i < regions.Count; i++)
            {
                double[][] part = ImageOperations.extractBoundaryBox(originalPicture, regions[i]);

                // Regions whose box cannot be extracted are skipped and produce no point.
                if (part == null) continue;

                // The first difference is minY - maxY and the second is minX - maxX, so the box
                // must span at least three pixels along one axis. For example, minX=5, maxX=6,
                // minY=maxY=10 gives differences 1 and 0, and the region is dropped.
                if (Math.Abs(regions[i][0].X - regions[i][1].X) > 1 || Math.Abs(regions[i][1].Y - regions[i][2].Y) > 1)
                {
                    int x = 0; int y = 0;
                    Operations_2D.getMax(part, ref x, ref y);

                    // The result is (x + minX, y + minY), where (x, y) is the offset getMax found
                    // in the cut-out part.
                    resultPoints.Add(new Point(x + regions[i][0].Y, y + regions[i][0].X));
                }


            }

            return resultPoints.ToArray();
        }

        /// <summary>
        /// Same filtering and offsets as calculateExactPositions, returned as {r + minX, c + minY}
        /// doubles. Regions that are dropped or have a null part leave no entry, so result indices
        /// do not line up with region indices.
        /// </summary>
        public static List<double[]> calculateExactPositions2(List<Point[]> regions, double[][] originalPicture, int scaling)
        {
            List<double[]> resultPoints = new List<double[]>();

            for (int i = 0; i < regions.Count; i++)
            {
                double[][] part = ImageOperations.extractBoundaryBox(originalPicture, regions[i]);
                if (part == null) continue;

                if (Math.Abs(regions[i][0].X - regions[i][1].X) > 1 || Math.Abs(regions[i][1].Y - regions[i][2].Y) > 1)
                {
                    int r = 0; int c = 0;
                    Operations_2D.getMax(part, ref r, ref c);
                    double[] d = new double[] { r + regions[i][0].Y, c + regions[i][0].X };
                    resultPoints.Add(d);
                }
            }
            return resultPoints;
        }
        #region neighbours
        /// <summary>
        /// Sums the pixel and its four edge neighbours, a five-pixel cross; pixels off the picture
        /// contribute 0.
        /// </summary>
        public static double calculateSum_neighour1(double[][] originalPicture, int x, int y)
        {
            double sum = 0.0;
            sum += getIntensity(originalPicture, x, y);
            sum += getIntensity(originalPicture, x - 1, y);
            sum += getIntensity(originalPicture, x + 1, y);
            sum += getIntensity(originalPicture, x, y - 1);
            sum += getIntensity(originalPicture, x, y + 1);

            return sum;
        }

        /// <summary>
        /// Returns 0.0 for any coordinate outside the array, so sums near the border simply cover
        /// fewer pixels. The column bound is taken from row 0, so the array must be rectangular.
        /// </summary>
        public static double getIntensity(double[][] originalPicture, int x, int y)
        {
            if (x < originalPicture.GetLength(0) && y < originalPicture[0].GetLength(0) && x > -1 && y > -1)
                return originalPicture[x][y];
            return 0.0;

        }

        /// <summary>
        /// Sums the 3×3 block centred on (x, y), nine pixels, with off-picture pixels counted as 0.
        /// </summary>
        public static double calculateSum_neighour_3(double[][] originalPicture, int x, int y)
        {
            double sum = 0.0;
            sum += getIntensity(originalPicture, x, y);
            sum += getIntensity(originalPicture, x, y - 1);
            sum += getIntensity(originalPicture, x, y + 1);

            sum += getIntensity(originalPicture, x - 1, y);
            sum += getIntensity(originalPicture, x - 1, y - 1);
            sum += getIntensity(originalPicture, x - 1, y + 1);

            sum += getIntensity(originalPicture, x + 1, y);
            sum += getIntensity(originalPicture, x + 1, y - 1);
            sum += getIntensity(originalPicture, x + 1, y + 1);

            return sum;
        }

        /// <summary>
        /// Sums the 5×5 block from x-2 to x+2 and y-2 to y+2, 25 pixels. At the corner (0,0), only
        /// the 3×3 part inside the picture adds anything.
        /// </summary>
        public static double calculateSum_neighour_5(double[][] originalPicture, int x, int y)
        {
            double sum = 0.0;

            for (int i = x - 2; i < x + 3; i++)
            {
                for (int j = y - 2; j < y + 3; j++)
                {
                    sum += getIntensity(originalPicture, i, j);
                }
            }
            return sum;
        }

        /// <summary>
        /// Sums the 7×7 block, 49 pixels, from x-3 to x+3 and y-3 to y+3, with off-picture pixels
        /// counted as 0.
        /// </summary>
        public static double calculateSum_neighour_7(double[][] originalPicture, int x, int y)
        {
            double sum = 0.0;

            for (int i = x - 3; i < x + 4; i++)
            {
                for (int j = y - 3; j < y + 4; j++)
                {
                    sum += getIntensity(originalPicture, i, j);
                }
            }
            return sum;
        }
        #endregion

        /// <summary>
        /// Depth-first flood fill from the seed over eight-connected pixels that checkPoint
        /// accepts. It changes the caller's picture by setting every visited pixel to 255. It
        /// returns the region's bounding box as four corner points, with Y stored in Point.X and X
        /// in Point.Y.
        /// </summary>
        private static Point[] doRegionGrowing(ref double[][] picture, int coordinate_x, int coordinate_y)
        {
            // One visited flag per pixel, sized from row 0's length, so the picture must be
            // rectangular.
            bool[][] checkList = new bool[picture.GetLength(0)][];
            for (int i = 0; i < picture.GetLength(0); i++)
            {
                checkList[i] = new bool[picture[0].Length];
            }

            List<Point> result = new List<Point>();
            int minX = picture.GetLength(0);
            int maxX = 0;
            int minY = picture[0].GetLength(0);
            int maxY = 0;


            List<Point> searchList = new List<Point>();
            searchList.Add(new Point(coordinate_x, coordinate_y));
            while (searchList.Count > 0)
            {
                // Taking and removing the last element makes searchList a stack, so each pop is
                // O(1) and the fill goes depth first.
                Point p = searchList.Last();

                if (minX > p.X) minX = p.X;
                if (maxX < p.X) maxX = p.X;
                if (minY > p.Y) minY = p.Y;
                if (maxY < p.Y) maxY = p.Y;
                searchList.RemoveAt(searchList.Count - 1);
                // Marked when popped, not when pushed, so a pixel can sit in the stack more than
                // once. Popping it again only repeats the bounding-box update and the neighbour
                // scan.
                checkList[p.X][p.Y] = true;
                // Overwriting with 255 takes the pixel out of both checkPoint's "<= 0" test and,
                // given the outer loop's exit, the seed search, which is what lets the outer loop
                // run out of seeds.
                picture[p.X][p.Y] = 255;
                checkNeighbours(p.X, p.Y, picture, ref searchList, checkList);


            }
            // The corner order is fixed, and calculateExactPositions and calculateExactPositions2
            // depend on it: [0] and [1] share minX, and [1] and [2] differ in both coordinates.
            result.Add(new Point(minY, minX));
            result.Add(new Point(maxY, minX));
            result.Add(new Point(minY, maxX));
            result.Add(new Point(maxY, maxX));
            searchList.Clear();
            return result.ToArray();
        }

        /// <summary>
        /// Pushes all eight neighbours, edges and diagonals, that checkPoint accepts, so diagonally
        /// touching pixels join the same region.
        /// </summary>
        private static void checkNeighbours(int X, int Y, double[][] picture, ref List<Point> points, bool[][] checkList)
        {
            checkPoint(X + 1, Y, ref points, picture, checkList);
            checkPoint(X - 1, Y, ref points, picture, checkList);
            checkPoint(X, Y + 1, ref points, picture, checkList);
            checkPoint(X, Y - 1, ref points, picture, checkList);
            checkPoint(X + 1, Y - 1, ref points, picture, checkList);
            checkPoint(X + 1, Y + 1, ref points, picture, checkList);
            checkPoint(X - 1, Y + 1, ref points, picture, checkList);
            checkPoint(X - 1, Y - 1, ref points, picture, checkList);
        }

        /// <summary>
        /// Accepts a neighbour only if it lies inside the picture, has not been visited and holds a
        /// value at or below zero other than 127.99999999999999. The seed itself is never run
        /// through this test.
        /// </summary>
        public static void checkPoint(int x, int y, ref List<Point> points, double[][] picture, bool[][] check)
        {
            if (x < picture.GetLength(0) && y < picture[0].GetLength(0) && y > -1 && x > -1 && !check[x][y] && picture[x][y] != 127.99999999999999 && picture[x][y] <= 0)
            {
                points.Add(new Point(x, y));
            }
        }



        /// <summary>
        /// Writes one comma-separated line per molecule: frame number (resultSaver.startFrame plus
        /// the list index), 1-based molecule number within the frame, X, Y and intensity, with a
        /// trailing comma. For example, with startFrame 3, the second molecule of list 0 gives
        /// "3,2,X,Y,intensity,". An existing file is overwritten.
        /// </summary>
        public static void writeResultstoFile(string file, List<List<SingleMolecule>> dictionary, int value, ResultDataSaver resultSaver)
        {
            StringBuilder tmp = new StringBuilder();
            for (int i = 0; i < dictionary.Count; i++)
            {
                List<SingleMolecule> singleMolecules = dictionary[i];
                for (int j = 0; j < singleMolecules.Count; j++)
                {
                    tmp.Append((resultSaver.startFrame + i).ToString() + ",");
                    tmp.Append((j + 1).ToString() + ",");
                    tmp.Append(singleMolecules[j].coordinate.X.ToString() + ",");
                    tmp.Append(singleMolecules[j].coordinate.Y.ToString() + ",");
                    tmp.Append(singleMolecules[j].intensity.ToString() + ",\n");
                }
            }

            System.IO.File.WriteAllText(file, tmp.ToString());
        }

        /// <summary>
        /// Draws the image at the given scaling and marks each point red with SetPixel(Y, X). Every
        /// point must fall inside the returned bitmap or SetPixel throws.
        /// </summary>
        public static Bitmap paintSingleMolecules_points(Point[] tmpResult, MyImage myImage, int scaling)
        {
            Bitmap bitmap = ImageOperations.createGeneralBitmap_scaling(myImage.data, scaling, false);

            for (int i = 0; i < tmpResult.Length; i++)
            {
                bitmap.SetPixel(tmpResult[i].Y, tmpResult[i].X, Color.Red);
            }

            return bitmap;
        }

        /// <summary>
        /// Draws each cell's outline and a "Cell n" label on bitmap in a colour picked at random
        /// per cell. It then colours that cell's molecules from frame index in bitmap2 with the
        /// same colour, so label and molecules can be matched by eye.
        /// </summary>
        public static Bitmap paintTestBitmap(Bitmap bitmap, ref Bitmap bitmap2, ResultDataSaver saver, int index)
        {
            Random rnd = new Random();
            for (int i = 0; i < saver.cells.Count; i++)
            {
                // Random.Next's upper bound is exclusive, so each channel ranges from 0 to 254. A
                // new Random is made on each call, so colours differ between calls.
                Color color = Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255));
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    if (saver.cells[i].points.Count > 0)
                    {
                        using (Pen pen = new Pen(new SolidBrush(color)))
                        {
                            graphics.DrawPolygon(pen, saver.cells[i].points.ToArray());
                        }
                    }


                    // A 40×40 box placed 10 pixels up and left of the centre, with center.Y as the
                    // horizontal coordinate.
                    RectangleF rect = new RectangleF(saver.cells[i].center.Y - 10, saver.cells[i].center.X - 10, 40, 40);

                    // A centre of (0,0) is taken as unset, and the label then goes near the middle
                    // of the bounding box.
                    if (saver.cells[i].center.X == 0 && saver.cells[i].center.Y == 0)
                    {
                        rect = new RectangleF(saver.cells[i].boundingBox[0].X + (saver.cells[i].boundingBox[1].X - saver.cells[i].boundingBox[0].X) / 2 - 10,
                        saver.cells[i].boundingBox[1].Y + (saver.cells[i].boundingBox[2].Y - saver.cells[i].boundingBox[1].Y) / 2 - 10,
                        40, 40);

                    }

                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    graphics.DrawString("Cell " + (i + 1).ToString(), new Font("Tahoma", 8), new SolidBrush(color), rect);
                    graphics.Flush();
                }
                {
                    // Requires that singleMoleculesTocells has an entry for frame index and that
                    // the frame's dictionary holds saver.cells[i]; otherwise the indexer throws.
                    if (saver.singleMoleculesTocells.Count > 0 && saver.singleMoleculesTocells.Count > 0)
                    {
                        List<SingleMolecule> singlesTocell = saver.singleMoleculesTocells[index][saver.cells[i]];

                        for (int j = 0; j < singlesTocell.Count; j++)
                        {
                            bitmap2.SetPixel(singlesTocell[j].coordinate.Y, singlesTocell[j].coordinate.X, color);

                        }
                    }
                }
            }

            return bitmap;
        }

        /// <summary>
        /// Removes every cell whose filled polygon covers the point, which can be several when
        /// cells overlap. Each cell gets its own mask bitmap.
        /// </summary>
        public static void searchCell(Point point, ResultDataSaver resultSaver, int width, int height)
        {
            List<int> cellIndicees = new List<int>();

            for (int i = 0; i < resultSaver.cells.Count; i++)
            {
                Bitmap bitmap = new Bitmap(width, height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.FillRectangle(Brushes.Black, new Rectangle(0, 0, width, height));
                    graphics.FillPolygon(Brushes.White, resultSaver.cells[i].points.ToArray());

                    double[][] intensities = ImageOperations.convertToIntensity(bitmap, null);

                    // point.Y is the first index and point.X the second, so the point must lie
                    // within height and width.
                    if (intensities[point.Y][point.X] == 255)
                    {
                        cellIndicees.Add(i);
                    }
                }
                bitmap.Dispose();
            }
            // The indices are collected in ascending order already. Removing from the highest
            // index down keeps the smaller indices pointing at the right cells.
            cellIndicees.Sort();

            for (int i = cellIndicees.Count - 1; i >= 0; i--)
            {
                resultSaver.cells.RemoveAt(cellIndicees[i]);
            }
        }
        /// <summary>
        /// Linear scan with exact double equality, so values that differ only by rounding do not
        /// match.
        /// </summary>
        public static bool containsXValue(DataPointCollection points, double key)
        {
            for (int i = 0; i < points.Count; i++)
            {
                if (points.ElementAt(i).XValue == key)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Weighted brightness, where the weights sum to 1.0. White (255,255,255) gives 255 and
        /// black gives 0. Pure red gives sqrt(65025 × 0.241), about 125.18, truncated to 125.
        /// </summary>
        public static int PerceivedBrightness(Color c)
        {
            return (int)Math.Sqrt(
               c.R * c.R * .241 +
               c.G * c.G * .691 +
               c.B * c.B * .068);
        }
        
        /// <summary>
        /// The frame range is applied only when both begin and end differ from -1; otherwise the
        /// importer's own default range is used.
        /// </summary>
        public static ImageData importImages(string filepath, string filename, int crop, int begin=-1, int end=-1)
        {
            ImporterSPE importer = new ImporterSPE();
            if (begin != -1 && end != -1)
            {
                importer.setStartFrame(begin);
                importer.setEndFrame(end);
            }
            
            ImageData tmpImages = importer.import(filepath, filename);

            return tmpImages;
        }

        /// <summary>
        /// Leaves frames that are already size×size alone and replaces the data array of every
        /// other frame in place.
        /// </summary>
        public static void cropImages(ImageData images, int size)
        {
            for (int i = 0; i < images.data.Count; i++)
            {
                if (images.data[i].data.GetLength(0) != size || images.data[i].data[0].GetLength(0) != size)
                {
                    images.data[i].data = ImageOperations.cropImages(images.data[i].data, size);
                }
            }
        }

        /// <summary>
        /// Mean of the per-frame densities, scaled by 100. With no frames it returns 0.0 instead of
        /// averaging an empty list, which would throw.
        /// </summary>
        public static double getAverageDensity(ResultDataSaver saver)
        {
            List<double> densities = new List<double>();
            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                densities.Add(getDensityFrame(saver, i));
            }
            if (densities.Count > 0)
            {
                return densities.Average() * 100;
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Mean over cells of molecules per unit area in one frame. For example, counts 10, 20 and
        /// 0 over areas 1000, 2000 and 500 give (0.01 + 0.01 + 0) / 3 ≈ 0.0067. With no cells the
        /// result is 0/0, which is NaN, and a zero area makes a term infinite.
        /// </summary>
        public static double getDensityFrame(ResultDataSaver saver, int frame)
        {
            double result = 0.0;
            for (int i = 0; i < saver.cells.Count; i++)
            {
                // Pairs the i-th dictionary entry with cells[i]. This relies on the frame
                // dictionary enumerating cells in the order connectSingleMoleculesTocells inserted
                // them and on saver.cells being unchanged since then.
                int count = saver.singleMoleculesTocells[frame].ElementAt(i).Value.Count;
                result += count / saver.cells[i].area;
            }
            return result / saver.cells.Count;
        }

        /// <summary>
        /// Writes the grid as semicolon-separated text. The header row of column titles is written
        /// only when there is at least one row. With numericGroup set, the first column is replaced
        /// by a number for its value.
        /// </summary>
        public static int writeDataSummaryToFile(string file, DataGridViewRowCollection dataRows, DataGridViewColumnCollection columns, bool numericGroup)
        {
            StringBuilder builder = new StringBuilder();
            if (dataRows.Count > 0)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    builder.Append(columns[i].HeaderText);
                    if (i != columns.Count - 1)
                    {
                        builder.Append(";");
                    }
                }
                builder.Append(Environment.NewLine);
            }
            Dictionary<string, int> rowhelper = new Dictionary<string, int>();
            int rowCounter = 0;

            for (int i = 0; i < dataRows.Count; i++)
            {
                for (int j = 0; j < dataRows[i].Cells.Count; j++)
                {
                    // Each distinct first-column value gets a number in order of first appearance.
                    // For example, A, B, A becomes 0, 1, 0. A null first cell gets no number.
                    if (j == 0 && dataRows[i].Cells[j].Value != null && !rowhelper.ContainsKey(dataRows[i].Cells[j].Value.ToString()))
                    {
                        rowhelper.Add(dataRows[i].Cells[j].Value.ToString(), rowCounter);
                        rowCounter++;
                    }

                    // Empty cells are written as the number zero, so they can't be told apart from
                    // a real zero.
                    if (dataRows[i].Cells[j].Value == null)
                    {
                        builder.Append(0.0);
                    }
                    else
                    {
                        if (j == 0 && numericGroup)
                        {
                            builder.Append(rowhelper[dataRows[i].Cells[j].Value.ToString()]);
                        }
                        else
                        {
                            builder.Append(dataRows[i].Cells[j].Value.ToString());
                        }
                    }
                    if (j != dataRows[i].Cells.Count - 1)
                    {
                        builder.Append(";");
                    }
                }
                if (i != dataRows.Count - 1)
                {
                    builder.Append(Environment.NewLine);
                }
            }

            // Returns 0 on success and -1 on IOException. Other exceptions from WriteAllText, such
            // as UnauthorizedAccessException, are not caught and reach the caller.
            try
            {
                System.IO.File.WriteAllText(file, builder.ToString());
                return 0;
            }
            catch (System.IO.IOException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Mean, over all frames, of one cell's molecule count divided by its area. Unlike
        /// getAverageDensity, it is not scaled by 100. With no frames the result is NaN, and like
        /// getDensityFrame it relies on dictionary order matching saver.cells.
        /// </summary>
        public static double getAverageDensityCell(ResultDataSaver tmpSaver, int cellIdx)
        {
            double result = 0.0;
            for (int i = 0; i < tmpSaver.singleMolecules.Count; i++)
            {
                int count = tmpSaver.singleMoleculesTocells[i].ElementAt(cellIdx).Value.Count;
                result += count / tmpSaver.cells[cellIdx].area;
            }
            return result / tmpSaver.singleMolecules.Count;
        }

        /// <summary>
        /// Deletes the molecules of one frame whose pixel in mask, read as GetPixel(Y, X), has a
        /// red channel of 255. The mask must cover every molecule coordinate.
        /// </summary>
        public static void removeSingleMolecules(Bitmap mask, ResultDataSaver saver, int frame)
        {
            List<SingleMolecule> remove = new List<SingleMolecule>();
            for (int j = 0; j < saver.singleMolecules[frame].Count; j++)
            {
                if (mask.GetPixel(saver.singleMolecules[frame][j].coordinate.Y, saver.singleMolecules[frame][j].coordinate.X).R == 255)
                {
                    remove.Add(saver.singleMolecules[frame][j]);
                }
            }
            // Removal happens in a second pass because changing the list while the first loop
            // walks it by index would skip elements. List.Remove deletes the first equal entry.
            for (int j = 0; j < remove.Count; j++)
            {
                saver.singleMolecules[frame].Remove(remove[j]);
            }
        }

        /// <summary>
        /// Builds the full frame list once and then runs configureOriginalPart for every cell in
        /// parallel on the thread pool. All tasks share the same images list and the same
        /// saver.cells list.
        /// </summary>
        public static void configureCells(ResultDataSaver saver, ImageDataSaver dataSaver)
        {
            List<Task> tasks = new List<Task>();
            List<double[][]> images = configureImagelist(dataSaver, saver);
            
            for (int i = 0; i < saver.cells.Count; i++)
            {
                // A for loop's variable is shared across iterations, so the lambda needs this
                // per-iteration copy; without it, tasks could read i after it has moved on or
                // reached Count.
                int problemCounter = i;
                Task t = Task.Factory.StartNew(() =>

                   saver.cells[problemCounter].configureOriginalPart(images));
                tasks.Add(t);
            }
            // Blocks until every cell is configured. An exception in any task comes back as an
            // AggregateException here.
            Task.WaitAll(tasks.ToArray());
        }

        /// <summary>
        /// Loads frames 0 to imageCount-1 of the result's file with its start frame and crop, so
        /// the list index equals the frame offset.
        /// </summary>
        public static List<double[][]> configureImagelist(ImageDataSaver dataSaver, ResultDataSaver saver)
        {
            List<double[][]> images = new List<double[][]>();
            for (int i = 0; i < saver.imageCount; i++)
            {
                images.Add(dataSaver.getImage(saver.filename,saver.startFrame, i, saver.crop));
            }
            return images;
        }

        /// <summary>
        /// Walks the selection from its last entry to its first. If the indices are listed in
        /// ascending order, each removal leaves the remaining lower indices valid.
        /// </summary>
        public static void deleteCells(ResultDataSaver saver, ListBox.SelectedIndexCollection selectedIndexCollection)
        {
            for (int i = selectedIndexCollection.Count - 1; i > -1; i--)
            {
                saver.cells.RemoveAt(selectedIndexCollection[i]);
            }
        }

        /// <summary>
        /// For each frame, paints detected molecules into that frame's image and cell outlines onto
        /// a copy of the white-light picture. It appends both to dataSaver's dictionaries under the
        /// white-light name, creating a list on the first add. Existing lists are appended to, not
        /// cleared.
        /// </summary>
        public static void updateDetectionBitmaps(ResultDataSaver saver, ImageDataSaver dataSaver,string whitelightImage)
        {
            Bitmap whitePicture = dataSaver.getImageByNameBitmap(whitelightImage, saver.startFrameWhite, saver.scalingFactor_white,false,saver.crop, saver, 0);

                for (int j = 0; j < saver.imageCount; j++)
                {
                    Bitmap image = dataSaver.getImageByNameBitmap(saver.filename, saver.startFrame, saver.scalingFactor, true, saver.crop, saver, j);
                    // A fresh clone of the white-light picture is used for each frame so outlines
                    // from one frame don't pile onto the next. image is passed by ref and receives
                    // the coloured molecule pixels.
                    Bitmap cellBitmap = paintTestBitmap((Bitmap)whitePicture.Clone(),ref image, saver, j);
                    if (dataSaver.detectedMoleculesBitmap.ContainsKey(whitelightImage))
                    {
                        dataSaver.detectedMoleculesBitmap[whitelightImage].Add(image);
                    }
                    else
                    {
                        dataSaver.detectedMoleculesBitmap.Add(whitelightImage, new List<Bitmap>());
                        dataSaver.detectedMoleculesBitmap[whitelightImage].Add(image);
                    }

                    if (dataSaver.detectedCellsBitmap.ContainsKey(whitelightImage))
                    {
                        dataSaver.detectedCellsBitmap[whitelightImage].Add(cellBitmap);
                    }
                    else
                    {
                        dataSaver.detectedCellsBitmap.Add(whitelightImage, new List<Bitmap>());
                        dataSaver.detectedCellsBitmap[whitelightImage].Add(cellBitmap);
                    }
                }
            
        }

        /// <summary>
        /// The steps run in a fixed order because each one reads what the one before it stored.
        /// Detection must finish before molecules are mapped to cells. The mapping must exist
        /// before density figures and bitmaps are made. buildResultObject reads the bitmaps that
        /// updateDetectionBitmaps adds. With twoFiles unset, the file is paired with itself as its
        /// white-light partner.
        /// </summary>
        public static CompositeData performAnalysis(ResultDataSaver resultSaver, ImageDataSaver dataSaver, bool twoFiles,string filename,string filename2)
        {
            if (twoFiles)
            {
                dataSaver.connectImageFiles(filename, "[white] " + filename2);
            }
            else
            {
                dataSaver.connectImageFiles(filename, "[white] " + filename);
            }
            dataSaver.resetDetectionResults();
            resultSaver.resetDetectionResults();
            resultSaver.resetMoleculeResults();
            
            // The white-light name registered by connectImageFiles is also the key under which the
            // bitmaps are stored.
            string tmpWhite = dataSaver.fileConnections[filename];

            CellDetectionAlgorithms.doCellDetection(dataSaver.getImageWhitelight(tmpWhite, 0, resultSaver.crop), tmpWhite, resultSaver, dataSaver);
            resultSaver.cellsDetected = true;
            MoleculeDetectionAlgorithms.doSingleMoleculeDetection(dataSaver, resultSaver);
            resultSaver.singleMoleculesDetected = true;

            // The first two sizes become the mask width and height used for every cell polygon and
            // molecule lookup.
            int[] sizes = dataSaver.getSizes(resultSaver.filename, resultSaver.startFrame, resultSaver.crop);
            connectSingleMoleculesTocells(resultSaver, sizes[0], sizes[1]);
            configureCells(resultSaver, dataSaver);
            
            updateDetectionBitmaps(resultSaver, dataSaver, tmpWhite);
            return buildResultObject(resultSaver, dataSaver);
        }

        /// <summary>
        /// Collects overall figures, the first cell bitmap, every frame's painted molecule bitmap
        /// and one block of figures per frame. Median and quartiles come from box-plot positions 5,
        /// 2 and 3, or 0 when no box-plot values are available.
        /// </summary>
        private static CompositeData buildResultObject(ResultDataSaver resultSaver, ImageDataSaver dataSaver)
        {
            CompositeData result = new CompositeData("result");
            result.addData(new StringData(resultSaver.filename, "filename"));
            result.addData(new StringData(resultSaver.groupName, "groupname"));
            result.addData(new StringData(resultSaver.sampleID, "sampleID"));
            result.addData(new IntegerData(resultSaver.cells.Count, "cellCount"));
            result.addData(new DoubleData(ResultCalculator.getAverageBackgroundBulkIntensity(resultSaver, dataSaver), "BackgroundBulk"));
            result.addData(new DoubleData(ResultCalculator.getAverageBulkIntensity(resultSaver, dataSaver), "BulkInt"));
            result.addData(new DoubleData(ResultCalculator.getAverageBulkRatio(resultSaver, dataSaver), "BulkRatio"));
            result.addData(new DoubleData(ResultCalculator.getAverageCellIntensity(resultSaver), "AvgCellInt"));
            result.addData(new DoubleData(ResultCalculator.getAverageDensity(resultSaver), "Density"));
            result.addData(new DoubleData(ResultCalculator.getAverageDistanceAll(resultSaver), "DistComplete"));
            result.addData(new DoubleData(ResultCalculator.getAverageDistanceNearest(resultSaver), "DistNearest"));
            result.addData(new DoubleData(ResultCalculator.getAverageIntensity(resultSaver), "AvgInt"));
            result.addData(new DoubleData(ResultCalculator.getAverageIntensityCellStandardDeviation(resultSaver), "StdCellInt"));
            result.addData(new IntegerData(ResultCalculator.getMoleculeCount(resultSaver), "MolCount"));
            result.addData(new DoubleData(ResultCalculator.getSumIntensity(resultSaver, -1), "SumInt"));
            double[] boxPlotValues = ResultCalculator.getBoxPlotValues(resultSaver);
            if (boxPlotValues != null)
            {
                result.addData(new DoubleData(boxPlotValues[5],"Median"));
                result.addData(new DoubleData(boxPlotValues[2], "firstQuantil"));
                result.addData(new DoubleData(boxPlotValues[3], "thirdQuantil"));
            }
            else
            {
                result.addData(new DoubleData(0, "Median"));
                result.addData(new DoubleData(0, "firstQuantil"));
                result.addData(new DoubleData(0, "thirdQuantil"));
            }
            // Takes the first cell bitmap stored under the file's white-light partner. It needs
            // resultSaver.filename to be registered in fileConnections and at least one frame
            // painted, or the lookup throws.
            result.addData(new Bioinformatics.BitmapData(dataSaver.detectedCellsBitmap[dataSaver.fileConnections[resultSaver.filename]][0], "detectedCells"));
            
            CompositeData detectedMolecules = new CompositeData("detectedMolecules");
            for (int i = 0; i < resultSaver.singleMolecules.Count; i++)
            {
                // getPaintedDetectionBitmaps is called once per frame, and its list for the file
                // must hold at least as many bitmaps as there are frames.
                detectedMolecules.addData(new Bioinformatics.BitmapData(dataSaver.getPaintedDetectionBitmaps()[resultSaver.filename][i], "detectedMolecule"));
            }
            result.addData(detectedMolecules);

            CompositeData detailedResults = new CompositeData("frameResults");
            for (int i = 0; i < resultSaver.singleMolecules.Count; i++)
            {
                CompositeData tmpFrameResult = new CompositeData("frame");
                // Frame numbers are 1-based here, while the calculator calls receive the 0-based
                // index i.
                tmpFrameResult.addData(new IntegerData(i + 1, "frameNumber"));
                tmpFrameResult.addData(new IntegerData(resultSaver.cells.Count, "cellCount"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getAverageBackgroundBulkIntensityFrame(resultSaver, dataSaver, i), "BackgroundBulk"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getAverageBulkIntensityFrame(resultSaver, dataSaver,i), "BulkInt"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getAverageBulkRatioFrame(resultSaver, dataSaver, i), "BulkRatio"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getAverageCellIntensityFrame(resultSaver,i), "AvgCellInt"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getDensityFrame(resultSaver,i), "Density"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getAverageDistanceAllFrame(resultSaver, i), "DistComplete"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getAverageDistanceNearestFrame(resultSaver, i), "DistNearest"));
                tmpFrameResult.addData(new DoubleData(ResultCalculator.getAverageIntensityFrame(resultSaver,i), "AvgInt"));
                tmpFrameResult.addData(new IntegerData(ResultCalculator.getMoleculeCountFrame(resultSaver, i), "MolCount"));
                double[] boxPlotValuesFrame = ResultCalculator.getBoxPlotValuesFrame(resultSaver, i);
                if (boxPlotValuesFrame != null)
                {
                    tmpFrameResult.addData(new DoubleData(boxPlotValuesFrame[5], "Median"));
                    tmpFrameResult.addData(new DoubleData(boxPlotValuesFrame[2], "firstQuantil"));
                    tmpFrameResult.addData(new DoubleData(boxPlotValuesFrame[3], "thirdQuantil"));
                }
                else
                {
                    tmpFrameResult.addData(new DoubleData(0, "Median"));
                    tmpFrameResult.addData(new DoubleData(0, "firstQuantil"));
                    tmpFrameResult.addData(new DoubleData(0, "thirdQuantil"));
                }

                detailedResults.addData(tmpFrameResult);
            }
            result.addData(detailedResults);
            return result;
        }

        /// <summary>
        /// Groups results by groupName, keeping input order within each group. Savers whose
        /// filename is in ignoredResults are skipped, so a group whose members are all ignored does
        /// not appear at all.
        /// </summary>
        public static Dictionary<string, List<ResultDataSaver>> groupResultSaver(List<ResultDataSaver> savers, HashSet<string> ignoredResults)
        {
            Dictionary<string, List<ResultDataSaver>> result = new Dictionary<string, List<ResultDataSaver>>();
            for (int i = 0; i < savers.Count; i++)
            {
                if (result.ContainsKey(savers[i].groupName))
                {
                    if (!ignoredResults.Contains(savers[i].filename))
                    {
                        result[savers[i].groupName].Add(savers[i]);
                    }
                }
                else
                {
                    if (!ignoredResults.Contains(savers[i].filename))
                    {
                        result.Add(savers[i].groupName, new List<ResultDataSaver>());
                        result[savers[i].groupName].Add(savers[i]);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Same grouping as the ResultDataSaver overload, but it checks the filename of the wrapped
        /// result against ignoredResults.
        /// </summary>
        public static Dictionary<string,List<SingleMoleculAnalysisSimpleModul.Data_Objects.FrameAnalysisResult>> groupResultSaver(List<SingleMoleculAnalysisSimpleModul.Data_Objects.FrameAnalysisResult> savers, HashSet<string> ignoredResults)
        {
            Dictionary<string, List<SingleMoleculAnalysisSimpleModul.Data_Objects.FrameAnalysisResult>> result = new Dictionary<string, List<SingleMoleculAnalysisSimpleModul.Data_Objects.FrameAnalysisResult>>();
            for (int i = 0; i < savers.Count; i++)
            {
                if (result.ContainsKey(savers[i].groupName))
                {
                    if (!ignoredResults.Contains(savers[i].result.filename))
                    {
                        result[savers[i].groupName].Add(savers[i]);
                    }
                }
                else
                {
                    if (!ignoredResults.Contains(savers[i].result.filename))
                    {
                        result.Add(savers[i].groupName, new List<SingleMoleculAnalysisSimpleModul.Data_Objects.FrameAnalysisResult>());
                        result[savers[i].groupName].Add(savers[i]);
                    }
                }
            }

            return result;
        }

        internal static int writeDataSummaryToFile(string file, List<ResultDataSaver> savers, List<ImageDataSaver> imageSavers, bool frameResults, bool numeric)
        {
            StringBuilder tmp = new StringBuilder();
            writeHeaders(tmp);
            Dictionary<string, int> groupHelper = new Dictionary<string, int>();

            
            Dictionary<string, List<int>> groupIndicees = new Dictionary<string, List<int>>();
            for (int i = 0; i < savers.Count; i++)
            {
                if (!groupIndicees.ContainsKey(savers[i].groupName))
                {
                    groupIndicees.Add(savers[i].groupName, new List<int>());
                }
                groupIndicees[savers[i].groupName].Add(i);
            }

            int groupCounter = 0;
            int status = 1;
            for (int i = 0; i < groupIndicees.Count; i++)
            {
                // The header written before grouping is discarded here; each group file gets its
                // own fresh header.
                tmp.Clear();
                writeHeaders(tmp);
                for (int j = 0; j < groupIndicees.ElementAt(i).Value.Count; j++)
                {
                    KeyValuePair<string, List<int>> pair = groupIndicees.ElementAt(i);

                    int index = pair.Value[j];
                    SingleMoleculAnalysisSimpleModul.Data_Objects.FrameAnalysisResult result = new SingleMoleculAnalysisSimpleModul.Data_Objects.FrameAnalysisResult(savers[index], imageSavers[index]);
                    if (frameResults)
                    {
                        List<SingleMoleculAnalysisSimpleModul.Data_Objects.SingleAnalysisResult> singleResults = result.frameResults;
                        for (int k = 0; k < singleResults.Count; k++)
                        {
                            // Group numbers are handed out in the order groups are first written
                            // and shared across all files, so the first group is 0 and the next is
                            // 1. Numbers are assigned only on the frame-result path.
                            if (!groupHelper.ContainsKey(result.groupName))
                            {
                                groupHelper.Add(result.groupName, groupCounter);
                                groupCounter++;
                            }
                            if (numeric)
                            {
                                tmp.Append(groupHelper[result.groupName] + ";");

                            }
                            else
                            {
                                tmp.Append(result.groupName + ";");
                            }
                            tmp.Append(result.result.filename + ";");
                            tmp.Append(result.sampleID + ";");
                            // The frame counter is 1-based, and saveToFile adds the remaining
                            // columns of the row.
                            tmp.Append((k + 1).ToString() + ";");


                            singleResults[k].saveToFile(tmp);
                        }

                    }
                    else
                    {
                        result.saveToFile(tmp);
                    }
                }
                // A failed write sets status to -1 but does not stop the loop, so the other groups
                // are still written. The method returns 1 only if every write succeeded.
                try
                {
                    string fileName = System.IO.Path.GetFileName(file);
                    string directory = System.IO.Path.GetDirectoryName(file);
                    System.IO.File.WriteAllText(System.IO.Path.Combine(directory, groupIndicees.ElementAt(i).Key + "_" + fileName), tmp.ToString());
                }
                catch (Exception)
                {
                    status = -1;
                }
            }


            return status;
        }

        /// <summary>
        /// Writes the 20 column names ending with "\n". Rows written by saveToFile must follow the
        /// same order for the columns to line up.
        /// </summary>
        private static void writeHeaders(StringBuilder builder)
        {
            builder.Append("Group;");
            builder.Append("Filename;");
            builder.Append("Sample;");
            builder.Append("FrameCounter;");
            builder.Append("Count Molecules;");
            builder.Append("Count Cells;");
            builder.Append("Average Intensity;");
            builder.Append("Median;");
            builder.Append("firstQuantil;");
            builder.Append("thirdQuantil;");
            builder.Append("Distance Complete;");
            builder.Append("Distance Nearest;");
            builder.Append("Density;");
            builder.Append("Average Cell Intensity;");
            builder.Append("Standard Deviation Cell Intensity;");
            builder.Append("Bulk Intensity;");
            builder.Append("Background Bulk Intensity;");
            builder.Append("Bulk Intensity Ratio;");
            builder.Append("Sum Intensities;");
            builder.Append("Negative Filtering;\n");
        }

        /// <summary>
        /// Path-based import; the frame range is applied only when both bounds differ from -1.
        /// </summary>
        public static ImageData importImages(string file, int startFrame, int endFrame)
        {
            ImporterSPE importer = new ImporterSPE();
            if (startFrame != -1 && endFrame != -1)
            {
                importer.setStartFrame(startFrame);
                importer.setEndFrame(endFrame);
            }

            return importer.import(file);
        }

        /// <summary>
        /// Parses text into rows split on '\n' and values split on ';', using the invariant
        /// culture. An empty segment, such as one left by a trailing newline, makes double.Parse
        /// throw FormatException.
        /// </summary>
        internal static List<List<double>> convertStringToFeedback(string line)
        {
            List<List<double>> result = new List<List<double>>();
            string[] lineList = line.Split('\n');
            for (int i = 0; i < lineList.Length; i++)
            {
                List<double> tmpList = new List<double>();
                string[] values = lineList[i].Split(';');
                for (int j = 0; j < values.Length; j++)
                {
                    tmpList.Add(double.Parse(values[j], System.Globalization.CultureInfo.InvariantCulture));

                }
                result.Add(tmpList);
            }

            return result;
        }

        /// <summary>
        /// Appends one line to feedback.csv in the application's base directory, creating the file
        /// if it does not exist.
        /// </summary>
        public static void writeFeedbackToFile(ResultDataSaver saver, ImageDataSaver dataSaver, int rating)
        {
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "feedback.csv", true))
            {

                file.WriteLine(generateFeedBackLine(saver, dataSaver, rating));
            }
        }

        /// <summary>
        /// Produces nine semicolon-separated fields from frame 0's image: mean, median, molecule
        /// count, minimum, maximum, intensityReference, rating, and the image's row and column
        /// counts. singleMolecules must hold at least one frame.
        /// </summary>
        private static string generateFeedBackLine(ResultDataSaver saver, ImageDataSaver dataSaver, int rating)
        {
            double[][] img = dataSaver.getImage(saver.filename, saver.startFrame, 0, saver.crop);


            double mean = Operations_2D.mean(img);
            double median = Operations_1D.median(Operations_2D.getValues(img));
            double moleculeCount = saver.singleMolecules[0].Count;
            double min = Operations_2D.min(img);
            double max = Operations_2D.max(img);

            StringBuilder builder = new StringBuilder();
            builder.Append(mean.ToString() + ";");
            builder.Append(median.ToString() + ";");
            builder.Append(moleculeCount.ToString() + ";");
            builder.Append(min.ToString() + ";");
            builder.Append(max.ToString() + ";");
            builder.Append(saver.intensityReference + ";");
            builder.Append(rating.ToString() + ";");
            builder.Append(img.GetLength(0).ToString() + ";");
            builder.Append(img[0].GetLength(0).ToString());

            return builder.ToString();
        }
    }


}
