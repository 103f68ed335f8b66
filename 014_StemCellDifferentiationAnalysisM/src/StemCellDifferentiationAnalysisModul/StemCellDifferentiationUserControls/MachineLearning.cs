/*
 * Turns StemCellResult text records into a HeuristicLab Dataset for training or prediction, and
 * stores, reloads and votes over the ensemble models that the base class keeps in resultModels.
 * getData parses the semicolon-separated lines of each result, orders them by their second field,
 * and keeps row ids and targets as side state. getResults and the save methods read resultModels,
 * while prediction loads saved .hl files back and combines their 0/1 outputs by majority vote.
 * Folders come from the parameters or from a folder dialog run on the first open form, so saving
 * without a default path needs a running Windows Forms application.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HeuristicLab.Problems.DataAnalysis;

using StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls;

using MachineLearningMethods;

using HeuristicLab.Random;

using System.IO;

using AnalysisModul;

using HeuristicLab.Common;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.Serialization;

namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    public class MachineLearning : MachineLearningMethods.MachineLearning
    {
        /// <summary>
        /// Cache of per-model 0/1 predictions keyed by model name, with a run suffix when there are
        /// several runs. getResults fills it lazily, and a getData call with classifications
        /// empties it.
        /// </summary>
        Dictionary<String, double[]> resultValues = new Dictionary<string, double[]>();

        /// <summary>
        /// Row identity (the first two fields joined by ';') and the last-field target of each
        /// parsed line, in sorted order. Every getData call overwrites them, including the one made
        /// by predict.
        /// </summary>
        List<String> ids;
        List<String> targets;

        public MachineLearning(string target, List<string> allowedVariables, MLParam param) : base(target, allowedVariables, param)
        {
        }

        /// <summary>
        /// Builds a Dataset whose column 0 is the row index after sorting and whose further columns
        /// are fields 1 onward parsed as doubles. Passing classifications marks a training run:
        /// stored models and cached results are cleared, and each result's quality is set from the
        /// entry for its name, which must exist in the dictionary or the indexer throws.
        /// </summary>
        protected override Dataset getData(Object originalData, Dictionary<String, int> classifications = null)
        {
            var columns = new List<List<double>>();
            ids = new List<string>();
            targets = new List<string>();
            var data = "";
            if (classifications != null) { resultModels.Clear(); resultValues.Clear(); }

            var original = (List<StemCellResult>)originalData;
            foreach(StemCellResult r in original)
            {
                if(classifications != null)
                {
                    r.setQuality(classifications[r.getName()]);
                }
                data += r.getText();
            }

            // A result may contribute several lines; empty pieces left by trailing newlines are
            // dropped.
            var lines = data.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            string[] sorted;
            if(classifications != null)
            {
                // Rows are ordered by field 1, which must parse as a short. Each line needs at
                // least 13 fields, and anything past index 12 is dropped, so a line with "3" in
                // field 1 sorts before one with "7".
                sorted = lines.Select(line => new { x = line, y = line.Split(';') }).OrderBy(b => short.Parse(b.y[1])).Select(b => b.y[0] + ";" + b.y[1] + ";" + b.y[2] + ";" + b.y[3] + ";" + b.y[4] + ";" + b.y[5] + ";" + b.y[6] + ";" + b.y[7] + ";" + b.y[8] + ";" + b.y[9] + ";" + b.y[10] + ";" + b.y[11] + ";" + b.y[12]).ToArray();
            }
            else
            {
                // Without classifications the 13th field is forced to 0, so lines need only 12
                // fields and the target column is all zeros.
                sorted = lines.Select(line => new { x = line, y = line.Split(';') }).OrderBy(b => short.Parse(b.y[1])).Select(b => b.y[0] + ";" + b.y[1] + ";" + b.y[2] + ";" + b.y[3] + ";" + b.y[4] + ";" + b.y[5] + ";" + b.y[6] + ";" + b.y[7] + ";" + b.y[8] + ";" + b.y[9] + ";" + b.y[10] + ";" + b.y[11] + ";0").ToArray();
            }

            for (int i = 0; i < sorted.Count(); i++)
            {
                var columVals = sorted.ElementAt(i).Split(';').ToList();
                if (columns.Count() == 0)
                {
                    columns.Add(new List<double>());
                }
                // Column 0 gets the row position instead of field 0, which is kept only in ids.
                columns.ElementAt(0).Add(i);
                for (int j = 1; j < columVals.Count; j++)
                {
                    // Columns are created while reading the first row; later rows are assumed to
                    // have the same field count.
                    if (columns.Count <= j)
                    {
                        columns.Add(new List<double>());
                    }
                    columns.ElementAt(j).Add(double.Parse(columVals.ElementAt(j)));
                }
                this.ids.Add(columVals.ElementAt(0) + ";" + columVals.ElementAt(1));
                this.targets.Add(columVals.ElementAt(columVals.Count - 1));
            }
            // The variable names are the allowed inputs followed by the target, so their count and
            // order must match the parsed columns.
            List<String> variables = new List<string>(allowedInputVariables.Count + 1);
            variables.AddRange(allowedInputVariables);
            variables.Add(targetVariable);

            return new Dataset(variables, columns);
        }


        public MLParam getParameters()
        {
            return param;
        }
        public void setParameters(MLParam p)
        {
            param = p;
        }

        /// <summary>
        /// Converts every stored model into 0/1 predictions on its test partition, only when the
        /// cache is empty, so repeated calls return the same dictionary until the next training
        /// getData.
        /// </summary>
        public Dictionary<String, double[]> getResults()
        {
            if(resultValues.Count == 0)
            {
                foreach (KeyValuePair<string, List<Object>> pair in resultModels)
                {
                    for(int i = 0; i < pair.Value.Count; i++)
                    {
                        // With more than one batch run, each model gets a 1-based run suffix: key
                        // "X" with two runs gives "X Run 1" and "X Run 2". A duplicate name would
                        // make Add throw.
                        var name = param.batchruns > 1 ? pair.Key + " Run "+(i+1) : pair.Key;
                        // The exact type is compared, so subclasses and any other model types are
                        // skipped.
                        if (pair.Value.ElementAt(i).GetType() == typeof(ClassificationEnsembleSolution)){
                            resultValues.Add(name, ((ClassificationEnsembleSolution)pair.Value.ElementAt(i)).EstimatedTestClassValues.ToArray());

                        }
                        else if (pair.Value.ElementAt(i).GetType() == typeof(RegressionEnsembleSolution))
                        {
                            // Regression scores are cut at 0.5 so both model kinds yield the same
                            // 0/1 arrays.
                            resultValues.Add(name, regression2Classification(((RegressionEnsembleSolution)pair.Value.ElementAt(i)).EstimatedTestValues.ToArray(), 0.5));
                        }
                    }
                }
            }
            return resultValues;
        }
        public List<String> getIds()
        {
            return this.ids;
        }

        public List<String> getTargets()
        {
            return this.targets;
        }


        public void createEnsembleFile(String path)
        {
            
            EnsembleModellingView view = new EnsembleModellingView(this);
            view.createFile(path);

        }

        /// <summary>
        /// Asks for a folder once, then saves the models and the view's data there. If the dialog
        /// is cancelled, nothing is saved but the view is still returned.
        /// </summary>
        public EnsembleModellingView getView()
        {
            var folderName = getFolderName();
            if (folderName != null) saveModels(folderName);
            EnsembleModellingView view = new EnsembleModellingView(this);
            if (folderName != null) saveEnsembelModellingData(view.getData(), folderName);
            return view;
        }

        /// <summary>
        /// Overwrites the given array in place and returns it: values at or above the threshold
        /// become 1, others 0. With 0.5, the scores 0.5, 0.49 and 0.8 give 1, 0 and 1.
        /// </summary>
        private double[] regression2Classification(double[] values, double threshold)
        {
            for(int i=0; i < values.Count(); i++)
            {
                if(values.ElementAt(i) >= threshold)
                {
                    values.SetValue(1, i);
                }
                else
                {
                    values.SetValue(0, i);
                }
            }
            return values;
        }

        /// <summary>
        /// With no path given, the folder comes from getFolderName, and a cancelled dialog ends the
        /// call without saving anything.
        /// </summary>
        public void saveModels(String modelPath = null)
        {
            var folderName = "";
            if (modelPath == null)
            {
                folderName = getFolderName();
                if (folderName == null)
                    return;
            }
            else
            {
                folderName = modelPath;
            }
           
            
            var savedPaths = new List<String>();
            foreach (KeyValuePair<string, List<Object>> pair in resultModels)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    // Files are named from the key, "Run", the run number and ".hl" with no
                    // spaces, e.g. "ModelRun1.hl". loadModels later chooses the model type by
                    // whether the path contains "Classification" or "Regression".
                    var path = Path.Combine(folderName, pair.Key + "Run" + (i+1) + ".hl");
                    savedPaths.Add(path);
                    // The type is taken from the first entry of each list, so every run of one key
                    // is cast to that same type.
                    if (pair.Value.ElementAt(0).GetType() == typeof(ClassificationEnsembleSolution))
                    {
                        HeuristicLab.Common.ContentManager.Save((ClassificationEnsembleSolution)pair.Value.ElementAt(i), path, true);

                    }
                    else if (pair.Value.ElementAt(0).GetType() == typeof(RegressionEnsembleSolution))
                    {
                        HeuristicLab.Common.ContentManager.Save((RegressionEnsembleSolution)pair.Value.ElementAt(i), path, true);
                    }

                }
            }
        }

        /// <summary>
        /// Returns param.path when saving to the default is on and a path is set; otherwise it
        /// shows a folder dialog and returns null on Cancel.
        /// </summary>
        private String getFolderName()
        {
            var folderName = "";
            if (param.saveToDefault && param.path != null)
            {
                
                folderName = param.path;
            }
            else
            {

                // The lambda writes the captured folderName. Invoke runs it synchronously, so the
                // value is set before the method returns. At least one form must be open.
                ThreadStart thread = () =>
                {
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    dialog.RootFolder = Environment.SpecialFolder.MyComputer;
                    dialog.ShowNewFolderButton = true;
                    if (dialog.ShowDialog() == DialogResult.Cancel)
                    {
                        folderName = null;
                        return;
                    }

                    folderName = dialog.SelectedPath;
                    return;
                 };
                
                // Show the dialog on the UI thread (on Mono it hangs on an extra STA thread)
                Application.OpenForms[0].Invoke(thread);
                
            }
            return folderName;
        }

        /// <summary>
        /// Public entry that first asks for a folder and does nothing when none is chosen.
        /// </summary>
        public void saveEnsembelModellingData(EnsembleModellingData modellingData)
        {
            var folder = getFolderName();
            if (folder != null) saveEnsembelModellingData(modellingData, folder);
        }

        /// <summary>
        /// Serializes the data with DataContractSerializer to a temporary file named "data", copies
        /// it gzip-compressed into "data.nd", then deletes the uncompressed file. The compressed
        /// copy is made only when the written file is not hidden.
        /// </summary>
        private void saveEnsembelModellingData(EnsembleModellingData modellingData, String folder)
        {
            var dataFile = Path.Combine(folder, "data");

            FileStream fileWriteStream = new FileStream(dataFile, System.IO.FileMode.Create);
            DataContractSerializer serializer = new DataContractSerializer(typeof(EnsembleModellingData));
            serializer.WriteObject(fileWriteStream, modellingData);
            fileWriteStream.Close();
            using (FileStream inFile = File.OpenRead(dataFile))
            {
                bool notHidden = (File.GetAttributes(dataFile) & FileAttributes.Hidden) != FileAttributes.Hidden;
                if (notHidden & dataFile != (".nd"))
                {
                    using (FileStream outFile = File.Create(dataFile + ".nd"))
                    {
                        using (System.IO.Compression.GZipStream Compress = new System.IO.Compression.GZipStream(outFile, System.IO.Compression.CompressionMode.Compress))
                        {
                            inFile.CopyTo(Compress);
                        }
                    }
                }
            }
            // Deletion happens after the using block has closed the read stream.
            File.Delete(dataFile);
        }

    /// <summary>
    /// Loads each file with HeuristicLab's ContentManager, keyed by file name without ".hl". Files
    /// whose path holds neither "Classification" nor "Regression" are ignored, and a duplicate key
    /// makes Add throw.
    /// </summary>
    private Dictionary<String, Object> loadModels(String[] files) {

            var models = new Dictionary<String, Object>();

            foreach (String f in files) {

                String key = Path.GetFileName(f).Replace(".hl","");
                if (f.Contains("Classification")) { 

                    models.Add(key, (ClassificationEnsembleSolution)HeuristicLab.Common.ContentManager.Load(f));

                } else if (f.Contains("Regression")) { 

                    models.Add(key, (RegressionEnsembleSolution)HeuristicLab.Common.ContentManager.Load(f));

                }

            }

            return models;        
        }

        /// <summary>
        /// Parses one result without classifications, so every row's target is 0 and stored models
        /// stay untouched, although ids and targets are replaced. Returns the majority vote of the
        /// models in the given files.
        /// </summary>
        public int predict(StemCellResult result, String[] modelFiles, double confidence) {
            
            var originalData = new List<StemCellResult>();
            originalData.Add(result);
            Dataset data = getData(originalData, null);

            return majorityVote(data, modelFiles, confidence);
        }

        /// <summary>
        /// Rebuilds problem data over the new dataset with the same inputs and target, so each
        /// loaded model predicts these rows. The result holds one 0/1 array per model.
        /// </summary>
        private List<double[]> applyEnsemble(Dataset dataSet, String[] files) {
            
            List<double[]> values = new List<double[]>();

            Dictionary<String, Object> models = loadModels(files);

            foreach (Object o in models.Values) {

                if (o.GetType() == typeof(ClassificationEnsembleSolution)) {

                    ClassificationEnsembleSolution model = (ClassificationEnsembleSolution)o;
                    ClassificationProblemData data = new ClassificationProblemData(dataSet, allowedInputVariables, targetVariable);
                    IClassificationSolution solution = ((IClassificationModel)model.Model).CreateClassificationSolution(data);

                    values.Add(solution.EstimatedTestClassValues.ToArray());

                } else if (o.GetType() == typeof(RegressionEnsembleSolution)) {

                    RegressionEnsembleSolution model = (RegressionEnsembleSolution)o;
                    RegressionProblemData data = new RegressionProblemData(dataSet, allowedInputVariables, targetVariable);
                    IRegressionSolution solution = ((IRegressionModel)model.Model).CreateRegressionSolution(data);

                    values.Add(regression2Classification(solution.EstimatedTestValues.ToArray(), 0.5));

                }
            
            }

            return values;
        }

        /// <summary>
        /// Each row gets a vote per model, where 0.0 counts toward p and 1.0 toward n. Rows whose
        /// winning share reaches minConfidence are tallied. For example, with 5 models split 3 to
        /// 2, the confidence is 0.6, so with minConfidence 0.6 the row counts for 0.
        /// </summary>
        private int majorityVote(Dataset data, String[] files, double minConfidence) {

            List<double[]> values = applyEnsemble(data, files);

            int positive = 0;
            int negative = 0;

            // The row count comes from the first model's output, so at least one model file must
            // load or ElementAt(0) throws.
            for (int i = 0; i < values.ElementAt(0).Count(); i++) {
                int p = 0, n = 0;
                for (int j = 0; j < values.Count(); j++) {

                    if (values.ElementAt(j).ElementAt(i) == 0.0) {

                        p++;

                    } else if (values.ElementAt(j).ElementAt(i) == 1.0) {

                        n++;

                    }

                }

                // If no model gave 0 or 1 for a row, p + n is 0, confidence is NaN, and the row is
                // skipped because the comparison is false.
                double confidence = ((double)Math.Max(p, n) / (double)(p + n));

                if (confidence >= minConfidence) {

                    // A tied row adds to neither count.
                    if (p > n) {
                        positive++;
                    } else if (n > p) {
                        negative++;
                    }

                }

            }

            // 0 wins only with strictly more rows; a tie in the row counts returns 1.
            if (positive > negative) {
                return 0;
            }

            return 1;
        }

    }
}
