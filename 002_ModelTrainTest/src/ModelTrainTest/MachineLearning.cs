/*
 * Trains and cross-validates a configurable set of HeuristicLab classifiers plus a linear
 * regression on one dataset, and collects each resulting ensemble solution under its algorithm's
 * name. trainModels asks the subclass's getData for a Dataset, splits its rows into a training and
 * a test range, and passes both to doMachineLearning, which runs each enabled algorithm
 * param.batchruns times in a fixed order. Each run builds a problem, copies settings from param
 * through setParameters, and goes through runCrossValidation. That method starts the
 * cross-validation and blocks on autoReset until the Stopped or exception handler releases it.
 * Progress goes to an optional BackgroundWorker, using a counter shared by ref across all runs.
 */
using HeuristicLab.Algorithms.DataAnalysis;
using HeuristicLab.Algorithms.OffspringSelectionGeneticAlgorithm;
using HeuristicLab.Common;
using HeuristicLab.Core;
using HeuristicLab.Data;
using HeuristicLab.Encodings.SymbolicExpressionTreeEncoding;
using HeuristicLab.Optimization;
using HeuristicLab.ParallelEngine;
using HeuristicLab.Problems.DataAnalysis;
using HeuristicLab.Problems.DataAnalysis.Symbolic.Classification;
using HeuristicLab.Selection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;

namespace MachineLearningMethods
{
    /// <summary>
    /// Base class that subclasses complete by implementing getData; the worker fields, autoReset
    /// and resultModels are instance state shared by every run started from it.
    /// </summary>
    public abstract class MachineLearning
    {

        /// <summary>
        /// Optional progress sink set by trainModels; when it is null, progress reporting is
        /// skipped.
        /// </summary>
        protected BackgroundWorker backgroundworker;
        /// <summary>
        /// Subclasses convert the caller's raw result object into a Dataset; the optional
        /// classifications map is passed through unchanged from trainModels. The Dataset needs
        /// columns named by targetVariable and allowedInputVariables, since both problem data
        /// builders look them up by those names.
        /// </summary>
        protected abstract Dataset getData(Object originalData, Dictionary<string, int> classifications = null);
        /// <summary>
        /// Starts non-signalled; runCrossValidation waits on it and a Stopped or ExceptionOccurred
        /// handler sets it, and as an auto-reset event each Set releases exactly one wait.
        /// </summary>
        protected AutoResetEvent autoReset = new AutoResetEvent(false);
        protected List<List<Double>> data = new List<List<Double>>();
        /// <summary>
        /// Maps an algorithm name to every ensemble solution produced under that name; batch runs
        /// of one algorithm append to the same list, and nothing in this class clears it, so
        /// repeated trainModels calls accumulate results.
        /// </summary>
        protected Dictionary<String, List<object>> resultModels = new Dictionary<string, List<object>>();
        /// <summary>
        /// Written out as "key;value" lines to a CSV beside each saved run; this class only reads
        /// it.
        /// </summary>
        protected Dictionary<int, String> sampleID_mapping = new Dictionary<int, string>();
        protected Dictionary<int, String> filename_Mapping = new Dictionary<int, string>();

        /// <summary>
        /// Base progress value and per-run increment, combined in reportBackgroundWorkerProgress.
        /// </summary>
        protected int backgroundworker_position;
        protected int backgroundworker_steps;

        public MLParam param
        {
            get;
            set;
        }

        protected string targetVariable
        {
            get;
            set;
        }

