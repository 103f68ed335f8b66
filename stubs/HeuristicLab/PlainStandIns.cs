// PLAIN STAND-INS for HeuristicLab's RandomForestClassification, SupportVectorClassification,
// NeuralNetworkClassification (HeuristicLab.Algorithms.DataAnalysis) and OffspringSelectionGeneticAlgorithm with
// SymbolicClassificationSingleObjectiveProblem (genetic programming), plus the selector (HeuristicLab.Selection) and
// manipulator (HeuristicLab.Encodings.SymbolicExpressionTreeEncoding) types NanoDetect picks for it.
// These are NOT the real learners: they keep every parameter NanoDetect sets and HeuristicLab's names, but all of them
// train the same simple model, the nearest class centroid (mean of the allowed inputs per class of the training rows;
// a row gets the class of the nearest centroid, Euclidean).
using System;
using System.Collections.Generic;
using System.Linq;
using HeuristicLab.Core;
using HeuristicLab.Data;
using HeuristicLab.Encodings.SymbolicExpressionTreeEncoding;
using HeuristicLab.Optimization;
using HeuristicLab.Parameters;
using HeuristicLab.Problems.DataAnalysis;
using HeuristicLab.Selection;

namespace HeuristicLab.Algorithms.DataAnalysis
{
    [Serializable]
    public class NearestCentroidModel : IDataAnalysisModel
    {
        private readonly List<string> variables;
        private readonly double[] classes;
        private readonly double[][] centroids;

        public NearestCentroidModel(IDataAnalysisProblemData problemData, IEnumerable<int> rows)
        {
            variables = problemData.AllowedInputVariables.ToList();
            var byClass = rows.GroupBy(r => problemData.Dataset.GetDoubleValue(problemData.TargetVariable, r)).ToList();
            classes = byClass.Select(g => g.Key).ToArray();
            centroids = byClass.Select(g => Enumerable.Range(0, variables.Count)
                .Select(v => g.Average(r => problemData.Dataset.GetDoubleValue(variables[v], r))).ToArray()).ToArray();
        }

        public IEnumerable<double> GetEstimatedValues(Dataset dataset, IEnumerable<int> rows)
        {
            foreach (int row in rows)
            {
                double[] x = Inputs.read(dataset, variables, row);
                yield return classes[Enumerable.Range(0, classes.Length).OrderBy(c => Inputs.squaredDistance(x, centroids[c])).First()];
            }
        }
    }

    // Base of the plain stand-in classifiers: trains a NearestCentroidModel.
    public abstract class CentroidClassification : Algorithm
    {
        protected CentroidClassification(string name, string ensembleResultName) : base(name, ensembleResultName)
        {
        }

        public override IDataAnalysisModel train(IDataAnalysisProblemData problemData, IEnumerable<int> rows)
        {
            return new NearestCentroidModel(problemData, rows);
        }
    }

    public class RandomForestClassification : CentroidClassification
    {
        /// <summary>
        /// R, M, NumberOfTrees, SetSeedRandomly and Seed are only stored here, and training never
        /// reads them; HeuristicLab's random forest uses them to build its trees.
        /// </summary>
        public double R { get; set; }
        public double M { get; set; }
        public int NumberOfTrees { get; set; }
        public bool SetSeedRandomly { get; set; }
        public int Seed { get; set; }

        public RandomForestClassification() : base("Random Forest Classification", "Random forest classification solution (ensemble)")
        {
            R = 0.3;
            M = 0.5;
            NumberOfTrees = 50;
            SetSeedRandomly = true;
        }
    }

    public class SupportVectorClassification : CentroidClassification
    {
        /// <summary>
        /// Cost, Degree, Gamma, Nu, the kernel and the SVM type are only stored, and training never
        /// reads them; HeuristicLab's support vector classification passes them on to LIBSVM.
        /// </summary>
        public DoubleValue Cost { get; private set; }
        public IntValue Degree { get; private set; }
        public DoubleValue Gamma { get; private set; }
        public DoubleValue Nu { get; private set; }
        public ConstrainedValueParameter<StringValue> KernelTypeParameter { get; private set; }
        public ConstrainedValueParameter<StringValue> SvmTypeParameter { get; private set; }

        public StringValue KernelType
        {
            get { return KernelTypeParameter.Value; }
            set { KernelTypeParameter.Value = value; }
        }

        public StringValue SvmType
        {
            get { return SvmTypeParameter.Value; }
            set { SvmTypeParameter.Value = value; }
        }

        public SupportVectorClassification() : base("Support Vector Classification", "Support vector classification solution (ensemble)")
        {
            Cost = new DoubleValue(1);
            Degree = new IntValue(3);
            Gamma = new DoubleValue(1);
            Nu = new DoubleValue(0.5);
            var kernels = new[] { "LINEAR", "POLY", "SIGMOID", "RBF" }.Select(s => new StringValue(s)).ToList();
            KernelTypeParameter = new ConstrainedValueParameter<StringValue>(kernels, kernels[3]);
            var svmTypes = new[] { "NU_SVC", "C_SVC" }.Select(s => new StringValue(s)).ToList();
            SvmTypeParameter = new ConstrainedValueParameter<StringValue>(svmTypes, svmTypes[0]);
        }
    }

