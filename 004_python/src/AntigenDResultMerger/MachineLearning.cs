/*
 * Turns frame analysis results into a HeuristicLab dataset and scores trained classification
 * ensembles by majority voting per sample. getData builds one row per result: the selected
 * features, then the numeric group name as target, then a row counter under "sampleID". It also
 * fills the counter-to-sample and counter-to-filename mappings that scoring later reads back.
 * performMajorityVoting runs majorityVote twice, first for training estimates and then for test
 * estimates. For every algorithm and run, calculateResults turns row estimates into per-sample
 * votes, metrics and a list of misclassified samples, and records per-image predictions in
 * modelingResults_image. That table is written to ensemble.csv at the end of each pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HeuristicLab.Problems.DataAnalysis;
using SingleMoleculAnalysisSimpleModul.Data_Objects;
using System.IO;
using Calculator;
namespace AntigenDResultMerger
{
    /// <summary>
    /// Specialises the base learner for FrameAnalysisResult input. It relies on base members (data,
    /// allowedInputVariables, targetVariable, resultModels, sampleID_mapping, filename_Mapping)
    /// that getData must fill before voting runs.
    /// </summary>
    public class MachineLearning : MachineLearningMethods.MachineLearning
    {
        //##################################################################### Fields ###########################################################################
        Dictionary<string, double[]> resultValues = new Dictionary<string, double[]>();
        /// <summary>
        /// Row counter to the result's filename, written by getData with Add, so each counter value
        /// may appear only once per instance.
        /// </summary>
        Dictionary<int, String> filename = new Dictionary<int, string>();
        Dictionary<string, List<string>> classificationsBatches = new Dictionary<string, List<string>>();
        /// <summary>
        /// Keyed by "filename;sampleID", then by "algorithm_run", holding the class predicted for
        /// that image in that run. checkDictionary creates cells with 0 and setDictionary
        /// overwrites them during the test pass; convertToString serialises the table.
        /// </summary>
        protected Dictionary<string, Dictionary<string, int>> modelingResults_image = new Dictionary<string, Dictionary<string, int>>();
        
        //##################################################################### Constructor ######################################################################
        public MachineLearning(string target, List<string> allowedVariables, MachineLearningMethods.MLParam param) : base(target,allowedVariables,param)
        {
           
        }

        //##################################################################### Methods ##########################################################################

        protected override Dataset getData(object originalData, Dictionary<string, int> classifications = null)
        {
            // The input must be a List<FrameAnalysisResult>, or the cast throws
            // InvalidCastException; counter gives each row the index that later links estimates
            // back to sample and file.
            List<FrameAnalysisResult> data_old = (List<FrameAnalysisResult>)originalData;
            data = new List<List<double>>();
            int counter = 0;
            Dictionary<string, int> batchFilter = new Dictionary<string, int>();
            int grouper = 0;
            for (int i = 0; i < data_old.Count; i++)
            {
                // Gives each distinct group name an index in order of first appearance, e.g.
                // groups "1","0","1" map to 0 and 1.
                if (!batchFilter.ContainsKey(data_old.ElementAt(i).groupName))
                {
                    batchFilter.Add(data_old.ElementAt(i).groupName, grouper);
                    grouper++;
                }
                

                FrameAnalysisResult result = data_old[i];
                List<double> values = new List<double>();
                // Features are appended in the fixed order of these checks, and only for exact
                // name matches, so a variable name not listed here contributes no value to the
                // row.
                if (allowedInputVariables.Contains("Distance All Average"))
                {
                    values.Add(result.result.distanceComplete);
                }
                if (allowedInputVariables.Contains("Distance Nearest Average"))
                {
                    values.Add(result.result.distanceNearest);
                }
                if (allowedInputVariables.Contains("Density * 100"))
                {
                    values.Add(result.result.density);
                }
                if (allowedInputVariables.Contains("Average Cell Intensity"))
                {
                    values.Add(result.result.averageCellIntensity);
                }
                if (allowedInputVariables.Contains("Standard Deviation Cell Intensity"))
                {
                    values.Add(result.result.stdCellIntensity);
                }
                if (allowedInputVariables.Contains("Bulk Intensity Ratio"))
                {
                    values.Add(result.result.bulkRatio);
                }
                if (allowedInputVariables.Contains("Median"))
                {
                    values.Add(result.result.median);
                }
                if (allowedInputVariables.Contains("firstQuantil"))
                {
                    values.Add(result.result.firstQuantil);
                }
                if (allowedInputVariables.Contains("thirdQuantil"))
                {
                    values.Add(result.result.thirdQuantil);
                }
                if (allowedInputVariables.Contains("Sum Intensities"))
                {
                    values.Add(result.result.sumIntensity);
                }
                if (allowedInputVariables.Contains("negative Filtering"))
                {
                    values.Add(result.result.negativeFiltering);
                }
               // The group name is the class target; it must parse as a number or double.Parse
               // throws, and calculateResults later treats the value 1 as the positive class.
               values.Add(double.Parse(data_old.ElementAt(i).groupName) * 1);

                // The guards keep the first mapping for a counter, so a mapping already present
                // from an earlier call is left unchanged.
                if (!sampleID_mapping.ContainsKey(counter))
                {
                    sampleID_mapping.Add(counter, result.sampleID);
                }
                if (!filename_Mapping.ContainsKey(counter))
                {
                    filename_Mapping.Add(counter, result.result.filename);
                }
                filename.Add(counter, result.result.filename);
                // The row counter is stored as the last column, "sampleID", so after the rows are
                // reordered calculateResults can still find the sample and file of each row.
                values.Add(counter);
                counter++;
                data.Add(values);

            }
            // Names follow the row layout: input variables, then the target, then "sampleID", e.g.
            // two features give rows of four values.
            List<string> variableNames = new List<string>(allowedInputVariables.Count + 1);
            variableNames.AddRange(allowedInputVariables);
            variableNames.Add(targetVariable);
            variableNames.Add("sampleID");
            data = shuffleData(data);
            // HeuristicLab's Dataset takes one value list per variable, so the row lists are
            // turned into columns before construction.
            data = transposeDataSet(data);
            return new Dataset(variableNames, data);
        }


        /// <summary>
        /// Returns "training" and "test" sections, each mapping an algorithm name to its
        /// misclassified-sample list and eight numbers: four metric means, then their four standard
        /// deviations. The test pass runs second, so its ensemble.csv write is the one left on
        /// disk.
        /// </summary>
        public Dictionary<string,Dictionary<string,KeyValuePair<List<string>,List<double>>>> performMajorityVoting(){

            Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>> votingResults = new Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>>();
            majorityVote(votingResults, true);
            majorityVote(votingResults, false);
            GC.Collect();

            return votingResults;
        }
        /// <summary>
        /// Fills one section of modelResults, chosen by the training flag, with one entry per
        /// algorithm in resultModels; each algorithm's value holds its list of trained runs.
        /// </summary>
        private void majorityVote(Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>> modelResults,bool training){

            string addToDict = "";
            if (training)
            {
                if (!modelResults.ContainsKey("training"))
                {
                    modelResults.Add("training", new Dictionary<string, KeyValuePair<List<string>, List<double>>>());
                }
                addToDict = "training";
            }
            else
            {
                if (!modelResults.ContainsKey("test"))
                {
                    modelResults.Add("test", new Dictionary<string, KeyValuePair<List<string>, List<double>>>());
                }
                addToDict = "test";
            }
              for (int l = 0; l < resultModels.Count; l++ )
                {
                    // Four lists, one per metric returned by calculateResults, each collecting
                    // that metric over all runs of the current algorithm.
                    List<List<double>> results_All = new List<List<double>>(2*4);
                    results_All.Add(new List<double>());
                    results_All.Add(new List<double>());
                    results_All.Add(new List<double>());
                    results_All.Add(new List<double>());
                  Operations_2D.initialise(4, 4);
                    List<string> falseClassified_total = new List<string>();
                    for (int i = 0; i < resultModels.ElementAt(l).Value.Count; i++)
                    {
                        //perform voting for every run of the algorithm....
                        List<string> falseClassified = new List<string>();

                        double[] results = calculateResults(resultModels.ElementAt(l).Value.ElementAt(i), resultModels.ElementAt(l).Key, training, falseClassified, i);
                        // A "Run n" header is added even when the run has no misclassified
                        // samples, so the list stays split by run.
                        falseClassified_total.Add("Run " + (i + 1));
                        falseClassified_total.AddRange(falseClassified);
                        // Linear Regression runs return null and add no metric values.
                        if (results != null){
                            results_All[0].Add(results[0]);
                            results_All[1].Add(results[1]);
                            results_All[2].Add(results[2]);
                            results_All[3].Add(results[3]);
                        }
                    }
                    // Order is mean specificity, sensitivity, sample accuracy and row accuracy,
                    // then the standard deviations in the same order.
                    List<double> finalResults = new List<double>();
                    finalResults.Add(Operations_1D.average(results_All[0].ToArray()));
                    finalResults.Add(Operations_1D.average(results_All[1].ToArray()));
                    finalResults.Add(Operations_1D.average(results_All[2].ToArray()));
                    finalResults.Add(Operations_1D.average(results_All[3].ToArray()));
                    finalResults.Add(Operations_1D.standardDeviation(results_All[0]));
                    finalResults.Add(Operations_1D.standardDeviation(results_All[1]));
                    finalResults.Add(Operations_1D.standardDeviation(results_All[2]));
                    finalResults.Add(Operations_1D.standardDeviation(results_All[3]));

                    // The first entry per algorithm in a section is kept; a repeated key is
                    // skipped.
                    if (!modelResults[addToDict].ContainsKey(resultModels.ElementAt(l).Key))
                    {
                        modelResults[addToDict].Add(resultModels.ElementAt(l).Key, new KeyValuePair<List<string>, List<double>>(falseClassified_total, finalResults));
                    }
                
                }
              // Writes to ensemble.csv in the current working directory, replacing the file on
              // each pass.
              File.WriteAllText("ensemble.csv", convertToString((modelingResults_image)));
        }
        /// <summary>
        /// Header columns are Filename, Sample and the inner keys of the first entry only; each row
        /// writes its key, which holds "file;sample" and so fills two columns, then its values in
        /// that row's own insertion order. An empty table makes ElementAt(0) throw.
        /// </summary>
        private string convertToString(Dictionary<string, Dictionary<string, int>> modelingResults_image)
        {
           
            StringBuilder output = new StringBuilder();
            output.Append("Filename;");
            output.Append("Sample;");
            for (int i = 0; i < modelingResults_image.ElementAt(0).Value.Count; i++)
            {
                output.Append(modelingResults_image.ElementAt(0).Value.ElementAt(i).Key + ";");
            }
            output.Append("\n");
            for (int i = 0; i < modelingResults_image.Count; i++)
            {
                output.Append(modelingResults_image.ElementAt(i).Key + ";");
                for (int j = 0; j < modelingResults_image.ElementAt(i).Value.Count; j++)
                {
                    output.Append(modelingResults_image.ElementAt(i).Value.ElementAt(j).Value + ";");
                }
                output.Append("\n");
            }
              return output.ToString();
        }
        /// <summary>
        /// Builds a 4 by 4 confusion matrix at sample level: original class by voted class, with
        /// each cell divided by the number of samples so all cells sum to 1. Class values must be
        /// whole numbers from 0 to 3, and the dataset must have "Group" and "sampleID" columns;
        /// otherwise indexing fails.
        /// </summary>
        private double[][] calculateResults2(object p, string algorithm, bool training)
        {
            if (algorithm != "Linear Regression")
            {
                Console.WriteLine("### NEW RUN ###");
                ClassificationEnsembleSolution results = (ClassificationEnsembleSolution)p;

                double[] estimatedValues = null;
                if (training)
                {
                    estimatedValues = results.EstimatedTrainingClassValues.ToArray();
                }
                else
                {
                    estimatedValues = results.EstimatedTestClassValues.ToArray();
                }
                double[] originalTargets = results.ProblemData.Dataset.GetDoubleValues("Group").ToArray();
                double[] count = results.ProblemData.Dataset.GetDoubleValues("sampleID").ToArray();
                Dictionary<string, Dictionary<int, List<int>>> dictionary = new Dictionary<string, Dictionary<int, List<int>>>();
                Dictionary<string, List<int>> classCounterDictionary = new Dictionary<string, List<int>>();
                Dictionary<string, int> classes = new Dictionary<string, int>();

                Dictionary<string, int> classInference = new Dictionary<string, int>();
                classInference.Add("TP", 0);
                classInference.Add("FP", 0);
                classInference.Add("TN", 0);
                classInference.Add("FN", 0);
                //calculate all classification probabilities for samples...
                for (int i = 0; i < estimatedValues.Length; i++)
                {
                    double cnt = count[i];
                    double originalClass = originalTargets[i];
                    double classEstimated = estimatedValues[i];
                    // The sampleID column holds whole-number counters, so its text parses back to
                    // the int key used in getData.
                    string sampleName = sampleID_mapping[int.Parse(cnt.ToString())];
                    classes[sampleName] = int.Parse(originalClass.ToString());
                    if (!dictionary.ContainsKey(sampleName))
                    {
                        // Each new sample gets four vote slots under its first original class; a
                        // later row of the same sample with another class would not find its key.
                        int[] probs = new int[4];
                        dictionary.Add(sampleName, new Dictionary<int, List<int>>());
                        dictionary[sampleName].Add((int)originalClass, probs.ToList());
                    }
                    dictionary[sampleName][(int)originalClass][(int)classEstimated] = dictionary[sampleName][(int)originalClass][(int)classEstimated] + 1;
                }
                List<string> keys = dictionary.Keys.Union(classCounterDictionary.Keys).ToList();
                int counter = 0;
                double[][] results2 = Operations_2D.initialise(4, 4);
                for (int i = 0; i < dictionary.Count; i++)
                {
                    KeyValuePair<string, Dictionary<int, List<int>>> a = dictionary.ElementAt(i);

                    int origClass = a.Value.ElementAt(0).Key;

                    List<int> listResults = a.Value.ElementAt(0).Value;
                    int maxProb = listResults.Max();
                    // IndexOf picks the lowest class on ties, e.g. votes [2,5,0,0] give class 1
                    // and votes [3,3,0,0] give class 0.
                    int inference = listResults.IndexOf(maxProb);
                    results2[origClass][inference]++;
                    if (origClass == inference)
                    {
                        counter++;
                    }

                }
                // Prints the share of samples whose voted class equals their original class.
                Console.WriteLine((double)counter / (double)dictionary.Count);
                for (int i = 0; i < 4; i++)
                {

                    for (int j = 0; j < 4; j++)
                    {
                        results2[i][j] = results2[i][j] / dictionary.Count;

                    }
                }
                Operations_2D.sum(results2);
                return results2;
            }
            return null;
        }
        /// <summary>
        /// Scores one run as a binary classifier at two levels: row accuracy compares every
        /// estimate with its target, and sample metrics come from votes per sample. An estimate of
        /// 1 is a positive vote and any other value is negative. It returns specificity,
        /// sensitivity, sample accuracy and row accuracy in that order, or null for Linear
        /// Regression.
        /// </summary>
        private double[] calculateResults(object p,string algorithm, bool training, List<string> falseClassified, int run)
        {
            if (algorithm != "Linear Regression"){
                ClassificationEnsembleSolution results = (ClassificationEnsembleSolution)p;
                double[] estimatedValues = null;
                if (training)
                {
                    estimatedValues = results.EstimatedTrainingClassValues.ToArray();
                }
                else
                {
                    estimatedValues = results.EstimatedTestClassValues.ToArray();
                }
                double[] originalTargets = results.ProblemData.Dataset.GetDoubleValues("Group").ToArray();
                double[] count = results.ProblemData.Dataset.GetDoubleValues("sampleID").ToArray();
                int correct = 0;
                int incorrect = 0;
                Dictionary<string, int> positiveVotes = new Dictionary<string, int>();
                Dictionary<string, int> negativeVotes = new Dictionary<string, int>();
                Dictionary<string, int> classes = new Dictionary<string, int>();
                Dictionary<string, int> classInference = new Dictionary<string, int>();
                classInference.Add("TP", 0);
                classInference.Add("FP", 0);
                classInference.Add("TN", 0);
                classInference.Add("FN", 0);
                //calculate all classification probabilities for samples...
                for (int i = 0; i < estimatedValues.Length; i++)
                {
                    double cnt = count[i];
                    double originalClass = originalTargets[i];
                    double classEstimated = estimatedValues[i];
                    string sampleName = sampleID_mapping[int.Parse(cnt.ToString())];
                    // classes keeps the last original class seen for a sample, and that class
                    // judges the sample's vote.
                    classes[sampleName] = int.Parse(originalClass.ToString());
                    string filenameString = filename_Mapping[int.Parse(cnt.ToString())];
                    if (classEstimated == originalClass) { correct++; } else { incorrect++; }
                    // Every row gets a cell in both passes, but only test rows receive their
                    // estimate, so cells seen only in training stay 0.
                    checkDictionary(algorithm, run, filenameString, sampleName);
                    if (classEstimated == 1)
                    {
                        if (!positiveVotes.ContainsKey(sampleName))
                        { 
                            positiveVotes.Add(sampleName, 0); 
                        }
                        positiveVotes[sampleName] = positiveVotes[sampleName] + 1;
                        if (!training)
                        {
                            setDictionary(algorithm, run, filenameString, (int)classEstimated, sampleName);

                        }
                    }
                    else
                    {
                        if (!negativeVotes.ContainsKey(sampleName)) { negativeVotes.Add(sampleName, 0); }
                        negativeVotes[sampleName] = negativeVotes[sampleName] + 1;
                        if (!training)
                        {
                            setDictionary(algorithm, run, filenameString, (int)classEstimated, sampleName);
                        }
                    }
                }
                List<string> keys = positiveVotes.Keys.Union(negativeVotes.Keys).ToList();
                for (int i = 0; i < keys.Count; i++)
                {
                    int positiveCount = 0;
                    int negativeCount = 0;
                    if (positiveVotes.ContainsKey(keys[i])) { positiveCount = positiveVotes[keys[i]]; }
                    if (negativeVotes.ContainsKey(keys[i])) { negativeCount = negativeVotes[keys[i]]; }
                    // A sample counts as positive when more than a quarter of its rows vote 1,
                    // using integer division: with 10 rows the bound is 10/4 = 2, so 3 positive
                    // votes make it positive and 2 do not.
                    if (positiveCount > ((negativeCount + positiveCount) / 4))
                    {

                        // A positive vote on a sample of class 0 is a false positive; any other
                        // class counts as a true positive.
                        if (classes[keys[i]] == 0)
                        {
                            classInference["FP"] = classInference["FP"] + 1;
                            falseClassified.Add("False Positive: " + keys[i]);
                        }
                        else
                        {
                            classInference["TP"] = classInference["TP"] + 1;
                        }
                    }
                    else
                    {
                        // A negative vote on a sample of class 1 is a false negative; any other
                        // class counts as a true negative.
                        if (classes[keys[i]] == 1)
                        {
                            classInference["FN"] = classInference["FN"] + 1;
                            falseClassified.Add("False Negative: " + keys[i]);
                        }
                        else
                        {
                            classInference["TN"] = classInference["TN"] + 1;
                        }
                    }
                }
                double[] results2 = new double[4];
                // Double division: a denominator of 0, e.g. no class-0 samples for specificity,
                // gives NaN instead of an exception.
                results2[0] += (double)(classInference["TN"]) / (double)(classInference["FP"] + classInference["TN"]);
                results2[1] += (double)(classInference["TP"]) / (double)(classInference["TP"] + classInference["FN"]);
                results2[2] += (double)(classInference["TP"] + classInference["TN"]) / (double)(classInference["FP"] + classInference["FN"] + classInference["TP"] + classInference["TN"]);

                // Row-level accuracy over all estimates, e.g. 45 correct of 50 rows gives 0.9.
                results2[3] += (double)correct / (double)(incorrect + correct);
                return results2;
            }
            return null;
        }


        /// <summary>
        /// checkDictionary must have created the key first, or the outer indexer throws
        /// KeyNotFoundException. Several rows of the same file, sample and run overwrite each
        /// other, so the last row's estimate stays.
        /// </summary>
        private void setDictionary(string algorithm, int run, string file, int classification, string sample)
        {

            string key = file + ";" + sample;
            modelingResults_image[key][algorithm + "_" + run] = classification;
        }
        /// <summary>
        /// Creates the row and the algorithm_run cell with default 0 if absent, leaving existing
        /// values unchanged.
        /// </summary>
        private void checkDictionary(string algorithm, int run, string file, string sample)
        {
            string key = file + ";" + sample;
            if (!modelingResults_image.ContainsKey(key))
            {
                modelingResults_image.Add(key, new Dictionary<string, int>());
            }
            if (!modelingResults_image[key].ContainsKey(algorithm + "_" + run))
            {
               modelingResults_image[key].Add(algorithm + "_" + run, 0);
            }
        }
    }
}