        protected List<string> allowedInputVariables
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the target column name, the input column names and the settings every run uses.
        /// </summary>
        public MachineLearning(string target, List<string> allowedInputVariables, MLParam param)
        {
            this.targetVariable = target;
            this.allowedInputVariables = allowedInputVariables;
            this.param = param;
            // Any exception from initializing the persistence content manager is swallowed, so
            // construction always continues; ContentManager.Save in runCrossValidation relies on
            // this manager.
            try
            {
                ContentManager.Initialize(new HeuristicLab.Core.PersistenceContentManager());
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Counts the algorithm runs trainModels will perform: each enabled flag adds one, and the
        /// sum is multiplied by batchruns. For example, RF, SVM and GP enabled with batchruns 2
        /// gives 3 × 2 = 6. The result is the denominator in every progress text.
        /// </summary>
        public int getNrAlgorithms()
        {
            int res = 0;
            if (param.RFchecked) res++;
            if (param.SVMchecked) res++;
            if (param.NNchecked) res++;
            if (param.LRchecked) res++;
            if (param.GPchecked) res++;
            if (param.NNechecked) res++;
            res *= param.batchruns;
            return res;
        }
        /// <summary>
        /// Turns a row-major list into a column-major one, so output list y holds element y of
        /// every input row. The output size comes from data[0], so an empty outer list throws, and
        /// any row shorter than data[0] throws out of range.
        /// </summary>
        public List<List<Double>> transposeDataSet(List<List<Double>> data)
        {
            List<List<Double>> swap = new List<List<double>>();
            for (int dimension_y = 0; dimension_y < data[0].Count; dimension_y++)
            {
                List<Double> column = new List<Double>();
                for (int dimension_x = 0; dimension_x < data.Count; dimension_x++)
                {
                    // Entries whose string form equals this marker become 0; every other value is
                    // copied as is.
                    if (data[dimension_x][dimension_y].ToString().Equals("n. def."))
                    {
                        column.Add(0);
                    }
                    else
                    {
                        column.Add(data[dimension_x][dimension_y]);
                    }
                }
                swap.Add(column);
            }
            return swap;
        }
        /// <summary>
        /// Shuffles the passed list in place (Fisher–Yates) and returns that same list; the inner
        /// row lists are moved, not copied.
        /// </summary>
        public List<List<Double>> shuffleData(List<List<Double>> data) {
            var random = new Random();
            for (int i = 0; i < data.Count; i++)
            {
                List<double> dtmp = data[i];
                // Next(i, Count) picks from i up to Count - 1, so a row may stay where it is and
                // rows already placed are never touched again, which gives every ordering an equal
                // chance.
                int randomIndexToSwap = random.Next(i, data.Count);
                data[i] = data[randomIndexToSwap];
                data[randomIndexToSwap] = dtmp;
            }
            return data;
        }

        /// <summary>
        /// Builds classification problem data over the given inputs and target, and sets the
        /// training and test ranges that the algorithms and cross-validation then work on.
        /// </summary>
        private ClassificationProblemData getClassificationProblemData(Dataset dataSet, int trainingStart, int trainingEnd, int testStart, int testEnd)
        {
            ClassificationProblemData problemData
                = new ClassificationProblemData(dataSet, allowedInputVariables, targetVariable);
            problemData.TrainingPartition.Start = trainingStart;
            problemData.TrainingPartition.End = trainingEnd;
            problemData.TestPartition.Start = testStart;
            problemData.TestPartition.End = testEnd;
            return problemData;
        }

        /// <summary>
        /// All apply methods share one pattern. If the algorithm's flag is set, they report
        /// progress, run the algorithm, append its ensemble solution under the algorithm's name and
        /// advance the shared counter. If the flag is unset they do nothing, so the counter only
        /// counts runs that actually happened.
        /// </summary>
        private void applyNNe(ClassificationProblemData problemData, ref int nrApplied, int idx = -1)
        {
            if (param.NNechecked)
            {
                // The text shows the counter before the increment, e.g. "(1 / 6)" for the very
                // first run.
                reportBackgroundWorkerProgress("Processing Machine Learning: Nearest Neighbour Classification (" + (nrApplied) + " / " + (getNrAlgorithms()) + ")", nrApplied);
                KeyValuePair<String, ClassificationEnsembleSolution> kvpNNe = getNearestNeighbourClassification(problemData, idx);
                // The first result for a name creates its list; later batch runs append to it.
                if (!resultModels.ContainsKey(kvpNNe.Key))
                {
                    resultModels[kvpNNe.Key] = new List<object>();
                }
                resultModels[kvpNNe.Key].Add(kvpNNe.Value);
                nrApplied++;
            }
        }

        private void applyGA(ClassificationProblemData problemData, ref int nrApplied, int idx = -1)
        {
            if (param.GPchecked)
            {
                reportBackgroundWorkerProgress("Processing Machine Learning: Genetic Programming Classification (" + (nrApplied) + " / " + (getNrAlgorithms()) + ")", nrApplied);
                KeyValuePair<String, ClassificationEnsembleSolution> kvpGA = getGeneticProgrammingClassification(problemData, idx);
                if (!resultModels.ContainsKey(kvpGA.Key))
                {
                    resultModels[kvpGA.Key] = new List<object>();
                }
                resultModels[kvpGA.Key].Add(kvpGA.Value);
                nrApplied++;
            }
        }

        private void applyNN(ClassificationProblemData problemData, ref int nrApplied, int idx = -1)
        {
            if (param.NNchecked)
            {
                reportBackgroundWorkerProgress("Processing Machine Learning: Neural Nets Classification (" + (nrApplied) + " / " + (getNrAlgorithms()) + ")", nrApplied);
                KeyValuePair<String, ClassificationEnsembleSolution> kvpNN = getNeuralNetsClassification(problemData, idx);
                if (!resultModels.ContainsKey(kvpNN.Key))
                {
                    resultModels[kvpNN.Key] = new List<object>();
                }
                resultModels[kvpNN.Key].Add(kvpNN.Value);
                nrApplied++;
            }
        }
        
        private void applySVM(ClassificationProblemData problemData, ref int nrApplied, int idx = -1)
        {
            if (param.SVMchecked)
            {
                reportBackgroundWorkerProgress("Processing Machine Learning: Support Vector Machine Classification (" + (nrApplied) + " / " + (getNrAlgorithms()) + ")", nrApplied);
                KeyValuePair<String, ClassificationEnsembleSolution> kvpSVM = getSupportVectorClassification(problemData, idx);
                if (!resultModels.ContainsKey(kvpSVM.Key))
                {
                    resultModels[kvpSVM.Key] = new List<object>();
                }
                resultModels[kvpSVM.Key].Add(kvpSVM.Value);
                nrApplied++;
            }
        }

        private void applyRF(ClassificationProblemData problemData, ref int nrApplied, int idx = -1)
        {
            if (param.RFchecked)
            {
                reportBackgroundWorkerProgress("Processing Machine Learning: Random Forest Classification (" + (nrApplied) + " / " + (getNrAlgorithms()) + ")", nrApplied);
                KeyValuePair<String, ClassificationEnsembleSolution> kvpRF = getRandomForestClassification(problemData, idx);
                if (!resultModels.ContainsKey(kvpRF.Key)) {
                    resultModels[kvpRF.Key] = new List<object>();
                }
                resultModels[kvpRF.Key].Add(kvpRF.Value);
                nrApplied++;
            }
        }

        /// <summary>
        /// Same pattern as the classifier apply methods, but with regression problem data; the
        /// stored value is a RegressionEnsembleSolution, which resultModels holds as object.
        /// </summary>
        private void applyLR(RegressionProblemData problemDataReg, ref int nrApplied, int idx = -1) {
            if (param.LRchecked)
            {
                reportBackgroundWorkerProgress("Processing Machine Learning: Linear Regression (" + (nrApplied) + " / " + (getNrAlgorithms()) + ")", nrApplied);
                KeyValuePair<String, RegressionEnsembleSolution> kvpLR = getLinearRegression(problemDataReg, idx);
                if (!resultModels.ContainsKey(kvpLR.Key))
                {
                    resultModels[kvpLR.Key] = new List<object>();
                }
                resultModels[kvpLR.Key].Add(kvpLR.Value);
                nrApplied++;
            }
        }

        /// <summary>
        /// The progress value is position + steps × counter: with position 10, steps 5 and counter
        /// 3 the worker receives 25. BackgroundWorker.ReportProgress throws if the worker was not
        /// created with WorkerReportsProgress enabled.
        /// </summary>
        private void reportBackgroundWorkerProgress(String text, int nrApplied)
        {
            if (backgroundworker != null)
            {
                backgroundworker.ReportProgress(backgroundworker_position + (backgroundworker_steps * nrApplied), text);
            }
        }

        /// <summary>
        /// Symbolic classification with an offspring-selection GA. setParameters must run after
        /// Problem is assigned, because it reaches through algorithm.Problem to set the maximum
        /// tree length.
        /// </summary>
        private KeyValuePair<String, ClassificationEnsembleSolution> getGeneticProgrammingClassification(ClassificationProblemData problemData, int idx = -1)
        {
            SymbolicClassificationSingleObjectiveProblem problem = new SymbolicClassificationSingleObjectiveProblem();
            problem.ProblemDataParameter.Value = problemData;
            var algorithm = new OffspringSelectionGeneticAlgorithm();
            algorithm.Problem = problem;
            // Evaluations inside this algorithm run on HeuristicLab's parallel engine rather than
            // the default sequential one.
            algorithm.Engine = new ParallelEngine();
            setParameters(algorithm);
            var results = runCrossValidation(algorithm, idx);
            // The ensemble result is looked up by its display name in the cross-validation results
            // and cast to the classification ensemble type.
            var ensembleSolution = ((ClassificationEnsembleSolution)results.Results["Best training solution (ensemble)"].Value);
            return new KeyValuePair<String, ClassificationEnsembleSolution>(results.Algorithm.Name, ensembleSolution);
        }

        /// <summary>
        /// Regression counterpart of getClassificationProblemData, with the same inputs, target and
        /// row ranges; only linear regression uses it.
        /// </summary>
        private RegressionProblemData getRegressionProblemData(Dataset dataSet, int trainingStart, int trainingEnd, int testStart, int testEnd)
        {
            RegressionProblemData problemData
                = new RegressionProblemData(dataSet, allowedInputVariables, targetVariable);
            problemData.TrainingPartition.Start = trainingStart;
            problemData.TrainingPartition.End = trainingEnd;
            problemData.TestPartition.Start = testStart;
            problemData.TestPartition.End = testEnd;
            return problemData;
        }

        /// <summary>
        /// Nearest neighbour classification: the problem is loaded from the data and k is set
        /// through setParameters before cross-validation. The returned key is the wrapped
        /// algorithm's name as the cross-validation reports it.
        /// </summary>
        private KeyValuePair<String, ClassificationEnsembleSolution> getNearestNeighbourClassification(ClassificationProblemData problemData, int idx = -1)
        {
            ClassificationProblem problem = new ClassificationProblem();
            problem.Load(problemData);
            var algorithm = new NearestNeighbourClassification();
            algorithm.Problem = (IClassificationProblem)problem;
            setParameters(algorithm);
            var results = runCrossValidation(algorithm, idx);
            return new KeyValuePair<String, ClassificationEnsembleSolution>(results.Algorithm.Name, ((ClassificationEnsembleSolution)results.Results["Nearest neighbour classification solution (ensemble)"].Value));
        }

        /// <summary>
        /// Random forest uses the same build, configure and cross-validate steps, with R, M, tree
        /// count and seed taken from param.
        /// </summary>
        private KeyValuePair<String, ClassificationEnsembleSolution> getRandomForestClassification(ClassificationProblemData problemData, int idx = -1)
        {
            ClassificationProblem problem = new ClassificationProblem();
            problem.Load((HeuristicLab.Problems.DataAnalysis.IClassificationProblemData)problemData);
            var algorithm = new RandomForestClassification();
            algorithm.Problem = problem;
            setParameters(algorithm);
            var results = runCrossValidation(algorithm,idx);
            return new KeyValuePair<String, ClassificationEnsembleSolution>(results.Algorithm.Name, ((ClassificationEnsembleSolution)results.Results["Random forest classification solution (ensemble)"].Value));
        }

        /// <summary>
        /// Support vector classification follows the same steps; its SVM and kernel types are
        /// chosen by name inside setParameters.
        /// </summary>
        private KeyValuePair<String, ClassificationEnsembleSolution> getSupportVectorClassification(ClassificationProblemData problemData, int idx = -1)
        {
            ClassificationProblem problem = new ClassificationProblem();
            problem.Load(problemData);
            var algorithm = new SupportVectorClassification();
            algorithm.Problem = (IClassificationProblem)problem;
            setParameters(algorithm);
            var results = this.runCrossValidation(algorithm,idx);
            return new KeyValuePair<String, ClassificationEnsembleSolution>(results.Algorithm.Name, ((ClassificationEnsembleSolution)results.Results["Support vector classification solution (ensemble)"].Value));
        }

        /// <summary>
        /// Neural network classification follows the same steps, with layer count, first-layer size
        /// and decay taken from param.
        /// </summary>
        private KeyValuePair<String, ClassificationEnsembleSolution> getNeuralNetsClassification(ClassificationProblemData problemData, int idx = -1)
        {
            ClassificationProblem problem = new ClassificationProblem();
            problem.Load(problemData);
            var algorithm = new NeuralNetworkClassification();
            algorithm.Problem = (IClassificationProblem)problem;
            setParameters(algorithm);
            var results = this.runCrossValidation(algorithm,idx);
            return new KeyValuePair<String, ClassificationEnsembleSolution>(results.Algorithm.Name, ((ClassificationEnsembleSolution)results.Results["Neural network classification solution (ensemble)"].Value));
        }

        /// <summary>
        /// Unlike the classifiers, linear regression gets no setParameters call, so it runs with
        /// its default settings.
        /// </summary>
        private KeyValuePair<String, RegressionEnsembleSolution> getLinearRegression(RegressionProblemData problemData, int idx = -1) {
            RegressionProblem problem = new RegressionProblem();
            problem.Load(problemData);
            var algorithm = new LinearRegression();
            algorithm.Problem = (IRegressionProblem)problem;
            var results = runCrossValidation(algorithm, idx);
            return new KeyValuePair<string, RegressionEnsembleSolution>(results.Algorithm.Name, ((RegressionEnsembleSolution)results.Results["Linear regression solution (ensemble)"].Value));
        }

        /// <summary>
        /// Runs each enabled algorithm batchruns times and finishes all runs of one algorithm
        /// before starting the next. The order is GP, NN, SVM, RF, nearest neighbour, then LR, and
        /// the loop index becomes the run number in saved file names.
        /// </summary>
        private void doMachineLearning(Dataset dataSet, int trainingStart, int trainingEnd, int testStart, int testEnd)
        {
            ClassificationProblemData problemData = getClassificationProblemData(dataSet, trainingStart, trainingEnd, testStart, testEnd);
            // The counter starts at 1, so the first progress value already includes one step and
            // the text reads "1 / total"; each apply method increments it through ref.
            int nrApplied = 1;
            RegressionProblemData problemDataReg = getRegressionProblemData(dataSet, trainingStart, trainingEnd, testStart, testEnd);
            for (int idx = 0; idx < param.batchruns; idx++)
            {
                applyGA(problemData, ref nrApplied, idx);
            }
            for (int idx = 0; idx < param.batchruns; idx++)
            {
                applyNN(problemData, ref nrApplied, idx);
            }
            for (int idx = 0; idx < param.batchruns; idx++)
            {
                applySVM(problemData, ref nrApplied, idx);
            }
            for (int idx = 0; idx < param.batchruns; idx++)
            {
                applyRF(problemData, ref nrApplied, idx);
            }
            for (int idx = 0; idx < param.batchruns; idx++)
            {
                applyNNe(problemData, ref nrApplied, idx);
            }
            for (int idx = 0; idx < param.batchruns; idx++)
            {
                applyLR(problemDataReg, ref nrApplied, idx);
            }
            // Forces a full garbage collection once every run has finished.
            GC.Collect();
        }
        /// <summary>
        /// Entry point. It stores the progress settings, builds the dataset through the subclass,
        /// splits it and trains. Everything runs on the calling thread, which is blocked for the
        /// length of every cross-validation.
        /// </summary>
        public void trainModels(Object allResults, Dictionary<string, int> classificatons = null, BackgroundWorker backgroundworker = null, int backgroundworker_position = 0, int backgroundworker_steps = 0)
        {
            this.backgroundworker = backgroundworker;
            this.backgroundworker_position = backgroundworker_position;
            this.backgroundworker_steps = backgroundworker_steps;
            Dataset dataSet = getData(allResults, classificatons);

            //Training/Test Split
            int trainingStart = 0;
            // Both factors use integer division, so the value is rounded down twice. For example,
            // 95 rows with trainingPartition 75 gives (95 / 10) × (75 / 10) = 9 × 7 = 63.
            int trainingEnd = (dataSet.Rows / 10) * (param.trainingPartition / 10);
            // Continuing the example, the test range runs from 64 to 95.
            int testStart = trainingEnd + 1;
            int testEnd = dataSet.Rows;

            doMachineLearning(dataSet, trainingStart, trainingEnd, testStart, testEnd);
        }

        /// <summary>
        /// Wraps an algorithm in a cross-validation with param.foldsCV folds, starts it and waits
        /// until it stops or fails. Handlers are attached before Start, so a quick stop still
        /// reaches a listener.
        /// </summary>
        private CrossValidation runCrossValidation(Object alg, int runIdx = -1)
        {
            var crossValidation = new CrossValidation();
            crossValidation.Algorithm = (IAlgorithm)alg;
            RegisterAlgorithmEventHandlers(crossValidation);
            crossValidation.Folds.Value = param.foldsCV;
            crossValidation.Prepare();
            crossValidation.Start();
            
            // Start returns before the work is done; this wait is what makes the method
            // synchronous, and if neither handler fires it never returns.
            autoReset.WaitOne();
            // -1, the default, means nothing is saved; the callers in this class always pass a run
            // index, so their runs are saved.
            if (runIdx != -1)
            {
                // The file name is the algorithm's ToString with a 1-based run number, so run
                // index 0 gives "_Run1.hl". The mapping CSV name has no run number, so each run of
                // the same algorithm rewrites it. Both are relative paths, so they land in the
                // current working directory.
                String name = alg.ToString() + "_Run" + (runIdx + 1) + ".hl";
                System.IO.File.WriteAllText(alg.ToString() + "_SampleMapping.csv",convertToString(sampleID_mapping));
                ContentManager.Save(crossValidation.Runs, name, false);
            }
            return crossValidation;
        }

        /// <summary>
        /// Writes one "key;value" line per entry, in the dictionary's enumeration order; ElementAt
        /// re-enumerates for every index, so the cost grows with the square of the entry count.
        /// </summary>
        private String convertToString(Dictionary<int, String> sampleID_mapping) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sampleID_mapping.Count; i++)
            {
                sb.AppendLine(sampleID_mapping.ElementAt(i).Key + ";" + sampleID_mapping.ElementAt(i).Value);
            }
            return sb.ToString();
        }

