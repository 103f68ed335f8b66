using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CorneaAnalysisModul
{
    /// <summary>
    ///     This static class provides the method to manually change the color of a cell.
    /// </summary>
    public static class CellFormChanger
    {
        /// <summary>
        ///     This method changes the color of a cell. It colors the border around the formerly mared cell according to the new chosen color, by
        ///     colring every pixel in this border into the new chosen color. Then it reduces the counter of the formerly chosen color, by 1 and 
        ///     increases the one of the new color by 1. 
        ///     If the new chosen color is the same as the one already mared. The border will still be colored with the new chosen one but
        ///     the counter stayes the same.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="p">Any point on the border of the chosen cell.</param>
        /// <param name="newColor">The new chosen color.</param>
        public static void changeCellForm(CorneaResultUserControls.ResultDataSaver data, Point p, Color newColor)
        {
            // Colors are compared by their ARGB value here. Color equality also compares name and
            // known-color state, so two colors with the same ARGB can still be unequal.
            int newColorArgb = newColor.ToArgb();
            int oldColorArgb;
            // Only the first cell whose border list contains p is changed. The break after it ends
            // the search.
            foreach (List<Point> points in data.idxCellPairs.Values)
            {
                if (points.Contains(p))
                {
                    // -1 marks that no border pixel has been recolored yet for this cell.
                    oldColorArgb = -1;
                    foreach (Point point in points)
                    {
                        // A border pixel is recolored only when none of its eight neighbours
                        // already has the new color. If every border pixel touches the new color,
                        // nothing is painted and the counters stay as they are.
                        if (isUncolored(data, point, newColorArgb))
                        {
                            // The old color is read from the first pixel that will be recolored,
                            // before SetPixel overwrites it. Later pixels are assumed to carry the
                            // same color.
                            if (oldColorArgb == -1)
                                oldColorArgb = data.originalDetectionImage.GetPixel(point.X, point.Y).ToArgb();
                            
                            data.originalDetectionImage.SetPixel(point.X, point.Y, newColor);
                        }
                    }
                    // Counters move only if at least one pixel was recolored, so repeating a
                    // change with the same color leaves the statistics unchanged.
                    if (oldColorArgb != -1)
                        changeCellCount(data, oldColorArgb, newColor);
                    break;
                }
            }
        }

        /// <summary>
        ///     Checks if the point has a direct neighbour with the value of newColorArgb.
        ///     The point is the purely red point in OriginalDetectionImage and newColorArgb is
        ///     the new chosen color.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="point">The red border point</param>
        /// <param name="newColorArgb">The new chosen color</param>
        /// <returns>false if any direct neighbour has the value of newColorArgb, true otherwise.</returns>
        private static bool isUncolored(CorneaResultUserControls.ResultDataSaver data, Point point, int newColorArgb)
        {            
            // All eight neighbours are read, so the point must not lie on the image edge.
            // Bitmap.GetPixel throws ArgumentOutOfRangeException for coordinates outside the
            // image.
            Color neighB = data.originalDetectionImage.GetPixel(point.X - 1, point.Y - 1);
            if (neighB.ToArgb() == newColorArgb)
                return false;
            neighB = data.originalDetectionImage.GetPixel(point.X - 1, point.Y);
            if (neighB.ToArgb() == newColorArgb)
                return false;
            neighB = data.originalDetectionImage.GetPixel(point.X, point.Y - 1);
            if (neighB.ToArgb() == newColorArgb)
                return false;
            neighB = data.originalDetectionImage.GetPixel(point.X - 1, point.Y + 1);
            if (neighB.ToArgb() == newColorArgb)
                return false;
            neighB = data.originalDetectionImage.GetPixel(point.X + 1, point.Y - 1);
            if (neighB.ToArgb() == newColorArgb)
                return false;
            neighB = data.originalDetectionImage.GetPixel(point.X + 1, point.Y + 1);
            if (neighB.ToArgb() == newColorArgb)
                return false;
            neighB = data.originalDetectionImage.GetPixel(point.X + 1, point.Y);
            if (neighB.ToArgb() == newColorArgb)
                return false;
            neighB = data.originalDetectionImage.GetPixel(point.X, point.Y + 1);
            if (neighB.ToArgb() == newColorArgb)
                return false;

            return true;
        }

        /// <summary>
        ///     This method reduces the count of the old chosen color and increases the count of the 
        ///     newly chosen color by one.
        /// </summary>
        /// <param name="data">ResultDataSaver object.</param>
        /// <param name="oldColor">Cell color before changing.</param>
        /// <param name="newColor">New chosen cell color.</param>
        private static void changeCellCount(CorneaResultUserControls.ResultDataSaver data, int oldColor, Color newColor)
        {
            // The old counter is reduced before the new one is raised. If both resolve to the same
            // counter, the net change is zero.
            subtractColor(data, oldColor);
            
            addColor(data, newColor);           
        }

        /// <summary>
        ///     Reduces the color of a choice by 1.
        /// </summary>
        /// <param name="data">ResultDataSaver object.</param>
        /// <param name="oldColor">Color that has to be reduced by 1 in the statistics.</param>
        private static void subtractColor(CorneaResultUserControls.ResultDataSaver data, int oldColor)
        {
            // The first matching color wins. A value matching none of the six form colors,
            // including the -1 start value, changes no counter.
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
        ///     Increases the count of a color by 1.
        /// </summary>
        /// <param name="data">ResultDataSaver object.</param>
        /// <param name="newColor">Color that has to be increased by one in the statistics</param>
        private static void addColor(CorneaResultUserControls.ResultDataSaver data, Color newColor)
        {
            // This uses Color equality rather than ARGB. A newColor that matches a form color only
            // by ARGB value increments nothing, while the old counter has already been reduced.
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
