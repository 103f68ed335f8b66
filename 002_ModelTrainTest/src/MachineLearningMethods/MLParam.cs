/*
 * Holds every setting for one training and testing run in a single serializable object: learner
 * hyperparameters, dataset partitioning, which learners are enabled, tree length and output
 * location. The constructor fills in defaults, reading only the save flag and the path from the
 * application settings in MLSettings.Default. Because the class is a data contract,
 * DataContractSerializer builds instances without running this constructor, so any member missing
 * from serialized data keeps its type default (0, false or null) instead of the values assigned
 * here.
 */
using System;
using HeuristicLab.Data;
using System.Runtime.Serialization;
using HeuristicLab.Problems.DataAnalysis;
using HeuristicLab.Optimization;
using HeuristicLab.Problems.DataAnalysis.Symbolic.Classification;
using HeuristicLab.Algorithms.DataAnalysis;
namespace MachineLearningMethods
{
    /// <summary>
    /// Only members marked DataMember are serialized, and every property here carries that
    /// attribute.
    /// </summary>
    [DataContract]
    public class MLParam
    {
        //Genetic and Programming

        [DataMember]
        public int maxGenerationsGP { get; set; }
        [DataMember]
        public int mutationProbabilityGP { get; set; }
        [DataMember]
        public string mutatorGP { get; set; }
        [DataMember]
        public int populationSizeGP { get; set; }
        [DataMember]
        public string selectorGP { get; set; }
        [DataMember]
        public string crossOverGP { get; set; }
        [DataMember]
        public bool setSeedRandomlyGP { get; set; }
        [DataMember]
        public int elites { get; set; }
        [DataMember]
        public int seedGP { get; set; }

        //Neural Networks
        [DataMember]
        public int hiddenLayersNN { get; set; }
        [DataMember]
        public int nodesInFirstHiddenLayerNN { get; set; }
        [DataMember]
        public double decayNN { get; set; }

        //Support Vector Machines
        [DataMember]
        public int costSVM { get; set; }
        [DataMember]
        public int degreeSVM { get; set; }
        [DataMember]
        public double gammaSVM { get; set; }
        [DataMember]
        public string kernelTypeSVM { get; set; }
        [DataMember]
        public double nuSVM { get; set; }
        [DataMember]
        public string svmTypeSVM { get; set; }

        //Random Forest
        [DataMember]
        public double mRF { get; set; }
        [DataMember]
        public int numberOfTreesRF { get; set; }
        [DataMember]
        public double rRF { get; set; }
        [DataMember]
        public int seedRF { get; set; }
        [DataMember]
        public bool setSeedRandomlyRF { get; set; }


       



        //Dataset Partition
        [DataMember]
        public int trainingPartition { get; set; }
        /// <summary>
        /// trainingPartition and testPartition default to 70 and 30, which sum to 100; nothing in
        /// this class checks that assigned values keep that sum.
        /// </summary>
        [DataMember]
        public int testPartition { get; set; }
        [DataMember]
        public int foldsCV { get; set; }
        [DataMember]
        public int batchruns { get; set; }
        /// <summary>
        /// k is serialized independently of the other partition settings and defaults to 3.
        /// </summary>
        [DataMember]
        public int k { get; set; }


        //General
        [DataMember]
        public bool GPchecked { get; set; }
        [DataMember]
        public bool RFchecked { get; set; }
        [DataMember]
        public bool SVMchecked { get; set; }
        [DataMember]
        public bool NNchecked { get; set; }
        [DataMember]
        public bool LRchecked { get; set; }
        [DataMember]
        public bool NNechecked { get; set; }

        //Tree Length Settings
        [DataMember]
        public int maximumTreeLength { get; set; }


        //Path
        [DataMember]
        public string path { get; set; }

        [DataMember]
        public bool saveToDefault { get; set; }
        /// <summary>
        /// Every value set here is a plain literal except saveToDefault and path, which come from
        /// the application settings at construction time.
        /// </summary>
        public MLParam()
        {

            maxGenerationsGP = 1000;
            mutationProbabilityGP = 5;
            // All six learner flags start enabled, so a freshly constructed object selects every
            // method.
            NNechecked = true;
            LRchecked = true;
            NNchecked = true;
            SVMchecked = true;
            RFchecked = true;
            GPchecked = true;
            // The setting is read as a string; Boolean.Parse accepts only "True" or "False"
            // (case-insensitive, surrounding whitespace allowed), throws FormatException for any
            // other text and ArgumentNullException for null, so a malformed setting makes the
            // constructor fail.
            saveToDefault = Boolean.Parse(MLSettings.Default.saveToDefault);
            path = MLSettings.Default.defaultPath;
            k = 3;
            trainingPartition = 70;
            testPartition = 30;
            foldsCV = 10;
            batchruns = 10;

            
            mutationProbabilityGP = 5;
            // The GP operators and the SVM options are kept as plain strings, so the types here do
            // not restrict them to valid choices.
            mutatorGP = "MultiSymbolicExpressionTreeManipulator";
            populationSizeGP = 100;
            selectorGP = "ProportionalSelector";
            crossOverGP = "SubtreeSwappingCrossover";
            elites = 1;
            seedGP = 0;
            setSeedRandomlyGP = true;


            hiddenLayersNN = 1;
            nodesInFirstHiddenLayerNN = 10;
            decayNN = 1;

            costSVM = 1;
            degreeSVM = 3;
            gammaSVM = 1;
            kernelTypeSVM = "RBF";
            nuSVM = 0.1;
            svmTypeSVM = "NU_SVC";

            mRF = 0.5;
            numberOfTreesRF = 50;
            rRF = 0.3;
            seedRF = 0;
            setSeedRandomlyRF = true;

            // maximumTreeLength is set once here, separately from the GP block, and defaults to
            // 40.
            maximumTreeLength = 40;
            

        }
    }
}
