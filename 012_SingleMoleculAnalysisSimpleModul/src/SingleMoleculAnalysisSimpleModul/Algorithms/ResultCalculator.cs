/*
 * Computes summary statistics from the single-molecule analysis results held in a ResultDataSaver.
 * It produces intensity histograms, per-frame and per-cell intensity averages, box-plot summaries,
 * pairwise distances between molecules inside cells, molecule density relative to cell area, and
 * bulk and background image intensities. Every method is static and reads the saver's per-frame
 * collections: singleMolecules, cells and singleMoleculesTocells. Frame-level helpers keep only
 * molecules assigned to a cell, and higher-level methods combine frame results by averaging or by
 * merging count dictionaries. Distances pass from calculateAllDistances through
 * calculateHistogramValues and sumUp into a distance-to-count dictionary, whose weighted mean
 * gives the reported averages.
 */
using Bioinformatics;
using Calculator;
using SingleMoleculeAnalysisSimpleModul;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace SingleMoleculAnalysisSimpleModul.Algorithms
{
    /// <summary>
    /// Holds no state of its own; the saver passed in is the only data source. Frame loops run up
    /// to singleMolecules.Count and use the same index into singleMoleculesTocells and into each
    /// cell's per-frame image data, so these collections must line up frame by frame.
    /// </summary>
    public class ResultCalculator
    {
        /// <summary>
        /// Calculates the average histogram for the intensity values - equal sized bins - it is possible to change the size of one bin
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static Dictionary<double, double> calculateAverageHistrogram_relativ(ResultDataSaver saver, out int count)
        {
            // Keys are lower bin edges and values are molecule counts summed over all frames. The
            // division needed for relative values is left to the caller, which receives the total
            // in count.
            Dictionary<double, double> average = new Dictionary<double, double>();
            int sum = 0;
            double std = 0;
            double avg = 0;
            // Accumulates the number of in-cell molecules over all frames, so the caller can turn
            // the summed counts into fractions.
            count = 0;

            // iteration over the different image frames
            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                // Each frame is binned with the experiment's HistInterval as bin width. sum comes
                // back as the number of molecules of that frame found in some cell.
                Dictionary<double, int> valuesFrame = calculateHistogramIntensities(saver, i, out avg, out std, out sum, saver.experimentSettings.HistInterval);

                // Example: frames with 40 and 60 in-cell molecules leave count at 100, matching
                // the total of all histogram values returned.
                count = count + sum; // we need the count to do the normalization

                // sum everything together
                for (int k = 0; k < valuesFrame.Count; k++)
                {
                    // ElementAt enumerates the dictionary up to position k on each call. The entry
                    // seen at k stays the same across these calls because valuesFrame is not
                    // modified in this loop.
                    if (average.ContainsKey(valuesFrame.ElementAt(k).Key))
                    {
                        average[valuesFrame.ElementAt(k).Key] = average[valuesFrame.ElementAt(k).Key] + valuesFrame.ElementAt(k).Value;
                    }
                    else
                    {
                        average.Add(valuesFrame.ElementAt(k).Key, valuesFrame.ElementAt(k).Value);
                    }
                }
            }

            return average;
        }

        /// <summary>
        /// Returns the histogram of the intensity for different cells
        /// </summary>
        /// <param name="resultSaver"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Dictionary<double, double> calculateHistogramCellIntensities(ResultDataSaver resultSaver, int index, double binSize)
        {
            // Builds a histogram over cells for one frame. Each cell adds exactly one count,
            // placed in the bin of the mean intensity of its molecules.
            Dictionary<double, double> histrogram = new Dictionary<double, double>();

            // At least one frame must exist; otherwise the histogram stays empty.
            if (resultSaver.singleMolecules.Count > 0)
            {
                for (int i = 0; i < resultSaver.cells.Count; i++)
                {
                    if (resultSaver.singleMoleculesTocells.Count > 0 && resultSaver.singleMoleculesTocells.Count > 0)
                    {
                        // Takes the cell by its position in the frame's cell-to-molecule
                        // dictionary. The cell is not looked up through resultSaver.cells[i].
                        List<double> intensities = getIntensitiesForCell(resultSaver, index, i);

                        //Allows to calculate histogram for cell intensities
                        double value = 0;
                        // A cell without molecules keeps value 0 and is therefore counted in bin
                        // 0, not skipped.
                        if (intensities.Count > 0)
                        {
                            value = intensities.Average();
                        }

                        // Subtracting the remainder floors the value to the lower edge of its bin.
                        // Example: a mean of 37.4 with binSize 10 gives 37.4 % 10 = 7.4, so the
                        // bin is 30.
                        double bin = value - 0 - ((value - 0) % binSize);
                        if (!histrogram.ContainsKey(bin))
                        {
                            histrogram.Add(bin, 1);
                        }
                        else
                        {
                            histrogram[bin] = histrogram[bin] + 1;
                        }
                    }
                }
            }

            return histrogram;
        }

        /// <summary>
        /// Returns the histogram of the intensity
        /// </summary>
        /// <param name="resultSaver"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Dictionary<double, int> calculateHistogramIntensities(ResultDataSaver resultSaver, int index, out double average, out double std, out int sum, double binSize)
        {
            // Counts the molecules of one frame per intensity bin, keyed by lower bin edge.
            // average, std and sum are returned alongside the histogram.
            Dictionary<double, int> histrogram = new Dictionary<double, int>();

            // The -1 defaults remain when there are no frames or index is -1. They also remain
            // when no molecule of the frame lies in a cell.
            sum = 0;
            average = -1;
            std = -1;

            // we have to throw away those molecules that are contained in the minimumDistance
            if (resultSaver.singleMolecules.Count > 0 && index != -1)
            {
                // All molecules detected in this frame; only those also listed under a cell are
                // counted below.
                List<SingleMolecule> molecules = resultSaver.singleMolecules[index];
                // Collects the bin edges rather than the raw intensities, so the returned average
                // and std describe the binned values.
                List<double> values = new List<double>();
                for (int i = 0; i < molecules.Count; i++)
                {
                    if (resultSaver.singleMoleculesTocells.Count > 0 && resultSaver.singleMoleculesTocells.Count > 0)
                    {
                        // Keeps a molecule only if it appears in one of this frame's cell lists.
                        bool found = checkMolecule(molecules.ElementAt(i), resultSaver.singleMoleculesTocells[index]);
                        if (found)
                        {
                            // sum counts kept molecules, which equals the total of all histogram
                            // values.
                            sum = sum + 1;

                            double value = molecules[i].intensity;
                            // Floors the intensity to its bin edge. Example: intensity 253 with
                            // binSize 50 gives 253 - 3 = 250.
                            double bin = value - 0 - ((value - 0) % binSize);
                            values.Add(bin);
                            // The else branch is reached only for a key not yet present, so every
                            // bin starts at 1.
                            if (histrogram.ContainsKey(bin))
                            {
                                histrogram[bin] = histrogram[bin] + 1;
                            }
                            else if (!histrogram.ContainsKey(bin))
                            {
                                histrogram.Add(bin, 1);
                            }
                        }
                    }
                }

                // Reset so that an empty values list reports -1 for both statistics.
                std = -1;
                average = -1;
                if (values.Count > 0)
                {
                    // Mean of the binned intensities. Example: bins 250, 250 and 300 average to
                    // 266.67.
                    average = values.Average();
                    // Standard deviation of the same binned values, as computed by Operations_1D.
                    std = Operations_1D.standardDeviation(values);
                }
            }

            return histrogram;
        }

        /// <summary>
        /// Calculates the intensity values
        /// </summary>
        /// <returns></returns>
        public static List<double> returnWeightedAverage(ResultDataSaver resultDataSaver)
        {
            // Yields one value per frame, the plain mean of that frame's in-cell intensities.
            // Frames without in-cell molecules are skipped, so the list can be shorter than the
            // number of frames.
            List<double> frameAverages = new List<double>();
            for (int i = 0; i < resultDataSaver.singleMolecules.Count; i++)
            {
                // returnIntensities applies the same in-cell filter as the histogram methods.
                List<double> intensities = returnIntensities(resultDataSaver, i);
                if (intensities.Count > 0)
                {
                    frameAverages.Add(intensities.Average());
                }
            }

            return frameAverages;
        }

        /// <summary>
        /// Calculates the average of the histogram values for the different frames
        /// </summary>
        /// <param name="distances"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public static Dictionary<double, double> averageHistogramValues(List<Dictionary<double, double>> distances, int sum)
        {

            // calculate the absolute number
            Dictionary<double, double> absoluteValues = new Dictionary<double, double>();

            // iterate over the different frames
            for (int i = 0; i < distances.Count; i++)
            {

                // Adds up the values of equal keys from every frame's dictionary into one total
                // per key.
                for (int j = 0; j < distances[i].Count; j++)
                {
                    if (absoluteValues.ContainsKey(distances[i].ElementAt(j).Key))
                    {
                        absoluteValues[distances[i].ElementAt(j).Key] = absoluteValues[distances[i].ElementAt(j).Key] + distances[i].ElementAt(j).Value;
                    }
                    else
                    {
                        absoluteValues.Add(distances[i].ElementAt(j).Key, distances[i].ElementAt(j).Value);
                    }
                }
            }

            // calculate the relative value
            Dictionary<double, double> result = new Dictionary<double, double>();

            // Divides each total by sum to give a relative value. Example: key 5 with 3 in one
            // frame and 4 in another, and sum 14, gives 7 / 14 = 0.5.
            for (int i = 0; i < absoluteValues.Count; i++)
            {
                result.Add(absoluteValues.ElementAt(i).Key, absoluteValues.ElementAt(i).Value * 1.0d / sum);
            }

            return result;
        }
        /// <summary>
        /// Calculates the histogram values
        /// </summary>
        /// <param name="calculatedDistances"></param>
        /// <returns></returns>
        private static Dictionary<double, double> calculateHistogramValues(List<List<double>> calculatedDistances, bool all)
        {
            // Flattens the distance matrix of one cell into a list of distances. It then counts
            // how often each distance occurs.
            List<double> listDistances = new List<double>();
            // When all is true, every nonzero entry is used. Each unordered pair appears twice,
            // once as (i,j) and once as (j,i), and the zero diagonal of self-distances is dropped.
            // Example: three molecules give six entries.
            if (all)
            {
                for (int i = 0; i < calculatedDistances.Count; i++)
                {
                    for (int j = 0; j < calculatedDistances[i].Count; j++)
                    {
                        double value = calculatedDistances[i][j];
                        // Zeros are dropped. This removes each molecule's distance to itself, and
                        // also any pair whose rounded distance is 0.
                        if (value != 0)
                        {
                            listDistances.Add(value);
                        }
                    }
                }
            }
            else
            {
                // When all is false, each molecule contributes only its smallest nonzero distance,
                // that is, its nearest neighbour.
                for (int i = 0; i < calculatedDistances.Count; i++)
                {
                    double value = getMinimum(calculatedDistances[i]);
                    listDistances.Add(value);
                }
            }

            // generate the histograms
            Dictionary<double, double> distances = new Dictionary<double, double>();
            // Consumes the list from the front and counts each distinct value. Example: [5, 5, 7]
            // becomes {5: 2, 7: 1}.
            while (listDistances.Count > 0)
            {
                double key = listDistances[0];
                if (distances.ContainsKey(key))
                {
                    distances[key] = distances[key] + 1;
                }
                else
                {
                    distances.Add(key, 1);
                }

                listDistances.RemoveAt(0);
            }

            return distances;
        }

        /// <summary>
        /// calculate the distances for each image
        /// </summary>
        /// <returns></returns>
        public static Dictionary<double, double> calculateDistances(ResultDataSaver saver, bool all, out int count)
        {
            // Gathers one merged dictionary per frame; the frames are merged again at the end.
            List<Dictionary<double, double>> distancesFrame = new List<Dictionary<double, double>>();

            // count grows by the number of matrix rows, which is one per molecule in cells holding
            // at least two molecules.
            count = 0;

            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                // Gathers one dictionary per cell of the current frame.
                List<Dictionary<double, double>> distancesCell = new List<Dictionary<double, double>>();

                for (int j = 0; j < saver.cells.Count; j++)
                {
                    // The frame's dictionary is keyed by the Cell object itself. Every cell in
                    // saver.cells must therefore be a key there, or the dictionary indexer throws.
                    List<SingleMolecule> moleculesinCell = saver.singleMoleculesTocells[i][saver.cells[j]];


                    // Returns an empty list for cells with fewer than two molecules. Such cells
                    // add no distances and nothing to count.
                    List<List<double>> calculatedDistances = calculateAllDistances(moleculesinCell);

                    // generate the histogram values
                    distancesCell.Add(calculateHistogramValues(calculatedDistances, all));

                    // Example: cells with 3 and 1 molecules add 3 + 0 to count.
                    count = count + calculatedDistances.Count;
                }

                // Merges the cells of this frame into one distance-to-count dictionary.
                distancesFrame.Add(sumUp(distancesCell));
            }

            // Merges all frames, so the result counts every distance across the whole recording.
            return sumUp(distancesFrame);
        }

        /// <summary>
        /// Sums up the different distance values
        /// </summary>
        /// <param name="distancesPerFrame"></param>
        /// <returns></returns>
        private static Dictionary<double, double> sumUp(List<Dictionary<double, double>> distancesPerFrame)
        {
            // Merges any number of distance-to-count dictionaries by adding the values of equal
            // keys. It is used for both the per-cell and the per-frame merges.
            Dictionary<double, double> resulting = new Dictionary<double, double>();

            for (int i = 0; i < distancesPerFrame.Count; i++)
            {
                for (int j = 0; j < distancesPerFrame[i].Count; j++)
                {
                    // Despite the variable name, this is any distance key of the histogram, not a
                    // minimum.
                    double minimum = distancesPerFrame[i].ElementAt(j).Key;
                    if (resulting.ContainsKey(minimum))
                    {
                        resulting[minimum] = resulting[minimum] + distancesPerFrame[i].ElementAt(j).Value;
                    }
                    else
                    {
                        resulting.Add(distancesPerFrame[i].ElementAt(j).Key, distancesPerFrame[i].ElementAt(j).Value);
                    }
                }
            }

            return resulting;
        }


        /// <summary>
        /// Calculates all distance values for the molecules in a cell of one frame
        /// </summary>
        /// <param name="moleculesinCell"></param>
        /// <returns></returns>
        private static List<List<double>> calculateAllDistances(List<SingleMolecule> moleculesinCell)
        {
            // Builds a full n-by-n matrix with one row per molecule, including the zero distance
            // of each molecule to itself.
            List<List<double>> distances = new List<List<double>>();

            // A single molecule or an empty cell has no pairs, so an empty list is returned.
            if (moleculesinCell.Count > 1)
            {
                // calculate the distances for each molecule
                for (int i = 0; i < moleculesinCell.Count; i++)
                {
                    distances.Add(new List<double>());

                    for (int j = 0; j < moleculesinCell.Count; j++)
                    {
                        Point molecule0 = moleculesinCell[i].coordinate;
                        Point molecule1 = moleculesinCell[j].coordinate;

                        // Euclidean distance between the two points, rounded to a whole number
                        // with Math.Round's default round-half-to-even. Example: (0,0) and (3,4)
                        // give 5; (0,0) and (1,1) give 1.414, which rounds to 1.
                        double distance = Math.Round(Math.Sqrt(Math.Pow((molecule0.X - molecule1.X), 2) + Math.Pow((molecule0.Y - molecule1.Y), 2)), 0);
                        // Row i therefore ends up holding the distances from molecule i to every
                        // molecule of the cell, in cell order.
                        distances[i].Add(distance);
                    }
                }
            }

            return distances;
        }

        /// <summary>
        /// Returns the smallest value that is not zero
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static double getMinimum(List<double> list)
        {
            // Starts at double.MaxValue, so a list without any nonzero entry returns
            // double.MaxValue. Example: [0, 5, 3] returns 3.
            double minimum = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] < minimum && list[i] != 0)
                {
                    minimum = list[i];
                }
            }

            return minimum;
        }

        /// <summary>
        /// Return the intensity values
        /// </summary>
        /// <param name="resultSaver"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static List<double> returnIntensities(ResultDataSaver resultSaver, int index)
        {
            // Returns the intensities of the frame's molecules that are assigned to a cell. With
            // no frames or with index -1, the result is an empty list.
            if (resultSaver.singleMolecules.Count > 0 && index != -1)
            {
                List<SingleMolecule> molecules = resultSaver.singleMolecules[index];
                List<double> intensities = new List<double>();

                // we have to throw away those molecules that are contained int he minimumDistance

                for (int i = 0; i < molecules.Count; i++)
                {
                    if (resultSaver.singleMoleculesTocells.Count > 0 && resultSaver.singleMoleculesTocells.Count > 0)
                    {
                        // Tests each molecule against every cell list of the same frame.
                        bool found = checkMolecule(molecules.ElementAt(i), resultSaver.singleMoleculesTocells[index]);
                        if (found)
                        {
                            double intensity = molecules[i].intensity;
                            intensities.Add(intensity);
                        }
                    }
                }

                return intensities;
            }

            return new List<double>();
        }

        /// <summary>
        /// Checks whether the molecule is contained in the cell - return TRUE if the molecule is contained in the cell and FALSE if it is not.
        /// </summary>
        /// <param name="singleMolecule"></param>
        /// <param name="singleMolToCells"></param>
        /// <returns></returns>
        private static bool checkMolecule(SingleMolecule singleMolecule, Dictionary<Cell, List<SingleMolecule>> singleMolToCells)
        {
            // Scans every cell's molecule list and stops at the first match, comparing with ==.
            // The cost grows with the number of assigned molecules in the frame, for each molecule
            // tested.
            for (int i = 0; i < singleMolToCells.Count; i++)
            {
                for (int j = 0; j < singleMolToCells.ElementAt(i).Value.Count; j++)
                {
                    if (singleMolecule == singleMolToCells.ElementAt(i).Value[j])
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the intensity across the different cells
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public static List<double> getIntensitiesForCell(ResultDataSaver saver, int frameCounter, int cellIdx)
        {
            // Frame index -1 yields an empty list instead of an indexing error.
            if (frameCounter == -1)
            {
                return new List<double>();
            }

            // Picks the cell by its position in the frame's dictionary, so cellIdx must be below
            // the number of cells stored there. All listed molecules are taken with no further
            // filter.
            List<SingleMolecule> singleMoleculesInCell = saver.singleMoleculesTocells[frameCounter].ElementAt(cellIdx).Value;
            List<double> resultingIntensities = new List<double>();

            for (int i = 0; i < singleMoleculesInCell.Count; i++)
            {
                resultingIntensities.Add(singleMoleculesInCell[i].intensity);
            }

            return resultingIntensities;
        }

        /// <summary>
        /// Returns the number of overall molecules
        /// </summary>
        /// <returns></returns>
        public static int getMoleculeCount(ResultDataSaver resultDataSaver)
        {
            // Total number of in-cell molecules summed over all frames.
            int count = 0;
            for (int i = 0; i < resultDataSaver.singleMolecules.Count; i++)
            {
                List<double> intensities = returnIntensities(resultDataSaver, i);
                if (intensities.Count > 0)
                {
                    count = count + intensities.Count;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns the number of molecules in one frame
        /// </summary>
        /// <returns></returns>
        public static int getMoleculeCountFrame(ResultDataSaver resultDataSaver, int frame)
        {
            // Number of in-cell molecules of one frame; 0 for frame -1 or when there are no
            // frames.
            List<double> intensities = returnIntensities(resultDataSaver, frame);
            return intensities.Count();
        }

        /// <summary>
        /// Returns the average intensity of all objects in the analysis result
        /// </summary>
        /// <param name="resultDataSaver"></param>
        /// <returns></returns>
        public static double getAverageIntensity(ResultDataSaver saver)
        {
            // One list per position of the six-value array returned by
            // Operations_1D.calculateBoxPlotValues. Each list collects that position's value for
            // every frame.
            List<List<double>> boxplotValues = new List<List<double>>();

            // we know what we have to expect
            for (int i = 0; i < 6; i++)
            {
                boxplotValues.Add(new List<double>());
            }

            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                // Box-plot values of the in-cell intensities of frame i.
                double[] values = getBoxPlotValuesFrame(saver, i);

                // When a frame yields no box-plot values, zeros are added at every position. Each
                // frame therefore still contributes, pulling the averages toward 0.
                if (values == null)
                {
                    boxplotValues[0].Add(0);
                    boxplotValues[1].Add(0);
                    boxplotValues[2].Add(0);
                    boxplotValues[3].Add(0);
                    boxplotValues[4].Add(0);
                    boxplotValues[5].Add(0);

                    continue;
                }

                boxplotValues[0].Add(values[0]);
                boxplotValues[1].Add(values[1]);
                boxplotValues[2].Add(values[2]);
                boxplotValues[3].Add(values[3]);
                boxplotValues[4].Add(values[4]);
                boxplotValues[5].Add(values[5]);
            }
            // Combines the frames: minimum at position 0, maximum at 1, means at 2 to 4, median at
            // 5.
            double[] average = retrieveAverageBoxplotValues(boxplotValues);

            // Returns position 4 of the combined array, which is the mean over frames of each
            // frame's position-4 value.
            return average[4];
        }

        /// <summary>
        /// Returns the boxplot values
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double[] getBoxPlotValues(ResultDataSaver saver)
        {
            // create the intensities
            List<double> intensities = ResultCalculator.returnWeightedAverage(saver);

            // intensities per cell image

            double[] values = null;
            // The box plot is built only from more than five per-frame means; otherwise null is
            // returned.
            if (intensities.Count > 5)
            {
                // The fractions passed are 0.25, 0.75, 0.10 and 0.90 of the data, in the order
                // Operations_1D expects.
                values = Operations_1D.calculateBoxPlotValues(intensities, 25.0 / 100, 75.0 / 100, 10.0 / 100, 90.0 / 100);
            }

            return values;
        }

        /// <summary>
        /// Returns the boxplot values for one frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double[] getBoxPlotValuesFrame(ResultDataSaver saver, int frame)
        {
            // create the intensities
            List<double> intensities = ResultCalculator.returnIntensities(saver, frame);

            // intensities per cell image
            double[] values = Operations_1D.calculateBoxPlotValues(intensities, 25.0 / 100, 75.0 / 100, 10.0 / 100, 90.0 / 100);
            // No minimum count is applied here. Callers in this class test the result for null
            // before reading it.
            return values;
        }

        /// <summary>
        /// Calculates the average distance between the objects located in the cells.
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageDistanceAll(ResultDataSaver saver)
        {
            // count receives the row total from calculateDistances. It is reset below and
            // recounted from the dictionary values.
            int count;
            double result = 0;
            // all = true uses every nonzero pairwise distance inside each cell, over all frames.
            Dictionary<double, double> distances = calculateDistances(saver, true, out count);
            count = 0;

            // Weighted mean of the distances, with counts as weights. Example: {5: 2, 7: 1} gives
            // (10 + 7) / 3 = 5.67. Because each pair is counted twice in both sums, this equals
            // the mean over pairs.
            for (int i = 0; i < distances.Count; i++)
            {
                result = result + (distances.ElementAt(i).Key * distances.ElementAt(i).Value);
                count = count + (int)distances.ElementAt(i).Value;
            }

            return result / count;
        }

        /// <summary>
        /// Calculates the average distance between the objects located in the cells for one frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double getAverageDistanceAllFrame(ResultDataSaver saver, int frame)
        {
            int count;
            double result = 0;
            // Same computation as getAverageDistanceAll, restricted to one frame.
            Dictionary<double, double> distances = calculateDistancesFrame(saver, true, out count, frame);
            count = 0;

            // A frame with no cell holding at least two molecules yields an empty dictionary and
            // returns 0.
            if (distances.Count > 0)
            {
                for (int i = 0; i < distances.Count; i++)
                {
                    result = result + (distances.ElementAt(i).Key * distances.ElementAt(i).Value);
                    count = count + (int)distances.ElementAt(i).Value;
                }

                return result / count;
            }

            return 0;
        }

        /// <summary>
        /// Single-frame version of calculateDistances. distancesFrame only ever holds one
        /// dictionary, so the final sumUp returns a merged copy of it.
        /// </summary>
        private static Dictionary<double, double> calculateDistancesFrame(ResultDataSaver saver, bool all, out int count, int frame)
        {
            List<Dictionary<double, double>> distancesFrame = new List<Dictionary<double, double>>();

            count = 0;

            List<Dictionary<double, double>> distancesCell = new List<Dictionary<double, double>>();

            for (int j = 0; j < saver.cells.Count; j++)
            {
                // Looks up each cell by object key in the chosen frame's dictionary.
                List<SingleMolecule> moleculesinCell = saver.singleMoleculesTocells[frame][saver.cells[j]];
                List<List<double>> calculatedDistances = calculateAllDistances(moleculesinCell);
                // generate the histogram values
                distancesCell.Add(calculateHistogramValues(calculatedDistances, all));

                // count adds one per molecule in cells with at least two molecules.
                count = count + calculatedDistances.Count;
            }

            distancesFrame.Add(sumUp(distancesCell));

            return sumUp(distancesFrame);
        }

        /// <summary>
        /// Calculates the average distance to the nearest object located in the cell
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageDistanceNearest(ResultDataSaver saver)
        {
            // count is overwritten below with the number of nearest-neighbour entries.
            int count;
            double result = 0;
            // all = false keeps, for each molecule, its distance to the nearest other molecule in
            // the same cell.
            Dictionary<double, double> distances = calculateDistances(saver, false, out count);
            count = 0;

            // Returns 0 when no cell in any frame held two molecules.
            if (distances.Count > 0)
            {
                for (int i = 0; i < distances.Count; i++)
                {
                    result = result + (distances.ElementAt(i).Key * distances.ElementAt(i).Value);
                    count = count + (int)distances.ElementAt(i).Value;
                }

                // Example: nearest distances {3: 4, 6: 2} give (12 + 12) / 6 = 4.
                return result / count;
            }

            return 0;
        }


        /// <summary>
        /// Calculates the average distance to the nearest object located in the cell for one frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double getAverageDistanceNearestFrame(ResultDataSaver saver, int frame)
        {
            int count;
            double result = 0;
            // One-frame version of getAverageDistanceNearest; it returns 0 for an empty result.
            Dictionary<double, double> distances = calculateDistancesFrame(saver, false, out count, frame);
            count = 0;

            if (distances.Count > 0)
            {
                for (int i = 0; i < distances.Count; i++)
                {
                    result = result + (distances.ElementAt(i).Key * distances.ElementAt(i).Value);
                    count = count + (int)distances.ElementAt(i).Value;
                }

                return result / count;
            }

            return 0;
        }

        /// <summary>
        /// Calculates the boxplot values 
        /// Order - Min, Max, Average, Average_25%, Average_75%, Average_Median
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double[] getBoxPlotValuesImage(ResultDataSaver saver)
        {
            // Same six-list collection as getAverageIntensity, but frames without box-plot values
            // are skipped here instead of adding zeros.
            List<List<double>> boxplotValues = new List<List<double>>();

            // we know what we have to expect
            for (int i = 0; i < 6; i++)
            {
                boxplotValues.Add(new List<double>());
            }

            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                double[] values = getBoxPlotValuesFrame(saver, i);
                if (values != null)
                {
                    boxplotValues[0].Add(values[0]);
                    boxplotValues[1].Add(values[1]);
                    boxplotValues[2].Add(values[2]);
                    boxplotValues[3].Add(values[3]);
                    boxplotValues[4].Add(values[4]);
                    boxplotValues[5].Add(values[5]);
                }
            }

            // Each empty list becomes 0 in the returned array.
            return retrieveAverageBoxplotValues(boxplotValues);
        }

        /// <summary>
        /// Retrieve the average based on the different boxplot values
        /// </summary>
        /// <returns></returns>
        private static double[] retrieveAverageBoxplotValues(List<List<double>> boxplotValues)
        {
            // Expects exactly six lists and always returns a new six-value array.
            double[] values = new double[6];
            if (boxplotValues[0].Count > 0)
            {
                // Example: per-frame position-0 values 2, 4 and 3 give 2.
                values[0] = boxplotValues[0].Min();
            }
            else
            {
                values[0] = 0;
            }

            if (boxplotValues[1].Count > 0)
            {
                // Takes the largest of the per-frame position-1 values.
                values[1] = boxplotValues[1].Max();
            }
            else
            {
                values[1] = 0;
            }

            if (boxplotValues[2].Count > 0)
            {
                // Positions 2 to 4 are plain means of the per-frame values.
                values[2] = boxplotValues[2].Average();
            }
            else
            {
                values[2] = 0;
            }

            if (boxplotValues[3].Count > 0)
            {
                values[3] = boxplotValues[3].Average();
            }
            else
            {
                values[3] = 0;
            }

            if (boxplotValues[4].Count > 0)
            {
                values[4] = boxplotValues[4].Average();
            }
            else
            {
                values[4] = 0;
            }

            if (boxplotValues[5].Count > 0)
            {
                // Position 5 is combined by median rather than mean, through Operations_1D.median.
                values[5] = Operations_1D.median(boxplotValues[5].ToArray());
            }
            else
            {
                values[5] = 0;
            }

            return values;
        }

        /// <summary>
        /// Calculates the average Intensity in the analysis result for a frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double getAverageIntensityFrame(ResultDataSaver saver, int frame)
        {
            List<double> intensities = returnIntensities(saver, frame);
            // Requires more than six in-cell intensities in the frame; otherwise 0 is returned.
            if (intensities.Count > 6)
            {
                double[] values = Operations_1D.calculateBoxPlotValues(intensities, 25.0 / 100, 75.0 / 100, 10.0 / 100, 90.0 / 100);
                // Returns position 4 of the frame's box-plot array.
                return values[4];
            }

            return 0;
        }

        /// <summary>
        /// Calculates the Boxplot value for a group
        /// </summary>
        /// <param name="savers"></param>
        /// <returns></returns>
        public static double[] getBoxplotValuesGroup(List<ResultDataSaver> savers)
        {
            // One combined array per image whose saver has both cells and single molecules
            // detected. Other savers are left out entirely.
            List<double[]> boxplotValues = new List<double[]>();
            for (int i = 0; i < savers.Count; i++)
            {
                if (savers[i].cellsDetected && savers[i].singleMoleculesDetected)
                {
                    boxplotValues.Add(getBoxPlotValuesImage(savers[i]));
                }
            }

            double[] values = new double[6];

            // Min, Max, Average, Avg_25, Avg_75, Avg_Median
            values[0] = getValues(boxplotValues, 0).Count > 0 ? getValues(boxplotValues, 0).Min() : 0;
            // Same combination rule as retrieveAverageBoxplotValues, applied across images.
            // Example: position-1 values 80 and 95 give 95. Each empty position yields 0.
            values[1] = getValues(boxplotValues, 1).Count > 0 ? getValues(boxplotValues, 1).Max() : 0;
            values[2] = getValues(boxplotValues, 2).Count > 0 ? getValues(boxplotValues, 2).Average() : 0;
            values[3] = getValues(boxplotValues, 3).Count > 0 ? getValues(boxplotValues, 3).Average() : 0;
            values[4] = getValues(boxplotValues, 4).Count > 0 ? getValues(boxplotValues, 4).Average() : 0;
            // Median of the per-image position-5 values.
            values[5] = getValues(boxplotValues, 5).Count > 0 ? Operations_1D.median(getValues(boxplotValues, 5).ToArray()) : 0;
            return values;
        }

        /// <summary>
        /// Returns the values for the defined index
        /// </summary>
        /// <param name="boxplotValues"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static List<double> getValues(List<double[]> boxplotValues, int index)
        {
            // A null entry adds 0, so it lowers the minimum and the means.
            List<double> values = new List<double>();

            for (int i = 0; i < boxplotValues.Count; i++)
            {
                if (boxplotValues[i] != null)
                {
                    values.Add(boxplotValues[i][index]);
                }
                else
                {
                    values.Add(0);
                }
            }

            return values;
        }

        /// <summary>
        /// Returns the average density of the molecules in relation to the cellsize
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageDensity(ResultDataSaver saver)
        {
            // One density value per frame, averaged over frames.
            List<double> densities = new List<double>();
            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                densities.Add(getDensityFrame(saver, i));
            }

            if (densities.Count > 0)
            {
                // Scales the mean by 100. Example: a mean density of 0.012 returns 1.2.
                return (densities.Average() * 100);
            }

            return 0;
        }

        /// <summary>
        /// Calculates the density in one frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double getDensityFrame(ResultDataSaver saver, int frame)
        {
            // Mean over cells of molecules per area for one frame.
            double sum = 0;
            for (int i = 0; i < saver.cells.Count; i++)
            {
                // The molecule list is taken by dictionary position i, while the area comes from
                // saver.cells[i]. Both orders must match.
                int count = saver.singleMoleculesTocells[frame].ElementAt(i).Value.Count;
                sum = sum + (count / saver.cells[i].area);
            }

            // Divides by the number of cells, giving each cell equal weight regardless of its
            // size.
            return (sum / saver.cells.Count);

        }

        /// <summary>
        /// Calculates the sum intensity value 
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frameidx"></param>
        /// <returns></returns>
        public static double getSumIntensity(ResultDataSaver saver, int frameidx = -1)
        {
            // The default -1 averages the per-frame intensity sums over all frames. Example:
            // frames summing to 100 and 300 return 200.
            if (frameidx == -1)
            {
                double sum = 0;
                for (int i = 0; i < saver.singleMolecules.Count; i++)
                {
                    sum = sum + getSumIntensitiesFrame(saver, i);
                }

                // Frames with no in-cell molecules contribute 0 to this mean.
                return (sum / saver.singleMolecules.Count);
            }
            else
            {
                // single frame
                return getSumIntensitiesFrame(saver, frameidx);
            }
        }

        /// <summary>
        /// Sum of the in-cell intensities of one frame, or 0 when there are none.
        /// </summary>
        private static double getSumIntensitiesFrame(ResultDataSaver saver, int frameidx)
        {
            List<double> intensities = returnIntensities(saver, frameidx);

            if (intensities.Count > 0)
            {
                return intensities.Sum();
            }

            return 0;
        }

        /// <summary>
        /// Calculate the average intensity for all moleculs in the cell over all frames
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public static double getAverageIntensitiesForCell(ResultDataSaver saver, int cellIdx)
        {
            // One value per frame: the mean intensity of the cell's molecules in that frame.
            List<double> intensities = new List<double>();

            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                List<double> frameintensity = getIntensitiesForCell(saver, i, cellIdx);

                // A frame in which the cell has no molecules counts as 0. Example: 10, none and 20
                // average to 10.
                if (frameintensity.Count > 0)
                {
                    intensities.Add(frameintensity.Average());
                }
                else
                {
                    intensities.Add(0);
                }
            }

            // The list holds one entry per frame, so it is empty only when there are no frames.
            if (intensities.Count > 0)
            {
                return intensities.Average();
            }

            return 0;
        }

        /// <summary>
        /// Calculates the average cell intensity over all frames
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageCellIntensity(ResultDataSaver saver)
        {
            double sum = 0;
            // Returns 0 when no frame has cell assignments.
            if (saver.singleMoleculesTocells.Count == 0)
            {
                return 0;
            }

            // Mean over cells of each cell's mean over frames.
            for (int i = 0; i < saver.cells.Count; i++)
            {
                sum = sum + getAverageIntensitiesForCell(saver, i);
            }

            return sum / saver.cells.Count;
        }

        /// <summary>
        /// Calculates the average cell intensity for one frame
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageCellIntensityFrame(ResultDataSaver saver, int frame)
        {
            // Mean over cells of the per-cell mean intensity in one frame; empty cells count as 0.
            double sum = 0;

            for (int i = 0; i < saver.cells.Count; i++)
            {
                sum = sum + getAverageIntensitiesForCellFrame(saver, i, frame);
            }

            return sum / saver.cells.Count;
        }

        /// <summary>
        /// Calculates the average intensity for a frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="cellIdx"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double getAverageIntensitiesForCellFrame(ResultDataSaver saver, int cellIdx, int frame)
        {
            // The list only ever holds one value, so the result is the cell's mean intensity for
            // the frame, or 0 when the cell has no molecules.
            List<double> intensities = new List<double>();
            List<double> intensitiesFrame = getIntensitiesForCell(saver, frame, cellIdx);

            if (intensitiesFrame.Count > 0)
            {
                intensities.Add(intensitiesFrame.Average());
            }
            else
            {
                intensities.Add(0);
            }

            return intensities.Average();
        }

        /// <summary>
        /// Calculates all average intensities for a frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static List<double> getAverageIntensitiesForFrameCells(ResultDataSaver saver, int frame)
        {
            // Returns one value per cell in dictionary order; 0 for cells without molecules.
            List<double> allIntensities = new List<double>();
            for (int i = 0; i < saver.cells.Count; i++)
            {
                List<double> intensitiesCell = getIntensitiesForCell(saver, frame, i);

                if (intensitiesCell.Count == 0)
                {
                    allIntensities.Add(0);
                    continue;
                }

                allIntensities.Add(intensitiesCell.Average());
            }

            return allIntensities;
        }

        /// <summary>
        /// Calculates the sum of the provided histogram
        /// </summary>
        /// <param name="groupedFinalResults"></param>
        /// <returns></returns>
        public static double SumUp(Dictionary<double, double> groupedFinalResults)
        {
            // Adds all values of a histogram. Example: {5: 2, 7: 1} gives 3. This is separate from
            // the private sumUp, which merges dictionaries.
            double sum = 0;
            for (int k = 0; k < groupedFinalResults.Count; k++)
            {
                sum = sum + groupedFinalResults.ElementAt(k).Value;
            }

            return sum;
        }

        /// <summary>
        /// Spread across cells of the per-cell mean intensity in one frame. Empty cells enter as 0.
        /// </summary>
        public static double getStdCellIntensityFrame(ResultDataSaver saver, int frame)
        {
            List<double> intensities = new List<double>();
            for (int i = 0; i < saver.cells.Count; i++)
            {
                intensities.Add(getAverageIntensitiesForCellFrame(saver, i, frame));
            }

            return Operations_1D.standardDeviation(intensities);
        }

        /// <summary>
        /// Calculates the average distance for the defined cell
        /// </summary>
        /// <param name="tmpSaver"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public static double getAverageDistanceCell(ResultDataSaver tmpSaver, int cellIdx)
        {
            // Mean of all nonzero pairwise distances within one cell, taken over every frame.
            List<Dictionary<double, double>> distancesFrame = new List<Dictionary<double, double>>();
            int count = 0;

            for (int i = 0; i < tmpSaver.singleMolecules.Count; i++)
            {
                List<Dictionary<double, double>> distancesCell = new List<Dictionary<double, double>>();

                // Looks up the cell by object key, using saver.cells[cellIdx].
                List<SingleMolecule> moleculesinCell = tmpSaver.singleMoleculesTocells[i][tmpSaver.cells[cellIdx]];

                List<List<double>> calculatedDistances = calculateAllDistances(moleculesinCell);
                // generate the histogram values
                distancesCell.Add(calculateHistogramValues(calculatedDistances, true));

                // count is reset below; the weighted mean uses the dictionary counts instead.
                count = count + calculatedDistances.Count;

                // Merges the single dictionary of this cell and frame into a per-frame entry.
                distancesFrame.Add(sumUp(distancesCell));
            }

            // Merges the frames into one distance-to-count dictionary for the cell.
            Dictionary<double, double> resultValues = sumUp(distancesFrame);
            double value = 0;
            count = 0;

            // Weighted mean of the distances. Example: {4: 2, 8: 2} gives 24 / 4 = 6.
            for (int j = 0; j < resultValues.Count; j++)
            {
                value = value + (resultValues.ElementAt(j).Key * resultValues.ElementAt(j).Value);
                count = count + (int)resultValues.ElementAt(j).Value;
            }

            value = value / count;

            return value;
        }

        /// <summary>
        /// Calculates the distance to the nearest element in the cell
        /// </summary>
        /// <param name="tmpSaver"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public static double getNearestDistanceCell(ResultDataSaver tmpSaver, int cellIdx)
        {
            // Mean distance from each molecule of one cell to its nearest neighbour in the same
            // cell, over every frame.
            List<Dictionary<double, double>> distancesFrame = new List<Dictionary<double, double>>();
            int count = 0;

            for (int i = 0; i < tmpSaver.singleMolecules.Count; i++)
            {
                List<Dictionary<double, double>> distancesCell = new List<Dictionary<double, double>>();

                List<SingleMolecule> moleculesinCell = tmpSaver.singleMoleculesTocells[i][tmpSaver.cells[cellIdx]];

                List<List<double>> calculatedDistances = calculateAllDistances(moleculesinCell);
                // generate the histogram values
                distancesCell.Add(calculateHistogramValues(calculatedDistances, false));

                // count is reset below and recomputed from the merged counts.
                count = count + calculatedDistances.Count;

                distancesFrame.Add(sumUp(distancesCell));
            }

            // Merges the nearest-neighbour counts of all frames.
            Dictionary<double, double> resultValues = sumUp(distancesFrame);
            double value = 0;
            count = 0;

            // Example: {2: 3, 5: 1} gives (6 + 5) / 4 = 2.75.
            for (int j = 0; j < resultValues.Count; j++)
            {
                value = value + (resultValues.ElementAt(j).Key * resultValues.ElementAt(j).Value);
                count = count + (int)resultValues.ElementAt(j).Value;
            }

            value = value / count;

            return value;
        }

        /// <summary>
        /// Calculates the average intensity in a bulk
        /// </summary>
        /// <param name="tmpSaver"></param>
        /// <returns></returns>
        public static double getAverageBulkIntensity(ResultDataSaver tmpSaver, ImageDataSaver dataSaver)
        {
            // For each cell, averages its bulk value over all frames, then averages those results
            // over cells.
            double sum = 0;
            double frameSum = 0;
            for (int i = 0; i < tmpSaver.cells.Count; i++)
            {
                frameSum = 0;
                for (int j = 0; j < tmpSaver.singleMolecules.Count; j++)
                {
                    // Reads the cell's stored image part for frame j.
                    frameSum = frameSum + getAverageBulkIntensityCell(tmpSaver, dataSaver, i, j);
                }

                // Example: frame values 20 and 30 give 25 for this cell.
                sum = sum + (frameSum / tmpSaver.singleMolecules.Count);
            }

            return (sum / tmpSaver.cells.Count);
        }

        /// <summary>
        /// Divides the sum of all pixel values in the cell's image part for the frame by cellCounts
        /// for that frame. Example: a pixel sum of 5000 with a count of 250 gives 20.
        /// </summary>
        public static double getAverageBulkIntensityCell(ResultDataSaver tmpSaver, ImageDataSaver dataSaver, int cellIdx, int frameIdx)
        {
            Cell cell = tmpSaver.cells[cellIdx];
            double[][] currentImage = cell.originalImagePart[frameIdx];

            int cellcount = cell.cellCounts[frameIdx];
            // Operations_2D.sum totals every element of the jagged pixel array.
            double value = Operations_2D.sum(currentImage);

            return value / cellcount;
        }

        /// <summary>
        /// Returns the average bulk intensity for the defined cell over all frames
        /// </summary>
        /// <param name="tmpSaver"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public static double getAverageBulkIntensityCell(ResultDataSaver tmpSaver, ImageDataSaver imageDataSaver, int cellIdx)
        {
            // Mean of one cell's per-frame bulk values over all frames.
            double sum = 0;

            for (int j = 0; j < tmpSaver.singleMolecules.Count; j++)
            {
                sum = sum + getAverageBulkIntensityCell(tmpSaver, imageDataSaver, cellIdx, j);
            }

            return (sum / tmpSaver.singleMolecules.Count);
        }

        /// <summary>
        /// Mean of the per-cell bulk values in one frame.
        /// </summary>
        public static double getAverageBulkIntensityFrame(ResultDataSaver saver, ImageDataSaver imageSaver, int frame)
        {
            // iterate over the cells for getting the bulk value
            double sum = 0;
            for (int i = 0; i < saver.cells.Count; i++)
            {
                sum = sum + ResultCalculator.getAverageBulkIntensityCell(saver, imageSaver, i, frame);
            }

            return sum / saver.cells.Count;
        }

        /// <summary>
        /// Returns the average background intensity outside of the cells in one frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="imageSaver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double getAverageBackgroundBulkIntensityFrame(ResultDataSaver saver, ImageDataSaver imageSaver, int frame)
        {
            // Loads the frame image using the saver's file name, start frame and crop setting.
            double[][] image = imageSaver.getImage(saver.filename, saver.startFrame, frame, saver.crop);

            // The mask is stored on the saver and reused across frames and calls.
            double[][] mask = saver.cellMask;

            // calculate the cell mask - 255 - cell, 0 - background
            if (saver.cellMask == null || saver.cellCount != saver.cells.Count)
            {
                // Rebuilt when there is no mask yet or the number of cells differs from the one
                // the mask was built for. The new mask and cell count are written back to the
                // saver for later calls.
                mask = generateCellMask(image.GetLength(0), image[0].GetLength(0), saver.cells);
                saver.cellMask = mask;
                saver.cellCount = saver.cells.Count;
            }

            double sum = 0;
            int pixelCounter = 0;

            // Scans the whole image, with the row count taken from the first dimension and the
            // column count from the first row.
            for (int i = 0; i < image.GetLength(0); i++)
            {
                for (int j = 0; j < image[0].GetLength(0); j++)
                {
                    // Every pixel not marked 255 in the mask counts as background.
                    if (mask[i][j] != 255)
                    {
                        sum = sum + image[i][j];
                        pixelCounter++;
                    }
                }
            }

            // Mean intensity over the background pixels.
            return sum / pixelCounter;
        }

        private static double[][] generateCellMask(int width, int height, List<Cell> cells)
        {
            // Starts from an all-black bitmap of the image size.
            Bitmap cellMask = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(cellMask))
            {
                // Fills the whole area black first, so every pixel outside a polygon has the black
                // value.
                g.FillRectangle(Brushes.Black, new Rectangle(0, 0, width, height));
                for (int i = 0; i < cells.Count; i++)
                {
                    // Each cell outline is filled white, so pixels inside any cell take the white
                    // value.
                    g.FillPolygon(Brushes.White, cells[i].points.ToArray());
                }
            }

            // Converts the drawn bitmap into the double[][] intensity layout that the background
            // scan indexes.
            return ImageOperations.convertToIntensity(cellMask, null);
        }

        /// <summary>
        /// Returns the overall background borderIntenstiy
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageBackgroundBulkIntensity(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
            // Mean over all frames of the per-frame background intensity. The first frame also
            // triggers the mask caching.
            double sum = 0;
            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                sum = sum + getAverageBackgroundBulkIntensityFrame(saver, imageSaver, i);
            }

            return sum / saver.singleMolecules.Count;
        }

        /// <summary>
        /// Returns the average ratio of bulk to border
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageBulkRatio(ResultDataSaver saver, ImageDataSaver imageSaver)
        {
            double sum = 0;

            // No frames means no ratio to average, so 0 is returned.
            if (saver.singleMolecules.Count == 0)
            {
                return 0;
            }

            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                sum = sum + getAverageBulkRatioFrame(saver, imageSaver, i);
            }

            // Mean over frames of the per-frame ratio of bulk to background intensity.
            return (sum / (saver.singleMolecules.Count * 1.0));

        }

        /// <summary>
        /// Calculates the standard deviation for the intensity over all cells in all frames.
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageIntensityCellStandardDeviation(ResultDataSaver saver)
        {
            // One value per cell: that cell's mean intensity over all frames.
            List<double> intensities = new List<double>();

            // get average intensity of all cells measure
            for (int i = 0; i < saver.cells.Count; i++)
            {
                intensities.Add(getAverageIntensitiesForCell(saver, i));
            }

            return Operations_1D.standardDeviation(intensities);
        }

        /// <summary>
        /// Calculates the standard deviation for the intensity over all frames
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static double getAverageIntensityStandardDeviation(ResultDataSaver saver)
        {
            // One value per frame. getAverageIntensityFrame returns 0 for frames with six or fewer
            // in-cell intensities, and those zeros are included.
            List<double> intensities = new List<double>();

            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                intensities.Add(getAverageIntensityFrame(saver, i));
            }

            return Operations_1D.standardDeviation(intensities);
        }

        /// <summary>
        /// Calculates the average bulk ratio for the defined frame
        /// </summary>
        /// <param name="saver"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        public static double getAverageBulkRatioFrame(ResultDataSaver saver, ImageDataSaver imageSaver, int frame)
        {
            // Mean of the per-cell bulk values in the frame.
            double avgBulkIntensity = getAverageBulkIntensityFrame(saver, imageSaver, frame);
            // Mean of the pixels outside all cells in the same frame.
            double avgBorderIntensity = getAverageBackgroundBulkIntensityFrame(saver, imageSaver, frame);

            // Example: bulk 30 and background 10 give a ratio of 3.
            return avgBulkIntensity / avgBorderIntensity;
        }

        /// <summary>
        /// Returns all cell intensities in one list - nice for building up boxplot
        /// </summary>
        /// <param name="saver"></param>
        /// <returns></returns>
        public static List<double> getCellIntensities(ResultDataSaver saver)
        {
            // Frame-major order, one value per cell per frame, so the list has frames × cells
            // entries; empty cells add 0.
            List<double> values = new List<double>();
            // produces values for each cell
            for (int i = 0; i < saver.singleMolecules.Count; i++)
            {
                for (int j = 0; j < saver.cells.Count; j++)
                {
                    values.Add(getAverageIntensitiesForCellFrame(saver, j, i));
                }
            }

            return values;
        }

        /// <summary>
        /// Generate boxplot values based on the cell
        /// </summary>
        /// <param name="savers"></param>
        /// <returns></returns>
        internal static double[] getCellBoxPlotValues(List<ResultDataSaver> savers, out int negativeResults)
        {
            // negativeResults counts savers whose cell intensities produced no box-plot values.
            negativeResults = 0;

            List<List<double>> boxplotValues = new List<List<double>>();

            // we know what we have to expect
            for (int i = 0; i < 6; i++)
            {
                boxplotValues.Add(new List<double>());
            }

            for (int i = 0; i < savers.Count; i++)
            {
                // All per-cell, per-frame mean intensities of this saver.
                List<double> intensity = getCellIntensities(savers[i]);
                // Uses the same 0.25, 0.75, 0.10 and 0.90 fractions as the other box plots.
                double[] values = Operations_1D.calculateBoxPlotValues(intensity, 25.0 / 100, 75.0 / 100, 10.0 / 100, 90.0 / 100);

                // A saver without box-plot values is left out of the combined result and counted
                // in negativeResults instead.
                if (boxplotValues != null && values != null)
                {
                    boxplotValues[0].Add(values[0]);
                    boxplotValues[1].Add(values[1]);
                    boxplotValues[2].Add(values[2]);
                    boxplotValues[3].Add(values[3]);
                    boxplotValues[4].Add(values[4]);
                    boxplotValues[5].Add(values[5]);
                }
                else
                {
                    negativeResults++;
                }
            }

            // Combines the savers with the same minimum, maximum, mean and median rules as the
            // per-frame aggregation.
            return retrieveAverageBoxplotValues(boxplotValues);
        }

        /// <summary>
        /// Returns the boxplot of the average intensities of the different cells in one image
        /// </summary>
        /// <param name="resultDataSaver"></param>
        /// <returns></returns>
        internal static double[] getCellBoxplotValueImage(ResultDataSaver resultDataSaver)
        {
            // One box plot over every cell-and-frame mean intensity of a single image.
            List<double> intensities = getCellIntensities(resultDataSaver);
            double[] values = Operations_1D.calculateBoxPlotValues(intensities, 25.0 / 100, 75.0 / 100, 10.0 / 100, 90.0 / 100);
            return values;
        }
        /// <summary>
        /// Returns the boxplot values, for the defined frame
        /// </summary>
        /// <param name="resultDataSaver"></param>
        /// <returns></returns>
        internal static double[] getCellBoxplotValueFrame(ResultDataSaver resultDataSaver, int frame)
        {
            // One mean intensity per cell for the chosen frame, with 0 for cells without
            // molecules.
            List<double> intensities = new List<double>();
            for (int i = 0; i < resultDataSaver.cells.Count; i++)
            {
                intensities.Add(getAverageIntensitiesForCellFrame(resultDataSaver, i, frame));
            }
            double[] values = Operations_1D.calculateBoxPlotValues(intensities, 25.0 / 100, 75.0 / 100, 10.0 / 100, 90.0 / 100);
            return values;
        }

        /// <summary>
        /// Returns the density values for one frame for the different cells
        /// </summary>
        /// <param name="tmpSaver"></param>
        /// <param name="frameIdx"></param>
        /// <returns></returns>
        internal static List<double> getAverageDensityForFrameCells(ResultDataSaver tmpSaver, int frameIdx)
        {
            // One density per cell for the frame, in the same position order as the cell list.
            List<double> values = new List<double>();
            for (int j = 0; j < tmpSaver.cells.Count; j++)
            {
                // Takes the molecule count by dictionary position j and the area from cells[j], so
                // both orders must match.
                int count = tmpSaver.singleMoleculesTocells[frameIdx].ElementAt(j).Value.Count;
                values.Add(count / tmpSaver.cells[j].area);
            }

            return values;
        }

        /// <summary>
        /// Returns the distance values for one frame for the different cells
        /// </summary>
        /// <param name="tmpSaver"></param>
        /// <param name="frameIdx"></param>
        /// <returns></returns>
        internal static List<double> getAverageDistanceCompleteForFrameCells(ResultDataSaver tmpSaver, int frameIdx)
        {
            // Unlike the other distance methods, cells are not merged here. Each cell gets its own
            // weighted mean of all nonzero pairwise distances.
            List<Dictionary<double, double>> distancesFrame = new List<Dictionary<double, double>>();
            List<double> values = new List<double>();

            for (int j = 0; j < tmpSaver.cells.Count; j++)
            {
                List<SingleMolecule> moleculesinCell = tmpSaver.singleMoleculesTocells[frameIdx][tmpSaver.cells[j]];
                List<List<double>> calculatedDistances = calculateAllDistances(moleculesinCell);
                // generate the histogram values
                distancesFrame.Add(calculateHistogramValues(calculatedDistances, true));

                // Index j matches the cell just processed, because one dictionary is added per
                // loop pass.
                Dictionary<double, double> resultValues = distancesFrame[j];
                double value = 0;
                int count = 0;

                // Weighted mean for the cell. Example: {3: 2, 5: 2} gives 16 / 4 = 4.
                for (int i = 0; i < resultValues.Count; i++)
                {
                    value = value + (resultValues.ElementAt(i).Key * resultValues.ElementAt(i).Value);
                    count = count + (int)resultValues.ElementAt(i).Value;
                }

                value = value / count;

                values.Add(value);
            }

            return values;
        }

        /// <summary>
        /// Returns the nearest distance values for one frame for the different cells
        /// </summary>
        /// <param name="tmpSaver"></param>
        /// <param name="frameIdx"></param>
        /// <returns></returns>
        internal static List<double> getAverageDistanceNearestForFrameCells(ResultDataSaver tmpSaver, int frameIdx)
        {
            // Same per-cell layout as getAverageDistanceCompleteForFrameCells, using
            // nearest-neighbour distances.
            List<Dictionary<double, double>> distancesFrame = new List<Dictionary<double, double>>();
            List<double> values = new List<double>();

            for (int j = 0; j < tmpSaver.cells.Count; j++)
            {
                List<SingleMolecule> moleculesinCell = tmpSaver.singleMoleculesTocells[frameIdx][tmpSaver.cells[j]];
                List<List<double>> calculatedDistances = calculateAllDistances(moleculesinCell);
                // generate the histogram values
                distancesFrame.Add(calculateHistogramValues(calculatedDistances, false));

                double value = 0;
                int count = 0;

                // Example: nearest distances {2: 1, 4: 1} give 3 for the cell.
                for (int i = 0; i < distancesFrame[j].Count; i++)
                {
                    value = value + (distancesFrame[j].ElementAt(i).Key * distancesFrame[j].ElementAt(i).Value);
                    count = count + (int)distancesFrame[j].ElementAt(i).Value;
                }

                value = value / count;

                values.Add(value);
            }

            return values;
        }

        /// <summary>
        /// Calculates the average histogram for the cell intensity values
        /// </summary>
        /// <param name="resultDataSaver"></param>
        /// <returns></returns>
        public static Dictionary<double, double> calculateAverageCellHistrogram_relativ(ResultDataSaver resultDataSaver)
        {
            // Result: for each bin of per-cell mean intensity, the fraction of cells falling in
            // it, averaged over frames.
            Dictionary<double, double> result = new Dictionary<double, double>();

            for (int i = 0; i < resultDataSaver.singleMolecules.Count; i++)
            {
                // Histogram over cells for frame i, binned with HistInterval.
                Dictionary<double, double> valuesFrame = calculateHistogramCellIntensities(resultDataSaver, i, resultDataSaver.experimentSettings.HistInterval);

                // normalize
                for (int j = 0; j < valuesFrame.Count; j++)
                {
                    // Turns counts into fractions of all cells. Example: 2 of 4 cells in a bin
                    // gives 0.5.
                    valuesFrame[valuesFrame.ElementAt(j).Key] = valuesFrame[valuesFrame.ElementAt(j).Key] / resultDataSaver.cells.Count;

                    // Creates the bin at 0 the first time it is seen, so the next line can always
                    // add to it.
                    if (!result.ContainsKey(valuesFrame.ElementAt(j).Key))
                    {
                        result.Add(valuesFrame.ElementAt(j).Key, 0);
                    }
                    result[valuesFrame.ElementAt(j).Key] = result[valuesFrame.ElementAt(j).Key] + valuesFrame.ElementAt(j).Value;
                }
            }

            // Divides the summed fractions by the number of frames. Example: 0.5 and 0.25 over two
            // frames give 0.375.
            for (int i = 0; i < result.Count; i++)
            {
                result[result.ElementAt(i).Key] = result[result.ElementAt(i).Key] / resultDataSaver.singleMolecules.Count;
            }

            return result;
        }
    }
}
