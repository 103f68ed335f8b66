// Stand-in for HeuristicLab.Problems.DataAnalysis models and solutions: ClassificationEnsembleSolution and
// RegressionEnsembleSolution with their ensemble models, as far as NanoDetect uses them.
// An ensemble built by the cross-validation knows each fold model's test block: a row's test estimate is the vote of
// the models that were tested on it, its training estimate the vote of the models that trained on it. An ensemble made
// by CreateClassificationSolution/CreateRegressionSolution lets every model vote on every row.
// Classification: majority vote (tie: the first most frequent value); regression: average; no voter: NaN.
using System;
using System.Collections.Generic;
using System.Linq;
using HeuristicLab.Data;

namespace HeuristicLab.Problems.DataAnalysis
{
    // One trained model: estimates the given rows of a dataset.
    public interface IDataAnalysisModel
    {
        IEnumerable<double> GetEstimatedValues(Dataset dataset, IEnumerable<int> rows);
    }

    public interface IClassificationModel
    {
        IClassificationSolution CreateClassificationSolution(IClassificationProblemData problemData);
    }

    public interface IRegressionModel
    {
        IRegressionSolution CreateRegressionSolution(IRegressionProblemData problemData);
    }

    public interface IClassificationSolution
    {
        IEnumerable<double> EstimatedTestClassValues { get; }
    }

    public interface IRegressionSolution
    {
        IEnumerable<double> EstimatedTestValues { get; }
    }

    [Serializable]
    public abstract class EnsembleModel
    {
        public List<IDataAnalysisModel> Models { get; private set; }

        protected EnsembleModel(IEnumerable<IDataAnalysisModel> models)
        {
            Models = models.ToList();
        }
    }

    [Serializable]
    public class ClassificationEnsembleModel : EnsembleModel, IClassificationModel
    {
        public ClassificationEnsembleModel(IEnumerable<IDataAnalysisModel> models) : base(models)
        {
        }

        public IClassificationSolution CreateClassificationSolution(IClassificationProblemData problemData)
        {
            return new ClassificationEnsembleSolution(this, problemData, null);
        }
    }

    [Serializable]
    public class RegressionEnsembleModel : EnsembleModel, IRegressionModel
    {
        public RegressionEnsembleModel(IEnumerable<IDataAnalysisModel> models) : base(models)
        {
        }

        public IRegressionSolution CreateRegressionSolution(IRegressionProblemData problemData)
        {
            return new RegressionEnsembleSolution(this, problemData, null);
        }
    }

    [Serializable]
    public abstract class EnsembleSolution
    {
        private readonly EnsembleModel ensemble;
        // Per model the rows it was tested on (null: every model votes on every row).
        private readonly List<IntRange> testBlocks;

        public IDataAnalysisProblemData ProblemData { get; private set; }

        protected EnsembleSolution(EnsembleModel ensemble, IDataAnalysisProblemData problemData, List<IntRange> testBlocks)
        {
            this.ensemble = ensemble;
            this.testBlocks = testBlocks;
            ProblemData = problemData;
        }

        protected double[] estimate(IntRange partition, bool training, Func<List<double>, double> aggregate)
        {
            int[] rows = Enumerable.Range(partition.Start, Math.Max(0, partition.End - partition.Start)).ToArray();
            List<double>[] votes = rows.Select(r => new List<double>()).ToArray();
            for (int m = 0; m < ensemble.Models.Count; m++)
            {
                int[] voted = Enumerable.Range(0, rows.Length).Where(i => testBlocks == null || testBlocks[m].Contains(rows[i]) != training).ToArray();
                double[] values = ensemble.Models[m].GetEstimatedValues(ProblemData.Dataset, voted.Select(i => rows[i])).ToArray();
                for (int j = 0; j < voted.Length; j++)
                {
                    votes[voted[j]].Add(values[j]);
                }
            }
            return votes.Select(v => v.Count == 0 ? double.NaN : aggregate(v)).ToArray();
        }
    }

    [Serializable]
    public class ClassificationEnsembleSolution : EnsembleSolution, IClassificationSolution
    {
        public ClassificationEnsembleModel Model { get; private set; }

        public ClassificationEnsembleSolution(ClassificationEnsembleModel model, IClassificationProblemData problemData, List<IntRange> testBlocks)
            : base(model, problemData, testBlocks)
        {
            Model = model;
        }

        public IEnumerable<double> EstimatedTrainingClassValues
        {
            get { return estimate(ProblemData.TrainingPartition, true, majority); }
        }

        public IEnumerable<double> EstimatedTestClassValues
        {
            get { return estimate(ProblemData.TestPartition, false, majority); }
        }

        private static double majority(List<double> votes)
        {
            return votes.GroupBy(v => v).OrderByDescending(g => g.Count()).First().Key;
        }
    }

    [Serializable]
    public class RegressionEnsembleSolution : EnsembleSolution, IRegressionSolution
    {
        public RegressionEnsembleModel Model { get; private set; }

        public RegressionEnsembleSolution(RegressionEnsembleModel model, IRegressionProblemData problemData, List<IntRange> testBlocks)
            : base(model, problemData, testBlocks)
        {
            Model = model;
        }

        public IEnumerable<double> EstimatedTestValues
        {
            get { return estimate(ProblemData.TestPartition, false, votes => votes.Average()); }
        }
    }

    // Reads a row's allowed input variables.
    internal static class Inputs
    {
        public static double[] read(Dataset dataset, List<string> variables, int row)
        {
            return variables.Select(v => dataset.GetDoubleValue(v, row)).ToArray();
        }

        public static double squaredDistance(double[] a, double[] b)
        {
            double sum = 0;
            for (int i = 0; i < a.Length; i++)
            {
                sum += (a[i] - b[i]) * (a[i] - b[i]);
            }
            return sum;
        }
    }
}
