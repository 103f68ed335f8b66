/*
 * Drives the Antigen-D result merger window end to end. Each test writes synthetic ';' result
 * files into its own temporary folder, opens a ResultMerger and clicks its buttons through
 * reflection on private fields. It then checks the private result list, grids, chart and written
 * files. A click that opens modal dialogs runs inside a DialogDriver using block; the driver's
 * timer ticks inside the modal loop and answers each dialog by rule, so the click returns once the
 * dialogs close. Exported files are read back through MergeOperations.generateListofResults, and
 * Dispose restores the synchronization context that StartMachineLearning replaces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using AntigenDResultMerger;
using SingleMoleculAnalysisSimpleModul.Data_Objects;
using Xunit;

namespace NanoDetect.Tests
{
    /// <summary>
    /// Jobs of the Antigen-D result merger (004), driven from the ResultMerger window under Xvfb.
    /// The windows stay on the test thread; the modal dialogs the handlers open are answered by a watcher (DialogDriver)
    /// that runs inside their modal loops.
    /// </summary>
    public class ResultMergerTests : IDisposable
    {
        /// <summary>
        /// Binding flags for the reflection helpers, which reach private form controls and Mono's
        /// internal FileDialog members.
        /// </summary>
        const BindingFlags NP = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly string dir;
        /// <summary>
        /// Captured at construction so Dispose can undo the FormContext that StartMachineLearning
        /// installs on the test thread.
        /// </summary>
        readonly SynchronizationContext oldContext = SynchronizationContext.Current;

        public ResultMergerTests()
        {
            // Per-test folder named with a fresh GUID, so files of different test instances never
            // collide.
            dir = Path.Combine(Path.GetTempPath(), "rm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(oldContext);
            // Deletion failures are swallowed, so a locked or already removed folder cannot fail a
            // test that passed.
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }

        #region Helpers

        static T Field<T>(object o, string name)
        {
            // A misspelt name gives a null FieldInfo and the call throws, which fails the test at
            // that point.
            return (T)o.GetType().GetField(name, NP).GetValue(o);
        }

        static void Click(object form, string button)
        {
            // PerformClick runs the Click handlers synchronously, so a handler that shows a modal
            // dialog blocks here until a DialogDriver closes the dialog.
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>A row as the single-molecule export writes it (20 ';' fields).</summary>
        static string Row(string group, string file, string sample, double value, int negative = 0)
        {
            // Trace for value 3: group, file, sample, frame counter 0, then 3 and 6, then thirteen
            // columns 3.6, 3.7 … 4.8 for i = 6 to 18, then the negative flag, 20 fields in all.
            // Invariant culture keeps '.' as the decimal separator whatever the test machine's
            // locale.
            var v = new List<string> { group, file, sample, "0", value.ToString(CultureInfo.InvariantCulture), (value * 2).ToString(CultureInfo.InvariantCulture) };
            for (int i = 6; i < 19; i++)
            {
                v.Add((value + i / 10.0).ToString(CultureInfo.InvariantCulture));
            }
            v.Add(negative.ToString());
            return string.Join(";", v);
        }

        string WriteResultFile(string name, params string[] rows)
        {
            string path = Path.Combine(dir, name);
            // The header goes on the first line, ahead of the rows, and every row, the last
            // included, ends with a newline.
            File.WriteAllText(path, "Group;Filename;Sample;FrameCounter;Count Molecules;Count Cells;...\n" + string.Join("\n", rows) + "\n");
            return path;
        }

        static ResultMerger NewMerger()
        {
            var merger = new ResultMerger();
            // Show creates the window handle, and DoEvents lets the pending load and layout
            // messages run before any button is clicked.
            merger.Show();
            Application.DoEvents();
            return merger;
        }

        /// <summary>Adds result files through the add button; the file dialog gets the paths and
        /// the sample assignment (when it opens) gets group/sample per file name.</summary>
        static DialogDriver AddFiles(ResultMerger merger, string[] paths, Dictionary<string, string[]> assignment = null)
        {
            // Paths are quoted and joined with spaces, the form a multi-select dialog's name box
            // takes. The folder comes from the first path, so all paths must share one folder.
            var driver = new DialogDriver().OnFileDialog(Path.GetDirectoryName(paths[0]), string.Join(" ", paths.Select(p => "\"" + p + "\"")));
            if (assignment != null)
            {
                // The assignment grid keys each row by the file name in column 0; group goes to
                // column 1 and sample to column 2. A name missing from the dictionary throws
                // inside the rule, and the driver records the error and rethrows it on Dispose.
                driver.On(f => f is SampleAssignment, f =>
                {
                    var grid = Field<DataGridView>(f, "assignment_gridview");
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        string[] gs = assignment[(string)row.Cells[0].Value];
                        row.Cells[1].Value = gs[0];
                        row.Cells[2].Value = gs[1];
                    }
                    Click(f, "ok_button");
                });
            }
            // Disposing after the click stops the timer and rethrows any rule error; afterwards
            // the returned driver serves only for reading seen and errors.
            using (driver)
            {
                Click(merger, "addFile_button");
            }
            return driver;
        }

        /// <summary>Starts the machine learning from the window. Mono posts BackgroundWorker completion to the
        /// thread of its first WinForms context in the process, maybe another test's; the completion is posted
        /// to the window itself.</summary>
        static void StartMachineLearning(ResultMerger merger)
        {
            // BackgroundWorker captures the current context when it starts, so the worker started
            // by the click posts its completion through this context to the merger's message
            // queue, which the test's wait loops pump.
            SynchronizationContext.SetSynchronizationContext(new FormContext(merger));
            Click(merger, "startMachineLearning");
        }

        sealed class FormContext : SynchronizationContext
        {
            readonly Control control;
            public FormContext(Control control) { this.control = control; }
            /// <summary>
            /// Post maps to BeginInvoke and Send to Invoke on the control; both need the control's
            /// handle to exist.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { control.BeginInvoke(d, state); }
            public override void Send(SendOrPostCallback d, object state) { control.Invoke(d, state); }
            /// <summary>
            /// Returns itself rather than a copy, so every captured operation keeps targeting the
            /// same control.
            /// </summary>
            public override SynchronizationContext CreateCopy() { return this; }
        }

        /// <summary>Answers a file dialog through its own Open/Save button after bringing it to the files' folder: Mono opens
        /// it in the folder that the process's last file dialog used, and refuses the names when that folder is gone.</summary>
        internal static void AnswerFileDialog(FileDialog dialog, string folder, string fileNameText)
        {
            // Moves the dialog's internal file view to the folder before setting the name text,
            // then calls the Open/Save handler as if the button were pressed. These private
            // members are Mono's; where they are absent GetField returns null and the call throws.
            object view = typeof(FileDialog).GetField("mwfFileView", NP).GetValue(dialog);
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, folder });
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", NP).GetValue(dialog)).Text = fileNameText;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", NP).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        static List<FrameAnalysisResult> Results(ResultMerger merger)
        {
            // Returns the list object the field holds at call time.
            return Field<List<FrameAnalysisResult>>(merger, "results");
        }

        /// <summary>
        /// Watches the open forms and answers the first matching rule on the form's own thread: a WinForms timer
        /// ticks inside the modal loops of the test thread, a thread timer (OnOtherThreads) reaches other threads.
        /// </summary>
        sealed class DialogDriver : IDisposable
        {
            /// <summary>
            /// Ordered rules; tick uses the first predicate that matches, so earlier On calls win
            /// when predicates overlap. Access is locked because the thread timer can tick while
            /// the test thread does.
            /// </summary>
            readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> rules = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
            /// <summary>
            /// Forms already answered; each form is acted on once, though later ticks keep seeing
            /// it until it closes.
            /// </summary>
            readonly HashSet<Form> handled = new HashSet<Form>();
            /// <summary>
            /// Ticks every 50 ms on the thread that created the driver, also inside modal loops
            /// there.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            System.Threading.Timer otherThreads;
            /// <summary>
            /// Type name and caption of each handled form, in handling order; tests search it for
            /// dialogs that must or must not appear.
            /// </summary>
            public readonly List<string> seen = new List<string>();
            public readonly List<Exception> errors = new List<Exception>();

            public DialogDriver()
            {
                timer.Tick += (s, e) => tick(null);
                timer.Start();
            }

            /// <summary>Also answers the forms of other threads (MLResults shows its save dialog on a thread of its own).</summary>
            public DialogDriver OnOtherThreads()
            {
                // Thread-pool timer firing every 200 ms after a 200 ms delay; actions still run on
                // each form's own thread through BeginInvoke.
                otherThreads = new System.Threading.Timer(tick, null, 200, 200);
                return this;
            }

            public DialogDriver On(Func<Form, bool> match, Action<Form> act)
            {
                lock (rules) { rules.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act)); }
                return this;
            }

            /// <summary>Answers a file dialog in the given folder with the given file name text (quoted names for several files).</summary>
            public DialogDriver OnFileDialog(string folder, string fileNameText)
            {
                // Matches the internal form of any FileDialog, recognised by its owner field.
                return On(f => owner(f) != null, f => AnswerFileDialog(owner(f), folder, fileNameText));
            }

            /// <summary>Closes every message box (recording its text).</summary>
            public DialogDriver OnMessageBox()
            {
                // Matches on the form type's full name; closing ends the modal box so the handler
                // that showed it continues.
                return On(f => f.GetType().FullName.Contains("MessageBox"), f => f.Close());
            }

            static FileDialog owner(Form f)
            {
                // Forms with no owner field, or one holding something other than a FileDialog,
                // give null.
                FieldInfo fi = f.GetType().GetField("owner", NP);
                return fi == null ? null : fi.GetValue(f) as FileDialog;
            }

            void tick(object state)
            {
                Form[] forms;
                // Enumerating OpenForms can throw while another thread opens or closes a form;
                // this tick is then skipped and the next one retries.
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (Exception) { return; }
                foreach (Form f in forms)
                {
                    // Forms without a handle cannot take BeginInvoke, and hidden ones are not yet
                    // shown; later ticks pick them up.
                    if (f == null || !f.IsHandleCreated || !f.Visible)
                    {
                        continue;
                    }
                    lock (rules)
                    {
                        if (handled.Contains(f))
                        {
                            continue;
                        }
                        // With no match FirstOrDefault yields a default pair whose Value is null,
                        // which the next check tests.
                        var rule = rules.FirstOrDefault(r => r.Key(f));
                        if (rule.Value == null)
                        {
                            continue;
                        }
                        // Marked before the queued action runs, so a tick that comes in the
                        // meantime does not queue it a second time.
                        handled.Add(f);
                        lock (seen) { seen.Add(f.GetType().Name + ":" + f.Text); }
                        Form form = f;
                        // WinForms controls may only be used from their creating thread, so the
                        // action is queued to the form's own message loop. If the action throws,
                        // the error is kept and the form is closed, so a modal loop never waits
                        // forever.
                        form.BeginInvoke(new MethodInvoker(() =>
                        {
                            try { rule.Value(form); }
                            catch (Exception ex) { lock (errors) { errors.Add(ex); } form.Close(); }
                        }));
                    }
                }
            }

            public void Dispose()
            {
                timer.Dispose();
                if (otherThreads != null)
                {
                    otherThreads.Dispose();
                }
                if (errors.Count > 0)
                {
                    // Only the first error is rethrown, wrapped, so a failure inside a dialog
                    // fails the test at the end of its using block.
                    throw new Exception("dialog action failed", errors[0]);
                }
            }
        }

        #endregion

        #region Jobs

        [Fact]
        public void AddFiles_WithSampleAssignment_FillsGridsAndAssignsGroups()
        {
            // Each file starts with group x and sample s?; the assignment must replace these with
            // 0/S1 and 1/S2.
            string a = WriteResultFile("a.csv", Row("x", "img_a.tif", "s?", 3));
            string b = WriteResultFile("b.csv", Row("x", "img_b.tif", "s?", 7));
            var merger = NewMerger();
            var assignment = new Dictionary<string, string[]> { { "a.csv", new[] { "0", "S1" } }, { "b.csv", new[] { "1", "S2" } } };
            var driver = AddFiles(merger, new[] { a, b }, assignment);

            Assert.Contains(driver.seen, s => s.StartsWith("SampleAssignment"));
            var results = Results(merger);
            Assert.Equal(2, results.Count);
            var ra = results.Single(r => r.result.filename == "img_a.tif");
            Assert.Equal("0", ra.groupName);
            Assert.Equal("S1", ra.sampleID);
            Assert.Equal("1", results.Single(r => r.result.filename == "img_b.tif").groupName);
            var summary = Field<DataGridView>(merger, "dataSummary_gridview");
            Assert.Equal(2, summary.Rows.Count);
            Assert.Equal(2, Field<DataGridView>(merger, "files_dataGridView").Rows.Count);
            merger.Close();
        }

        [Fact]
        public void RemoveFile_RemovesEveryRowOfTheSelectedImage()
        {
            // Two rows for img_a and one for img_b; removing the first grid row must drop both
            // img_a rows, leaving one row in the results and in both grids.
            string a = WriteResultFile("a.csv", Row("0", "img_a.tif", "S1", 1), Row("0", "img_a.tif", "S1", 2), Row("1", "img_b.tif", "S2", 5));
            var merger = NewMerger();
            AddFiles(merger, new[] { a });
            var files = Field<DataGridView>(merger, "files_dataGridView");
            Assert.Equal(3, files.Rows.Count);
            // Clears any selection first, so that only row 0 is selected when remove is clicked.
            files.ClearSelection();
            files.Rows[0].Selected = true;

            Click(merger, "removeFile_button");

            Assert.Equal(new[] { "img_b.tif" }, Results(merger).Select(r => r.result.filename).ToArray());
            Assert.Single(files.Rows.Cast<DataGridViewRow>());
            Assert.Single(Field<DataGridView>(merger, "dataSummary_gridview").Rows.Cast<DataGridViewRow>());
            merger.Close();
        }

        [Fact]
        public void PlotFeature_DrawsPointsAndMeanLinePerGroup()
        {
            string a = WriteResultFile("a.csv", Row("0", "i1.tif", "S1", 1), Row("0", "i2.tif", "S1", 3), Row("1", "i3.tif", "S2", 10));
            var merger = NewMerger();
            AddFiles(merger, new[] { a });
            var combo = Field<ComboBox>(merger, "plotSettings_combobox");
            combo.SelectedIndex = 0; // "# Cells" = 2 * value in the rows above

            var chart = Field<Chart>(merger, "groupedBubbleChart");
            // Four series: group 0 points, group 1 points, then one dashed mean line per group.
            // Images get x 0 and 1 in group 0 and x 2 in group 1.
            Assert.Equal(4, chart.Series.Count);
            Series points0 = chart.Series[0];
            Assert.Equal(SeriesChartType.Point, points0.ChartType);
            Assert.Equal(new[] { 0.0, 1.0 }, points0.Points.Select(p => p.XValue).ToArray());
            Assert.Equal(new[] { 2.0 }, chart.Series[1].Points.Select(p => p.XValue).ToArray());
            Series mean0 = chart.Series[2];
            Assert.Equal(SeriesChartType.Line, mean0.ChartType);
            Assert.Equal(ChartDashStyle.Dash, mean0.BorderDashStyle);
            // Group 0 has cell counts 2 and 6, mean 4; group 1 has the single value 20. The label
            // is feature name, group, newline, a space and the mean.
            Assert.Equal("# Cells 0" + Environment.NewLine + " 4", mean0.Points[1].Label);
            Assert.Equal("# Cells 1" + Environment.NewLine + " 20", chart.Series[3].Points[1].Label);
            // Largest value 20 plus a quarter of it gives 25.
            Assert.Equal(20.0 + 20.0 / 4, chart.ChartAreas[0].AxisY.Maximum);
            merger.Close();
        }

        [Fact]
        public void ExportTable_WritesHeaderAndEveryRowThatLoadsAgain()
        {
            string a = WriteResultFile("a.csv", Row("0", "i1.tif", "S1", 1), Row("1", "i2.tif", "S2", 4));
            string export = Path.Combine(dir, "export.csv");
            var merger = NewMerger();
            AddFiles(merger, new[] { a });
            // The driver answers the save dialog with the full export path.
            using (new DialogDriver().OnFileDialog(dir, export))
            {
                Click(merger, "export_button");
            }
            merger.Close();

            string[] lines = File.ReadAllText(export).Split('\n');
            Assert.StartsWith("Group;Filename;Sample;", lines[0]);
            // Loading the export with the merger's own loader shows that the written rows parse
            // again; i2 was written with value 4, so its cell count reads back as 8.
            var again = MergeOperations.generateListofResults(new List<string> { export });
            Assert.Equal(new[] { "i1.tif", "i2.tif" }, again.Select(r => r.result.filename).ToArray());
            Assert.Equal(8, again[1].result.countCells);
        }

        [Fact]
        public void DownloadSampleFile_WritesOneAveragedRowPerSample()
        {
            // S1 has values 1 and 3 with negative flags 1 and 0, and S2 has the single value 10.
            // S1's averaged molecule count is 2, and the expected median 2.7 is the mean of 1.7
            // and 3.7, the values Row writes at i = 7.
            string a = WriteResultFile("a.csv", Row("0", "i1.tif", "S1", 1, 1), Row("0", "i2.tif", "S1", 3, 0), Row("1", "i3.tif", "S2", 10));
            string export = Path.Combine(dir, "samples.csv");
            var merger = NewMerger();
            AddFiles(merger, new[] { a });
            using (new DialogDriver().OnFileDialog(dir, export))
            {
                Click(merger, "downloadSampleFile");
            }
            merger.Close();

            var samples = MergeOperations.generateListofResults(new List<string> { export });
            Assert.Equal(new[] { "S1", "S2" }, samples.Select(r => r.sampleID).ToArray());
            Assert.Equal(2, samples[0].result.countMolecules);
            Assert.Equal(2.7, samples[0].result.median, 6);
            Assert.Equal(0, samples[0].result.negativeFiltering); // averaged 0.5 reads back
        }

        [Fact]
        public void MachineLearning_ShowsResultsPerAlgorithm_SavesReport_ShowsParameters()
        {
            var rows = new List<string>();
            for (int s = 0; s < 4; s++)
            {
                string group = (s % 2).ToString();
                for (int i = 0; i < 5; i++)
                {
                    // Four samples of five images each, in groups 0, 1, 0, 1. Group 0 values fall
                    // between 0 and 3.2 and group 1 values between 51 and 54.2, so the classes are
                    // far apart and the expected test accuracy is 1.0.
                    rows.Add(Row(group, "img" + s + "_" + i + ".tif", "S" + s, (s % 2) * 50 + s + i * 0.3));
                }
            }
            string a = WriteResultFile("a.csv", rows.ToArray());
            string report = Path.Combine(dir, "report.txt");
            var tabs = new List<string>();
            double overallAccuracy = double.NaN;
            bool parameterShown = false;
            var merger = NewMerger();
            AddFiles(merger, new[] { a });
            var h = Field<HeuristicLabML>(merger, "heuristicLabML1");
            // Only nearest-neighbour classification stays enabled, so one tab per phase is
            // expected.
            h.param.GPchecked = false;
            h.param.NNchecked = false;
            h.param.SVMchecked = false;
            h.param.RFchecked = false;
            h.param.NNechecked = true;
            h.param.foldsCV = 4;

            bool closed = false;
            // The thread timer is added because the report's save dialog opens off the test
            // thread; the file dialog rule answers it with the report path.
            var driver = new DialogDriver()
                .OnOtherThreads()
                .OnFileDialog(dir, report)
                .OnMessageBox()
                .On(f => f.GetType().Name == "MLParameter", f => { parameterShown = true; f.Close(); })
                .On(f => f is MLResults, f =>
                {
                    var training = Field<TabControl>(f, "training_tabcontrol");
                    var test = Field<TabControl>(f, "test_tabcontrol");
                    tabs.AddRange(training.TabPages.Cast<TabPage>().Select(p => "training " + p.Text));
                    tabs.AddRange(test.TabPages.Cast<TabPage>().Select(p => "test " + p.Text));
                    var results = Field<Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>>>(f, "results");
                    // Values.First() is the entry of the one enabled algorithm.
                    overallAccuracy = results["test"].Values.First().Value[3];
                    // The save click writes the report through the file dialog rule, and the
                    // parameter click opens MLParameter, which its own rule closes; setting closed
                    // ends the wait loop.
                    Click(f, "save_button");
                    Click(f, "showParam_button");
                    Click(f, "button1");
                    closed = true;
                });
            using (driver)
            {
                StartMachineLearning(merger);
                // Pumps messages for at most two minutes so the worker's completion and its
                // dialogs run on this thread; the loop ends early on success or on any rule error.
                DateTime end = DateTime.Now.AddMinutes(2);
                while (!closed && driver.errors.Count == 0 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            // On timeout the merger's progress label text goes into the failure message.
            Assert.True(closed, "MLResults did not open: " + Field<Label>(merger, "progress_label").Text);
            merger.Close();

            Assert.Equal(new[] { "training Results Nearest Neighbour Classification", "test Results Nearest Neighbour Classification" }, tabs.ToArray());
            Assert.Equal(1.0, overallAccuracy, 6);
            Assert.True(parameterShown);
            string text = File.ReadAllText(report);
            Assert.Contains("Training Results", text);
            Assert.Contains("Test Results", text);
            Assert.Contains("Nearest Neighbour Classification", text);
            Assert.Contains("Run 10", text);
        }

        #endregion

        #region Rules and error paths

        [Fact]
        public void AddFiles_CancelledDialog_AddsNothingAndAsksNothing()
        {
            var merger = NewMerger();
            // Matches any form with an owner field and presses Cancel through Mono's internal
            // handler. The SampleAssignment rule only keeps the test from hanging if that dialog
            // does appear; seen would then list it and the assertion fails.
            var driver = new DialogDriver().On(f => f.GetType().GetField("owner", NP) != null, f =>
            {
                var d = (FileDialog)f.GetType().GetField("owner", NP).GetValue(f);
                typeof(FileDialog).GetMethod("OnClickCancelButton", NP).Invoke(d, new object[] { null, EventArgs.Empty });
            }).On(f => f is SampleAssignment, f => f.Close());
            using (driver)
            {
                Click(merger, "addFile_button");
            }
            Assert.DoesNotContain(driver.seen, s => s.StartsWith("SampleAssignment"));
            Assert.Empty(Results(merger));
            merger.Close();
        }

        [Theory]
        [InlineData("neg", "pos", true)]   // group names must be numbers (0/1)
        [InlineData("0", "1", false)]      // no algorithm checked
        public void MachineLearning_Failure_IsReportedAndOpensNoResults(string group0, string group1, bool knn)
        {
            // Two images per group with values far apart, so the only cause of failure left is the
            // group names or the missing algorithm.
            string a = WriteResultFile("a.csv", Row(group0, "i1.tif", "S1", 1), Row(group0, "i2.tif", "S1", 2),
                Row(group1, "i3.tif", "S2", 50), Row(group1, "i4.tif", "S2", 51));
            var merger = NewMerger();
            AddFiles(merger, new[] { a });
            var h = Field<HeuristicLabML>(merger, "heuristicLabML1");
            h.param.GPchecked = h.param.NNchecked = h.param.SVMchecked = h.param.RFchecked = false;
            h.param.NNechecked = knn;
            h.param.foldsCV = 2;
            bool reported = false;
            var driver = new DialogDriver()
                .On(f => f.GetType().FullName.Contains("MessageBox"), f => { reported = true; f.Close(); })
                .On(f => f is MLResults, f => f.Close());
            using (driver)
            {
                StartMachineLearning(merger);
                var worker = Field<System.ComponentModel.BackgroundWorker>(merger, "backgroundWorker1");
                DateTime end = DateTime.Now.AddMinutes(1);
                // Waits until the worker has stopped and a message box has been answered, for at
                // most a minute. The final DoEvents gives messages that are already queued one
                // more pass before the driver stops.
                while ((worker.IsBusy || !reported) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Application.DoEvents();
            }
            Assert.True(reported);
            // seen lists every form the driver handled, so an MLResults window that opened and was
            // closed still fails this check.
            Assert.DoesNotContain(driver.seen, s => s.StartsWith("MLResults"));
            merger.Close();
        }

        #endregion
    }
}
