using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CorneaAnalysisModul
{
    /// <summary>
    ///     Separates two cells that have been detected as one cell.
    /// </summary>
    public static class CellSeparator
    {
        /// <summary>
        ///		Operator of a separation. Calls methods that calculate the new cell shapes and connections.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="a">Start of the separation</param>
        /// <param name="b">End of the separation</param>
        /// <param name="alpha">Parameter of the evolution strategy</param>
        /// <param name="parents">Number of parents of the evolution strategy</param>
        /// <param name="children">Number of children of the evolution strategy</param>
        /// <param name="generations">Number of generations of the evolution strategy</param>
        public static void seperateCells(CorneaResultUserControls.ResultDataSaver data, Point a, Point b, double alpha, int parents, int children, int generations)
        {
            List<Point> connectionPoints = new List<Point>();
            List<Point> deletePoints = new List<Point>();
            // Connection points and delete points must be computed before the split, since the
            // split reads both lists.
            findConnectionPoints(ref connectionPoints, ref deletePoints, a, b);
            findCellSeperation(data, connectionPoints, deletePoints, a, b, alpha, parents, children, generations);
        }

        /// <summary>
        ///     Calculates all the points that connect the two cells.
        /// </summary>
        /// <param name="connectionPoints">List of points that built the two cells</param>
        /// <param name="deletePoints">List of points that have to be deleted</param>
        /// <param name="a">Start of the separation</param>
        /// <param name="b">End of the separation</param>
        static void findConnectionPoints(ref List<Point> connectionPoints, ref List<Point> deletePoints, Point a, Point b)
        {
            Point temp;
            // Swapping makes the loop below run left to right. The caller's a and b stay
            // unswapped.
            if (a.X > b.X)
            {
                temp = a;
                a = b;
                b = temp;
            }

            double k;
            // When both points share an X, k is 0 and the loop runs zero times, so both lists stay
            // empty and no cell is found to split.
            if (a.X - b.X != 0)
                k = ((double)a.Y - b.Y) / ((double)a.X - b.X);
            else
                k = 0.0;
            for (int x = a.X; x < b.X; x++)
            {
                // The line is sampled one step ahead of x. Example: a=(10,20), b=(14,28) gives
                // k=2, so x=10 yields y=22 and x=13 yields y=28. Math.Round rounds midpoints to
                // even by default.
                int y = (int)Math.Round(a.Y + k * (x - a.X + 1), 0);
                connectionPoints.Add(new Point(x, y));
                // Seven neighbours of each connection point are marked for deletion, every one
                // except (x, y-1). The connection point itself is not added, and duplicates across
                // iterations are allowed.
                deletePoints.Add(new Point(x + 1, y));
                deletePoints.Add(new Point(x - 1, y));
                deletePoints.Add(new Point(x + 1, y + 1));
                deletePoints.Add(new Point(x, y + 1));
                deletePoints.Add(new Point(x - 1, y + 1));
                deletePoints.Add(new Point(x - 1, y - 1));
                deletePoints.Add(new Point(x + 1, y - 1));
            }
        }

        /// <summary>
        ///     Finds the correct points for the two cells that are build after the cell separation.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="connectionPoints">List of points that bild the two cells</param>
        /// <param name="deletePoints">List of points that have to be deleted</param>
        /// <param name="a">Start of the separation</param>
        /// <param name="b">End of the separation</param>
        /// <param name="alpha">Parameter of the evolution strategy</param>
        /// <param name="parents">Number of parents of the evolution strategy</param>
        /// <param name="children">Number of children of the evolution strategy</param>
        /// <param name="generations">Number of generations of the evolution strategy</param>
        private static void findCellSeperation(CorneaResultUserControls.ResultDataSaver data, List<Point> connectionPoints, List<Point> deletePoints, Point a, Point b, double alpha, int parents, int children, int generations)
        {
            List<Point> cell1 = new List<Point>();
            List<Point> cell2 = new List<Point>();
            int key = -1;

            // The first cell whose border contains any connection point is split. The return after
            // the split ends both loops before cellSeperationChanges modifies idxCellPairs.
            foreach (List<Point> points in data.idxCellPairs.Values)
            {
                foreach (Point p in connectionPoints)
                {
                    if (points.Contains(p))
                    {
                        // The old color is read before the border is reset to the original image
                        // below.
                        Color oldColor = data.originalDetectionImage.GetPixel(p.X, p.Y);
                        key = data.idxCellPairs.FirstOrDefault(x => x.Value == points).Key;
                        subtractColor(data, oldColor.ToArgb());
                        if (data.shapes.ContainsKey(key))
                        {
                            foreach (Point point in data.shapes[key])
                            {
                                data.originalSelectionImage.SetPixel(point.X, point.Y, data.originalImage.GetPixel(point.X, point.Y));
                            }
                        }

                        foreach (Point point in points)
                        {
                            data.originalSelectionImage.SetPixel(point.X, point.Y, data.originalImage.GetPixel(point.X, point.Y));
                            data.originalDetectionImage.SetPixel(point.X, point.Y, data.originalImage.GetPixel(point.X, point.Y));
                            // Border points near the cut are dropped, so the two new halves do not
                            // touch along the separation.
                            if (deletePoints.Contains(point))
                            {
                                continue;
                            }
                            else
                            {
                                // The sign of this cross product tells which side of the line from
                                // a to b the point lies on. Points exactly on the line (v == 0) go
                                // to neither cell. Swapping a and b swaps cell1 and cell2.
                                int v = ((b.X - a.X) * (point.Y - a.Y) - (b.Y - a.Y) * (point.X - a.X));
                                if (v < 0)
                                    cell1.Add(point);
                                else if (v > 0)
                                    cell2.Add(point);
                            }
                        }
                        cellSeperationChanges(data, key, cell1, cell2, alpha, parents, children, generations);
                        return;
                    }
                }
            }
        }

        /// <summary>
        ///     Reduces the ouur-count of cell form with color old by one, that has been seperated into two cells.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="oldColor">Color that has to be reduced by one in the statistics</param>
        private static void subtractColor(CorneaResultUserControls.ResultDataSaver data, int oldColor)
        {
            if (oldColor == data.quadrangualColor.ToArgb())
                data.quadrNr = --data.quadrNr;
            else if (oldColor == data.pentagonalColor.ToArgb())
                data.pentNr = --data.pentNr;
            else if (oldColor == data.hexagonalColor.ToArgb())
                data.hexNr = --data.hexNr;
            else if (oldColor == data.heptagonalColor.ToArgb())
                data.heptNr = --data.heptNr;
            else if (oldColor == data.otherColor.ToArgb())
                data.otherNr = --data.otherNr;
            else if (oldColor == data.cellfreeColor.ToArgb())
                data.cellfreeNr = --data.cellfreeNr;
        }

        /// <summary>
        ///     Determines the cell form. A cell that is much larger than the average is colored as cellfree or other,
        ///     otherwise its form is calculated by the evolution strategy and colored accordingly.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="i">Key of the cell</param>
        /// <param name="average">Average number of points of a cell</param>
        /// <param name="percentage">Allowed excess over the average</param>
        /// <param name="alpha">Parameter of the evolution strategy</param>
        /// <param name="parents">Number of parents of the evolution strategy</param>
        /// <param name="children">Number of children of the evolution strategy</param>
        /// <param name="generations">Number of generations of the evolution strategy</param>
        private static void cellDetectionProgress(CorneaResultUserControls.ResultDataSaver data, int i, double average, double percentage, double alpha, int parents, int children, int generations)
        {
            // A cell counts as too large above average * (1 + percentage). With percentage 0.7 and
            // an average of 100 border points, that means more than 170 points.
            if (data.idxCellPairs[i].Count() > average * (1 + percentage))
            {
                CellColoring.colorCellfreeOrOther(data, i);
            }
            else
            {
                // The evolution strategy receives the cell as a 0/1 mask over its bounding box,
                // not as the raw point list.
                CorneaResultUserControls.ESResult tuple = CorneaResultUserControls.ESProcessor.processEvolutionStrategy(getCellArea(data.idxCellPairs[i]), i, alpha, parents, children, generations);
                CellColoring.colorCellForm(data, data.focused, tuple);
                // Only results with 4 to 7 corners raise a counter. Any other corner count adds
                // nothing here.
                addColor(data, tuple.Corners);
            }
        }

        /// <summary>
        ///     Increases the color-count of cell form by one.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="corners">Number of corners of the cell</param>
        private static void addColor(CorneaResultUserControls.ResultDataSaver data, int corners)
        {
            // Corner counts outside 4 to 7 fall through without changing any statistic.
            switch (corners)
            {
                case 4:
                    data.quadrNr = ++data.quadrNr;
                    break;
                case 5:
                    data.pentNr = ++data.pentNr;
                    break;
                case 6:
                    data.hexNr = ++data.hexNr;
                    break;
                case 7:
                    data.heptNr = ++data.heptNr;
                    break;
            }
        }

        /// <summary>
        ///     Calculates the cell area as a mask over the bounding box of the cell, in which every point of the cell is 1.
        /// </summary>
        /// <param name="points">Points of the cell</param>
        /// <returns>Mask of the cell area</returns>
        private static int[,] getCellArea(List<Point> points)
        {
            // Max and Min throw on an empty list. The only caller passes lists that were checked
            // to be non-empty.
            int pointsXMax = points.Max(x => x.X);
            int pointsXMin = points.Min(x => x.X);
            int pointsYMax = points.Max(y => y.Y);
            int pointsYMin = points.Min(y => y.Y);
            // The array is indexed [x, y]. Example: x from 3 to 7 and y from 10 to 12 give a 5 × 3
            // mask.
            int[,] area = new int[pointsXMax - pointsXMin + 1, pointsYMax - pointsYMin + 1];
            foreach (Point point in points)
            {
                area[point.X - pointsXMin, point.Y - pointsYMin] = 1;
            }
            return area;
        }

        /// <summary>
        ///     Stores the shape of two cells that resulted from a cell separation into the idxCellPair dictionary.
        ///     Each cell has a new key, so that key and value can be stored in idxCellPairs. Adds marks to the cell forms.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="key">The key of the old cell form</param>
        /// <param name="cell1">One of the two new cells</param>
        /// <param name="cell2">The other one of the two new cells</param>
        /// <param name="alpha">Parameter of the evolution strategy</param>
        /// <param name="parents">Number of parents of the evolution strategy</param>
        /// <param name="children">Number of children of the evolution strategy</param>
        /// <param name="generations">Number of generations of the evolution strategy</param>
        private static void cellSeperationChanges(CorneaResultUserControls.ResultDataSaver data, int key, List<Point> cell1, List<Point> cell2, double alpha, int parents, int children, int generations)
        {
            // The average still includes the cell being split and excludes the two new halves.
            // Average and ElementAt would throw on an empty dictionary, but it holds at least the
            // split cell.
            double average = data.idxCellPairs.Average(x => x.Value.Count());
            double percentage = 0.7;
            int i1, i2;
            // The new keys start one and two above the last enumerated key.
            KeyValuePair<int, List<Point>> d = data.idxCellPairs.ElementAt(data.idxCellPairs.Count - 1);
            i1 = d.Key + 1;
            i2 = data.idxCellPairs.ElementAt(data.idxCellPairs.Count - 1).Key + 2;
            if (key != -1)
            {
                data.idxCellPairs.Remove(key);
                if (data.focused.ContainsKey(key))
                {
                    // Keys are moved past entries taken in focused or shapes only inside this
                    // branch. Adding cell1 to focused first lets the i2 search skip i1.
                    while (data.focused.ContainsKey(i1) || data.shapes.ContainsKey(i1))
                        ++i1;
                    data.focused.Add(i1, cell1);
                    while (data.focused.ContainsKey(i2) || data.shapes.ContainsKey(i2))
                        ++i2;
                    data.focused.Add(i2, cell2);
                    data.focused.Remove(key);
                }
            }
            // An empty half is not stored, and its key is left unused.
            if (cell1.Count != 0)
            {
                // The indexer overwrites any existing entry under the same key.
                data.idxCellPairs[i1] = cell1;
                cellDetectionProgress(data, i1, average, percentage, alpha, parents, children, generations);
            }

            if (cell2.Count != 0)
            {
                data.idxCellPairs[i2] = cell2;
                cellDetectionProgress(data, i2, average, percentage, alpha, parents, children, generations);
            }
        }
    }
}
