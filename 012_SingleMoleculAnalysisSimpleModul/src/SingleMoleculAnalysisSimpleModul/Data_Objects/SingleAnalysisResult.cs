/*
 * Holds one set of molecule and cell statistics, either for a whole image or for a single frame,
 * computed from a ResultDataSaver and ImageDataSaver through ResultCalculator or filled in field
 * by field by callers. The constructor taking a frame index routes -1 to the whole-image
 * calculation and any other value to the per-frame one, while the two-argument constructor does
 * the whole-image calculation. Both calculation paths fill the same fields and differ only in
 * which ResultCalculator functions they call. saveToFile appends the numeric fields as one
 * semicolon-separated row in a fixed order that FrameAnalysisResult.loadfromXml reads back by
 * position.
 */
using SingleMoleculAnalysisSimpleModul.Algorithms;
using SingleMoleculeAnalysisSimpleModul;

namespace SingleMoleculAnalysisSimpleModul.Data_Objects
{
    /// <summary>
    /// A single result holder. It could be the result of the whole image. As well, it could be the result of the selected frame.
    /// </summary>
    public class SingleAnalysisResult
    {
        /// <summary>
        /// Not assigned by either calculation path, so callers set it after construction.
        /// </summary>
        public int frameCounter { get; set; }
        public string filename { get; set; }
        /// <summary>
        /// Neither written by saveToFile nor assigned anywhere in this class.
        /// </summary>
        public string sourceFile { get; set; }
        public int countMolecules { get; set; }
        public int countCells { get; set; }
        public double averageIntensity { get; set; }
        /// <summary>
        /// median, firstQuantil and thirdQuantil come from box-plot positions 5, 2 and 3 and are 0
        /// when no box plot is returned.
        /// </summary>
        public double median { get; set; }
        public double firstQuantil { get; set; }
        public double thirdQuantil { get; set; }
        public double distanceComplete { get; set; }
        public double distanceNearest { get; set; }
        public double density { get; set; }
        public double averageCellIntensity { get; set; }
        public double stdCellIntensity { get; set; }
        public double bulkIntensity { get; set; }
        public double backgroundBulkIntensity { get; set; }
        public double bulkRatio { get; set; }
        public double sumIntensity { get; set; }

