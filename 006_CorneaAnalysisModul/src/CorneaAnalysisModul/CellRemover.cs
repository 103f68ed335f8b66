using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CorneaAnalysisModul
{
    /// <summary>
    ///     Provides method for unmarking a marked cell.
    /// </summary>
    public static class CellRemover
    {
        /// <summary>
        ///     Unmarks a cell by deleting its key-value-pair from the
        ///     idxCellPair dictionary and its value from the shapes
        ///     dictionary. It deletes all red borders from the detection
        ///     image and replaces them with their uncolored parts from
        ///     the original image.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="point">some point handed over by user-clicking of a cell center</param>
        public static void unmarkCell(CorneaResultUserControls.ResultDataSaver data, Point point)
        {
            int oldColor;
            int key;

            // Only the first cell whose border contains the clicked point is unmarked.
            foreach (List<Point> points in data.idxCellPairs.Values)
            {
                if (points.Contains(point))
                {
                    // oldColor keeps the first border pixel that carries one of the six form
                    // colors. It is read before the pixel is reset to the original image below.
                    oldColor = -1;
                    foreach (Point p in points)
                    {
                        if (oldColor == -1 && colorIsDefined(data, p))
                            oldColor = data.originalDetectionImage.GetPixel(p.X, p.Y).ToArgb();

                        // Each border pixel is restored from originalImage in both the detection
                        // and the selection image.
                        data.originalDetectionImage.SetPixel(p.X, p.Y, data.originalImage.GetPixel(p.X, p.Y));
                        data.originalSelectionImage.SetPixel(p.X, p.Y, data.originalImage.GetPixel(p.X, p.Y));
                    }

                    // The key is found by reference equality with the list taken from the same
                    // dictionary, so a match exists.
                    key = data.idxCellPairs.FirstOrDefault(x => x.Value == points).Key;
                    if (data.shapes.ContainsKey(key))
                    {
                        foreach (Point p in data.shapes[key])
                        {
                            // Shape points are clipped to the selection image bounds before
                            // SetPixel. Border points above are written without this check.
                            if (p.X < data.originalSelectionImage.Width && p.Y < data.originalSelectionImage.Height && p.X >= 0 && p.Y >= 0)
                            {
                                data.originalSelectionImage.SetPixel(p.X, p.Y, data.originalImage.GetPixel(p.X, p.Y));
                            }
                        }
                    }
                    if (data.focused.ContainsKey(key))
                    {
                        data.focused.Remove(key);
                    }
                    // If no border pixel had a form color, oldColor is still -1 and no counter is
                    // reduced.
                    subtractColor(data, oldColor);
                    // Removing from idxCellPairs while it is being enumerated is only valid
                    // because the loop breaks immediately afterwards.
                    data.idxCellPairs.Remove(key);
                    data.shapes.Remove(key);
                    break;
                }
            }
        }

        /// <summary>
        ///     Reduces the color of a cell form by one when it is deleted.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="oldColor">Color value which indicates the form of the cell</param>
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
        ///     Determines whether the pixel has one of the defined cell form colors.
        /// </summary>
        /// <param name="data">ResultDataSaver object</param>
        /// <param name="p">Point which has to be checked</param>
        /// <returns>true if it has a defined color, false otherwise</returns>
        private static bool colorIsDefined(CorneaResultUserControls.ResultDataSaver data, Point p)
        {
            int color;
            Color c = data.originalDetectionImage.GetPixel(p.X, p.Y);
            color = c.ToArgb();
            // True only for the six configured form colors, compared by ARGB value.
            if (color == data.quadrangualColor.ToArgb() || color == data.pentagonalColor.ToArgb() || color == data.hexagonalColor.ToArgb()
                || color == data.heptagonalColor.ToArgb() || color == data.otherColor.ToArgb() || color == data.cellfreeColor.ToArgb())
                return true;
            return false;
        }
    }
}
