/*
 * Drives the AntigenDAnalysis window and its child forms in-process by calling their private
 * handlers and controls through reflection (get, set, call, click), on synthetic SPE files that
 * each test writes into its own temp folder. A modal dialog would block the click that opens it,
 * so onDialog and answerMessageBoxes start WinForms timers whose ticks run inside the dialog's
 * modal loop, fill it in and close it; such a timer must be started before that click. Work that
 * ends later, such as import, detection, analysis, export and saving, is awaited with pump, which
 * processes messages until a label text, a row count or a file shows the result. The constructor
 * swaps in a synchronization context and the current folder, and Dispose restores both, stops
 * every timer and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bioinformatics;
using SingleMoleculAnalysisSimpleModul;
using SingleMoleculAnalysisSimpleModul.GUI;
using SingleMoleculAnalysisSimpleModul.Snake_Active_Contour;
using Xunit;

namespace NanoDetect.Tests
{
    /// <summary>
    /// Tests of this collection run one after another, because they share the static uiErrors list,
    /// Application.OpenForms, the process-wide current folder and the thread's synchronization
    /// context.
    /// </summary>
    [CollectionDefinition("AntigenD window", DisableParallelization = true)]
    public class AntigenDWindowCollection
    {
    }

    /// <summary>
    /// The jobs of the single-molecule window (012, AntigenDAnalysis) on SPE files written here: a white-light frame
    /// with a ring-shaped cell and dark frames with bright molecules inside and outside the cell.
    /// Blocking dialogs are answered by a timer that runs inside their modal loop.
    /// </summary>
    [Collection("AntigenD window")]
    public class AntigenDAnalysisTests : IDisposable
    {
        /// <summary>
        /// Width and height in pixels of every frame written, and the picture width the browsing
        /// test expects.
        /// </summary>
        private const int Size = 128;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder. The path
        /// ends with a separator so that file names can simply be appended with +.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "antigend-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        /// <summary>
        /// Kept so that Dispose can restore it, since the constructor points the process's current
        /// folder at dir.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Every timer started by onDialog or answerMessageBoxes, so that Dispose can stop those
        /// that are still running, including ones whose dialog never appeared, before they fire
        /// during a later test.
        /// </summary>
        private readonly List<Timer> timers = new List<Timer>();

        /// <summary>
        /// Captured before the constructor replaces the thread's context, and put back in Dispose.
        /// </summary>
        private readonly System.Threading.SynchronizationContext oldContext = System.Threading.SynchronizationContext.Current;

        public AntigenDAnalysisTests()
        {
            // as under Application.Run: background workers report back to this (the window's) thread
            // (Mono's WindowsFormsSynchronizationContext posts to the thread that first used it, maybe another test's;
            // new controls must not put it back)
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new ThreadContext());
            Directory.CreateDirectory(dir);
            // the module writes <file>.csv and <file>_molecules.csv into the current folder
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // Timers are stopped first, because a timer left running would keep answering dialogs
            // of later tests on this thread.
            foreach (Timer t in timers)
            {
                t.Stop();
                t.Dispose();
            }
            // The process leaves dir before the folder is deleted, since dir is still the current
            // directory until this line.
            Environment.CurrentDirectory = oldDirectory;
            System.Threading.SynchronizationContext.SetSynchronizationContext(oldContext);
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Directory.Delete(dir, true);
        }

        #region helpers

        /// <summary>Synchronization context that posts to the thread that made it, through a control of that thread.</summary>
        private class ThreadContext : System.Threading.SynchronizationContext
        {
            private readonly Control control = new Control();

            public ThreadContext()
            {
                // Creating the handle on the constructing thread is what lets BeginInvoke and
                // Invoke marshal callbacks to that thread.
                control.CreateControl();
            }

            /// <summary>
            /// Asynchronous: the callback is queued to the control's thread and runs the next time
            /// that thread processes messages, for example in pump's DoEvents.
            /// </summary>
            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                control.BeginInvoke(d, state);
            }

            /// <summary>
            /// Synchronous: the caller waits until the control's thread has run the callback. When
            /// it is called on that thread itself, the callback runs at once.
            /// </summary>
            public override void Send(System.Threading.SendOrPostCallback d, object state)
            {
                control.Invoke(d, state);
            }

            /// <summary>
            /// Returns the same instance instead of a copy, so every captured copy still posts
            /// through the one control.
            /// </summary>
            public override System.Threading.SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// Walks from the runtime type up through its base classes, asking each type for a declared
        /// instance field and then for a property of that name, public or not. DeclaredOnly is used
        /// together with the walk because private members of a base class are not returned through
        /// a derived type. The first match wins, so a member of a derived class hides a same-named
        /// one further up. If no type has a match, MissingMemberException is thrown.
        /// </summary>
        private static MemberInfo member(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MemberInfo m = (MemberInfo)t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    ?? t.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m;
            }
            throw new MissingMemberException(type.Name, name);
        }

        /// <summary>
        /// Reads the field or property that member finds and casts the value to T, so a wrong T
        /// throws InvalidCastException.
        /// </summary>
        private static T get<T>(object o, string name)
        {
            MemberInfo m = member(o.GetType(), name);
            return (T)(m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o));
        }

        /// <summary>
        /// Writes through the same lookup as get. The value must be assignable to the member's
        /// type, or reflection throws.
        /// </summary>
        private static void set(object o, string name, object value)
        {
            MemberInfo m = member(o.GetType(), name);
            if (m is FieldInfo)
                ((FieldInfo)m).SetValue(o, value);
            else
                ((PropertyInfo)m).SetValue(o, value);
        }

        /// <summary>
        /// Invokes the first method of that name declared on the runtime type or one of its bases,
        /// public or private. GetMethod is given no parameter types, so two overloads declared on
        /// one type make it throw AmbiguousMatchException, and args must fit the chosen method's
        /// parameters.
        /// </summary>
        private static object call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (mi != null)
                    return mi.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>
        /// Calls an event handler as if its control had been clicked, but with a null sender and
        /// empty event arguments.
        /// </summary>
        private static void click(object o, string handler)
        {
            call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Collects exceptions that escape UI event handlers. The list is only used as the message
        /// of pump's timeout, and it also holds errors from earlier tests.
        /// </summary>
        private static readonly List<Exception> uiErrors = new List<Exception>();

        /// <summary>
        /// The static constructor runs once per process, so the handler is added only once and not
        /// for every test instance.
        /// </summary>
        static AntigenDAnalysisTests()
        {
            Application.ThreadException += (s, e) => uiErrors.Add(e.Exception);
        }

        /// <summary>Runs the message loop until the condition holds.</summary>
        private static void pump(Func<bool> until, int timeoutMs = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Checks the condition between message batches. Each turn runs queued messages, such
            // as callbacks posted by background workers, and then sleeps 5 ms so that the loop
            // does not spin.
            while (!until())
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
                // After timeoutMs (15 s by default) the wait fails, with every UI exception
                // collected so far as the message.
                if (sw.ElapsedMilliseconds > timeoutMs)
                    throw new TimeoutException(string.Join("\n", uiErrors));
            }
            // Once the condition holds, 20 more batches let follow-up messages posted around the
            // same moment run before the test asserts.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>Answers the next open form that matches, from inside its modal loop.</summary>
        private void onDialog(Func<Form, bool> match, Action<Form> answer)
        {
            // A WinForms timer ticks on this thread's message loop, which a modal ShowDialog keeps
            // running, so the tick fires while the test is still blocked inside the click that
            // opened the dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the last visible open form that matches. Until such a form exists, a tick
                // finds nothing and the timer waits for the next tick.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // The timer is stopped before answering, so each call answers one form only.
                    // This also keeps a tick that fires during a nested modal loop started by the
                    // answer from handling the same form again.
                    timer.Stop();
                    answer(form);
                }
            };
            timers.Add(timer);
            timer.Start();
        }

        /// <summary>Answers every message box with its first button (OK / Yes) and keeps the texts.</summary>
        private List<string> answerMessageBoxes()
        {
            // Unlike the timer in onDialog, this one is never stopped before Dispose. It answers
            // every message box that appears, and the returned list keeps growing, so callers can
            // check it later.
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Message boxes are recognised by the name of their form type. ToArray takes a
                // snapshot first, because clicking a button closes the form and changes OpenForms
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    // A form's Text is its caption, so the list gathers captions such as
                    // "Information" or "Export", which the tests wait for.
                    texts.Add(form.Text);
                    // The leftmost button is taken as the first button, OK or Yes.
                    Button button = allControls(form).OfType<Button>().OrderBy(b => b.Left).First();
                    button.PerformClick();
                }
            };
            timers.Add(timer);
            timer.Start();
            return texts;
        }

        /// <summary>A common dialog (colour, file) answered with OK after setting its properties.</summary>
        private void onCommonDialog<T>(Action<T> setup) where T : CommonDialog
        {
            // Matches the form whose non-public owner field holds a dialog of type T. setup
            // configures that dialog object, and setting DialogResult then closes the modal form
            // with OK.
            onDialog(f => f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) is T, f =>
            {
                setup(get<T>(f, "owner"));
                f.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>A file dialog answered with the given file name in the test's folder, through its own Open/Save button.</summary>
        private void onFileDialog(string fileName)
        {
            // Matches in the same way as onCommonDialog, then lets
            // ResultMergerTests.AnswerFileDialog fill in the name and the test folder and press
            // the dialog's own button.
            onDialog(f => f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) is FileDialog,
                f => ResultMergerTests.AnswerFileDialog(get<FileDialog>(f, "owner"), dir, fileName));
        }

        /// <summary>
        /// Visits the controls depth-first, each parent before its children and through every
        /// nesting level. First and Last over text boxes depend on this order.
        /// </summary>
        private static IEnumerable<Control> allControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in allControls(c))
                    yield return child;
            }
        }

        /// <summary>White-light frame: bright noisy ground with a dark ring (the cell border) around (60, 66).</summary>
        private static double[][] whiteFrame()
        {
            return SingleMoleculeTests.whiteLightFrame(Size, new Point(60, 66), 24);
        }

        /// <summary>Molecules inside the cell, and one outside.</summary>
        private static double[][] moleculeFrame()
        {
            // Every frame made here holds the same three spots. Detection therefore finds three in
            // each frame, and the exported molecule rows repeat them frame after frame.
            return SingleMoleculeTests.darkFrame(Size, 100, new Point[] { new Point(55, 60), new Point(70, 74), new Point(15, 20) }, 800);
        }

        /// <summary>SPE file that ImporterSPE reads, frames as [row][column] rounded to counts.</summary>
        private string writeSpe(string name, params double[][][] frames)
        {
            // The header is built for Size x Size frames and the number of frames. Each frame
            // follows it, stored row by row as 16-bit counts.
            using (BinaryWriter writer = new BinaryWriter(File.Create(dir + name)))
            {
                writer.Write(ImporterTests.speHeader("9.1.50", Size, Size, frames.Length));
                foreach (double[][] frame in frames)
                {
                    for (int y = 0; y < Size; y++)
                    {
                        for (int x = 0; x < Size; x++)
                        {
                            // Values are rounded and cast to ushort, so they must lie between 0
                            // and 65535 to be stored as they are.
                            writer.Write((ushort)Math.Round(frame[y][x]));
                        }
                    }
                }
            }
            // Returns the bare name, not the path, because tree nodes and the CSV files the module
            // writes are named after it.
            return name;
        }

        private static AntigenDAnalysis openWindow()
        {
            AntigenDAnalysis window = new AntigenDAnalysis();
            // Show creates the window and its handles, and the DoEvents lets its load and layout
            // messages run before the test touches any control.
            window.Show();
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Import through the Add button: the import dialog is answered as its file selection leaves it
        /// (folder, files, frame settings 1-based: fluorescence frames begin..end, white light frame 1).
        /// </summary>
        private void import(AntigenDAnalysis window, string[] names, bool pairs, int frames, int begin, int end, int groupIndex = -1)
        {
            // Started before the Add click, which opens FileImporter modally and returns only
            // after the import dialog has closed.
            onDialog(f => f is FileImporter, f =>
            {
                FileImporter fi = (FileImporter)f;
                // The folder, full paths, bare names and frame count stand in for what the
                // importer's own file selection would set. importSettings holds the frame count,
                // the first and last fluorescence frame, and white-light frame 1.
                fi.path = dir;
                set(fi, "files", names.Select(n => dir + n).ToArray());
                fi.names = names;
                set(fi, "maxnumberFrames", frames);
                fi.importSettings = new List<int> { frames, begin, end, 1 };
                fi.twoFiles_checkbox.Checked = pairs;
                if (groupIndex >= 0)
                    get<ComboBox>(fi, "group_combobox").SelectedIndex = groupIndex;
                // The importer must accept these settings before its analysis button starts the
                // import.
                Assert.True((bool)call(fi, "checkImportStatus"));
                click(fi, "analysis_button_Click");
            });
            // Cleared first, so that a "Finished Importing" left by an earlier import cannot end
            // the wait at once.
            get<Label>(window, "import_label").Text = "";
            click(window, "addImageBtn_Click");
            // The import ends after the click returns, so pump waits for the label the window sets
            // at the end.
            pump(() => get<Label>(window, "import_label").Text == "Finished Importing");
        }

        private static TreeNode root(AntigenDAnalysis window)
        {
            // The tree's single root stands for the whole analysis; groups hang below it and
            // samples below them.
            return get<TreeView>(window, "imagesTreeView").Nodes[0];
        }

        /// <summary>Clicks a tree node (selection, then the mouse-up that remembers the node).</summary>
        private static void select(AntigenDAnalysis window, TreeNode node)
        {
            TreeView tree = get<TreeView>(window, "imagesTreeView");
            tree.SelectedNode = node;
            // Sends the mouse-up at the middle of the node's bounds, so that the handler finds
            // this node at that point. The node must therefore be visible and laid out.
            Point p = new Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2);
            call(window, "imagesTreeView_MouseUp", tree, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Application.DoEvents();
        }

        private static Control shown(AntigenDAnalysis window)
        {
            // The view for the selected node is the first control of the splitter's left panel.
            return get<SplitContainer>(window, "experiment_splitter").Panel1.Controls[0];
        }

        #endregion

        [Fact]
        public void UncheckingOneExportOptionKeepsTheOthers()
        {
            // Empty saver lists are enough here, because the test only checks how the check boxes
            // affect each other.
            using (ExportSelectionDialog dialog = new ExportSelectionDialog(new List<ResultDataSaver>(),
                new List<SingleMoleculeAnalysisSimpleModul.ImageDataSaver>(), false, new TrackBar(), new HashSet<string>()))
            {
                get<CheckBox>(dialog, "selectAll_checkbox").Checked = true;
                // Unchecking one option must clear select-all, while the options that select-all
                // had checked stay checked.
                get<CheckBox>(dialog, "frameResult_Checkbox").Checked = false;

                Assert.False(get<CheckBox>(dialog, "selectAll_checkbox").Checked);
                Assert.True(get<CheckBox>(dialog, "imageResults_checkbox").Checked);
                Assert.True(get<CheckBox>(dialog, "cellDist_checkbox").Checked);
            }
        }

        [Fact]
        public void GroupsAreAddedRecolouredAndRenamed()
        {
            AntigenDAnalysis window = openWindow();
            try
            {
                // The group dialog's first text box takes the name and its last one the sample id.
                // The colour is set on the dialog's field directly, without opening a colour
                // dialog.
                onDialog(f => f is GroupInput, f =>
                {
                    GroupInput g = (GroupInput)f;
                    allControls(g).OfType<TextBox>().First().Text = "Control";
                    allControls(g).OfType<TextBox>().Last().Text = "3";
                    g.color = Color.Yellow;
                    click(g, "ok_button_Click");
                });
                click(window, "addGroup_button_Click");

                TreeNode group = root(window).Nodes[0];
                Assert.Equal("Control", group.Text);
                Assert.IsType<GroupView>(group.Tag);
                Assert.Equal(Color.Yellow, group.BackColor);
                // Yellow gets black text here, while navy below gets white text: the text colour
                // follows the brightness of the background.
                Assert.Equal(Color.Black, group.ForeColor);

                // recolour from the context menu
                set(window, "selectedNode", group);
                // The menu handler works on the window's selectedNode, set above by reflection. It
                // is called with the menu's first item, which recolours, and later with its
                // second, which renames.
                ContextMenuStrip menu = get<ContextMenuStrip>(window, "contextmenu_Treeview");
                // Started before the handler runs, so the colour dialog the handler opens is
                // answered with navy.
                onCommonDialog<ColorDialog>(d => d.Color = Color.Navy);
                call(window, "contextMenuStrip1_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[0]));
                Assert.Equal(Color.Navy, group.BackColor);
                Assert.Equal(Color.White, group.ForeColor);
                // The window's colors map is keyed by group name, which is why the renames below
                // must carry the colour over.
                Assert.Equal(Color.Navy, window.colors["Control"]);

                // rename twice: the sample id moves with the name
                for (int i = 1; i <= 2; i++)
                {
                    // A second rename checks that the entries stored under the first new name are
                    // found and moved again.
                    string name = "Treated " + i;
                    onDialog(f => f is GroupInput, f =>
                    {
                        GroupInput g = (GroupInput)f;
                        allControls(g).OfType<TextBox>().First().Text = name;
                        click(g, "ok_button_Click");
                    });
                    call(window, "contextMenuStrip1_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[1]));
                    Assert.Equal(name, group.Text);
                }
                Assert.Equal(Color.Navy, window.colors["Treated 2"]);
                // groupSampleConnection maps group names to sample ids. Its keys must hold only
                // the last name, so every rename must remove the old key rather than add a new
                // one.
                Dictionary<string, string> samples = get<Dictionary<string, string>>(window, "groupSampleConnection");
                Assert.Equal(new[] { "Treated 2" }, samples.Keys);
                Assert.Equal("3", samples["Treated 2"]);

                // rename the analysis (File > Rename)
                onDialog(f => f.Text == "Rename", f =>
                {
                    allControls(f).OfType<TextBox>().First().Text = "Antigen run";
                    f.DialogResult = DialogResult.OK;
                });
                click(window, "renameToolStripMenuItem_Click");
                Assert.Equal("Antigen run", window.Text);
                // The new name must also reach the data saver that getDataSaver returns.
                Assert.Equal("Antigen run", ((SingleMoleculeAnalysisSimpleModul.DataSaver)window.getDataSaver()).name);

                // delete the group (answered Yes)
                List<string> messages = answerMessageBoxes();
                // Deleting works on the node the user clicked, so the group is selected the same
                // way. The confirmation box is answered Yes by the message-box timer started just
                // above.
                select(window, group);
                click(window, "deleteGroup_button_Click");
                Assert.Empty(root(window).Nodes);
                // samples is the window's own dictionary, read earlier by reference, so the
                // assertion shows that deleting the group also removed its sample id.
                Assert.Empty(samples);
            }
            finally
            {
                // Closed in finally, so that a failing assertion does not leave the window open
                // for the next test of the collection.
                window.Close();
            }
        }

        [Fact]
        public void SingleFileImportShowsFramesAndWhiteLight()
        {
            // One white-light frame followed by three molecule frames, four frames in all. The
            // import below takes frames 2 to 4 as fluorescence frames and frame 1 as the white
            // light.
            string name = writeSpe("single.SPE", whiteFrame(), moleculeFrame(), moleculeFrame(), moleculeFrame());
            AntigenDAnalysis window = openWindow();
            try
            {
                import(window, new[] { name }, false, 4, 2, 4);

                TreeNode group = root(window).Nodes[0];
                Assert.Equal("New Group", group.Text);
                TreeNode sample = group.Nodes[0];
                Assert.Equal(name, sample.Text);
                Analysis_Control control = Assert.IsType<Analysis_Control>(sample.Tag);
                // three fluorescence frames, then the white-light frame 1 of the same file
                Assert.Equal(new[] { "Frame 1", "Frame 2", "Frame 3", "[white] " + name }, sample.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(2, control.saver.imageCount);
                // fileConnections links the sample's file to the text of its white-light node.
                // Here both come from the same file.
                Assert.Equal("[white] " + name, control.dataSaver.fileConnections[name]);

                // browse: frame 3 in the picture box, then the white-light frame
                select(window, sample.Nodes[2]);
                // Frame nodes and the white-light node show the sample's own control, not a view
                // of their own.
                Assert.Same(control, shown(window));
                PictureBox picture = get<PictureBox>(control, "selectedImageBox");
                Assert.Equal(Size, picture.Image.Width);
                // The node at index 2 ("Frame 3") sets the scrollbar to 2, so the scrollbar counts
                // frames from 0.
                Assert.Equal(2, get<ScrollBar>(control, "image_scrollbar").Value);
                select(window, sample.Nodes[3]);
                Assert.Same(control, shown(window));
                Assert.NotNull(get<PictureBox>(control, "whitelight_picturebox").Image);

                // delete the sample
                select(window, sample);
                // The delete button removes the node that select has just clicked.
                click(window, "deleteImageBtn_Click");
                Assert.Empty(group.Nodes);
            }
            finally
            {
                window.Close();
            }
        }
        /// <summary>Picture box point that shows image pixel (x, y) (inverse of ImageOperations.xy_projection, zoom mode).</summary>
        private static Point boxPoint(PictureBox box, int x, int y)
        {
            // Zoom mode scales the image by the smaller of the two ratios and centres it. For
            // example, a 256 x 200 box and a 128 x 128 image give scale 200 / 128 = 1.5625,
            // offsetX = (256 - 200) / 2 = 28 and offsetY = 0.
            double scale = Math.Min((double)box.ClientSize.Width / box.Image.Width, (double)box.ClientSize.Height / box.Image.Height);
            double offsetX = (box.ClientSize.Width - box.Image.Width * scale) / 2;
            double offsetY = (box.ClientSize.Height - box.Image.Height * scale) / 2;
            // Half a pixel is added so that the point hits the centre of the image pixel rather
            // than its corner. In the example above, pixel (22, 17) maps to (28 + 22.5 * 1.5625,
            // 17.5 * 1.5625), which rounds to (63, 27).
            return new Point((int)Math.Round(offsetX + (x + 0.5) * scale), (int)Math.Round(offsetY + (y + 0.5) * scale));
        }

        [Fact]
        public void DetectionFillsResultTabsAndManualEditsChangeThem()
        {
            // One white-light frame and two molecule frames, so saver.singleMolecules holds one
            // list for each of the two analysed frames.
            string name = writeSpe("cells.SPE", whiteFrame(), moleculeFrame(), moleculeFrame());
            AntigenDAnalysis window = openWindow();
            try
            {
                import(window, new[] { name }, false, 3, 2, 3);
                TreeNode sample = root(window).Nodes[0].Nodes[0];
                select(window, sample);
                Analysis_Control control = Assert.IsType<Analysis_Control>(shown(window));
                ResultDataSaver saver = control.saver;

                // single molecules: three spots in each frame
                click(control, "startDetection_button_Click");
                // Detection ends after the click returns. Three rows in the molecule grid, one per
                // spot of the shown frame, mark its end.
                pump(() => get<DataGridView>(control, "molecules_dataGridView").Rows.Count == 3);
                Assert.True(saver.singleMoleculesDetected);
                Assert.All(saver.singleMolecules, frame => Assert.Equal(3, frame.Count));

                // cells on the white-light frame: the ring
                click(control, "cellDetection_button_Click");
                // Checked right after the click with no pump, so cell detection has to be finished
                // by the time the handler returns.
                Assert.Single(saver.cells);
                Assert.Equal("1", get<TextBox>(control, "detectedCells_textbox").Text);

                // result tabs: per cell, per frame, overall numbers and charts
                DataGridView overall = get<DataGridView>(control, "intensity_Gridview");
                // The overall grid is filled later. Eight rows mark it complete, and row 5 holds
                // the number of cells.
                pump(() => overall.Rows.Count == 8);
                Assert.Equal("1", overall.Rows[5].Cells[0].Value);
                Assert.Single(get<DataGridView>(control, "result_Gridview").Rows.Cast<DataGridViewRow>());
                Assert.Equal(saver.singleMolecules.Count + 1, get<DataGridView>(control, "cell_gridview").Rows.Count);
                Assert.Single(get<System.Windows.Forms.DataVisualization.Charting.Chart>(control, "boxplot_overall").Series);
                Assert.Single(get<System.Windows.Forms.DataVisualization.Charting.Chart>(control, "intensity_chart2").Series);
                Assert.Single(get<System.Windows.Forms.DataVisualization.Charting.Chart>(control, "bubble_chart").Series);

                // the group view lists the analysed sample
                select(window, root(window).Nodes[0]);
                GroupView groupView = Assert.IsType<GroupView>(shown(window));
                DataGridView groupRows = get<DataGridView>(groupView, "samples_dataGridView");
                Assert.Equal(name, groupRows.Rows[0].Cells[0].Value);
                Assert.Equal(1, groupRows.Rows[0].Cells[1].Value);
                // Back to the sample, so that its control is shown again for the edits below.
                select(window, sample);

                // delete a molecule in the cell (row 55, column 60) with the Delete key
                DataGridView molecules = get<DataGridView>(control, "molecules_dataGridView");
                // Only the row whose second cell reads 55 is selected, so the Delete key removes
                // exactly one molecule from the first frame, leaving 2 of 3.
                molecules.ClearSelection();
                molecules.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "55").Selected = true;
                call(control, "molecules_dataGridView_KeyDown", molecules, new KeyEventArgs(Keys.Delete));
                Assert.Equal(2, saver.singleMolecules[0].Count);

                // erase the molecule outside the cell (row 15, column 20) with the eraser
                PictureBox binary = get<PictureBox>(control, "binaryPicturebox");
                // With the eraser checked, the mouse move stores the pointer position and the
                // click removes a molecule there. Pixel (22, 17) lies near the outside spot at
                // column 20, row 15.
                get<CheckBox>(control, "removeCheckbox").Checked = true;
                Point p = boxPoint(binary, 22, 17);
                call(control, "binaryPicturebox_MouseMove", binary, new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
                // Counted just before the click, so the assertion checks that exactly one molecule
                // was removed.
                int before = saver.singleMolecules[0].Count;
                click(control, "binaryPicturebox_Click");
                Assert.Equal(before - 1, saver.singleMolecules[0].Count);
                // Unchecked again, so that clicks later in the test do not erase anything.
                get<CheckBox>(control, "removeCheckbox").Checked = false;

                // delete the detected cell, then draw one by hand around the ring
                ListBox cellList = get<ListBox>(control, "cell_listbox");
                // Deleting the only detected cell leaves saver.cells empty before the hand-drawn
                // cell is added.
                cellList.SelectedIndex = 0;
                click(control, "delete_Click");
                Assert.Empty(saver.cells);

                PictureBox white = get<PictureBox>(control, "whitelight_picturebox");
                get<CheckBox>(control, "addcell_checkbox").Checked = true;
                // Four corners of a diamond around the ring, with the last point given twice. The
                // drawn cell must end with four points, so the repeated click must not add a
                // point.
                Point[] ring = { new Point(86, 60), new Point(66, 80), new Point(46, 60), new Point(66, 40), new Point(66, 40) };
                foreach (Point q in ring)
                {
                    Point b = boxPoint(white, q.X, q.Y);
                    // Each point is a mouse-down followed by a click at the same box position, in
                    // the order a real click delivers them.
                    call(control, "whitelight_picturebox_MouseDown", white, new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
                    click(control, "whitelight_picturebox_Click");
                }
                // The double click ends the drawing and adds the cell, which becomes the only one
                // again.
                click(control, "whitelight_picturebox_DoubleClick");
                Cell cell = Assert.Single(saver.cells);
                Assert.Equal(4, cell.points.Count);
                Assert.Equal("1", get<TextBox>(control, "detectedCells_textbox").Text);
            }
            finally
            {
                window.Close();
            }
        }
        /// <summary>Analysis of the checked samples with the Start button; returns when the window reports the end.</summary>
        private void runAnalysis(AntigenDAnalysis window)
        {
            // Cleared first, so that an earlier run's "Analysis finished!" does not end the wait
            // at once.
            Label label = get<Label>(window, "import_label");
            label.Text = "";
            click(window, "start_button_Click");
            pump(() => label.Text == "Analysis finished!");
        }

        [Fact]
        public void PairImportRunsTheAnalysisOnCheckedSamplesOnly()
        {
            // Seven molecule frames per sample file. In this pair import the white light comes
            // from a separate one-frame _white file.
            double[][][] frames = Enumerable.Range(0, 7).Select(i => moleculeFrame()).ToArray();
            // Each sample file is followed by its white-light file in the list given to the
            // importer.
            string[] names = { writeSpe("a.SPE", frames), writeSpe("a_white.SPE", whiteFrame()), writeSpe("b.SPE", frames), writeSpe("b_white.SPE", whiteFrame()) };
            // feedback.csv lives beside the test binaries, not in dir, so whether it existed and
            // how long it was are recorded here so that finally can restore it.
            string feedbackFile = AppDomain.CurrentDomain.BaseDirectory + "feedback.csv";
            bool hadFeedback = File.Exists(feedbackFile);
            long feedbackLength = hadFeedback ? new FileInfo(feedbackFile).Length : 0;
            AntigenDAnalysis window = openWindow();
            try
            {
                // Started before the import, so every message box during the test is answered and
                // its caption recorded.
                List<string> messages = answerMessageBoxes();
                import(window, names, true, 7, 2, 7);

                TreeNode group = root(window).Nodes[0];
                // The pair import makes one node per sample, and the _white files become
                // white-light nodes instead of samples.
                Assert.Equal(new[] { "a.SPE", "b.SPE" }, group.Nodes.Cast<TreeNode>().Select(n => n.Text));
                TreeNode a = group.Nodes[0], b = group.Nodes[1];
                // Six fluorescence frames (2 to 7) plus the white-light node at index 6.
                Assert.Equal(7, a.Nodes.Count);
                Assert.Equal("[white] a_white.SPE", a.Nodes[6].Text);
                Analysis_Control controlA = (Analysis_Control)a.Tag, controlB = (Analysis_Control)b.Tag;

                // parallel run on the checked sample a
                a.Checked = true;
                // Only checked samples are analysed, so b stays unchecked and must stay
                // undetected.
                runAnalysis(window);
                Assert.True(controlA.saver.singleMoleculesDetected && controlA.saver.cellsDetected);
                Assert.Single(controlA.saver.cells);
                Assert.False(controlB.saver.singleMoleculesDetected);
                // The tree's icon change and the unchecking of a can come after the finished
                // label, so the test pumps until image index 4 before checking them.
                pump(() => a.ImageIndex == 4);
                Assert.False(a.Checked);
                Assert.Contains(messages, m => m == "Image analysis finished!");
                // the molecules of each frame are written beside
                string[] rows = File.ReadAllLines(dir + "a.SPE_molecules.csv");
                // One line per molecule over all frames, with no header line.
                Assert.Equal(controlA.saver.singleMolecules.Sum(f => f.Count), rows.Length);
                Assert.Contains(rows, r => r.StartsWith("1,1,15,20,"));

                // one by one with feedback on sample b: the rating goes to feedback.csv
                b.Checked = true;
                get<CheckBox>(window, "feedback_checkbox").Checked = true;
                // With feedback on, the run shows a rating dialog. Its single number box is set to
                // 4 and the dialog confirmed.
                onDialog(f => f is UserFeedback, f =>
                {
                    allControls(f).OfType<NumericUpDown>().Single().Value = 4;
                    f.DialogResult = DialogResult.OK;
                });
                runAnalysis(window);
                Assert.Single(controlB.saver.cells);
                // The last line of feedback.csv must end with the rating 4 and the image size 128
                // x 128.
                Assert.EndsWith(";4;128;128", File.ReadAllLines(feedbackFile).Last());

                // per-sample settings: the histogram interval goes to every sample
                select(window, a);
                // The settings editor changes Alpha and HistInterval of the selected sample a.
                // Alpha stays with a, so b keeps its Alpha of 2, but HistInterval reaches b as
                // well.
                onDialog(f => f is Settings_Editor, f =>
                {
                    ((Settings_Editor)f).newObject.HistInterval = 50;
                    ((Settings_Editor)f).newObject.Alpha = 3;
                    f.DialogResult = DialogResult.OK;
                });
                click(window, "settings_button_Click");
                Assert.Equal(3, controlA.saver.experimentSettings.Alpha);
                Assert.Equal(2, controlB.saver.experimentSettings.Alpha);
                Assert.Equal(50, controlB.saver.experimentSettings.HistInterval);

                // molecules of the shown frame to a chosen CSV file
                select(window, a);
                // Started before the export click, which opens a save dialog that is answered with
                // molecules.csv.
                onFileDialog(dir + "molecules.csv");
                click(controlA, "exportResults_button_Click");
                // The export of sample a must match, line for line, the molecules file the run has
                // written.
                Assert.Equal(rows, File.ReadAllLines(dir + "molecules.csv"));

                // save the project: <name>.gz
                onFileDialog(dir + "project");
                click(window, "saveProjectToolStripMenuItem_Click");
                // Saving ends after the click returns. The test waits for the second "Information"
                // box and for project.gz to exist.
                pump(() => messages.Count(m => m == "Information") == 2 && File.Exists(dir + "project.gz"));
                // The project is gzip-compressed XML, and it must name a's white-light file and
                // sample b.
                using (var gz = new System.IO.Compression.GZipStream(File.OpenRead(dir + "project.gz"), System.IO.Compression.CompressionMode.Decompress))
                using (var reader = new StreamReader(gz))
                {
                    string xml = reader.ReadToEnd();
                    Assert.Contains("a_white.SPE", xml);
                    Assert.Contains("b.SPE", xml);
                }
            }
            finally
            {
                window.Close();
                // Deletes feedback.csv if this test created it. Otherwise it truncates the file
                // back to its old length, dropping only the lines this test appended.
                if (!hadFeedback)
                    File.Delete(feedbackFile);
                else
                    using (FileStream f = File.OpenWrite(feedbackFile))
                        f.SetLength(feedbackLength);
            }
        }
        [Fact]
        public void EachGroupViewListsOnlyItsOwnSamples()
        {
            AntigenDAnalysis window = openWindow();
            try
            {
                // Every message box during this test is answered; the captions are not needed
                // here.
                answerMessageBoxes();
                // Two groups added in this order, so Nodes[0] is Negative and Nodes[1] is
                // Positive, both with sample id 1.
                string[][] samples = { new[] { "ctrlA.SPE", "ctrlB.SPE" }, new[] { "posP1.SPE", "posP2.SPE" } };
                foreach (string name in new[] { "Negative", "Positive" })
                {
                    onDialog(f => f is GroupInput, f =>
                    {
                        allControls(f).OfType<TextBox>().First().Text = name;
                        allControls(f).OfType<TextBox>().Last().Text = "1";
                        click(f, "ok_button_Click");
                    });
                    click(window, "addGroup_button_Click");
                }
                for (int g = 0; g < 2; g++)
                {
                    import(window, samples[g].Select(n => writeSpe(n, whiteFrame(), moleculeFrame(), moleculeFrame())).ToArray(), false, 3, 2, 3, g);
                    // The last argument of import selects the group by index in the importer's
                    // combo box, so each pair of files lands in its own group and is checked for
                    // the run.
                    foreach (TreeNode sample in root(window).Nodes[g].Nodes)
                        sample.Checked = true;
                }
                // the user's last click was on a sample of the negative group
                select(window, root(window).Nodes[0].Nodes[0]);
                // The last clicked node belongs to the negative group, yet after the run each
                // group view must still list only its own samples.
                runAnalysis(window);

                // Reads a group's view from its node's Tag and returns its sample names sorted, so
                // that the comparison does not depend on row order.
                Func<int, string[]> listed = g => get<DataGridView>(root(window).Nodes[g].Tag, "samples_dataGridView").Rows
                    .Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).OrderBy(n => n).ToArray();
                // Views fill in after the run, so the test waits until four samples are listed in
                // the two views together.
                pump(() => listed(0).Length + listed(1).Length == 4);
                Assert.Equal(samples[0], listed(0));
                Assert.Equal(samples[1], listed(1));
            }
            finally
            {
                window.Close();
            }
        }

        [Fact]
        public void GroupAndOverallViewsAndTheExportDialog()
        {
            // The white-light frame plus eight molecule frames, nine frames in the file.
            string name = writeSpe("sample.SPE", new[] { whiteFrame() }.Concat(Enumerable.Range(0, 8).Select(i => moleculeFrame())).ToArray());
            string exportDir = dir + "export";
            Directory.CreateDirectory(exportDir);
            AntigenDAnalysis window = openWindow();
            try
            {
                List<string> messages = answerMessageBoxes();
                import(window, new[] { name }, false, 9, 2, 9);
                TreeNode group = root(window).Nodes[0];
                select(window, group.Nodes[0]);
                group.Nodes[0].Checked = true;
                runAnalysis(window);
                ResultDataSaver saver = ((Analysis_Control)group.Nodes[0].Tag).saver;

                // group view: the sample and its box
                select(window, group);
                GroupView groupView = Assert.IsType<GroupView>(shown(window));
                Assert.Single(get<DataGridView>(groupView, "samples_dataGridView").Rows.Cast<DataGridViewRow>());
                Assert.Single(get<System.Windows.Forms.DataVisualization.Charting.Chart>(groupView, "boxplot_chart").Series);

                // overall view: frame and image tables, box plot, distribution and scatter plot
                select(window, root(window));
                GroupedResultView overall = Assert.IsType<GroupedResultView>(shown(window));
                // The overall view has one frame row per analysed frame.
                Assert.Equal(saver.singleMolecules.Count, get<DataGridView>(overall, "frame_dataGridView").Rows.Count);
                DataGridViewRow image = Assert.Single(get<DataGridView>(overall, "image_dataGridView").Rows.Cast<DataGridViewRow>());
                Assert.Equal("New Group", image.Cells[0].Value);
                Assert.Equal(name, image.Cells[1].Value);
                Assert.Single(get<System.Windows.Forms.DataVisualization.Charting.Chart>(overall, "boxplot_chart").Series);
                Assert.NotEmpty(get<System.Windows.Forms.DataVisualization.Charting.Chart>(overall, "distribution_chart").Series);
                Assert.NotEmpty(get<System.Windows.Forms.DataVisualization.Charting.Chart>(overall, "scatter_chart").Series);

                // export dialog: everything selected, into a chosen folder
                onDialog(f => f is ExportSelectionDialog, f =>
                {
                    // Inside the export dialog's modal loop, the folder browser is armed before
                    // the export button opens it. That nested dialog is answered by its own timer.
                    get<CheckBox>(f, "selectAll_checkbox").Checked = true;
                    onCommonDialog<FolderBrowserDialog>(d => d.SelectedPath = exportDir);
                    click(f, "exportResults_button_Click");
                });
                click(overall, "export_button_Click");
                // The export ends after the click returns, and a message box captioned "Export"
                // marks its end.
                pump(() => messages.Contains("Export"));

                // Export file names embed today's date formatted as yyyy-MM-dd.
                string date = DateTime.Today.ToString("yyyy-MM-dd");
                string[] frameSummary = File.ReadAllLines(Path.Combine(exportDir, "New Group_" + date + "_frameSummary.csv"));
                // A header line plus one line per analysed frame.
                Assert.Equal(saver.singleMolecules.Count + 1, frameSummary.Length);
                Assert.StartsWith("Group;Filename;", frameSummary[0]);
                Assert.StartsWith("New Group;" + name + ";", frameSummary[1]);
                Assert.True(File.Exists(Path.Combine(exportDir, "New Group_" + date + "_imageSummary.csv")));
                string[] charts = Directory.GetFiles(exportDir, date + "_*.jpg");
                Assert.Equal(9, charts.Length);
                // Every chart file is checked to begin with the PNG signature bytes 0x89 'P' 'N'
                // 'G', although its name ends in .jpg.
                Assert.All(charts, c => Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(c).Take(4)));
            }
            finally
            {
                window.Close();
            }
        }
    }
}
