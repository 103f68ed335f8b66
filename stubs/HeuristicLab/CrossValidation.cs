// Stand-in for HeuristicLab.Algorithms.DataAnalysis.CrossValidation, as far as NanoDetect uses it.
// Start() runs in the caller's thread: the samples are all rows [0, Rows) of the algorithm's problem data, cut into
// Folds contiguous blocks of Rows/Folds rows (the last block takes the remainder); fold i trains the algorithm on every
// row outside block i. The fold models go into one ensemble solution under the algorithm's result name, and into Runs.
// Start() always ends by raising Stopped once, also after ExceptionOccurred.
using System;
using System.Collections.Generic;
using System.Linq;
using HeuristicLab.Common;
using HeuristicLab.Data;
using HeuristicLab.Optimization;
using HeuristicLab.Problems.DataAnalysis;

namespace HeuristicLab.Algorithms.DataAnalysis
{
    public class CrossValidation
    {
        public IAlgorithm Algorithm { get; set; }
        public IntValue Folds { get; private set; }
        public ResultCollection Results { get; private set; }
        public RunCollection Runs { get; private set; }

        public event EventHandler Stopped;
        public event EventHandler<EventArgs<Exception>> ExceptionOccurred;

        public CrossValidation()
        {
            Folds = new IntValue(2);
            Results = new ResultCollection();
            Runs = new RunCollection();
        }

        public void Prepare()
        {
            Results = new ResultCollection();
        }

        public void Start()
        {
            try
            {
                IDataAnalysisProblemData data = ((IDataAnalysisProblem)Algorithm.Problem).ProblemData;
                int rows = data.Dataset.Rows;
                int folds = Folds.Value;
                var models = new List<IDataAnalysisModel>();
                var testBlocks = new List<IntRange>();
                for (int fold = 0; fold < folds; fold++)
                {
                    var block = new IntRange(fold * (rows / folds), fold == folds - 1 ? rows : (fold + 1) * (rows / folds));
                    models.Add(Algorithm.train(data, Enumerable.Range(0, rows).Where(r => !block.Contains(r))));
                    testBlocks.Add(block);
                }
                object ensemble;
                if (data is IRegressionProblemData)
                {
                    var samples = new RegressionProblemData(data.Dataset, data.AllowedInputVariables, data.TargetVariable);
                    setSamples(samples, rows);
                    ensemble = new RegressionEnsembleSolution(new RegressionEnsembleModel(models), samples, testBlocks);
                }
                else
                {
                    var samples = new ClassificationProblemData(data.Dataset, data.AllowedInputVariables, data.TargetVariable);
                    setSamples(samples, rows);
                    ensemble = new ClassificationEnsembleSolution(new ClassificationEnsembleModel(models), samples, testBlocks);
                }
                Results.Add(new Result(Algorithm.EnsembleResultName, ensemble));
                Runs.Add(new Run(Algorithm.Name, Results));
            }
            catch (Exception e)
            {
                if (ExceptionOccurred != null) ExceptionOccurred(this, new EventArgs<Exception>(e));
            }
            if (Stopped != null) Stopped(this, EventArgs.Empty);
        }

        // The ensemble's training and test partitions both span all samples.
        private static void setSamples(IDataAnalysisProblemData data, int rows)
        {
            data.TrainingPartition.Start = 0;
            data.TrainingPartition.End = rows;
            data.TestPartition.Start = 0;
            data.TestPartition.End = rows;
        }
    }
}
