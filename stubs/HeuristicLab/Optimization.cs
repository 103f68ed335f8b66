// Stand-in for HeuristicLab.Optimization (algorithms, results, runs, selector/manipulator operator kinds),
// as far as NanoDetect uses it. The stand-in algorithms train one model per call of train (see CrossValidation).
using System;
using System.Collections.Generic;
using HeuristicLab.Problems.DataAnalysis;

namespace HeuristicLab.Optimization
{
    public interface IAlgorithm
    {
        string Name { get; }
        IProblem Problem { get; set; }
        // Key of the cross-validation result that holds the ensemble of this algorithm's fold models.
        string EnsembleResultName { get; }
        // Trains one model on the given rows of the problem data.
        IDataAnalysisModel train(IDataAnalysisProblemData problemData, IEnumerable<int> rows);
    }

    public abstract class Algorithm : IAlgorithm
    {
        public string Name { get; private set; }
        public string EnsembleResultName { get; private set; }
        public IProblem Problem { get; set; }

        protected Algorithm(string name, string ensembleResultName)
        {
            Name = name;
            EnsembleResultName = ensembleResultName;
        }

        public abstract IDataAnalysisModel train(IDataAnalysisProblemData problemData, IEnumerable<int> rows);

        public override string ToString()
        {
            return Name;
        }
    }

    public interface ISelector
    {
    }

    public interface IManipulator
    {
    }

    [Serializable]
    public class Result
    {
        public string Name { get; private set; }
        public object Value { get; private set; }

        public Result(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }

    [Serializable]
    public class ResultCollection
    {
        private readonly Dictionary<string, Result> results = new Dictionary<string, Result>();

        public Result this[string name]
        {
            get { return results[name]; }
        }

        public void Add(Result result)
        {
            results.Add(result.Name, result);
        }
    }

    [Serializable]
    public class Run
    {
        public string Name { get; private set; }
        public ResultCollection Results { get; private set; }

        public Run(string name, ResultCollection results)
        {
            Name = name;
            Results = results;
        }
    }

    [Serializable]
    public class RunCollection : List<Run>
    {
    }
}
