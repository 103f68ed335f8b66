/*
 * Runs the stem cell differentiation window on synthetic colony images: image processing, model
 * training and prediction, result tabs, image deletion, and saving and reopening project data. The
 * `get` and `call` helpers reach private fields and methods by reflection, so the tests drive the
 * same handlers the window uses. Training writes into a fresh temporary folder that each test
 * deletes at its end. Project data is reopened by a DataContract round trip that stands in for a
 * project save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AnalysisModul;
using MachineLearningMethods;
using StemCellDifferentiationAnalysisModul;
using StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls;
using Xunit;
using ScMachineLearning = StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls.MachineLearning;

namespace NanoDetect.Tests
{
    /// <summary>The jobs of the stem cell differentiation window (014) on colonies drawn here.</summary>
    public class StemCellTests
    {
        #region helpers

        /// <summary>A grey colony on a dark ground with small bright cells inside it and above it.</summary>
        private static Bitmap drawColony(int seed)
        {
            // A fixed seed always gives the same dot positions, so each seed yields the same image
            // on every run.
            Random r = new Random(seed);
            Bitmap bmp = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(40, 40, 40));
                using (Brush grey = new SolidBrush(Color.FromArgb(120, 120, 120)))
                {
                    // The disc covers 50..150 on both axes, against the background of 40.
                    g.FillEllipse(grey, 50, 50, 100, 100);
                }
                for (int i = 0; i < 40; i++)
                {
                    // Random.Next excludes its upper bound, so the top-left corners fall in [60,
                    // 140) on both axes.
                    g.FillEllipse(Brushes.White, r.Next(60, 140), r.Next(60, 140), 4, 4);
                }
                for (int i = 0; i < 20; i++)
                {
                    // The y range [5, 40) plus the 4-pixel size ends at 43 at most, so every one
                    // of these dots lies above the disc, which starts at 50.
                    g.FillEllipse(Brushes.White, r.Next(5, 195), r.Next(5, 40), 4, 4);
                }
            }
            return bmp;
        }

        private static StemCellResult process(string name, int seed)
        {
            StemCellImageProcessing sci = new StemCellImageProcessing();
            sci.processImage(drawColony(seed));
            StemCellResult result = sci.getStemCellResult();
            // The name becomes the first field of every line in the result's text.
            result.setName(name);
            return result;
        }

        private static string newFolder()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets its own
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "stemcell-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static MLParam smallParam(string folder)
        {
            MLParam p = new MLParam();
            // Only two methods are trained, with 2 folds and a single batch run. The assertions
            // rely on each enabled method saving a "Run1" file into the given folder.
            p.GPchecked = p.RFchecked = p.SVMchecked = p.NNchecked = false;
            p.NNechecked = p.LRchecked = true;
            p.foldsCV = 2;
            p.batchruns = 1;
            p.saveToDefault = true;
            p.path = folder;
            return p;
        }

        private static T get<T>(object o, string field)
        {
            // Reads a non-public instance field of the runtime type. A wrong name makes GetField
            // return null, and the cast then throws.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object call(object o, string method, params object[] args)
        {
            // Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException.
            // A name with overloads throws AmbiguousMatchException.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static StemCellDifferentiationAnalysisModul.DataSaver saveAndReopen(AnalysisData data)
        {
            // The DataSaver is declared as a known type so it can round-trip behind the
            // AnalysisData declared type.
            DataContractSerializer ser = new DataContractSerializer(typeof(AnalysisData), new[] { typeof(StemCellDifferentiationAnalysisModul.DataSaver) });
            MemoryStream ms = new MemoryStream();
            ser.WriteObject(ms, data);
            // The stream is rewound so ReadObject reads what was just written.
            ms.Position = 0;
            return (StemCellDifferentiationAnalysisModul.DataSaver)ser.ReadObject(ms);
        }

        #endregion

        [Fact]
        public void outwardScanAtTheImageBorderStaysInsideTheArray()
        {
            StemCellImageProcessing processing = new StemCellImageProcessing();
            // The arguments start the scan at the array's edge, heading outward. The call must
            // return false, and any out-of-range read would fail the test as an exception.
            Assert.False((bool)call(processing, "allOutside", 0, 5, new int[10, 10], 0, -1, null));
        }

        [Fact]
        public void imageProcessingGivesOneParsableLinePerRectangle()
        {
            StemCellResult result = process("colony.png", 3);
            string[] lines = result.getText().Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            Assert.NotEmpty(lines);
            Assert.Equal(result.rectangles.Count, lines.Length);
            foreach (string line in lines)
            {
                string[] fields = line.Split(';');
                // Thirteen fields: the name, the rectangle id, then numbers. Fields 7 to 11 are
                // the five distance classes.
                Assert.Equal(13, fields.Length);
                Assert.Equal("colony.png", fields[0]);
                short id = short.Parse(fields[1]);
                // The id indexes `inside` and `values`, so a line for a rectangle with no inside
                // cells fails here.
                Assert.True(result.inside[id] > 0);
                Assert.Equal(result.inside[id], int.Parse(fields[2]));
                // the five distance classes count every inside cell's distance
                Assert.Equal(result.values[id].Count, fields.Skip(7).Take(5).Sum(f => int.Parse(f)));
                foreach (string f in fields.Skip(1))
                {
                    // Every field except the name must parse as a double.
                    double.Parse(f);
                }
            }
        }

        [Fact]
        public void trainingSavesModelsAndDataInTheFolderAndPredictionGivesAClass()
        {
            string folder = newFolder();
            ScMachineLearning ml = new ScMachineLearning("Quality", new List<string> { "Image", "ImagePart", "Inside", "Outside",
                "Average(inside)", "Median(inside)", "Accuracy", "[0 - 5[", "[5 - 10[", "[10 - 15[", "[15 - 20[", "[20 - [" }, smallParam(folder));
            List<StemCellResult> results = new List<StemCellResult> { process("a.png", 2), process("b.png", 3), process("c.png", 4), process("d.png", 5) };
            // Labels are keyed by the names given to `process`; two images go in each of classes 0
            // and 1.
            Dictionary<string, int> labels = new Dictionary<string, int> { { "a.png", 0 }, { "b.png", 0 }, { "c.png", 1 }, { "d.png", 1 } };

            ml.trainModels(results, labels);
            EnsembleModellingView view = ml.getView();

            string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
            Assert.Contains("data.nd", files);
            Assert.Contains("Nearest Neighbour ClassificationRun1.hl", files);
            Assert.Contains("Linear RegressionRun1.hl", files);
            Assert.Equal(11, view.getData().coverageResultsMaps.Count);
            Assert.All(view.getData().accuracyResultsMaps.Values, a => Assert.InRange(a, 0, 100));

            // Prediction loads the models from the files in the folder. With two classes trained,
            // the result must be 0 or 1.
            int predicted = ml.predict(process("new.png", 6), Directory.GetFiles(folder), 0.9);
            Assert.InRange(predicted, 0, 1);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void aSecondTrainingShowsOnlyItsOwnModels()
        {
            string folder = newFolder();
            ScMachineLearning ml = new ScMachineLearning("Quality", new List<string> { "Image", "ImagePart", "Inside", "Outside",
                "Average(inside)", "Median(inside)", "Accuracy", "[0 - 5[", "[5 - 10[", "[10 - 15[", "[15 - 20[", "[20 - [" }, smallParam(folder));
            ml.trainModels(new List<StemCellResult> { process("a.png", 2), process("b.png", 3), process("c.png", 4) },
                new Dictionary<string, int> { { "a.png", 0 }, { "b.png", 1 }, { "c.png", 1 } });
            ml.getView();

            // The second run has fewer images and new labels. The checks below show that the
            // results now held have two entries, each as long as the current id list, so nothing
            // from the first run remains.
            ml.trainModels(new List<StemCellResult> { process("a.png", 2), process("b.png", 3) }, new Dictionary<string, int> { { "a.png", 1 }, { "b.png", 0 } });
            ml.getView();

            Assert.Equal(2, ml.getResults().Count);
            Assert.All(ml.getResults().Values, v => Assert.Equal(ml.getIds().Count, v.Length));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void openModelReadsDataFromTheChosenFolderIntoANewTab()
        {
            string folder = newFolder();
            EnsembleModellingData data = new EnsembleModellingData();
            data.coverageResultsMaps[80] = 40;
            data.accuracyResultsMaps[80] = 75;
            data.coverageResults[80] = new[] { "a.png;3" };
            // The data is saved through a separate instance with the same folder, so the window
            // can only find it by reading that folder.
            new ScMachineLearning("Quality", new List<string>(), smallParam(folder)).saveEnsembelModellingData(data);

            StemCellDifferentiationAnalysis form = new StemCellDifferentiationAnalysis();
            ScMachineLearning ml = get<ScMachineLearning>(form, "ml");
            // The window's private instance gets the same folder, which the load handler then
            // reads from.
            ml.setParameters(smallParam(folder));
            call(form, "loadModelToolStripMenuItem_Click", null, EventArgs.Empty);

            TabControl tabs = get<TabControl>(form, "tabControl1");
            // The loaded data opens as a second tab next to the Image tab.
            Assert.Equal(2, tabs.TabPages.Count);
            EnsembleModellingView view = (EnsembleModellingView)tabs.TabPages[1].Controls[0];
            Assert.Equal(40, view.getData().coverageResultsMaps[80]);
            Assert.Equal(new[] { "a.png;3" }, view.getData().coverageResults[80]);
            form.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void closeTabsKeepsTheImageTab()
        {
            StemCellDifferentiationAnalysis form = new StemCellDifferentiationAnalysis();
            TabControl tabs = get<TabControl>(form, "tabControl1");
            for (int i = 0; i < 3; i++)
            {
                call(form, "addResultTabPage", new EnsembleModellingView(new EnsembleModellingData()));
            }

            // Only the added result tabs are removed; the first tab holds the images and stays.
            call(form, "closeAllTabs");

            Assert.Single(tabs.TabPages.Cast<TabPage>());
            Assert.Equal("Image", tabs.TabPages[0].Text);
            form.Dispose();
        }

        [Fact]
        public void ctrlAThenDeleteRemovesEveryImageAndItsBytes()
        {
            StemCellDifferentiationAnalysis form = new StemCellDifferentiationAnalysis();
            ImageLoader loader = get<ImageLoader>(form, "myImageLoader");
            loader.addImage("a.png", drawColony(1));
            loader.addImage("b.png", drawColony(2));

            // Ctrl+A selects every image, so the Delete that follows removes all of them,
            // including the stored bytes.
            call(loader, "imagesTreeView_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.A));
            call(loader, "imagesTreeView_KeyDown", null, new KeyEventArgs(Keys.Delete));

            Assert.Empty(loader.getSavedImages());
            Assert.Empty(loader.getImageSaver().getSavedImagesAsByte());
            form.Dispose();
        }

        [Fact]
        public void projectStateSurvivesSaveAndReopen()
        {
            StemCellDifferentiationAnalysis form = new StemCellDifferentiationAnalysis();
            ImageLoader loader = get<ImageLoader>(form, "myImageLoader");
            loader.addImage("a.png", drawColony(1));
            loader.addImage("b.png", drawColony(2));
            // The third argument names a parent. The padded name is a distinct key, and its
            // trailing spaces survive the round trip.
            loader.addImage("a.png(1)      ", drawColony(3), "a.png");
            loader.setAsAnalysed("a.png");
            StemCellDifferentiationAnalysisModul.DataSaver saved = (StemCellDifferentiationAnalysisModul.DataSaver)form.getDataSaver();
            saved.prediction = new Dictionary<string, int> { { "a.png", 1 }, { "b.png", 0 } };

            StemCellDifferentiationAnalysis reopened = new StemCellDifferentiationAnalysis(saveAndReopen(saved));
            StemCellDifferentiationAnalysisModul.DataSaver data = (StemCellDifferentiationAnalysisModul.DataSaver)reopened.getDataSaver();

            // The expected order differs from the order the images were added, so this fixes the
            // order the reopened store returns.
            Assert.Equal(new[] { "a.png", "a.png(1)      ", "b.png" }, data.imageSaver.getSavedImages().Keys.ToArray());
            Assert.Equal(new[] { "a.png" }, data.imageSaver.analysedImages.ToArray());
            Assert.Equal(1, data.prediction["a.png"]);
            Assert.Equal(200, data.imageSaver.getSavedImages()["b.png"].Width);
            // the reopened window's project data is its loader's store, so the next save holds the images
            Assert.Same(get<ImageLoader>(reopened, "myImageLoader").getImageSaver(), data.imageSaver);
            form.Dispose();
            reopened.Dispose();
        }

        [Fact]
        public void deletedParentImageStaysDeletedAndItsProcessedImageReopensAtTheRoot()
        {
            StemCellDifferentiationAnalysis form = new StemCellDifferentiationAnalysis();
            ImageLoader loader = get<ImageLoader>(form, "myImageLoader");
            loader.addImage("a.png", drawColony(1));
            loader.addImage("a.png(1)      ", drawColony(3), "a.png");
            // Deleting the parent keeps its child image, and the reopened tree must show that
            // child as its only root node.
            call(loader, "deleteImage", "a.png");

            StemCellDifferentiationAnalysis reopened = new StemCellDifferentiationAnalysis(saveAndReopen(form.getDataSaver()));
            ImageLoader reopenedLoader = get<ImageLoader>(reopened, "myImageLoader");

            Assert.Equal(new[] { "a.png(1)      " }, reopenedLoader.getSavedImages().Keys.ToArray());
            TreeView tree = get<TreeView>(reopenedLoader, "imagesTreeView");
            Assert.Equal("a.png(1)      ", tree.Nodes.Cast<TreeNode>().Single().Name);
            form.Dispose();
            reopened.Dispose();
        }
    }
}
