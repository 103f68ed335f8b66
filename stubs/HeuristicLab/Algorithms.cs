// Stand-in for HeuristicLab.Algorithms.DataAnalysis.NearestNeighbourClassification and LinearRegression, as far as
// NanoDetect uses them. Both are real: kNN votes the majority class of the K nearest training rows (Euclidean over
// the allowed inputs; tie: the nearer class), linear regression fits least squares with intercept (MathNet.Numerics,
// pseudo-inverse, so a rank-deficient input matrix still gives the minimum-norm fit).
using System;
using System.Collections.Generic;
using System.Linq;
using HeuristicLab.Optimization;
using HeuristicLab.Problems.DataAnalysis;
using MathNet.Numerics.LinearAlgebra;

namespace HeuristicLab.Algorithms.DataAnalysis
{
    public class NearestNeighbourClassification : Algorithm
    {
        public int K { get; set; }

        public NearestNeighbourClassification() : base("Nearest Neighbour Classification", "Nearest neighbour classification solution (ensemble)")
        {
            K = 3;
        }

        public override IDataAnalysisModel train(IDataAnalysisProblemData problemData, IEnumerable<int> rows)
        {
            return new NearestNeighbourModel(problemData, rows, K);
        }
    }

    [Serializable]
    public class NearestNeighbourModel : IDataAnalysisModel
    {
        private readonly List<string> variables;
        private readonly double[][] inputs;
        private readonly double[] targets;
        private readonly int k;

        public NearestNeighbourModel(IDataAnalysisProblemData problemData, IEnumerable<int> rows, int k)
        {
            variables = problemData.AllowedInputVariables.ToList();
            inputs = rows.Select(r => Inputs.read(problemData.Dataset, variables, r)).ToArray();
            targets = rows.Select(r => problemData.Dataset.GetDoubleValue(problemData.TargetVariable, r)).ToArray();
            this.k = k;
        }

        public IEnumerable<double> GetEstimatedValues(Dataset dataset, IEnumerable<int> rows)
        {
            foreach (int row in rows)
            {
                double[] x = Inputs.read(dataset, variables, row);
                yield return Enumerable.Range(0, inputs.Length).OrderBy(i => Inputs.squaredDistance(x, inputs[i])).Take(k)
                    .GroupBy(i => targets[i]).OrderByDescending(g => g.Count()).First().Key;
            }
        }
    }

    public class LinearRegression : Algorithm
    {
        public LinearRegression() : base("Linear Regression", "Linear regression solution (ensemble)")
        {
        }

        public override IDataAnalysisModel train(IDataAnalysisProblemData problemData, IEnumerable<int> rows)
        {
            return new LinearRegressionModel(problemData, rows);
        }
    }

    [Serializable]
    public class LinearRegressionModel : IDataAnalysisModel
    {
        private readonly List<string> variables;
        // Intercept first, then one coefficient per input variable.
        private readonly double[] coefficients;

        public LinearRegressionModel(IDataAnalysisProblemData problemData, IEnumerable<int> rows)
        {
            variables = problemData.AllowedInputVariables.ToList();
            Matrix<double> x = Matrix<double>.Build.DenseOfRowArrays(rows.Select(r => new[] { 1.0 }.Concat(Inputs.read(problemData.Dataset, variables, r)).ToArray()));
            Vector<double> y = Vector<double>.Build.DenseOfEnumerable(rows.Select(r => problemData.Dataset.GetDoubleValue(problemData.TargetVariable, r)));
            coefficients = (x.PseudoInverse() * y).ToArray();
        }

        public IEnumerable<double> GetEstimatedValues(Dataset dataset, IEnumerable<int> rows)
        {
            return rows.Select(r => coefficients[0] + Inputs.read(dataset, variables, r).Select((v, i) => v * coefficients[i + 1]).Sum());
        }
    }
}
