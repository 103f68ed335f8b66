/*
 * Fills a WinForms DataGridView with statistics for analysed images, either one row per frame or
 * one row per image. Both methods group the result savers with
 * DetectionAlgorithms.groupResultSaver, passing the ignored-result set, and walk the groups in
 * dictionary enumeration order. For each result they find the matching ImageDataSaver at the same
 * position in imageSavers, so the two input lists must be index-aligned. They fill 17 values per
 * row from ResultCalculator, buffer all rows, append them to the view and return a summary of what
 * was counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataStructure;
using SingleMoleculAnalysisSimpleModul.Algorithms;
using SingleMoleculeAnalysisSimpleModul;

namespace SingleMoleculAnalysisSimpleModul.GUI
{
    public static class GridViewDefinitions
    {
        #region DataGridView

        /// <summary>
        /// Builds one row per frame, where a result's frames are the entries of its singleMolecules
        /// list. Rows are appended after any rows already in the view, because the view is not
        /// cleared here.
        /// </summary>
        public static string actualizeDataGridViewFrame(List<ResultDataSaver> savers, HashSet<String> ignoredResults, List<ImageDataSaver> imageSavers,DataGridView view)
        {
            // imageCount counts every result visited, and planeCount counts every frame row built.
            int imageCount = 0;
            int planeCount = 0;
            
            // Keys are group names, and each value lists that group's results in the order the
            // grouping produced them.
            Dictionary<string, List<ResultDataSaver>> dict = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            List<object[]> collectionRows = new List<object[]>();

            for (int i = 0; i < dict.Count; i++)
            {
                // The dictionary has no indexer by position, so ElementAt(i) enumerates from the
                // start to reach group i on each call.
                for (int j = 0; j < dict.ElementAt(i).Value.Count; j++)
                {
                    ResultDataSaver result = dict.ElementAt(i).Value[j];
                    // IndexOf finds the result's position in the full savers list, not in the
                    // group, and that position picks the image saver. If the result is not in
                    // savers, IndexOf gives -1 and the indexer throws.
                    ImageDataSaver imageSaver = imageSavers[savers.IndexOf(result)];
                    // A result with an empty singleMolecules list still counts as an image here
                    // but adds no rows.
                    imageCount++;
                    // s is the frame index and is passed to every per-frame calculator below.
                    for (int s = 0; s < result.singleMolecules.Count; s++)
                    {
                        object[] rows = new object[17];
                        // Frames whose box plot values are null are still counted and still get a
                        // row.
                        planeCount++;
                        // A null return selects the else branch, where columns 5 to 7 become 0.
                        double[] boxPlotValues = ResultCalculator.getBoxPlotValuesFrame(result, s);

                        if (boxPlotValues != null)
                        {
                            rows[0] = dict.ElementAt(i).Key;
                            rows[1] = result.filename;
                            rows[2] = s.ToString();
                            rows[3] = ResultCalculator.getMoleculeCountFrame(dict.ElementAt(i).Value[j], s);
                            rows[4] = Math.Round(ResultCalculator.getAverageIntensityFrame(result, s), 3);
                            // Columns 5, 6 and 7 take box plot entries 5, 2 and 3 in that order,
                            // so the array needs at least six entries.
                            rows[5] = Math.Round(boxPlotValues[5], 3);
                            rows[6] = Math.Round(boxPlotValues[2], 3);
                            rows[7] = Math.Round(boxPlotValues[3], 3);
                            rows[8] = Math.Round(ResultCalculator.getAverageDistanceAllFrame(result, s), 3);
                            rows[9] = Math.Round(ResultCalculator.getAverageDistanceNearestFrame(result, s), 3);
                            // Density is rounded to 5 decimals, while the other calculated columns
                            // use 3.
                            rows[10] = Math.Round(ResultCalculator.getDensityFrame(result, s), 5);
                            rows[11] = Math.Round(ResultCalculator.getAverageCellIntensityFrame(result, s), 3);
                            rows[12] = Math.Round(ResultCalculator.getStdCellIntensityFrame(result, s), 3);
                            rows[13] = Math.Round(ResultCalculator.getAverageBulkIntensityFrame(result, imageSaver, s), 3);
                            rows[14] = Math.Round(ResultCalculator.getAverageBackgroundBulkIntensityFrame(result, imageSaver, s), 3);
                            rows[15] = Math.Round(ResultCalculator.getAverageBulkRatioFrame(result, imageSaver, s), 3);
                            // The sum intensity is stored unrounded, as the calculator returns it.
                            rows[16] = ResultCalculator.getSumIntensity(result, s);
                        }
                        else
                        {
                            // Same as the branch above except columns 5 to 7, which hold the int 0
                            // rather than rounded doubles.
                            rows[0] = dict.ElementAt(i).Key;
                            rows[1] = result.filename;
                            rows[2] = s.ToString();
                            rows[3] = ResultCalculator.getMoleculeCountFrame(dict.ElementAt(i).Value[j], s);
                            rows[4] = Math.Round(ResultCalculator.getAverageIntensityFrame(result, s), 3);
                            rows[5] = 0;
                            rows[6] = 0;
                            rows[7] = 0;
                            rows[8] = Math.Round(ResultCalculator.getAverageDistanceAllFrame(result, s), 3);
                            rows[9] = Math.Round(ResultCalculator.getAverageDistanceNearestFrame(result, s), 3);
                            rows[10] = Math.Round(ResultCalculator.getDensityFrame(result, s), 5);
                            rows[11] = Math.Round(ResultCalculator.getAverageCellIntensityFrame(result, s), 3);
                            rows[12] = Math.Round(ResultCalculator.getStdCellIntensityFrame(result, s), 3);
                            rows[13] = Math.Round(ResultCalculator.getAverageBulkIntensityFrame(result, imageSaver, s), 3);
                            rows[14] = Math.Round(ResultCalculator.getAverageBackgroundBulkIntensityFrame(result, imageSaver, s), 3);
                            rows[15] = Math.Round(ResultCalculator.getAverageBulkRatioFrame(result, imageSaver, s), 3);
                            rows[16] = ResultCalculator.getSumIntensity(result, s);
                        }
                        collectionRows.Add(rows);
                    }
                }
            }
            // Rows are added only after every value is computed, so the view gets no rows from
            // this call if any calculation throws.
            for (int i = 0; i < collectionRows.Count; i++)
            {
                view.Rows.Add(collectionRows[i]);
            }

            // For example, 2 groups holding 3 results with 40 frames in all give "40 Frames of 3
            // analysed images of 2 group(s) included."
            return (planeCount.ToString() + " Frames of " + imageCount.ToString() + " analysed images of " + dict.Count + " group(s) included.");
        }

        /// <summary>
        /// Builds one row per result, using the whole-image calculators in place of the per-frame
        /// ones. It uses the same columns and grouping as the frame view.
        /// </summary>
        public static string actualizeDataGridViewImage(List<ResultDataSaver> savers, HashSet<String> ignoredResults, List<ImageDataSaver> imageSavers,DataGridView view)
        {
            int imageCount = 0;

            Dictionary<string, List<ResultDataSaver>> dict = DetectionAlgorithms.groupResultSaver(savers, ignoredResults);
            List<object[]> collectionRows = new List<object[]>();

            for (int i = 0; i < dict.Count; i++)
            {
                for (int j = 0; j < dict.ElementAt(i).Value.Count; j++)
                {
                    ResultDataSaver result = dict.ElementAt(i).Value[j];
                    // Same lookup as in the frame method, so savers and imageSavers must have
                    // matching positions.
                    ImageDataSaver imageSaver = imageSavers[savers.IndexOf(result)];
                    imageCount++;

                    // Box plot values for the whole result. When they are null, columns 5 to 7
                    // become 0.
                    double[] boxPlotValues = ResultCalculator.getBoxPlotValues(result);
                    object[] rows = new object[17];
                    if (boxPlotValues != null)
                    {
                        rows[0] = dict.ElementAt(i).Key;
                        rows[1] = result.filename;
                        // The frame column holds the text "not set" because the row covers the
                        // whole image.
                        rows[2] = "not set";
                        rows[3] = ResultCalculator.getMoleculeCount(dict.ElementAt(i).Value[j]);
                        rows[4] = Math.Round(ResultCalculator.getAverageIntensity(result), 3);
                        rows[5] = Math.Round(boxPlotValues[5], 3);
                        rows[6] = Math.Round(boxPlotValues[2], 3);
                        rows[7] = Math.Round(boxPlotValues[3], 3);
                        rows[8] = Math.Round(ResultCalculator.getAverageDistanceAll(result), 3);
                        rows[9] = Math.Round(ResultCalculator.getAverageDistanceNearest(result), 3);
                        // Uses the average density over the result, rounded to 5 decimals like the
                        // frame view.
                        rows[10] = Math.Round(ResultCalculator.getAverageDensity(result), 5);
                        rows[11] = Math.Round(ResultCalculator.getAverageCellIntensity(result), 3);
                        rows[12] = Math.Round(ResultCalculator.getAverageIntensityCellStandardDeviation(result), 3);
                        rows[13] = Math.Round(ResultCalculator.getAverageBulkIntensity(result, imageSaver), 3);
                        rows[14] = Math.Round(ResultCalculator.getAverageBackgroundBulkIntensity(result, imageSaver), 3);
                        rows[15] = Math.Round(ResultCalculator.getAverageBulkRatio(result, imageSaver), 3);
                        // getSumIntensity gets -1 here instead of a frame index such as s.
                        rows[16] = ResultCalculator.getSumIntensity(result, -1);
                    }
                    else
                    {
                        // Same as the branch above except the zeroed columns 5 to 7.
                        rows[0] = dict.ElementAt(i).Key;
                        rows[1] = result.filename;
                        rows[2] = "not set";
                        rows[3] = ResultCalculator.getMoleculeCount(dict.ElementAt(i).Value[j]);
                        rows[4] = Math.Round(ResultCalculator.getAverageIntensity(result), 3);
                        rows[5] = 0;
                        rows[6] = 0;
                        rows[7] = 0;
                        rows[8] = Math.Round(ResultCalculator.getAverageDistanceAll(result), 3);
                        rows[9] = Math.Round(ResultCalculator.getAverageDistanceNearest(result), 3);
                        rows[10] = Math.Round(ResultCalculator.getAverageDensity(result), 5);
                        rows[11] = Math.Round(ResultCalculator.getAverageCellIntensity(result), 3);
                        rows[12] = Math.Round(ResultCalculator.getAverageIntensityCellStandardDeviation(result), 3);
                        rows[13] = Math.Round(ResultCalculator.getAverageBulkIntensity(result, imageSaver), 3);
                        rows[14] = Math.Round(ResultCalculator.getAverageBackgroundBulkIntensity(result, imageSaver), 3);
                        rows[15] = Math.Round(ResultCalculator.getAverageBulkRatio(result, imageSaver), 3);
                        rows[16] = ResultCalculator.getSumIntensity(result, -1);
                    }
                    
                    collectionRows.Add(rows);
                }
            }
            // Appends the buffered rows after any rows already in the view.
            for (int i = 0; i < collectionRows.Count; i++)
            {
                view.Rows.Add(collectionRows[i]);
            }

            // For example, 2 groups holding 3 results give "3 analysed images of 2 group(s)
            // included."
            return (imageCount.ToString() + " analysed images of " + dict.Count + " group(s) included.");
        }

        #endregion
    }
}
