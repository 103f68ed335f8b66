/*
 * Marks the sharp parts of an image and lets a user grow or shrink a chosen focus area. findFocus
 * copies the image and runs firstMask, which flags pixels with strong luminance contrast in a 5x5
 * window into a jagged sharpness grid. secondMask then counts flagged cells around each pixel,
 * paints qualifying pixels red on the copy and appends them to the caller's point list.
 * addToFocusedArea and deleteFromFocusedArea treat the point lists as polygons: they whiten or
 * restore the pixels inside and append every interior pixel back onto the lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace CorneaAnalysisModul
{
    public static class FocusCalculator
    {
        /// <summary>
        /// Metoda za pronlaženje fokusa.
        /// Oznacava crvenom bojom delove slike koji su u fokusu.
        /// </summary>
        /// <param name="img">Ulazna slika</param>
        /// <param name="name">Naziv slike</param>
        /// <param name="selectedArea">Lista tacaka izabranog fokusa</param>
        /// <param name="rulerWidth">Zauzetost mesta lenjirom po Xu</param>
        /// <param name="rulerHeight">Zauzetost mesta lenjirom po Yu</param>
        public static Bitmap findFocus(Image img, string name, ref List<PointF> selectedArea, int rulerWidth = 0, int rulerHeight = 0)
        {
            // The input image is never drawn on; when img is given, this copy is replaced by the
            // separate copy that secondMask paints and returns.
            Bitmap result = new Bitmap(img);
            if (img != null)
            {
                Bitmap bmp = new Bitmap(img);
                // Indexed [x][y] with one row per column. firstMask allocates only the columns it
                // scans, so rows in the left and right border and under the ruler stay null, which
                // secondMask checks for.
                double[][] sharpness = new double[bmp.Width][];
                // Equal to the half-width of firstMask's 5x5 window, so every window it reads lies
                // inside the image.
                int border = 2;
                firstMask(bmp, ref sharpness, border, rulerWidth, rulerHeight);

                // Must follow firstMask, because secondMask only reads the sharpness grid that
                // firstMask fills.
                result = secondMask(bmp, name, ref selectedArea, sharpness, border, rulerWidth, rulerHeight);
            }
            return result;
        }

        /// <summary>
        /// Prva maska odredjuje koji pixeli su ostri.
        /// </summary>
        /// <param name="bmp">Ulazna slika</param>
        /// <param name="sharpness">Rezultat</param>
        private static void firstMask(Bitmap bmp, ref double[][] sharpness, int border, int rulerWidth = 0, int rulerHeight = 0)
        {
            int boxSize = 5;
            int boxX = boxSize / 2;
            int thresholdValue = 100;
            // The ruler strip is only subtracted from the upper bounds, so it is taken to sit
            // along the right and bottom edges and is never flagged as sharp.
            for (int x = border; x < bmp.Width - border - rulerWidth; x++)
            {
                sharpness[x] = new double[bmp.Height];
                for (int y = border; y < bmp.Height - border - rulerHeight; y++)
                {
                    double max = 0;
                    // Starting at int.MaxValue means the first sample always replaces it, since
                    // intensities lie between 0 and 255.
                    double min = int.MaxValue;
                    for (int i = boxX * -1; i <= boxX; i++)
                    {
                        for (int j = boxX * -1; j <= boxX; j++)
                        {
                            if ((x + i >= 0) && (y + j >= 0) && (x + i < bmp.Width) && (y + j < bmp.Height))
                            {
                                Color currentColor = bmp.GetPixel(x + i, y + j);
                                // Weighted luminance, with green weighted most. Pure white gives
                                // 255 and pure black gives 0.
                                double currentIntensity = 0.3 * currentColor.R + currentColor.G * 0.59 + currentColor.B * 0.11;

                                if (currentIntensity > max)
                                {
                                    max = currentIntensity;
                                }
                                if (currentIntensity < min)
                                {
                                    min = currentIntensity;
                                }
                            }
                        }
                    }

                    // The contrast test: a window holding both black (0) and white (255) gives 255
                    // > 100 and is marked sharp, while one ranging from 50 to 140 gives 90 and is
                    // not.
                    if (max - min > thresholdValue)
                    {
                        sharpness[x][y] = 1;
                    }
                    else
                    {
                        sharpness[x][y] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Druga maska oznacava crvenom bojom pixele u cijoj okolini ima dovoljno ostrih pixela.
        /// </summary>
        private static Bitmap secondMask(Bitmap bmp, string name, ref List<PointF> selectedArea, double[][] sharpness, int border, int rulerWidth = 0, int rulerHeight = 0)
        {
            // At least 15 sharp cells are needed out of the 1600 in the 40x40 window, because i
            // and j run from -20 to 19.
            int numOfSharp = 15;
            int boxSize = 20;

            int red = Color.Red.ToArgb();

            for (int x = border; x < bmp.Width - border - rulerWidth; x++)
            {
                // Rows stop only at the ruler and not at the bottom border. Those last rows have
                // sharpness cells that firstMask never set, so they read as 0.
                for (int y = border; y < bmp.Height - rulerHeight; y++)
                {
                    int value = 0;
                    for (int i = boxSize * -1; i < boxSize; i++)
                    {
                        for (int j = boxSize * -1; j < boxSize; j++)
                        {
                            // x + i > 0 skips column 0, and sharpness[border].Length serves as the
                            // image height. Null columns are skipped, so only cells that firstMask
                            // actually scanned are counted.
                            if ((x + i > 0) && (y + j > 0) && (x + i < sharpness.Length) && (y + j < sharpness[border].Length) && (sharpness[x + i] != null) && (sharpness[x + i][y + j] == 1))
                            {
                                value++;
                            }
                        }
                    }

                    if (value >= numOfSharp)
                    {
                        // A pixel is painted only when none of its eight neighbours is already
                        // red. Because bmp is both read and written while scanning, painting (5,5)
                        // blocks (5,6), and (5,7) can be painted again, which leaves a dotted
                        // overlay. A pixel that was pure red in the source image also blocks its
                        // neighbours.
                        if ((x - 1 >= 0) && (y - 1 >= 0) && (x + 1 < bmp.Width) && (y + 1 < bmp.Height))
                        {
                            int topLeft = bmp.GetPixel(x - 1, y - 1).ToArgb();
                            if (topLeft != red)
                            {
                                int left = bmp.GetPixel(x - 1, y).ToArgb();
                                if (left != red)
                                {
                                    int top = bmp.GetPixel(x, y - 1).ToArgb();
                                    if (top != red)
                                    {
                                        int bottomLeft = bmp.GetPixel(x - 1, y + 1).ToArgb();
                                        if (bottomLeft != red)
                                        {
                                            int topRight = bmp.GetPixel(x + 1, y - 1).ToArgb();
                                            if (topRight != red)
                                            {
                                                int bottomRight = bmp.GetPixel(x + 1, y + 1).ToArgb();
                                                if (bottomRight != red)
                                                {
                                                    int right = bmp.GetPixel(x + 1, y).ToArgb();
                                                    if (right != red)
                                                    {
                                                        int bottom = bmp.GetPixel(x, y + 1).ToArgb();
                                                        if (bottom != red)
                                                        {
                                                            bmp.SetPixel(x, y, Color.Red);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Every pixel that passes the count is added, whether or not it was
                        // painted. The caller's list is appended to, never cleared.
                        selectedArea.Add(new PointF(x, y));
                    }
                }
            }

            return bmp;
        }

        /// <summary>
        /// Dodavanje u oblast za koji je korisnik proglasio da je focused
        /// </summary>
        public static Bitmap addToFocusedArea(Bitmap bmp, Bitmap original, ref List<PointF> selectedArea, ref List<PointF> normalizedArea)
        {
            return changeFocusedArea(bmp, original, ref selectedArea, ref normalizedArea, true);
        }

        /// <summary>
        /// Oduzimanje iz oblasti za koju je korisnik proglasio da je focused
        /// </summary>
        public static Bitmap deleteFromFocusedArea(Bitmap bmp, Bitmap original, ref List<PointF> selectedArea, ref List<PointF> normalizedArea)
        {
            return changeFocusedArea(bmp, original, ref selectedArea, ref normalizedArea, false);
        }

        /// <summary>
        /// Scans every pixel, tests it against the selected polygon, and recolours interior pixels
        /// in place on bmp. isAddFocus chooses between whitening them and restoring them from
        /// original, which must be at least as large as bmp.
        /// </summary>
        private static Bitmap changeFocusedArea(Bitmap bmp, Bitmap original, ref List<PointF> selectedArea, ref List<PointF> normalizedArea, bool isAddFocus)
        {
            // Taken as snapshots so that the points appended during the scan do not change the
            // polygons being tested.
            PointF[] selectedPoints = selectedArea.ToArray();
            PointF[] normalizedPoints = normalizedArea.ToArray();
            int white = Color.White.ToArgb();
            // Stops one short of the last column and row, so that the x + 1 and y + 1 neighbours
            // read in hasWhiteNeighbors always exist.
            for (int x = 0; x < bmp.Width - 1; x++)
            {
                for (int y = 0; y < bmp.Height - 1; y++)
                {
                    if (isPointInPolygon(selectedPoints, new Point(x, y)))
                    {
                        // x > 0 and y > 0 keep the x - 1 and y - 1 reads in range. A pixel is
                        // recoloured only when none of its neighbours is white.
                        if (x > 0 && y > 0 && hasWhiteNeighbors(bmp, x, y, white))
                        {
                            if (isAddFocus)
                                bmp.SetPixel(x, y, Color.White);
                            else
                                bmp.SetPixel(x, y, original.GetPixel(x, y));
                        }
                        // Every interior pixel is added as a Point, which converts implicitly to
                        // PointF, so the lists grow with each call.
                        selectedArea.Add(new Point(x, y));
                    }
                    if (isPointInPolygon(normalizedPoints, new Point(x, y)))
                    {
                        normalizedArea.Add(new Point(x, y));
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Returns true only when all eight surrounding pixels differ from white; any white
        /// neighbour gives false. The caller must keep x and y at least one pixel inside every
        /// edge.
        /// </summary>
        private static bool hasWhiteNeighbors(Bitmap bmp, int x, int y, int white)
        {
            if (bmp.GetPixel(x - 1, y - 1).ToArgb() != white)
            {
                if (bmp.GetPixel(x - 1, y).ToArgb() != white)
                {
                    if (bmp.GetPixel(x, y - 1).ToArgb() != white)
                    {
                        if (bmp.GetPixel(x - 1, y + 1).ToArgb() != white)
                        {
                            if (bmp.GetPixel(x + 1, y - 1).ToArgb() != white)
                            {
                                if (bmp.GetPixel(x + 1, y + 1).ToArgb() != white)
                                {
                                    if (bmp.GetPixel(x + 1, y).ToArgb() != white)
                                    {
                                        if (bmp.GetPixel(x, y + 1).ToArgb() != white)
                                        {
                                            return true;
                                        }
                                    }

                                }

                            }

                        }

                    }

                }

            }

            return false;
        }

        /// <summary>
        /// Proverava da li je tacka u poligonu
        /// </summary>
        private static bool isPointInPolygon(PointF[] polygon, PointF point)
        {
            // Even-odd ray casting. Each polygon edge (j, i) crossed by a horizontal ray running
            // left from the point toggles inside. An empty polygon skips the loop and returns
            // false.
            int i, j = polygon.Length - 1;
            bool inside = false;

            for (i = 0; i < polygon.Length; i++)
            {
                // Half-open test with one endpoint strictly below and the other at or above. A
                // vertex lying on the ray is counted once, and horizontal edges are excluded, so
                // the division below never divides by zero.
                if (((polygon[i].Y < point.Y) && (polygon[j].Y >= point.Y)) || ((polygon[j].Y<point.Y) && (polygon[i].Y >= point.Y)))
                {
                    // Takes the edge's x at point.Y. For the square (0,0),(10,0),(10,10),(0,10)
                    // and the point (5,5), the left edge gives x = 0 < 5 and toggles, the right
                    // edge gives 10 and does not, so the result is inside.
                    if ((polygon[i].X + (point.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) * (polygon[j].X - polygon[i].X) < point.X))
                    {
                        inside = !inside;
                    }
                }
                j = i;
            }

            return inside;
        }
    }
}