        private void RegisterAlgorithmEventHandlers(CrossValidation cv)
        {
            cv.Stopped += alg_Stopped;
            // On failure, the error is written to the console, the Stopped handler is removed and
            // the waiting thread is released, so runCrossValidation returns the cross-validation
            // in its current state.
            cv.ExceptionOccurred += (sender, args) =>
            {
                Console.Write("Exception: " + args.Value);
                DeregisterAlgorithmEventHandlers(cv);
                autoReset.Set();
            };
        }

        /// <summary>
        /// Releases the wait in runCrossValidation and unhooks itself from the finished
        /// cross-validation.
        /// </summary>
        private void alg_Stopped(object sender, EventArgs e)
        {
            autoReset.Set();
            DeregisterAlgorithmEventHandlers(sender as CrossValidation);
        }

        /// <summary>
        /// Only the Stopped handler is removed here; the exception lambda stays attached.
        /// </summary>
        private void DeregisterAlgorithmEventHandlers(CrossValidation cv)
        {
            cv.Stopped -= alg_Stopped;
        }


        /// <summary>
        /// Copies settings from param onto an algorithm chosen by its exact runtime type. Derived
        /// types, and algorithms such as linear regression that match no branch, are left
        /// unchanged.
        /// </summary>
        private void setParameters(Object problem)
        {
            if (problem.GetType() == typeof(RandomForestClassification))
            {
                (problem as RandomForestClassification).R = param.rRF;
                (problem as RandomForestClassification).NumberOfTrees = param.numberOfTreesRF;
                (problem as RandomForestClassification).SetSeedRandomly = param.setSeedRandomlyRF;
                (problem as RandomForestClassification).Seed = param.seedRF;
                (problem as RandomForestClassification).M = param.mRF;
            }
            else if (problem.GetType() == typeof(SupportVectorClassification))
            {
                (problem as SupportVectorClassification).Cost.Value = param.costSVM;
                (problem as SupportVectorClassification).Degree.Value = param.degreeSVM;
                (problem as SupportVectorClassification).Gamma.Value = param.gammaSVM;
                (problem as SupportVectorClassification).Nu.Value = param.nuSVM;
                // SVM and kernel types are picked by name from each parameter's valid values, not
                // created as new values.
                setSVMType((problem as SupportVectorClassification));
                setKernelType((problem as SupportVectorClassification));
                
            }
            else if (problem.GetType() == typeof(NeuralNetworkClassification))
            {
                (problem as NeuralNetworkClassification).HiddenLayers = param.hiddenLayersNN;
                (problem as NeuralNetworkClassification).NodesInFirstHiddenLayer = param.nodesInFirstHiddenLayerNN;
                (problem as NeuralNetworkClassification).Decay = param.decayNN;
            }
            else if (problem.GetType() == typeof(OffspringSelectionGeneticAlgorithm))
            {
                (problem as OffspringSelectionGeneticAlgorithm).ComparisonFactorLowerBound.Value = 1.0d;
                (problem as OffspringSelectionGeneticAlgorithm).MutationProbability.Value = (param.mutationProbabilityGP) / 100.0d;
                (problem as OffspringSelectionGeneticAlgorithm).MaximumGenerations.Value = param.maxGenerationsGP;
                (problem as OffspringSelectionGeneticAlgorithm).PopulationSize.Value = param.populationSizeGP;
                (problem as OffspringSelectionGeneticAlgorithm).ComparisonFactorLowerBound.Value = 1.0d;
                ((problem as OffspringSelectionGeneticAlgorithm).Problem as SymbolicClassificationSingleObjectiveProblem).MaximumSymbolicExpressionTreeLength.Value = param.maximumTreeLength;
                // Mutator and selector change only when the names in param match a known entry;
                // otherwise the algorithm keeps its current ones.
                setMutator(problem as OffspringSelectionGeneticAlgorithm);
                setSelector(problem as OffspringSelectionGeneticAlgorithm);

            }
            else if (problem.GetType() == typeof(NearestNeighbourClassification))
            {
                (problem as NearestNeighbourClassification).K = param.k;
            }
        }

