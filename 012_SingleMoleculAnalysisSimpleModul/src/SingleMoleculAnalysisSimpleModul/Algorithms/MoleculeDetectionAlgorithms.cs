/*
 * Finds small bright spots in image frames and reports where they are. Each frame goes through the
 * same chain of filters: grayscale conversion, conservative smoothing, a top hat with a
 * diamond-shaped structuring element, and a threshold. Every non-zero pixel is then set to 255,
 * which gives a binary mask. The masks go to DetectionAlgorithms region growing, one task per
 * frame, and the task results are put back in order by the integer key each one returns. The main
 * entry point first uses checkSignals as a gate, then writes per-position intensities and
 * neighbourhood sums to a CSV file, and finally hands the positions to the data saver and result
 * saver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using AForge.Imaging.Filters;
using Calculator;
using AForge.Imaging;
using System.Threading;
using Calculator.Utilities;
using System.Threading.Tasks;
using System.IO;
using Image_Importer;
using System.Windows.Forms;
using Bioinformatics;
using System.Collections.Concurrent;
using SingleMoleculAnalysisSimpleModul;

namespace SingleMoleculAnalysisSimpleModul.Algorithms
{
    /// <summary>
    /// This class is a utility class for the single molecule detection.
    /// It provides an easy way to detect single molecules.
    /// </summary>
    public class MoleculeDetectionAlgorithms
    {
        /// <summary>
        /// Runs the whole pipeline for resultSaver.filename over resultSaver.imageCount frames
        /// starting at resultSaver.startFrame. If checkSignals finds no frame with at least three
        /// bright pixels, no masks or CSV are produced. Either way,
        /// refreshingleMoleculeDetectionResults is still called at the end.
        /// </summary>
        public static void doSingleMoleculeDetection(global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver dataSaver, ResultDataSaver resultSaver)
        {
            List<double[][]> binaries = new List<double[][]>();

            /* create tophat filter. */
            short[,] structElement = new short[,] { { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, 1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, 1, 2, 1, -1, -1, -1, -1 }, { -1, -1, -1, 1, 2, 3, 2, 1, -1, -1, -1 }, { -1, -1, 1, 2, 3, 5, 3, 2, 1, -1, -1 }, { -1, -1, -1, 1, 2, 3, 2, 1, -1, -1, -1 }, { -1, -1, -1, -1, 1, 2, 1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, 1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 } };
            
            // The -1 entries of the 11x11 element lie outside the shape, and the non-negative
            // entries form a diamond reaching three cells from the centre. The top hat subtracts
            // the opening with this element, so it keeps features narrower than the diamond and
            // removes broader background.
            TopHat tophat = new TopHat(structElement);

            // create filter pipelines
            // the image is converted to 8bpp grayscale
            Grayscale filterGray = new Grayscale(0.2125, 0.7154, 0.0721);
            // The cut-off comes from resultSaver.intensityReference. Because it is applied after
            // the top hat, it compares background-subtracted values, not raw intensities.
            Threshold filter = new Threshold(resultSaver.intensityReference);
            // Kernel size 5. Conservative smoothing only pulls a pixel back into the range of its
            // neighbours, which removes isolated outliers without blurring spot edges.
            ConservativeSmoothing filter_smooth = new ConservativeSmoothing(5);

            // check if the signals, depending on their estimated background noise exceeds 2 pixels.
            bool checkOfSignalSizes = checkSignals(dataSaver, resultSaver);
            // sizes is fetched before the gate, but it is only used at the end, where sizes[0] and
            // sizes[1] are passed to connectSingleMoleculesTocells.
            int[] sizes = dataSaver.getSizes(resultSaver.filename, resultSaver.startFrame, resultSaver.crop);

            if (checkOfSignalSizes)
            {

                /// calculate tophat-filtert images
                for (int i = 0; i < resultSaver.imageCount; i++)
                {
                    // The bitmap for frame i is scaled by resultSaver.scalingFactor and cropped
                    // according to resultSaver.crop.
                    Bitmap original = dataSaver.getImageByNameBitmap(resultSaver.filename, resultSaver.startFrame, resultSaver.scalingFactor, false, resultSaver.crop, resultSaver, i);

                    // filter image
                    using (Bitmap tmpPlus = filterGray.Apply(original))
                    {
                        // The order matters. Smoothing first keeps single hot pixels from
                        // surviving the top hat, and thresholding last applies the cut-off to the
                        // background-subtracted image.
                        filter_smooth.ApplyInPlace(tmpPlus);
                        tophat.ApplyInPlace(tmpPlus);
                        filter.ApplyInPlace(tmpPlus);


                        // convert to array
                        double[][] tmpCorrPlus = tmpPlus.convertToIntensity();

                        // convert to binary
                        for (int j = 0; j < tmpCorrPlus.GetLength(0); j++)
                        {
                            for (int k = 0; k < tmpCorrPlus[j].Length; k++)
                            {
                                // Any pixel that passed the threshold becomes 255 and the rest
                                // stay 0. This gives region growing a two-valued mask whatever
                                // scale convertToIntensity returns.
                                if (tmpCorrPlus[j][k] != 0)
                                {
                                    tmpCorrPlus[j][k] = 255;
                                }
                            }
                        }

                        // binaries is filled in frame order, so binaries[i] belongs to frame i and
                        // is paired with the same frame's raw data below.
                        binaries.Add(tmpCorrPlus);
                    }
                } /// end for i 


                // create some variables
                List<Point[]> resultFirstAnalysis = new List<Point[]>();
                CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
                CancellationToken ctSelection = cancelTokenSource.Token;
                List<Task<KeyValuePair<int, Point[]>>> taskSelection = new List<Task<KeyValuePair<int, Point[]>>>();

                /* Iterate over all images and parallelize. The variable counter is used to keep the sequence with which the different
                 * parallized threads deliver the results. */
                for (int i = 0; i < binaries.Count; i++)
                {
                    // counter copies i so each lambda captures its own frame index. Capturing the
                    // loop variable directly would let a task see a later value of i.
                    int counter = i;
                    // The unfiltered intensities for this frame are read on the calling thread
                    // before the task starts. Region growing receives both the mask and these raw
                    // values.
                    double[][] originalData = dataSaver.getImage(resultSaver.filename, resultSaver.startFrame, counter, resultSaver.crop);
                    Task<KeyValuePair<int, Point[]>> task = Task.Factory.StartNew(() => DetectionAlgorithms.doRegionGrowing(binaries[counter], counter, originalData, resultSaver.scalingFactor), ctSelection);
                    taskSelection.Add(task);
                }

                // Blocks until every frame is done. If any task throws, WaitAll throws an
                // AggregateException and none of the saving below runs.
                Task.WaitAll(taskSelection.ToArray());

                // sort according to positions.
                List<Task<KeyValuePair<int, Point[]>>> sorting = taskSelection.OrderBy(si => si.Result.Key).ToList();


                // fill result data structure
                for (int i = 0; i < sorting.Count; i++)
                {

                    KeyValuePair<int, Point[]> result = sorting[i].Result;

                    // Results keyed -1 are dropped. resultFirstAnalysis therefore holds one Point
                    // array per kept result, in ascending key order.
                    if (result.Key != -1)
                    {

                        resultFirstAnalysis.Add(sorting[i].Result.Value);

                    }

                }

                // Tasks are disposed only after the loop above has copied their results into
                // resultFirstAnalysis.
                if (sorting.Count != 0)
                    disposeTasks(sorting);

                // skriptum: output of the neighbourhood sums alone.
                StreamWriter csvWriter = new StreamWriter("./" + resultSaver.filename + ".csv");
                /* Writes the intensity and the neighbourhood sums of each detected position to the hard drive. */
                for (int i = 0; i < resultFirstAnalysis.Count; i++)
                {
                    // The raw frame is read again so that intensities and sums are measured on
                    // unfiltered data, not on the mask.
                    double[][] image = dataSaver.getImage(resultSaver.filename, resultSaver.startFrame, i, resultSaver.crop);

                    for (int k = 0; k < resultFirstAnalysis[i].Length; k++)
                    {
                        // The four sums come from the DetectionAlgorithms helpers with suffixes 1,
                        // 3, 5 and 7. They are stored and written in that order.
                        double[] neighbourhoodSums = new double[4];

                        neighbourhoodSums[0] = DetectionAlgorithms.calculateSum_neighour1(image, resultFirstAnalysis[i][k].X, resultFirstAnalysis[i][k].Y);
                        neighbourhoodSums[1] = DetectionAlgorithms.calculateSum_neighour_3(image, resultFirstAnalysis[i][k].X, resultFirstAnalysis[i][k].Y);
                        neighbourhoodSums[2] = DetectionAlgorithms.calculateSum_neighour_5(image, resultFirstAnalysis[i][k].X, resultFirstAnalysis[i][k].Y);
                        neighbourhoodSums[3] = DetectionAlgorithms.calculateSum_neighour_7(image, resultFirstAnalysis[i][k].X, resultFirstAnalysis[i][k].Y);

                        StringBuilder sb_k = new StringBuilder();
                        // Each row is semicolon-separated: list index, X, Y, pixel intensity, then
                        // the four sums, with no header. For example, a point (12, 40) in entry 0
                        // with intensity 830 starts "0;12;40;830;".
                        sb_k.Append(i.ToString());
                        sb_k.Append(";");

                        sb_k.Append(resultFirstAnalysis[i][k].X.ToString());
                        sb_k.Append(";");

                        sb_k.Append(resultFirstAnalysis[i][k].Y.ToString());
                        sb_k.Append(";");

                        // The image is indexed first by X and then by Y, the same argument order
                        // the sum helpers receive.
                        sb_k.Append(image[resultFirstAnalysis[i][k].X][resultFirstAnalysis[i][k].Y]); //intensity
                        sb_k.Append(";");

                        sb_k.Append(neighbourhoodSums[0].ToString()); // neighbourhood sum 1
                        sb_k.Append(";");
                        sb_k.Append(neighbourhoodSums[1].ToString()); // neighbourhood sum 3
                        sb_k.Append(";");

                        sb_k.Append(neighbourhoodSums[2].ToString()); // neighbourhood sum 5
                        sb_k.Append(";");
                        sb_k.Append(neighbourhoodSums[3].ToString()); // neighbourhood sum 7
                        csvWriter.WriteLine(sb_k.ToString());
                    }
                }


                // Rows sit in the writer's buffer until Close flushes them to disk.
                csvWriter.Close();

                // transform the detected molecules into Bioinformatics molecules.
                dataSaver.saveSingleMoleculeDetectionResults(resultSaver, resultFirstAnalysis,resultSaver.scalingFactor);

                /* save detection results in the main pipeline objeckt. */
                resultSaver.fillSingleMoleculeResults(resultFirstAnalysis, dataSaver, resultSaver.crop);
                /* connect the single molecules to surrounding cells. */
                DetectionAlgorithms.connectSingleMoleculesTocells(resultSaver, sizes[0], sizes[1]);
            }


            // Dropping the filter references lets the filters and their structuring element be
            // collected. Nothing uses them after this point.
            tophat = null;
            filter = null;
            filterGray = null;
            filter_smooth = null;

            // Called whether or not the gate passed, so the data saver is refreshed even when
            // nothing was detected.
            dataSaver.refreshingleMoleculeDetectionResults(resultSaver);

        }

        /// <summary>
        /// Uses the same filters and the same checkSignals gate as doSingleMoleculeDetection, but
        /// calls doRegionGrowing_4, whose results are lists of double arrays. Those values are only
        /// written to ./&lt;filename&gt;.csv; nothing is passed to the data or result saver. Both
        /// methods write to the same path, and StreamWriter overwrites an existing file, so running
        /// one replaces the other's output.
        /// </summary>
        public static void doSingleMoleculeDetection_tmp(global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver dataSaver, ResultDataSaver resultSaver)
        {
            List<double[][]> binaries = new List<double[][]>();

            short[,] structElementP = new short[,] { { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, 1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, 1, 2, 1, -1, -1, -1, -1 }, { -1, -1, -1, 1, 2, 3, 2, 1, -1, -1, -1 }, { -1, -1, 1, 2, 3, 5, 3, 2, 1, -1, -1 }, { -1, -1, -1, 1, 2, 3, 2, 1, -1, -1, -1 }, { -1, -1, -1, -1, 1, 2, 1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, 1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 } };

            TopHat tophat = new TopHat(structElementP);

            Grayscale filterGray = new Grayscale(0.2125, 0.7154, 0.0721);
            Threshold filter = new Threshold(resultSaver.intensityReference);
            ConservativeSmoothing filter_smooth = new ConservativeSmoothing(5);

            bool hasSignals = checkSignals(dataSaver, resultSaver);
            int[] sizes = dataSaver.getSizes(resultSaver.filename, resultSaver.startFrame, resultSaver.crop);

            if (hasSignals)
            {
                for (int i = 0; i < resultSaver.imageCount; i++)
                {
                    Bitmap original = dataSaver.getImageByNameBitmap(resultSaver.filename, resultSaver.startFrame, resultSaver.scalingFactor, false, resultSaver.crop, resultSaver, i);

                    using (Bitmap tmpPlus = filterGray.Apply(original))
                    {
                        filter_smooth.ApplyInPlace(tmpPlus);
                        tophat.ApplyInPlace(tmpPlus);
                        filter.ApplyInPlace(tmpPlus);


                        double[][] tmpCorrPlus = tmpPlus.convertToIntensity();

                        for (int j = 0; j < tmpCorrPlus.GetLength(0); j++)
                        {
                            for (int k = 0; k < tmpCorrPlus[j].Length; k++)
                            {
                                if (tmpCorrPlus[j][k] != 0)
                                {
                                    tmpCorrPlus[j][k] = 255;
                                }
                            }
                        }

                        binaries.Add(tmpCorrPlus);
                    }
                }

                List<Point[]> resultFirstAnalysis = new List<Point[]>();

                CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
                CancellationToken ctSelection = cancelTokenSource.Token;
                List<Task<KeyValuePair<int, List<double[]>>>> taskSelection = new List<Task<KeyValuePair<int, List<double[]>>>>();

                for (int i = 0; i < binaries.Count; i++)
                {
                    int counter = i;
                    double[][] originalData = dataSaver.getImage(resultSaver.filename, resultSaver.startFrame, counter, resultSaver.crop);
                    // counter keeps each task bound to its own frame, as in the main method. The
                    // task returns a key with a list of double arrays instead of points.
                    Task<KeyValuePair<int, List<double[]>>> task = Task.Factory.StartNew(() => DetectionAlgorithms.doRegionGrowing_4(binaries[counter], counter, originalData, resultSaver.scalingFactor), ctSelection);
                    taskSelection.Add(task);
                       
                }

                Task.WaitAll(taskSelection.ToArray());

                // sort according to positions.
                List<Task<KeyValuePair<int, List<double[]>>>> sorting = taskSelection.OrderBy(si => si.Result.Key).ToList();
                


                // Each row is "key;value[0];value[1]" for one entry of a task's list, taking the
                // first two elements of each double array.
                StreamWriter sw_data = new StreamWriter("./" + resultSaver.filename + ".csv");

                for (int j = 0; j < sorting.Count; j++)
                {

                    KeyValuePair<int, List<double[]>> result = sorting[j].Result;

                    // Results keyed -1 are skipped, as in the main method. The key itself is
                    // written as the first column.
                    if (result.Key != -1)
                    {

                        for (int i = 0; i < sorting[j].Result.Value.Count; i++)
                        {
                            StringBuilder sb = new StringBuilder();

                            sb.Append(sorting[j].Result.Key.ToString()); sb.Append(";");
                            sb.Append(sorting[j].Result.Value[i][0].ToString()); sb.Append(";");
                            sb.Append(sorting[j].Result.Value[i][1].ToString());
                            sw_data.WriteLine(sb.ToString());

                        }

                    }

                }
                sw_data.Close();

            }
           
        }
        /// <summary>
        /// Disposes every task in the list and then forces a full garbage collection. It is called
        /// only after the results have been copied out.
        /// </summary>
        private static void disposeTasks(List<Task<KeyValuePair<int, Point[]>>> tasks)
        {


            if (tasks.Count > 0)
            {
                for (int j = 0; j < tasks.Count; j++)
                {
                    tasks[j].Dispose();
                }

            }
            // GC.Collect runs even when the list is empty.
            GC.Collect();
        }

        // checks if one of the single images in a movie has signals bigger than 2 pixel.
        private static bool checkSignals(global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver dataSaver, ResultDataSaver resultSaver)
        {


            // detection is done on a single image
            for (int i = 0; i < resultSaver.imageCount; i++)
            {
                // Frame i is binarised in place with a threshold relative to that frame's own
                // median, so frames of different overall brightness are judged on the same
                // relative scale.
                double[][] exImage = dataSaver.getImage(resultSaver.filename, resultSaver.startFrame, i, resultSaver.crop);

                // For example, a median of 100 gives a threshold of 145. A pixel exactly at 145
                // counts as bright because the comparison is >=.
                double threshold = exImage.getValues().median() * 1.45;

                for (int j = 0; j < exImage.GetLength(0); j++)
                {
                    for (int k = 0; k < exImage[j].Length; k++)
                    {

                        double value = exImage[j][k];

                        if (value >= threshold)
                        {
                            exImage[j][k] = 255;
                        }
                        else
                        {
                            exImage[j][k] = 0;
                        }


                    }
                }

                // After the loop every pixel is 0 or 255, so sum/255 is the number of bright
                // pixels. With pixels of 150, 160 and 200 against a threshold of 145, the sum is
                // 765, 765/255 = 3, and the method returns true at this frame.
                if (exImage.sum() / 255 >= 3)
                {
                    /* stop at the first frame with more than 3 pixels which are bigger than threshold, then
                    * return that signals should be counted. */
                    return true;

                }

            }


            // Reached only when no frame in the range had three or more pixels at or above its
            // threshold, including when imageCount is 0.
            return false;

        }

        /// <summary>
        /// For each file name, imports frames startFrame to endFrame through
        /// DetectionAlgorithms.importImages and runs the private overload on every frame. It stores
        /// one list per frame under that name. The scaling and threshold arguments take the place
        /// of the resultSaver fields, and there is no checkSignals gate. A repeated file name makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, List<List<SingleMolecule>>> doSingleMoleculeDetection(List<string> filenames, int startFrame, int endFrame, int scaling, int threshold)
        {
            Dictionary<string, List<List<SingleMolecule>>> finalSelection = new Dictionary<string, List<List<SingleMolecule>>>();

            for (int j = 0; j < filenames.Count; j++)
            {
                // imageData.data holds the imported frames, and each is processed in list order,
                // so list position i matches imageData.data[i].
                ImageData imageData = DetectionAlgorithms.importImages(filenames[j], startFrame, endFrame);

                finalSelection.Add(filenames[j], new List<List<SingleMolecule>>());

                for (int i = 0; i < imageData.data.Count; i++)
                {
                    finalSelection[filenames[j]].Add(doSingleMoleculeDetection(imageData.data[i], scaling, threshold));
                }


            }


            return finalSelection;
        }

        /// <summary>
        /// Builds a binary mask for one frame from the caller's scaling and threshold, with
        /// stronger smoothing than the main pipeline, then runs doRegionGrowing_4 on that mask
        /// together with the frame's unfiltered data.
        /// </summary>
        private static List<SingleMolecule> doSingleMoleculeDetection(MyImage myImage, int scaling, int threshold)
        {
            double[][] singleMatrix = null;

            /* create filter */
            /* create tophat filter. */
            short[,] structElement = new short[,] { { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, 1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, 1, 2, 1, -1, -1, -1, -1 }, { -1, -1, -1, 1, 2, 3, 2, 1, -1, -1, -1 }, { -1, -1, 1, 2, 3, 5, 3, 2, 1, -1, -1 }, { -1, -1, -1, 1, 2, 3, 2, 1, -1, -1, -1 }, { -1, -1, -1, -1, 1, 2, 1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, 1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 } };

            TopHat tophat = new TopHat(structElement);

            Grayscale filterGray = new Grayscale(0.2125, 0.7154, 0.0721);
            Threshold filterVirus = new Threshold(threshold);
            // Kernel size 7 instead of 5, and it is applied twice below, so noise is suppressed
            // more strongly before the top hat.
            ConservativeSmoothing filterSmooth = new ConservativeSmoothing(7);

            // The bitmap is built from the raw frame values with the given scaling. The same raw
            // data is later passed to region growing alongside the mask.
            Bitmap virusTmp = ImageOperations.createGeneralBitmap_scaling(myImage.data, scaling, false);

            using (Bitmap smoothedVirusPlus = filterGray.Apply(virusTmp))
            {
                filterSmooth.ApplyInPlace(smoothedVirusPlus);
                filterSmooth.ApplyInPlace(smoothedVirusPlus);
                // As in the main pipeline, the top hat comes after smoothing and before the
                // threshold, so the threshold applies to background-subtracted values.
                tophat.ApplyInPlace(smoothedVirusPlus);
                filterVirus.ApplyInPlace(smoothedVirusPlus);
                // convert to array
                double[][] tmpSingle = smoothedVirusPlus.convertToIntensity();

                for (int j = 0; j < tmpSingle.GetLength(0); j++)
                {
                    for (int k = 0; k < tmpSingle[j].Length; k++)
                    {
                        // Non-zero pixels become 255, so the mask has only the values 0 and 255.
                        if (tmpSingle[j][k] != 0)
                        {
                            tmpSingle[j][k] = 255;
                        }
                    }
                }
                singleMatrix = tmpSingle;
            } /// end using 
            // Grayscale.Apply returns a new bitmap, so the source bitmap is no longer needed once
            // the using block has ended and can be disposed here.
            virusTmp.Dispose();

            // The key is fixed at 0 because this method handles a single frame.
            DetectionAlgorithms.doRegionGrowing_4(singleMatrix, 0, myImage.data, scaling);

            return new List<SingleMolecule>();
        }



}

    /// <summary>
    /// Event data that carries a name and a file name, both set through the constructor.
    /// </summary>
    public class ResultsUpdateEventArgs : EventArgs
    {
        public string name;
        public string filename;

        public ResultsUpdateEventArgs(string name, string filename)
        {
            this.name = name;
            this.filename = filename;
        }

    }
}
