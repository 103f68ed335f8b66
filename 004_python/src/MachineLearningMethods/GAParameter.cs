/*
 * Holds the settings for a genetic-programming run: operator choices as enums, plus generation,
 * population, elitism, mutation, tree-length and seeding values. The constructor gives every
 * property a default. Each property is a plain field accessor tagged with Category, Description
 * and DisplayName, the attributes a PropertyGrid reads for grouping, labels and help text. The
 * setters store any value as given; the stated ranges and meanings exist only in the Description
 * text.
 */
using System.ComponentModel;

namespace MachineLearningMethods
{
    public class GAParameter
    {
        /// <summary>
        /// Explicit values pin each member's integer, so code that stores or casts the enum as an
        /// int keeps mapping 0 and 1 to the same operators.
        /// </summary>
        public enum CrossoverType
        {
            /// <summary>
            /// The Description attribute holds display text, which need not match the member name.
            /// </summary>
            [Description("SubtreeSwappingCrossover")]
            SubtreeSwappingCrossover = 0,
            [Description("MultiSymbolicDataAnalysisExpressionCrossover")]
            MultiSymbolicDataAnalysisExpressionCorssover = 1
        };

        public enum MutatorType
        {
            [Description("MultiSymbolicExpressionTreeManipulator")]
            MultiSymbolicExpressionTreeManipulator = 0,
            [Description("FullTreeShaker")]
            FullTreeShaker = 1
        };

        /// <summary>
        /// Three selection strategies numbered 0 to 2; TournamentSelector is the constructor's
        /// default.
        /// </summary>
        public enum SelectorType
        {
            [Description("TournamentSelector")]
            TournamentSelector = 0,
            [Description("RandomSelector")]
            RandomSelector = 1,
            [Description("ProportionalSelector")]
            ProportionalSelector = 2
        };

        /// <summary>
        /// Defaults: 1000 generations of 100 solutions, 1 elite, mutation at 5, tree length 40, and
        /// Seed 0 together with SeedRandomly set to true.
        /// </summary>
        public GAParameter()
        {
            // Set variables to default values.
            Crossover = CrossoverType.MultiSymbolicDataAnalysisExpressionCorssover;
            Mutator = MutatorType.MultiSymbolicExpressionTreeManipulator;
            Selector = SelectorType.TournamentSelector;
            MaxGeneration = 1000;
            PopulationSize = 100;
            // Stored as a whole-number percent, as its DisplayName shows, so 5 means 5 % and not
            // 0.05.
            MutationProbability = 5;
            // Per its Description, one elite out of a population of 100 is kept in each
            // generation.
            Elites = 1;
            Seed = 0;
            SeedRandomly = true;
            MaximumTreeLength = 40;
        }

        // Implementation of getter/setter methods
        #region Getter and Setter
        private int maxGeneration;
        [Category("Parameter"), Description("The maximum number of generations which should be processed."), DisplayName("Maximum generations:")]
        public int MaxGeneration
        {
            get { return maxGeneration; }
            set { maxGeneration = value; }
        }

        private int elites;
        [Category("Parameter"), Description("The numer of elite solutions which are kept in each generation."), DisplayName("Elites:")]
        public int Elites
        {
            get { return elites; }
            set { elites = value; }
        }

        private int maximumTreeLength;
        [Category("Parameter"), Description("Maximal length of the symbolic expression."), DisplayName("Maximum Symbolic Expression Tree Length:")]
        public int MaximumTreeLength
        {
            get { return maximumTreeLength; }
            set { maximumTreeLength = value; }
        }

        private int populationSize;
        [Category("Parameter"), Description("The size of the population of solutions."), DisplayName("Population size:")]
        public int PopulationSize
        {
            get { return populationSize; }
            set { populationSize = value; }
        }

        /// <summary>
        /// As an int percent it cannot represent fractional rates such as 2.5 %, and values outside
        /// 0 to 100 are accepted unchecked.
        /// </summary>
        private int mutationProbability;
        [Category("Parameter"), Description("The probability that the mutation operator is applied on a solution."), DisplayName("Mutation probability [%]:")]
        public int MutationProbability
        {
            get { return mutationProbability; }
            set { mutationProbability = value; }
        }

        private MutatorType mutator;
        [Category("Parameter"), Description("The operator used to mutate solutions."), DisplayName("Mutator:")]
        public MutatorType Mutator
        {
            get { return mutator; }
            set { mutator = value; }
        }

        private SelectorType selector;
        [Category("Parameter"), Description("The operator used to select solutions for reproduction."), DisplayName("Selector:")]
        public SelectorType Selector
        {
            get { return selector; }
            set { selector = value; }
        }

        private CrossoverType crossover;
        [Category("Parameter"), Description("The operator used to cross solutions."), DisplayName("Crossover:")]
        public CrossoverType Crossover
        {
            get { return crossover; }
            set { crossover = value; }
        }

        /// <summary>
        /// Works together with SeedRandomly; according to the two descriptions, this fixed seed
        /// applies only when SeedRandomly is false.
        /// </summary>
        private int seed;
        [Category("Parameter"), Description("The random seed used to initialize the new pseudo random number generator."), DisplayName("Seed:")]
        public int Seed
        {
            get { return seed; }
            set { seed = value; }
        }

        private bool seedRandomly;
        [Category("Parameter"), Description("True if the random seed should be set to a random value, otherwise false."), DisplayName("Set seed randomly:")]
        public bool SeedRandomly
        {
            get { return seedRandomly; }
            set { seedRandomly = value; }
        }
        #endregion
    }

}
