// Stand-in for HeuristicLab.Problems.DataAnalysis (Dataset, classification/regression problem data with training and
// test partitions, the problems) and HeuristicLab.Optimization.IProblem, as far as NanoDetect uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HeuristicLab.Data;

namespace HeuristicLab.Optimization
{
    /// <summary>
    /// This stub declares no members, unlike HeuristicLab's IProblem, which is a parameterized
    /// named item that also exposes the problem's operators.
    /// </summary>
    public interface IProblem
    {
    }
}

namespace HeuristicLab.Problems.DataAnalysis
{
    // Named columns of double values.
    [Serializable]
    public class Dataset
    {
        private readonly Dictionary<string, double[]> columns = new Dictionary<string, double[]>();

        public int Rows { get; private set; }

        public Dataset(IEnumerable<string> variableNames, IEnumerable<IList> variableValues)
        {
            List<string> names = variableNames.ToList();
            List<IList> values = variableValues.ToList();
            if (names.Count != values.Count) throw new ArgumentException("Number of variable names and number of columns differ.");
            for (int i = 0; i < names.Count; i++)
            {
                columns.Add(names[i], values[i].Cast<object>().Select(v => Convert.ToDouble(v)).ToArray());
            }
            Rows = values.Count == 0 ? 0 : values.Max(c => c.Count);
        }

        public IEnumerable<double> GetDoubleValues(string variableName)
        {
            return columns[variableName];
        }

        public double GetDoubleValue(string variableName, int row)
        {
            return columns[variableName][row];
        }
    }

    public interface IDataAnalysisProblemData
    {
        Dataset Dataset { get; }
        /// <summary>
        /// This is a List&lt;string&gt; in this stub, whereas HeuristicLab's problem data gives its
        /// allowed input variables as an IEnumerable&lt;string&gt;.
        /// </summary>
        List<string> AllowedInputVariables { get; }
        string TargetVariable { get; }
        IntRange TrainingPartition { get; }
        IntRange TestPartition { get; }
    }

    public interface IClassificationProblemData : IDataAnalysisProblemData
    {
    }

    public interface IRegressionProblemData : IDataAnalysisProblemData
    {
    }

    // New problem data: training rows [0, Rows/2), test rows [Rows/2, Rows).
    [Serializable]
    public abstract class DataAnalysisProblemData : IDataAnalysisProblemData
    {
        public Dataset Dataset { get; private set; }
        public List<string> AllowedInputVariables { get; private set; }
        public string TargetVariable { get; private set; }
        public IntRange TrainingPartition { get; private set; }
        public IntRange TestPartition { get; private set; }

        protected DataAnalysisProblemData(Dataset dataset, IEnumerable<string> allowedInputVariables, string targetVariable)
        {
            Dataset = dataset;
            AllowedInputVariables = allowedInputVariables.ToList();
            TargetVariable = targetVariable;
            TrainingPartition = new IntRange(0, dataset.Rows / 2);
            TestPartition = new IntRange(dataset.Rows / 2, dataset.Rows);
        }
    }

    [Serializable]
    public class ClassificationProblemData : DataAnalysisProblemData, IClassificationProblemData
    {
        public ClassificationProblemData(Dataset dataset, IEnumerable<string> allowedInputVariables, string targetVariable)
            : base(dataset, allowedInputVariables, targetVariable)
        {
        }
    }

    [Serializable]
    public class RegressionProblemData : DataAnalysisProblemData, IRegressionProblemData
    {
        public RegressionProblemData(Dataset dataset, IEnumerable<string> allowedInputVariables, string targetVariable)
            : base(dataset, allowedInputVariables, targetVariable)
        {
        }
    }

    public interface IDataAnalysisProblem : HeuristicLab.Optimization.IProblem
    {
        IDataAnalysisProblemData ProblemData { get; }
    }

    public interface IClassificationProblem : IDataAnalysisProblem
    {
    }

    public interface IRegressionProblem : IDataAnalysisProblem
    {
    }

    public class ClassificationProblem : IClassificationProblem
    {
        public IDataAnalysisProblemData ProblemData { get; private set; }

        public void Load(IClassificationProblemData data)
        {
            ProblemData = data;
        }
    }

    public class RegressionProblem : IRegressionProblem
    {
        public IDataAnalysisProblemData ProblemData { get; private set; }

        public void Load(IRegressionProblemData data)
        {
            ProblemData = data;
        }
    }
}