        /// <summary>
        /// Maps the selector name in param to the matching instance among the selector parameter's
        /// valid values. Single throws if the valid values hold no instance of that type, or more
        /// than one. A name not in the list leaves the current selector in place.
        /// </summary>
        private void setSelector(OffspringSelectionGeneticAlgorithm geneticAlgorithm)
        {
            var selectorList = new List<String>() {
                "BestSelector",
                "GenderSpecificSelector",
                "GeneralizedRankSelector",
                "LinearRankSelector",
                "NoSameMatesSelector",
                "ProportionalSelector",
                "RandomSelector",
                "TournamentSelector",
                "WorstSelector"
            };
            if (param.selectorGP.Equals(selectorList[0]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<BestSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[1]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<GenderSpecificSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[2]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<GeneralizedRankSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[3]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<LinearRankSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[4]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<NoSameMatesSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[5]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<ProportionalSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[6]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<RandomSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[7]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<TournamentSelector>().Single();
            }
            else if (param.selectorGP.Equals(selectorList[8]))
            {
                geneticAlgorithm.Selector = geneticAlgorithm.SelectorParameter.ValidValues.OfType<WorstSelector>().Single();
            }
        }

        /// <summary>
        /// Does the same name-to-instance lookup for the mutator. Entry 0, "-", has no branch, so
        /// choosing it keeps the algorithm's current mutator.
        /// </summary>
        private void setMutator(OffspringSelectionGeneticAlgorithm geneticAlgorithm)
        {
            var mutatorList = new List<String>() {
            "-"                                     ,//0
            "ArgumentCreater"                       ,//1
            "ArgumentDeleter"                       ,//2
            "ArgumentDuplicater"                    ,//3
            "ChangeNodeTypeManipulation"            ,//4
            "FullTreeShaker"                        ,//5
            "MultiSymbolicExpressionTreeArchitectureManipulator",//6
            "MultiSymbolicExpressionTreeManipulator",//7
            "OnePointShaker"                        ,//8
            "ReplaceBranchManipulation"             ,//9
            "SubroutineCreater"                     ,//10
            "SubroutineDeleter"                     ,//11
            "SubroutineDuplicater"};                 //12
            if (param.mutatorGP.Equals(mutatorList[1]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<ArgumentCreater>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[2]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<ArgumentDeleter>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[3]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<ArgumentDuplicater>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[4]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<ChangeNodeTypeManipulation>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[5]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<FullTreeShaker>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[6]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<MultiSymbolicExpressionTreeArchitectureManipulator>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[7]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<MultiSymbolicExpressionTreeManipulator>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[8]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<OnePointShaker>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[9]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<ReplaceBranchManipulation>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[10]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<SubroutineCreater>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[11]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<SubroutineDeleter>().Single();
            }
            else if (param.mutatorGP.Equals(mutatorList[12]))
            {
                geneticAlgorithm.Mutator = geneticAlgorithm.MutatorParameter.ValidValues.OfType<SubroutineDuplicater>().Single();
            }
        }
        /// <summary>
        /// Chooses the first valid kernel whose string form equals param.kernelTypeSVM; if none
        /// matches, the kernel is left as it was.
        /// </summary>
        private void setKernelType(SupportVectorClassification supportVector)
        {
            List<StringValue> tmpList = supportVector.KernelTypeParameter.ValidValues.ToList();
            foreach(StringValue sv in tmpList){
                if (sv.ToString().Equals(param.kernelTypeSVM)){
                    supportVector.KernelType = sv;
                    break;
                }
            }
        }
        /// <summary>
        /// Chooses the first valid SVM type whose string form equals param.svmTypeSVM; if none
        /// matches, the type is left as it was.
        /// </summary>
        private void setSVMType(SupportVectorClassification supportVector)
        {
            List<StringValue> tmpList = supportVector.SvmTypeParameter.ValidValues.ToList();
            foreach (StringValue sv in tmpList)
            {
                if (sv.ToString().Equals(param.svmTypeSVM))
                {
                    supportVector.SvmType = sv;
                    break;
                }
            }
        }
    }
}
