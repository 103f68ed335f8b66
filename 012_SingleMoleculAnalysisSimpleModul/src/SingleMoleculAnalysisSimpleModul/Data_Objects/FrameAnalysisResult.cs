/*
 * Bundles the analysis results for one image file: an overall SingleAnalysisResult plus, when
 * built from a whole-file saver, one SingleAnalysisResult per frame, together with the sample ID
 * and group name copied from the ResultDataSaver. Per-frame entries are either built by
 * SingleAnalysisResult's calculating constructor or filled field by field from ResultCalculator's
 * frame functions. saveToFile and loadfromXml turn the identity fields and the overall result into
 * one semicolon-separated row and back by field position, with returnMyDouble reconciling the
 * decimal separator between the writing and the reading culture.
 */
using SingleMoleculAnalysisSimpleModul.Algorithms;
using SingleMoleculeAnalysisSimpleModul;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace SingleMoleculAnalysisSimpleModul.Data_Objects
{
    /// <summary>
    /// detectedCells, detectedMolecules and color are not assigned by any constructor here, and
    /// frameResults is set only by the whole-file constructor, so they can be null or default
    /// depending on how the object was built.
    /// </summary>
    public class FrameAnalysisResult
    {
        public string sampleID { get; set; }
        public string groupName { get; set; }

        /// <summary>
        /// Detected cells.
        /// </summary>
        public Bitmap detectedCells { get; set; }
        /// <summary>
        /// Detected molecules.
        /// </summary>
        public List<Bitmap> detectedMolecules { get; set; }
        /// <summary>
        /// Store results of single frames.
        /// </summary>
        public List<SingleAnalysisResult> frameResults { get; set; }
        /// <summary>
        /// Results of .tif-file.
        /// </summary>
        public SingleAnalysisResult result { get; set; }
        public Color color { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="saver">data of results.</param>
        /// <param name="imageSaver">data of images.</param>
        /// <param name="frameIdx">current frame.</param>
        public FrameAnalysisResult(ResultDataSaver saver, ImageDataSaver imageSaver, int frameIdx)
        {
            // Single-frame form: frameIdx goes to SingleAnalysisResult, where -1 selects
            // whole-image figures instead of one frame; frameResults stays null.
            sampleID = saver.sampleID;
            result = new SingleAnalysisResult(saver, imageSaver, frameIdx);
            // Set afterwards because SingleAnalysisResult's calculating constructor does not
            // record which frame it used.
            result.frameCounter = frameIdx;
            groupName = saver.groupName;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="saver">saved results.</param>
        public FrameAnalysisResult(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
            // Whole-file form: builds the overall result and the per-frame list;
            // result.frameCounter keeps its default 0.
            sampleID = saver.sampleID;

            result = new SingleAnalysisResult(saver, imageSaver);
            // Only this constructor copies the file name into result; the single-frame constructor
            // leaves result.filename null.
            result.filename = saver.filename;

            frameResults = initialiseFrameResults(saver, imageSaver);
            groupName = saver.groupName;
        }
        /// <summary>
        /// Initialise results that can vary in the frames.
        /// </summary>
        /// <param name="saver">Result saving structure.</param>
        private List<SingleAnalysisResult> initialiseFrameResults(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
            // One entry per element of saver.singleMolecules, with frame indices 0 to Count-1; an
            // empty collection yields an empty list.
            List<SingleAnalysisResult> frameResults = new List<SingleAnalysisResult>();
            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                int idx = i;
                double[] boxPlot = ResultCalculator.getBoxPlotValuesFrame(saver, idx);
                SingleAnalysisResult intermediateSingleResult = new SingleAnalysisResult();
                intermediateSingleResult.countMolecules = ResultCalculator.getMoleculeCountFrame(saver, idx);
                intermediateSingleResult.frameCounter = idx;
                // The cell count is the file-wide saver.cells.Count, so it is the same in every
                // frame entry.
                intermediateSingleResult.countCells = saver.cells.Count;
                intermediateSingleResult.averageIntensity = ResultCalculator.getAverageIntensityFrame(saver, idx);
                // When ResultCalculator returns no box plot, the three quantile fields are set to
                // 0 instead of indexing the array.
                if (boxPlot == null)
                {
                    intermediateSingleResult.median = 0;
                    intermediateSingleResult.firstQuantil = 0;
                    intermediateSingleResult.thirdQuantil = 0;
                }
                else
                {
                    // Box-plot positions 5, 2 and 3 are read as median, first and third quartile,
                    // the same mapping SingleAnalysisResult uses.
                    intermediateSingleResult.median = boxPlot[5];
                    intermediateSingleResult.firstQuantil = boxPlot[2];
                    intermediateSingleResult.thirdQuantil = boxPlot[3];
                }
                intermediateSingleResult.distanceComplete = ResultCalculator.getAverageDistanceAllFrame(saver, idx);
                intermediateSingleResult.distanceNearest = ResultCalculator.getAverageDistanceNearestFrame(saver, idx);
                intermediateSingleResult.density = ResultCalculator.getDensityFrame(saver, idx);
                intermediateSingleResult.averageCellIntensity = ResultCalculator.getAverageCellIntensityFrame(saver, idx);
                intermediateSingleResult.stdCellIntensity = ResultCalculator.getStdCellIntensityFrame(saver, idx);
                intermediateSingleResult.bulkIntensity = ResultCalculator.getAverageBulkIntensityFrame(saver, imageSaver, idx);
                intermediateSingleResult.backgroundBulkIntensity = ResultCalculator.getAverageBackgroundBulkIntensityFrame(saver, imageSaver, idx);
                intermediateSingleResult.bulkRatio = ResultCalculator.getAverageBulkRatioFrame(saver, imageSaver, idx);
                // Each entry passes its own frame index here, whereas the overall result passes
                // -1; negativeFiltering is not assigned and stays 0.
                intermediateSingleResult.sumIntensity = ResultCalculator.getSumIntensity(saver, idx);
                frameResults.Add(intermediateSingleResult);
            }
            return frameResults;
        }
        /// <summary>
        /// Empty instance for loadfromXml, which writes into result and therefore needs it
        /// non-null.
        /// </summary>
        public FrameAnalysisResult()
        {
            result = new SingleAnalysisResult();
        }
        /// <summary>
        /// Implements conversion of object-format to save-file-format.
        /// </summary>
        public void saveToFile(System.Text.StringBuilder data)
        {
            // Row layout is group;filename;sampleID;frame; followed by the sixteen fields
            // SingleAnalysisResult.saveToFile appends, twenty fields in all, ending in a newline.
            data.Append(groupName + ";");
            data.Append(result.filename + ";");
            data.Append(sampleID + ";");
            data.Append(result.frameCounter.ToString() + ";");
            result.saveToFile(data);
        }
        
        /// <summary>
        /// Restoring data from meta-file.
        /// </summary>
        public void loadfromXml(string value)
        {
            // Positions must match saveToFile; a row with fewer than 19 fields throws
            // IndexOutOfRangeException and a malformed number throws FormatException.
            string[] values = value.Split(';');
            groupName = values[0];
            result.filename = values[1];
            sampleID = values[2];
            result.frameCounter = int.Parse(values[3]);
            // Counts are parsed as double and cast, so any fractional part is truncated toward
            // zero; this parse uses the current culture directly, without returnMyDouble's
            // separator handling.
            result.countMolecules = (int)double.Parse(values[4]);
            result.countCells = (int)double.Parse(values[5]);
            result.averageIntensity = returnMyDouble(values[6]);
            result.median = returnMyDouble(values[7]);
            result.firstQuantil = returnMyDouble(values[8]);
            result.thirdQuantil = returnMyDouble(values[9]);
            result.distanceComplete = returnMyDouble(values[10]);
            result.distanceNearest = returnMyDouble(values[11]);
            result.density = returnMyDouble(values[12]);
            result.averageCellIntensity = returnMyDouble(values[13]);
            result.stdCellIntensity = returnMyDouble(values[14]);
            result.bulkIntensity = returnMyDouble(values[15]);
            result.backgroundBulkIntensity = returnMyDouble(values[16]);
            result.bulkRatio = returnMyDouble(values[17]);
            result.sumIntensity = returnMyDouble(values[18]);
            // A row with a twentieth field takes negativeFiltering from it; a 19-field row derives
            // it instead, 1 when the molecule count is 0 and 0 otherwise.
            if (values.Length > 19)
                result.negativeFiltering = (int)double.Parse(values[19]);
            else if (result.countMolecules == 0)
                result.negativeFiltering = 1;
            else
                result.negativeFiltering = 0;

        }
        /// <summary>
        /// Convert formatted stringstream to double
        /// </summary>
        private double returnMyDouble(string value)
        {
            // A cell holding the "n. def." marker is read as 0.0.
            const string na = "n. def.";
            if (value.Equals(na))
                return 0.0;
            // The current culture's decimal separator, taken as a single char.
            char sign = System.Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            //both signs are possibles: here we force usage of the current record separator for all strings.
            if (!value.Contains(sign) && sign == '.')
            {
                value = value.Replace(',', '.');
            }
            else if (!value.Contains(sign) && sign == ',')
            {
                value = value.Replace('.', ',');
            }
            // Parsed with the current culture after normalisation; text that still does not parse
            // throws FormatException.
            return double.Parse(value);
        }
    }
}
