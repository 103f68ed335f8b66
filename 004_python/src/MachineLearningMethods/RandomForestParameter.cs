/*
 * Holds random forest settings: the share of training rows and of features each tree uses, the
 * number of trees, and seeding. The constructor sets defaults, and the properties are unchecked
 * field accessors whose Category, Description and DisplayName attributes supply PropertyGrid
 * grouping, labels and help text.
 */
using System.Linq;

using System.ComponentModel;

namespace MachineLearningMethods
{
    public class RandomForestParameter
    {
        //=============================================================================
        #region Constructor
        //=============================================================================

        public RandomForestParameter()
        {
            // Uses half the features for each tree: with 20 features, an M of 0.5 gives 10.
            MValue = 0.5;
            // 50 is the lower end of the 50 to 100 range that its Description gives.
            NumberTrees = 50;
            // An R of 0.3 with 1000 training rows means 300 rows per tree, inside the 0.05 to 0.66
            // band the Description recommends.
            RValue = 0.3;
            Seed = 0;
            SeedRandomly = true;
        }
        //=============================================================================
        #endregion
        //=============================================================================

        //=============================================================================
        #region Access
        //=============================================================================

        private double rValue;
        /// <summary>
        /// The 0&lt;r&lt;=1 bound is only text; the setter accepts any double, including 0 or
        /// values above 1.
        /// </summary>
        [Category("Parameter"), Description("The ratio of the training set that will be used in the construction of individual trees (0<r<=1). Should be adjusted depending on the noise level in the dataset in the range from 0.66 (low noise) to 0.05 (high noise). This parameter should be adjusted to achieve good generalization error."), DisplayName("R:")]
        public double RValue
        {
            get { return rValue; }
            set { rValue = value; }
        }

        private int numberTrees;
        [Category("Parameter"), Description("The number of trees in the forest. Should be between 50 and 100."), DisplayName("Number of trees:")]
        public int NumberTrees
        {
            get { return numberTrees; }
            set { numberTrees = value; }
        }

        private double mValue;
        /// <summary>
        /// Like R, the 0&lt;m&lt;=1 bound is descriptive only and is not enforced by the setter.
        /// </summary>
        [Category("Parameter"),Description("The ratio of features that will be used in the construction of individual trees. (0<m<=1)"), DisplayName("M:")]
        public double MValue
        {
            get { return mValue; }
            set { mValue = value; }
        }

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
        //=============================================================================
        #endregion
        //=============================================================================
    }
}