        /// <summary>
        /// Calculates results for a given frame.
        /// </summary>
        /// <param name="saver">Collected results.</param>
        /// <param name="imageSaver">Collected image information.</param>
        /// <param name="frame">Frame to calculate.</param>
        public SingleAnalysisResult(ResultDataSaver saver, ImageDataSaver imageSaver, int frame)
        {
            // -1 selects the whole-image path, giving the same fields as the two-argument
            // constructor; any other value, including other negative numbers, is passed on as a
            // frame index.
            if (frame == -1)
                initialiseResults(saver, imageSaver);
            else
                initialiseResults(saver, imageSaver, frame);
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public SingleAnalysisResult() { }
        /// <summary>
        /// Calculates overall results.
        /// </summary>
        /// <param name="saver">Collected results.</param>
        /// <param name="imageSaver">Collected image information.</param>
        public SingleAnalysisResult(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
                // Equivalent to passing frame -1 to the three-argument constructor.
                initialiseResults(saver, imageSaver);
        }

        /// <summary>
        /// Calulates overall result of image.
        /// </summary>
        private void initialiseResults(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
            // The box plot is requested first; only the three quantile fields depend on whether it
            // is null, and every other field is computed identically in both branches.
            double[] boxPlot = ResultCalculator.getBoxPlotValues(saver);
            if (boxPlot != null)
            {
                countMolecules = ResultCalculator.getMoleculeCount(saver);
                // The saver's total cell count, used unchanged by the per-frame path as well.
                countCells = saver.cells.Count;
                averageIntensity = ResultCalculator.getAverageIntensity(saver);
                median = boxPlot[5];
                firstQuantil = boxPlot[2];
                thirdQuantil = boxPlot[3];
                distanceComplete = ResultCalculator.getAverageDistanceAll(saver);
                distanceNearest = ResultCalculator.getAverageDistanceNearest(saver);
                density = ResultCalculator.getAverageDensity(saver);
                averageCellIntensity = ResultCalculator.getAverageCellIntensity(saver);
                stdCellIntensity = ResultCalculator.getAverageIntensityCellStandardDeviation(saver);
                bulkIntensity = ResultCalculator.getAverageBulkIntensity(saver, imageSaver);
                backgroundBulkIntensity = ResultCalculator.getAverageBackgroundBulkIntensity(saver, imageSaver);
                bulkRatio = ResultCalculator.getAverageBulkRatio(saver, imageSaver);
                // Passes -1 to getSumIntensity, whereas the per-frame path passes the selected
                // frame index.
                sumIntensity = ResultCalculator.getSumIntensity(saver, -1);
            }
            else
            {
                countMolecules = ResultCalculator.getMoleculeCount(saver);
                countCells = saver.cells.Count;
                averageIntensity = ResultCalculator.getAverageIntensity(saver);
                // Without a box plot the quartiles are stored as 0, which saveToFile writes out
                // like any measured 0.
                median = 0;
                firstQuantil = 0;
                thirdQuantil = 0;
                distanceComplete = ResultCalculator.getAverageDistanceAll(saver);
                distanceNearest = ResultCalculator.getAverageDistanceNearest(saver);
                density = ResultCalculator.getAverageDensity(saver);
                averageCellIntensity = ResultCalculator.getAverageCellIntensity(saver);
                stdCellIntensity = ResultCalculator.getAverageIntensityCellStandardDeviation(saver);
                bulkIntensity = ResultCalculator.getAverageBulkIntensity(saver, imageSaver);
                backgroundBulkIntensity = ResultCalculator.getAverageBackgroundBulkIntensity(saver, imageSaver);
                bulkRatio = ResultCalculator.getAverageBulkRatio(saver, imageSaver);
                sumIntensity = ResultCalculator.getSumIntensity(saver, -1);
            }
        }
        /// <summary>
        /// Calulates overall result of image for selected frame.
        /// </summary>
        /// <param name="frame">Selected frame.</param>
        private void initialiseResults(ResultDataSaver saver,ImageDataSaver imageSaver, int frame)
        {
            // Per-frame counterpart: the same fields in the same order, each taken from the
            // ResultCalculator function for the given frame, except countCells, which is still the
            // whole saver's count.
            double[] boxPlot = ResultCalculator.getBoxPlotValuesFrame(saver, frame);
            if (boxPlot != null)
            {
                countMolecules = ResultCalculator.getMoleculeCountFrame(saver, frame);
                countCells = saver.cells.Count;
                averageIntensity = ResultCalculator.getAverageIntensityFrame(saver, frame);
                median = boxPlot[5];
                firstQuantil = boxPlot[2];
                thirdQuantil = boxPlot[3];
                distanceComplete = ResultCalculator.getAverageDistanceAllFrame(saver, frame);
                distanceNearest = ResultCalculator.getAverageDistanceNearestFrame(saver, frame);
                density = ResultCalculator.getDensityFrame(saver, frame);
                averageCellIntensity = ResultCalculator.getAverageCellIntensityFrame(saver, frame);
                // The per-frame standard deviation comes from getStdCellIntensityFrame, while the
                // whole-image path calls getAverageIntensityCellStandardDeviation.
                stdCellIntensity = ResultCalculator.getStdCellIntensityFrame(saver, frame);
                bulkIntensity = ResultCalculator.getAverageBulkIntensityFrame(saver,imageSaver, frame);
                backgroundBulkIntensity = ResultCalculator.getAverageBackgroundBulkIntensityFrame(saver,imageSaver, frame);
                bulkRatio = ResultCalculator.getAverageBulkRatioFrame(saver, imageSaver,frame);
                sumIntensity = ResultCalculator.getSumIntensity(saver, frame);
            }
            else
            {
                countMolecules = ResultCalculator.getMoleculeCountFrame(saver, frame);
                countCells = saver.cells.Count;
                averageIntensity = ResultCalculator.getAverageIntensityFrame(saver, frame);
                median = 0;
                firstQuantil = 0;
                thirdQuantil = 0;
                distanceComplete = ResultCalculator.getAverageDistanceAllFrame(saver, frame);
                distanceNearest = ResultCalculator.getAverageDistanceNearestFrame(saver, frame);
                density = ResultCalculator.getDensityFrame(saver, frame);
                averageCellIntensity = ResultCalculator.getAverageCellIntensityFrame(saver, frame);
                stdCellIntensity = ResultCalculator.getStdCellIntensityFrame(saver, frame);
                bulkIntensity = ResultCalculator.getAverageBulkIntensityFrame(saver,imageSaver, frame);
                backgroundBulkIntensity = ResultCalculator.getAverageBackgroundBulkIntensityFrame(saver,imageSaver, frame);
                bulkRatio = ResultCalculator.getAverageBulkRatioFrame(saver, imageSaver,frame);
                sumIntensity = ResultCalculator.getSumIntensity(saver, frame);
            }
        }
        /// <summary>
        /// Saver of results. Converts ojects to file-format.
        /// </summary>
        public void saveToFile(System.Text.StringBuilder data)
        {
            // Values use ToString() with the current culture, so the decimal separator depends on
            // the machine; loadfromXml reads these fields back by position and its returnMyDouble
            // accepts either '.' or ','.
            data.Append(countMolecules.ToString());
            data.Append(";");
            data.Append(countCells.ToString());
            data.Append(";");
            data.Append(averageIntensity.ToString());
            data.Append(";");
            data.Append(median.ToString());
            data.Append(";");
            data.Append(firstQuantil.ToString());
            data.Append(";");
            data.Append(thirdQuantil.ToString());
            data.Append(";");
            data.Append(distanceComplete.ToString());
            data.Append(";");
            data.Append(distanceNearest.ToString());
            data.Append(";");
            data.Append(density.ToString());
            data.Append(";");
            data.Append(averageCellIntensity.ToString());
            data.Append(";");
            data.Append(stdCellIntensity.ToString());
            data.Append(";");
            data.Append(bulkIntensity.ToString());
            data.Append(";");
            data.Append(backgroundBulkIntensity.ToString());
            data.Append(";");
            data.Append(bulkRatio.ToString());
            data.Append(";");
            data.Append(sumIntensity.ToString());
            data.Append(";");
            // negativeFiltering is the sixteenth and final field; the row is closed by a newline
            // instead of a semicolon.
            data.Append(negativeFiltering.ToString());
            data.Append("\n");
        }
        /// <summary>
        /// Flag that a channel-tif-file has no molecules.
        /// </summary>
        public int negativeFiltering{ get; set; }
    }
}
