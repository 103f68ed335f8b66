/*
 * Adds a cell outlined by hand to an analysis result. It closes the outline with a line on both
 * result images. It then paints the pixels inside the polygon in a color picked by the number of
 * distinct vertices, and marks each vertex in the point color. Last, it stores the collected pixel
 * list under a new free index in idxCellPairs, shapes and, if that already has entries, focused,
 * and raises the counter for that shape color. addCell is the entry point, and the private helpers
 * run in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CorneaAnalysisModul
{
    public static class CellAdding
    {
        //colorize added cells
        public static void addCell(CorneaResultUserControls.ResultDataSaver data, List<Point> addCellPoints, Point firstDrawnPoint, Point lastDrawnPoint)
        {
            //draw a line in the focus color to the image
            using (Pen pen = new Pen(data.focusColor, 2))
            {
                // Draws the closing segment from the last to the first drawn point, 2 px wide, on
                // the selection and the detection image, so the polygon outline is closed before
                // it is filled.
                Graphics g = Graphics.FromImage(data.originalSelectionImage);
                g.DrawLine(pen, lastDrawnPoint, firstDrawnPoint);
                g = Graphics.FromImage(data.originalDetectionImage);
                g.DrawLine(pen, lastDrawnPoint, firstDrawnPoint);
                
            }
            
            //fill the newly created polyon shape
            fillAddedCell(data, addCellPoints);
            
        }

        //check, if a (x y) point ist inside a shape
        private static bool isPointInPolygon(List<Point> addCellPoints, Point p)
        {
            // Even-odd crossing test that toggles once per edge lying above the point. Example:
            // square (0,0),(10,0),(10,10),(0,10) and p=(5,5): only the edges at y=0 and y=10 span
            // X=5. Since 5<0 is false and 5<10 is true, it toggles once and returns true.
            Point[] poly = addCellPoints.ToArray();
            Point lowPoint, highPoint;
            bool inside = false;
            // A polygon needs at least three vertices; with fewer, every point counts as outside.
            if (poly.Length < 3)
            {
                return inside;
            }

            // Walk the edges and toggle on every edge crossed by a ray from the point.
            Point oldPoint = new Point(poly[poly.Length - 1].X, poly[poly.Length - 1].Y);
            for (int i = 0; i < poly.Length; i++)
            {
                Point newPoint = new Point(poly[i].X, poly[i].Y);
                // Orders the edge ends by X so that highPoint.X - lowPoint.X is positive in the
                // cross-multiplied comparison below, which keeps the inequality direction right.
                if (newPoint.X > oldPoint.X)
                {
                    lowPoint = oldPoint;
                    highPoint = newPoint;
                }
                else
                {
                    lowPoint = newPoint;
                    highPoint = oldPoint;
                }

                // The first part is true only when p.X lies in the half-open X range of the edge,
                // so a vertex shared by two edges is counted once and vertical edges are skipped.
                // The second part is true when p.Y is smaller than the edge's Y at p.X. The long
                // casts keep the products from overflowing.
                if ((newPoint.X < p.X) == (p.X <= oldPoint.X)
                    && ((long)p.Y - (long)lowPoint.Y) * (highPoint.X - lowPoint.X) < ((long)highPoint.Y - (long)lowPoint.Y) * (p.X - lowPoint.X))
                {
                    inside = !inside;
                }
                oldPoint = newPoint;
            }
            return inside;
        }

        //get a quadrangular, pentagonal, hexagonal, heptagonal or other color for the shape
        private static Color getColor(CorneaResultUserControls.ResultDataSaver data, int nrPoints)
        {
            // Picks the color by vertex count: 4 to 7 map to their own colors, and any other
            // count, including 3 or more than 7, gets otherColor.
            switch (nrPoints)
            {
                case 4: return data.quadrangualColor;   //quadrangular
                case 5: return data.pentagonalColor;
                case 6: return data.hexagonalColor;
                case 7: return data.heptagonalColor; //heptatognal
                default: return data.otherColor;    //other
            }
        }

        //fill shape
		private static void fillAddedCell(CorneaResultUserControls.ResultDataSaver data, List<Point> addCellPoints)
        {
            // Drops repeated points, so the count given to getColor is the number of distinct
            // drawn points. Example: four clicks, with the first repeated at the end, give 4 and
            // the quadrangular color.
            addCellPoints = addCellPoints.Distinct().ToList();

            
            Color color = getColor(data, addCellPoints.Count() );

            string imageName = data.originalImageName;
            
            List<Point> pixels = new List<Point>();

            //+++fill in the cell shape with the corresponding color
            for (int x = 1; x < data.originalDetectionImage.Width - 1; x++)
			{
				// Both loops leave out the outermost row and column, so the eight neighbour reads
				// below stay inside the bitmap. Every remaining pixel of the image is tested
				// against the polygon.
				for (int y = 1; y < data.originalDetectionImage.Height - 1; y++)
				{
                    bool isInShape = isPointInPolygon(addCellPoints, new Point(x, y));

                    //if inside of the polygon coloring
                    if (isInShape)
                    {

                        //if not already a pixel of colored shape on first place
                        Color p0 = data.originalDetectionImage.GetPixel(x - 1, y - 1);
                        // A pixel is painted only when none of its eight neighbours in the
                        // detection image already has the fill color. That includes pixels painted
                        // earlier in this scan. Example: once (5,5) is painted, (5,6) sees (5,5)
                        // as its upper neighbour and stays unpainted.
                        if (p0.ToArgb() != color.ToArgb())
                        {

                            Color p01 = data.originalDetectionImage.GetPixel(x - 1, y);
                            if (p01.ToArgb() != color.ToArgb())
                            {

                                Color p02 = data.originalDetectionImage.GetPixel(x, y - 1);
                                if (p02.ToArgb() != color.ToArgb())
                                {

                                    Color p21 = data.originalDetectionImage.GetPixel(x - 1, y + 1);
                                    if (p21.ToArgb() != color.ToArgb())
                                    {
                                        Color p12 = data.originalDetectionImage.GetPixel(x + 1, y - 1);
                                        if (p12.ToArgb() != color.ToArgb())
                                        {

                                            Color p22 = data.originalDetectionImage.GetPixel(x + 1, y + 1);
                                            if (p22.ToArgb() != color.ToArgb())
                                            {

                                                Color p = data.originalDetectionImage.GetPixel(x + 1, y);
                                                if( p.ToArgb() != color.ToArgb())
                                                {
                                                    Color p2 = data.originalDetectionImage.GetPixel(x, y + 1);
                                                    if (p2.ToArgb() != color.ToArgb())
                                                    {
                                                        data.originalDetectionImage.SetPixel(x, y, color);
                                                        data.originalSelectionImage.SetPixel(x, y, color);
                                                    }
                                                    
                                                }
                                                
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        // Every pixel inside the polygon joins the cell's pixel list, whether or
                        // not it was painted.
                        pixels.Add(new Point(x, y));
                    }
				}
			}

            // Marks each vertex as a 2×2 square, since DrawRectangle with size 1×1 covers two
            // pixels each way. It adds those four pixels to the list, so vertex pixels can appear
            // twice.
            Pen p3 = new Pen(data.pointColor);
            Graphics g = Graphics.FromImage(data.originalSelectionImage);
            foreach (Point point in addCellPoints)
            {
                g.DrawRectangle(p3, new Rectangle(point.X, point.Y, 1, 1));

                
                pixels.Add(new Point(point.X, point.Y));
                pixels.Add(new Point(point.X + 1, point.Y));
                pixels.Add(new Point(point.X, point.Y + 1));
                pixels.Add(new Point(point.X + 1, point.Y + 1));
            }
            //---------

            //+++fill in dictionaries with results
            int idx = data.idxCellPairs.ElementAt(data.idxCellPairs.Count() - 1).Key + 1;
            // Starts one past the last key in idxCellPairs' enumeration order and steps up until
            // neither dictionary holds the key. idxCellPairs must not be empty, or ElementAt(-1)
            // throws.
            while(data.idxCellPairs.ContainsKey(idx) || data.shapes.ContainsKey(idx))
            {
                idx++;
            }

            // The same list instance is stored in both dictionaries, and in focused below, so a
            // change through one is seen by all.
            data.idxCellPairs.Add(idx, pixels);
            data.shapes.Add(idx, pixels);

            addColor(data, color);

            // The new cell joins the focused set only when a focused set with entries exists.
            if(data.focused != null && data.focused.Count() != 0)
                data.focused.Add(idx, pixels);
            //---------
        }

        //get the related counter color and add one to it
        private static void addColor(CorneaResultUserControls.ResultDataSaver data, Color newColor)
        {
            // Raises the counter of the first category whose color equals newColor. Colors
            // matching no category change no counter.
            if (newColor == data.quadrangualColor)
                data.quadrNr = ++data.quadrNr;
            else if (newColor == data.pentagonalColor)
                data.pentNr = ++data.pentNr;
            else if (newColor == data.hexagonalColor)
                data.hexNr = ++data.hexNr;
            else if (newColor == data.heptagonalColor)
                data.heptNr = ++data.heptNr;
            else if (newColor == data.otherColor)
                data.otherNr = ++data.otherNr;
            else if (newColor == data.cellfreeColor)
                data.cellfreeNr = ++data.cellfreeNr;  
        }

    }
}
