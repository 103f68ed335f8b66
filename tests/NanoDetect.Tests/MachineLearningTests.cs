/*
 * Trains the models of MachineLearning on 20 rows of two well-separated classes, then checks the
 * results. It expects six algorithm names with two runs each, ensemble solutions, .hl files
 * written for each run, and correct labels from nearest neighbour and linear regression. The
 * collection stops this class running in parallel because the files go to the working directory.
 * The finally block deletes them even when an assert fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HeuristicLab.Problems.DataAnalysis;
using MachineLearningMethods;
using Xunit;

namespace NanoDetect.Tests
{
    // trainModels writes <Name>_Run<n>.hl into the current directory: keep it out of the parallel runs.
    [CollectionDefinition("MachineLearning files", DisableParallelization = true)]
    public class MachineLearningFilesCollection
    {
    }

    /// <summary>
    /// 002's training job (MachineLearningMethods.MachineLearning.trainModels) on a small made-up dataset
    /// whose two classes lie far apart.
    /// </summary>
    [Collection("MachineLearning files")]
    public class MachineLearningTests
    {
        // Rows are (x, y, Group), turned into columns as 004 and 014 do.
        class TwoClassLearning : MachineLearning
        {
            public TwoClassLearning(MLParam param) : base("Group", new List<string> { "x", "y" }, param)
            {
            }

            /// <summary>
            /// Casts originalData to the row list handed to trainModels and transposes it into
            /// columns in the inherited data field. The column names must follow the row order x,
            /// y, Group. classifications is ignored.
            /// </summary>
            protected override Dataset getData(object originalData, Dictionary<string, int> classifications = null)
            {
                data = transposeDataSet((List<List<double>>)originalData);
                return new Dataset(new List<string> { "x", "y", "Group" }, data);
            }

            /// <summary>
            /// Exposes the inherited resultModels, keyed by algorithm name with one entry per batch
            /// run.
            /// </summary>
            public Dictionary<string, List<object>> models
            {
                get { return resultModels; }
            }
        }

        [Fact]
        public void TrainModels_EveryCheckedAlgorithmEndsWithAnEnsemble_KnnAndLinearRegressionVoteRight()
        {
            var rows = new List<List<double>>();
            for (int i = 0; i < 20; i++)
            {
                // Even i gives class 0 near (0,0) and odd i gives class 1 near (10,10). Offsets
                // reach at most 1.2 in x and 0.4 in y; for example, i = 9 gives (11.2, 10) in
                // class 1.
                int group = i % 2;
                rows.Add(new List<double> { group * 10 + (i % 5) * 0.3, group * 10 - (i % 3) * 0.2, group });
            }
            double[] groups = rows.Select(r => r[2]).ToArray();
            // Four folds and two batch runs, so each classifier is expected to keep two models and
            // write _Run1 and _Run2 files. Genetic programming runs only 2 generations with a
            // population of 10.
            var param = new MLParam { foldsCV = 4, batchruns = 2, maxGenerationsGP = 2, populationSizeGP = 10 };
            var ml = new TwoClassLearning(param);
            // Twelve algorithms are counted, yet only six names appear in models after training.
            Assert.Equal(12, ml.getNrAlgorithms());

            try
            {
                ml.trainModels(rows);

                var classifiers = new[] { "Offspring Selection Genetic Algorithm", "Neural Network Classification", "Support Vector Classification",
                    "Random Forest Classification", "Nearest Neighbour Classification" };
                Assert.Equal(classifiers.Concat(new[] { "Linear Regression" }).OrderBy(n => n), ml.models.Keys.OrderBy(n => n));
                foreach (string name in classifiers)
                {
                    Assert.Equal(2, ml.models[name].Count);
                    Assert.All(ml.models[name], m => Assert.IsType<ClassificationEnsembleSolution>(m));
                    Assert.True(File.Exists(name + "_Run2.hl"), name);
                }
                Assert.All(ml.models["Linear Regression"], m => Assert.IsType<RegressionEnsembleSolution>(m));

                var knn = (ClassificationEnsembleSolution)ml.models["Nearest Neighbour Classification"][0];
                // The nearest-neighbour ensemble must reproduce every label on both the test and
                // the training partitions. The linear-regression estimates are cut at 0.5 into
                // labels 0 and 1 before the same comparison.
                Assert.Equal(groups, knn.EstimatedTestClassValues.ToArray());
                Assert.Equal(groups, knn.EstimatedTrainingClassValues.ToArray());
                var lr = (RegressionEnsembleSolution)ml.models["Linear Regression"][1];
                Assert.Equal(groups, lr.EstimatedTestValues.Select(v => v >= 0.5 ? 1.0 : 0.0).ToArray());
            }
            finally
            {
                // File.Delete does nothing for a missing file, so names without a run file or
                // sample mapping need no check.
                foreach (string name in ml.models.Keys)
                {
                    File.Delete(name + "_Run1.hl");
                    File.Delete(name + "_Run2.hl");
                    File.Delete(name + "_SampleMapping.csv");
                }
            }
        }
    }
}