    public class NeuralNetworkClassification : CentroidClassification
    {
        /// <summary>
        /// HiddenLayers, NodesInFirstHiddenLayer and Decay are only stored here; HeuristicLab's
        /// neural network classification builds and trains its network with them.
        /// </summary>
        public int HiddenLayers { get; set; }
        public int NodesInFirstHiddenLayer { get; set; }
        public double Decay { get; set; }

        public NeuralNetworkClassification() : base("Neural Network Classification", "Neural network classification solution (ensemble)")
        {
            HiddenLayers = 1;
            NodesInFirstHiddenLayer = 10;
            Decay = 1;
        }
    }
}

namespace HeuristicLab.Problems.DataAnalysis.Symbolic.Classification
{
    public class SymbolicClassificationSingleObjectiveProblem : IClassificationProblem
    {
        public ValueParameter<IClassificationProblemData> ProblemDataParameter { get; private set; }
        public IntValue MaximumSymbolicExpressionTreeLength { get; private set; }

        public IDataAnalysisProblemData ProblemData
        {
            get { return ProblemDataParameter.Value; }
        }

        public SymbolicClassificationSingleObjectiveProblem()
        {
            ProblemDataParameter = new ValueParameter<IClassificationProblemData>();
            MaximumSymbolicExpressionTreeLength = new IntValue(150);
        }
    }
}

namespace HeuristicLab.Algorithms.OffspringSelectionGeneticAlgorithm
{
    public class OffspringSelectionGeneticAlgorithm : HeuristicLab.Algorithms.DataAnalysis.CentroidClassification
    {
        /// <summary>
        /// This stub only stores Engine and never runs it, while HeuristicLab's algorithms execute
        /// through their engine.
        /// </summary>
        public IEngine Engine { get; set; }
        public DoubleValue ComparisonFactorLowerBound { get; private set; }
        public PercentValue MutationProbability { get; private set; }
        public IntValue MaximumGenerations { get; private set; }
        public IntValue PopulationSize { get; private set; }
        public ConstrainedValueParameter<ISelector> SelectorParameter { get; private set; }
        public ConstrainedValueParameter<IManipulator> MutatorParameter { get; private set; }

        public ISelector Selector
        {
            get { return SelectorParameter.Value; }
            set { SelectorParameter.Value = value; }
        }

        public IManipulator Mutator
        {
            get { return MutatorParameter.Value; }
            set { MutatorParameter.Value = value; }
        }

        public OffspringSelectionGeneticAlgorithm() : base("Offspring Selection Genetic Algorithm", "Best training solution (ensemble)")
        {
            ComparisonFactorLowerBound = new DoubleValue(0);
            MutationProbability = new PercentValue(0.05);
            MaximumGenerations = new IntValue(100);
            PopulationSize = new IntValue(100);
            var proportional = new ProportionalSelector();
            SelectorParameter = new ConstrainedValueParameter<ISelector>(new ISelector[] { new BestSelector(), new GenderSpecificSelector(),
                new GeneralizedRankSelector(), new LinearRankSelector(), new NoSameMatesSelector(), proportional, new RandomSelector(),
                new TournamentSelector(), new WorstSelector() }, proportional);
            MutatorParameter = new ConstrainedValueParameter<IManipulator>(new IManipulator[] { new ArgumentCreater(), new ArgumentDeleter(),
                new ArgumentDuplicater(), new ChangeNodeTypeManipulation(), new FullTreeShaker(), new MultiSymbolicExpressionTreeArchitectureManipulator(),
                new MultiSymbolicExpressionTreeManipulator(), new OnePointShaker(), new ReplaceBranchManipulation(), new SubroutineCreater(),
                new SubroutineDeleter(), new SubroutineDuplicater() }, null);
        }
    }
}

namespace HeuristicLab.Selection
{
    /// <summary>
    /// The selectors here are empty marker types, while HeuristicLab's selectors are operators that
    /// pick individuals; which one is set makes no difference to training here.
    /// </summary>
    public class BestSelector : ISelector { }
    public class GenderSpecificSelector : ISelector { }
    public class GeneralizedRankSelector : ISelector { }
    public class LinearRankSelector : ISelector { }
    public class NoSameMatesSelector : ISelector { }
    public class ProportionalSelector : ISelector { }
    public class RandomSelector : ISelector { }
    public class TournamentSelector : ISelector { }
    public class WorstSelector : ISelector { }
}

namespace HeuristicLab.Encodings.SymbolicExpressionTreeEncoding
{
    /// <summary>
    /// The manipulators here are empty marker types, while HeuristicLab's manipulators change
    /// expression trees; the chosen Mutator makes no difference to training here.
    /// </summary>
    public class ArgumentCreater : IManipulator { }
    public class ArgumentDeleter : IManipulator { }
    public class ArgumentDuplicater : IManipulator { }
    public class ChangeNodeTypeManipulation : IManipulator { }
    public class FullTreeShaker : IManipulator { }
    public class MultiSymbolicExpressionTreeArchitectureManipulator : IManipulator { }
    public class MultiSymbolicExpressionTreeManipulator : IManipulator { }
    public class OnePointShaker : IManipulator { }
    public class ReplaceBranchManipulation : IManipulator { }
    public class SubroutineCreater : IManipulator { }
    public class SubroutineDeleter : IManipulator { }
    public class SubroutineDuplicater : IManipulator { }
}
