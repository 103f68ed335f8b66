/*
 * Colours one detected cell in two bitmaps by its corner count and counts it in ResultDataSaver.
 * colorCellForm is the entry point. For a cell whose index is in the focused dictionary, 4 to 7
 * corners paint the cell's pixel list onto the detection image, and its area mask and corner
 * points onto the selection image, each in a per-polygon colour. Any other corner count goes to
 * colorCellfreeOrOther. Both painters use the same neighbour test, so pixels painted earlier thin
 * out later ones, and colorShape also records what it drew in data.shapes under the cell index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CorneaAnalysisModul.CorneaResultUserControls;
using System.Drawing;

namespace CorneaAnalysisModul
{
    public static class CellColoring
    {
        /// <summary>
        /// Returns true only when idx is a key of focused, after the cell has been coloured and
        /// counted; otherwise nothing is drawn or counted and it returns false. The four polygon
        /// cases differ only in colour and counter: idxCellPairs[idx] goes onto
        /// originalDetectionImage, and result.Area with result.Points goes onto
        /// originalSelectionImage.
        /// </summary>
        public static bool colorCellForm(ResultDataSaver data, Dictionary<int, List<Point>> focused, ESResult result)
        {

            int idx = result.Idx;
            int corners = result.Corners;
            switch (corners)
            {

                case 4:
                    {
                        if (focused.ContainsKey(idx))
                        {
                            colorCell(data, data.idxCellPairs[idx], data.originalDetectionImage, data.quadrangualColor);
                            colorShape(data, idx, result.Area, data.originalSelectionImage, result.Points, data.quadrangualColor);
                            // Assigning ++quadrNr back to quadrNr adds exactly one; hexNr, pentNr
                            // and heptNr work the same way.
                            data.quadrNr = ++data.quadrNr;
                            return true;
                        }
                        break;
                    }
                case 5:
                    {
                        if (focused.ContainsKey(idx))
                        {
                            colorCell(data, data.idxCellPairs[idx], data.originalDetectionImage, data.pentagonalColor);
                            colorShape(data, idx, result.Area, data.originalSelectionImage, result.Points, data.pentagonalColor);
                            data.pentNr = ++data.pentNr;
                            return true;
                        }
                        break;
                    }
                case 6:
                    {
                        if (focused.ContainsKey(idx))
                        {
                            colorCell(data, data.idxCellPairs[idx], data.originalDetectionImage, data.hexagonalColor);
                            colorShape(data, idx, result.Area, data.originalSelectionImage, result.Points, data.hexagonalColor);
                            data.hexNr = ++data.hexNr;
                            return true;
                        }
                        break;
                    }
                case 7:
                    {
                        if (focused.ContainsKey(idx))
                        {
                            colorCell(data, data.idxCellPairs[idx], data.originalDetectionImage, data.heptagonalColor);
                            colorShape(data, idx, result.Area, data.originalSelectionImage, result.Points, data.heptagonalColor);
                            data.heptNr = ++data.heptNr;
                            return true;
                        }
                        break;
                    }
                // Corner counts outside 4 to 7, for example 3 or 8, get no polygon colour; the
                // cell is split into cell-free or other by how densely its points fill a circle.
                default:
                    {
                        if (focused.ContainsKey(idx))
                        {
                            colorCellfreeOrOther(data, idx);
                            return true;
                        }
                        break;
                    }

            }
            return false;
        }
        /// <summary>
        /// Throws if the cell's point list is empty, because LINQ Max and Min need at least one
        /// element; unlike colorCellForm, it paints the same colour onto both images.
        /// </summary>
        public static void colorCellfreeOrOther(ResultDataSaver data, int idx)
        {
            List<Point> points = data.idxCellPairs[idx];
            int maxX = points.Max(x => x.X);
            int minX = points.Min(x => x.X);
            int maxY = points.Max(y => y.Y);
            int minY = points.Min(y => y.Y);
            // The circle spans the larger side of the bounding box, using integer division: a box
            // from x 10..30 and y 40..50 gives radius 10 and centre (20, 45).
            int windowRadius = Math.Max(maxX - minX, maxY - minY) / 2;
            List<Point> cellPixels = new List<Point>();
            int pointX = minX + (maxX - minX) / 2;
            int pointY = minY + (maxY - minY) / 2;
            int count = 0;
            // Counts the whole pixels of the circle that fall inside the detection image, over the
            // half-open square centre ± radius; a single-point cell has radius 0, so both loops
            // are skipped and count stays 0.
            for (int x = pointX - windowRadius; x < pointX + windowRadius; x++)
            {
                for (int y = pointY - windowRadius; y < pointY + windowRadius; y++)
                {
                    if (x >= 0 && x < data.originalDetectionImage.Width && y >= 0 && y < data.originalDetectionImage.Height)
                    {
                        // Squared distance is compared with the squared radius, so no square root
                        // is needed.
                        int tmpDist = (int)(Math.Pow(Math.Abs(x - pointX), 2) + Math.Pow(Math.Abs(y - pointY), 2));
                        if (tmpDist <= Math.Pow(windowRadius, 2))
                        {
                            count++;
                        }
                    }
                }
            }
            // Integer division: if count is 300, count / 4 is 75, so a cell of 74 or fewer points
            // counts as other and one of 75 or more as cell-free; with count 0 the cell is always
            // cell-free.
            bool isOther = count / 4 > points.Count();
            if (isOther)
            {
                colorCell(data, data.idxCellPairs[idx], data.originalDetectionImage, data.otherColor);
                colorCell(data, data.idxCellPairs[idx], data.originalSelectionImage, data.otherColor);
            }
            else
            {
                colorCell(data, data.idxCellPairs[idx], data.originalDetectionImage, data.cellfreeColor);
                colorCell(data, data.idxCellPairs[idx], data.originalSelectionImage, data.cellfreeColor);
            }
            // The counter test uses data.focused, not the focused dictionary passed to
            // colorCellForm, so the cell is coloured even when it is not counted.
            if (data.focused.ContainsKey(idx))
            {
                if (isOther)
                {
                    data.otherNr = ++data.otherNr;
                }
                else
                {
                    data.cellfreeNr = ++data.cellfreeNr;
                }
            }
        }
        /// <summary>
        /// Paints only those pixels whose eight neighbours all differ in ARGB value from color,
        /// checking the listed pixels in order, so painting is not a solid fill. After (5,5) is
        /// painted, a later (6,5) finds its left neighbour already coloured and is skipped. Pixels
        /// that already had that colour block their neighbours in the same way.
        /// </summary>
        static void colorCell(ResultDataSaver data, List<Point> points, Bitmap bmp, Color color)
        {
            string s = data.originalImageName;
            int? focusedCount = data.focused?.Count;

            foreach (Point point in points)
            {
                // Pixels on the outer one-pixel frame of the bitmap are never painted, which keeps
                // every neighbour read at ±1 inside the image.
                if (point.X > 0 && point.Y > 0 && point.X + 1 < bmp.Width && point.Y + 1 < bmp.Height)
                {
                    Color topLeftColor = bmp.GetPixel(point.X - 1, point.Y - 1);
                    if (topLeftColor.ToArgb() != color.ToArgb())
                    {
                        Color leftColor = bmp.GetPixel(point.X - 1, point.Y);
                        if (leftColor.ToArgb() != color.ToArgb())
                        {
                            Color topColor = bmp.GetPixel(point.X, point.Y - 1);
                            if (topColor.ToArgb() != color.ToArgb())
                            {
                                Color bottomLeftColor = bmp.GetPixel(point.X - 1, point.Y + 1);
                                if (bottomLeftColor.ToArgb() != color.ToArgb())
                                {
                                    Color topRightColor = bmp.GetPixel(point.X + 1, point.Y - 1);
                                    if (topRightColor.ToArgb() != color.ToArgb())
                                    {
                                        Color bottomRightColor = bmp.GetPixel(point.X + 1, point.Y + 1);
                                        if (bottomRightColor.ToArgb() != color.ToArgb())
                                        {
                                            Color rightColor = bmp.GetPixel(point.X + 1, point.Y);
                                            if (rightColor.ToArgb() != color.ToArgb())
                                            {
                                                Color bottomColor = bmp.GetPixel(point.X, point.Y + 1);
                                                if (bottomColor.ToArgb() != color.ToArgb())
                                                {
                                                    bmp.SetPixel(point.X, point.Y, color);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Area is treated as a mask whose first index is x and second is y, placed at the cell's
        /// bounding-box corner; nonzero entries are painted with the same neighbour rule as
        /// colorCell. Every painted pixel and every drawn point is collected for data.shapes.
        /// </summary>
        static void colorShape(ResultDataSaver data, int idx, int[,] array, Bitmap bmp, Point[] shapePoints, Color color)
        {
            // The minimum x and y of the cell's pixel list are the offsets that map mask and
            // corner coordinates into bitmap coordinates.
            int maxCellX = data.idxCellPairs[idx].Max(x => x.X);
            int minCellX = data.idxCellPairs[idx].Min(x => x.X);
            int maxCellY = data.idxCellPairs[idx].Max(y => y.Y);
            int minCellY = data.idxCellPairs[idx].Min(y => y.Y);
            string s = data.originalImageName;
            int? focusedCount = data.focused?.Count;
            List<Point> points = new List<Point>();
            for (int x = 0; x < array.GetLength(0); x++)
            {
                for (int y = 0; y < array.GetLength(1); y++)
                {
                    if (array[x, y] != 0)
                    {
                        // Same frame check as colorCell, applied to the offset position minCellX +
                        // x, minCellY + y.
                        if (minCellX + x > 0 && minCellY + y > 0 && minCellX + x + 1 < bmp.Width && minCellY + y + 1 < bmp.Height)
                        {
                            Color topLeftColor = bmp.GetPixel(minCellX + x - 1, minCellY + y - 1);
                            if (topLeftColor.ToArgb() != color.ToArgb())
                            {
                                Color leftColor = bmp.GetPixel(minCellX + x - 1, minCellY + y);
                                if (leftColor.ToArgb() != color.ToArgb())
                                {
                                    Color topColor = bmp.GetPixel(minCellX + x, minCellY + y - 1);
                                    if (topColor.ToArgb() != color.ToArgb())
                                    {
                                        Color bottomLeftColor = bmp.GetPixel(minCellX + x - 1, minCellY + y + 1);
                                        if (bottomLeftColor.ToArgb() != color.ToArgb())
                                        {
                                            Color topRightColor = bmp.GetPixel(minCellX + x + 1, minCellY + y - 1);
                                            if (topRightColor.ToArgb() != color.ToArgb())
                                            {
                                                Color bottomRightColor = bmp.GetPixel(minCellX + x + 1, minCellY + y + 1);
                                                if (bottomRightColor.ToArgb() != color.ToArgb())
                                                {
                                                    Color rightColor = bmp.GetPixel(minCellX + x + 1, minCellY + y);
                                                    if (rightColor.ToArgb() != color.ToArgb())
                                                    {
                                                        Color bottomColor = bmp.GetPixel(minCellX + x, minCellY + y + 1);
                                                        if (bottomColor.ToArgb() != color.ToArgb())
                                                        {
                                                            // Only pixels that actually change colour are
                                                            // recorded; skipped mask pixels do not appear in the
                                                            // stored shape.
                                                            bmp.SetPixel(minCellX + x, minCellY + y, color);
                                                            points.Add(new Point(minCellX + x, minCellY + y));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Corner points are drawn after the mask, in data.pointColor, so they sit on top of
            // the shape colour and are not subject to the neighbour test.
            Graphics gJPG = Graphics.FromImage(bmp);
            using (Pen p = new Pen(data.pointColor))
            {
                foreach (var shapePoint in shapePoints)
                {
                    // Only the upper bounds are checked here; the offset corner is added if it
                    // lies left of the right edge and above the bottom edge.
                    if (minCellX + shapePoint.X < bmp.Width && minCellY + shapePoint.Y < bmp.Height)
                    {
                        // A 1×1 rectangle outlined with a one-pixel pen covers a 2×2 block, which
                        // is why the four pixels from (x, y) to (x+1, y+1) are recorded.
                        gJPG.DrawRectangle(p, minCellX + shapePoint.X, minCellY + shapePoint.Y, 1, 1);
                        points.Add(new Point(minCellX + shapePoint.X, minCellY + shapePoint.Y));
                        points.Add(new Point(minCellX + shapePoint.X + 1, minCellY + shapePoint.Y));
                        points.Add(new Point(minCellX + shapePoint.X, minCellY + shapePoint.Y + 1));
                        points.Add(new Point(minCellX + shapePoint.X + 1, minCellY + shapePoint.Y + 1));
                    }
                }

                // Stores the collected pixels, both mask and corner points, under the cell index
                // once every corner has been drawn.
                data.shapes.Add(idx, points);
            }
        }
    }
}
