/*
 * Drives the starter's main window through its private DataSaver: user setup on first start, login
 * with and without the admin password, user editing and rights, and saving and reopening projects.
 * Each test queues dialog answers with `when`, then calls the DataSaver method that opens the
 * modal dialogs. A Windows Forms timer polls for a visible form whose title matches the head of
 * the queue and posts that answer to it. The constructor stores the user list from the shared
 * settings, and Dispose puts it back. The xUnit collection keeps these tests from running in
 * parallel with others that touch the same settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisModul;
using NanoDetectStarter;
using Xunit;

namespace NanoDetect.Tests
{
    /// <summary>
    /// The NanoDetect starter (010): users, login and the project file, driven through its DataSaver and its dialogs.
    /// </summary>
    [Collection("Starter settings")]
    public class StarterTests : IDisposable
    {
        /// <summary>
        /// Taken when the test object is built, so Dispose can undo whatever user list a test
        /// writes.
        /// </summary>
        private readonly string savedUsers = Settings1.Default.UserSettings;
        /// <summary>
        /// A FIFO queue of (dialog title, answer) pairs. A step whose title never shows up blocks
        /// every step queued after it.
        /// </summary>
        private readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
        private readonly Timer timer = new Timer();
        private readonly MainForm main = new MainForm();
        private readonly DataSaver dataSaver;

        public StarterTests()
        {
            // MainForm does not expose its DataSaver, so reflection reads the private field by
            // name. If the field is renamed, GetField returns null and every test fails here.
            dataSaver = (DataSaver)typeof(MainForm).GetField("dataSaver", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            main.Show();
            // answers the dialogs in the order they open (they are modal: the timer runs inside their message loops)
            timer.Interval = 20;
            timer.Tick += (o, e) =>
            {
                if (steps.Count == 0)
                {
                    return;
                }
                // OpenForms lists forms in the order they opened, so LastOrDefault picks the
                // newest visible form with the awaited title. When none is open yet, the step
                // stays queued and is tried again on the next tick.
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == steps.Peek().Key);
                if (open != null)
                {
                    // run after the tick: a click may open the next modal dialog
                    Action<Form> action = steps.Dequeue().Value;
                    // The step is dequeued before its action runs, so a later tick cannot answer
                    // the same dialog twice.
                    open.BeginInvoke(action, open);
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // The timer is stopped first, so no queued step fires into a form that is closing.
            timer.Stop();
            main.Close();
            Settings1.Default.UserSettings = savedUsers;
        }

        #region dialog helpers

        /// <summary>
        /// Only queues the answer. It runs once a dialog with exactly this title becomes visible,
        /// so the steps of a test must be queued in the order their dialogs appear.
        /// </summary>
        private void when(string title, Action<Form> action)
        {
            steps.Enqueue(new KeyValuePair<string, Action<Form>>(title, action));
        }

        /// <summary>
        /// Yields controls depth-first: each control, then all of its descendants, in Controls
        /// order. Helpers that take the "first" or the "i-th" control depend on this order.
        /// </summary>
        private static IEnumerable<Control> all(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in all(c))
                {
                    yield return child;
                }
            }
        }

        private static void click(Form form, string text)
        {
            // Mnemonic markers are dropped, so a button captioned "&Add" matches "Add". First
            // throws when no button matches, and the exception is raised inside the posted action.
            all(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>
        /// Fills text boxes in the order `all` finds them. Boxes beyond the given texts keep their
        /// content; more texts than boxes throws IndexOutOfRangeException.
        /// </summary>
        private static void type(Form form, params string[] texts)
        {
            TextBox[] boxes = all(form).OfType<TextBox>().ToArray();
            for (int i = 0; i < texts.Length; i++)
            {
                boxes[i].Text = texts[i];
            }
        }

        private static void check(Form form, string user)
        {
            CheckedListBox list = all(form).OfType<CheckedListBox>().First();
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Checks exactly the one item whose trimmed text equals the name and unchecks all
                // others. If no item matches, nothing stays checked.
                list.SetItemChecked(i, list.Items[i].ToString().Trim() == user);
            }
        }

        // a left click as the window system sends it: WM_LBUTTONDOWN, WM_LBUTTONUP at the middle of the bounds
        private static void mouseClick(Control control, Rectangle bounds)
        {
            // Packs the centre of the bounds as y in the high word and x in the low word. For
            // example, bounds at (10, 20) of size 30×40 give x = 25, y = 40, so the value is (40
            // << 16) | 25.
            IntPtr point = (IntPtr)((bounds.Y + bounds.Height / 2) << 16 | (bounds.X + bounds.Width / 2));
            foreach (int msg in new[] { 0x201, 0x202 })
            {
                // The protected WndProc is invoked so the control handles the messages exactly as
                // a real click. wParam is 1 (left button held) for the down message and 0 for the
                // up message.
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)(0x202 - msg), point) });
            }
        }

        private void login(string user)
        {
            when("User Selection", f =>
            {
                // Picks the combo entry whose trimmed text equals the given name. First throws
                // when the user is not listed.
                all(f).OfType<ComboBox>().First().SelectedItem = all(f).OfType<ComboBox>().First().Items.Cast<string>().First(u => u.Trim() == user);
                click(f, "Login");
            });
        }

        private string[] users()
        {
            // Entries are separated by '\n'. Empty entries are dropped and each entry is trimmed,
            // which also removes a trailing '\r'.
            return Settings1.Default.UserSettings.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim()).ToArray();
        }

        #endregion

        [Fact]
        public void firstStartAddsTheAdminThenANewUserLogsIn()
        {
            // An empty user list is the first-start case. The assertion below shows that an Admin
            // entry is created ahead of the added user.
            Settings1.Default.UserSettings = "";
            when("User Options", f => click(f, "Add"));
            when("Add User", f =>
            {
                type(f, "Jane", "Doe", "jane@example.org");
                click(f, "Add");
            });
            when("User Options", f => click(f, "Close"));
            // This call blocks in the modal User Options dialog until the queued steps above close
            // it, so those steps must be queued before it.
            dataSaver.userOptions();
            Assert.Equal(new[] { "Admin; ; ;true", "Jane; Doe; jane@example.org;false" }, users());

            login("Jane Doe");
            // registerUser shows the User Selection dialog queued by login. Once that user logs
            // in, the main window's title carries the user's name.
            Assert.True(dataSaver.registerUser());
            Assert.Equal("NanoDetect (Jane Doe)", main.Text);
        }

        [Fact]
        public void projectWithEveryModuleWindowSavesAndOpensAgain()
        {
            Settings1.Default.UserSettings = "Jane; Doe; jane@example.org;false";
            login("Jane Doe");
            // Every module window type, in the order they are added. The assertions compare
            // MdiChildren against this order both before the save and after the load.
            Type[] types = { typeof(ClusterAnalysisModul.ClusterAnalysis), typeof(HeartTissueAnalysisModul.HeartTissueAnalysis),
                typeof(SingleMoleculeAnalysisModul.SingleMoleculeAnalysis), typeof(CorneaAnalysisModul.CorneaAnalysis),
                typeof(StemCellDifferentiationAnalysisModul.StemCellDifferentiationAnalysis), typeof(AntigenDResultMerger.ResultMerger),
                typeof(SingleMoleculAnalysisSimpleModul.AntigenDAnalysis) };
            foreach (Type type in types)
            {
                dataSaver.addAnalysis(type);
            }
            Assert.Equal(types, main.MdiChildren.Select(c => c.GetType()));
            // Indexes 0 and 1 match the first two types above. Their images get distinct sizes so
            // each one can be told apart after reopening.
            AnalysisForm[] windows = main.MdiChildren.Cast<AnalysisForm>().ToArray();
            ((ClusterAnalysisModul.DataSaver)windows[0].getDataSaver()).imageSaver.addImage("cluster.bmp", new Bitmap(8, 6));
            ((HeartTissueAnalysisModul.DataSaver)windows[1].getDataSaver()).imageSaver.addImage("heart.bmp", new Bitmap(5, 7));

            string path = Path.Combine(Path.GetTempPath(), "starter_test_project");
            dataSaver.save(path + ".nd");
            // Closing every window before loading ensures the windows asserted afterwards come
            // only from the file.
            foreach (Form window in windows)
            {
                window.Close();
            }
            Assert.Empty(main.MdiChildren);

            dataSaver.load(path + ".nd");
            File.Delete(path + ".nd");
            Assert.Equal(types, main.MdiChildren.Select(c => c.GetType()));
            AnalysisForm[] reopened = main.MdiChildren.Cast<AnalysisForm>().ToArray();
            Assert.Equal(new Size(8, 6), ((ClusterAnalysisModul.DataSaver)reopened[0].getDataSaver()).imageSaver.getImageByName("cluster.bmp").Size);
            Assert.Equal(new Size(5, 7), ((HeartTissueAnalysisModul.DataSaver)reopened[1].getDataSaver()).imageSaver.getImageByName("heart.bmp").Size);
            Assert.Equal("Cluster Analysis", reopened[0].Text);
            // Index 6 is the last type in the list, so this also checks that the load keeps the
            // window order through to the end.
            Assert.Equal("Antigen D Analysis", reopened[6].Text);
        }

        [Fact]
        public void openingAnUncompressedProjectKeepsTheFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "starter_plain_project");
            dataSaver.save(path + ".nd");
            // Replaces the saved file with its gunzipped bytes, so the load below gets a project
            // that is not compressed.
            using (var unzip = new System.IO.Compression.GZipStream(File.OpenRead(path + ".nd"), System.IO.Compression.CompressionMode.Decompress))
            using (var xml = new MemoryStream())
            {
                unzip.CopyTo(xml);
                // Closes the read handle on the file now. The using blocks would release it only
                // after WriteAllBytes tries to overwrite the same path.
                unzip.Close();
                File.WriteAllBytes(path + ".nd", xml.ToArray());
            }

            dataSaver.load(path + ".nd");

            Assert.True(File.Exists(path + ".nd"));
            File.Delete(path + ".nd");
            // Also removes any file at the path without the extension. File.Delete does nothing
            // when no such file exists.
            File.Delete(path);
        }

        [Fact]
        public void adminLogsInWithThePasswordFileAndEditsDeletesAndGrantsRights()
        {
            Settings1.Default.UserSettings = "Admin; ; ;true\nJane; Doe; jane@example.org;false\nJohn; Roe; john@example.org;false";
            // The password file is written beside the starter's assembly. The finally block
            // deletes it, so later tests never find it.
            string passwordFile = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "text.txt");
            File.WriteAllText(passwordFile, "{mkzm|"); // "secret", every character +8
            try
            {
                // Admin login asks for the password. The first, wrong entry is answered by the
                // "Incorrect password" box, and the prompt then appears a second time.
                login("Admin");
                when("Enter Password", f =>
                {
                    type(f, "wrong");
                    click(f, "OK");
                });
                when("Incorrect password", f => click(f, "OK"));
                when("Enter Password", f =>
                {
                    type(f, "secret");
                    click(f, "OK");
                });
                Assert.True(dataSaver.registerUser());
            }
            finally
            {
                File.Delete(passwordFile);
            }
            Assert.Equal("NanoDetect (Admin)", main.Text);

            // PictureBox has no PerformClick, so its protected OnClick is invoked. The assertions
            // show that index 0 grants admin rights and index 1 withdraws them.
            Action<Form, int> adminButton = (f, index) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(all(f).OfType<PictureBox>().ElementAt(index), new object[] { EventArgs.Empty });
            // Each pass through User Options performs one action: rename the second user, grant
            // rights to the third user, try to delete Admin (refused), then delete the renamed
            // user after confirmation.
            when("User Options", f =>
            {
                check(f, "Jane Doe");
                click(f, "Edit");
            });
            when("Edit User", f =>
            {
                type(f, "Janet");
                click(f, "OK");
            });
            when("User Options", f =>
            {
                check(f, "John Roe");
                adminButton(f, 0);
            });
            // Granting rights opens two boxes with the same title, a question and then a notice,
            // so two steps with that title are queued one after the other.
            when("Select user", f => click(f, "Yes"));
            when("Select user", f => click(f, "OK"));
            when("User Options", f =>
            {
                check(f, "Admin");
                click(f, "Delete");
            });
            when("Can't delete admin", f => click(f, "OK"));
            when("User Options", f =>
            {
                check(f, "Janet Doe");
                click(f, "Delete");
            });
            when("Confirm delete", f => click(f, "Yes"));
            when("User Options", f => click(f, "Close"));
            dataSaver.userOptions();
            // Entries the dialog rewrites come back with a space before the flag and a capitalized
            // boolean. The expected strings match that format exactly, not the format used in the
            // seed.
            Assert.Equal(new[] { "Admin; ; ; true", "John; Roe; john@example.org; True" }, users());

            when("User Options", f =>
            {
                check(f, "John Roe");
                adminButton(f, 1);
            });
            when("Select user", f => click(f, "Yes"));
            when("Select user", f => click(f, "OK"));
            when("User Options", f => click(f, "Close"));
            dataSaver.userOptions();
            Assert.Equal(new[] { "Admin; ; ; true", "John; Roe; john@example.org; False" }, users());
        }

        [Fact]
        public void grantedAdminGivesThePasswordSeesTheAdminButtonsAndPicksAUserWithTheMouse()
        {
            // The third user already holds admin rights, so logging in as that user also asks for
            // the password.
            Settings1.Default.UserSettings = "Admin; ; ;true\nJane; Doe; jane@example.org;false\nJohn; Roe; john@example.org;true";
            string passwordFile = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "text.txt");
            File.WriteAllText(passwordFile, "{mkzm|");
            try
            {
                login("John Roe");
                when("Enter Password", f =>
                {
                    type(f, "secret");
                    click(f, "OK");
                });
                Assert.True(dataSaver.registerUser());
                // An empty queue proves that the password prompt appeared and was answered.
                Assert.Empty(steps); // the password was asked
            }
            finally
            {
                File.Delete(passwordFile);
            }

            Bitmap[] adminButtons = null;
            when("User Options", f =>
            {
                // The images are captured while the dialog is open, because the dialog is gone
                // once it closes.
                adminButtons = all(f).OfType<PictureBox>().Select(p => (Bitmap)p.Image).ToArray();
                CheckedListBox list = all(f).OfType<CheckedListBox>().First();
                // Item 1 is clicked through real mouse messages, so checking it goes through the
                // list's own click handling.
                mouseClick(list, list.GetItemRectangle(1));
                click(f, list.CheckedItems.Count == 1 ? "Edit" : "Close"); // Close, not hang on "Please select user"
            });
            when("Edit User", f =>
            {
                type(f, "Janet");
                click(f, "OK");
            });
            when("User Options", f => click(f, "Close"));
            dataSaver.userOptions();
            // Index 1 is the second user, renamed through the dialog, and the entry is written in
            // the rewritten format.
            Assert.Equal("Janet; Doe; jane@example.org; False", users()[1]);
            Assert.Equal(2, adminButtons.Length);
            // A fully opaque centre pixel shows that each admin button shows an image for a
            // granted admin.
            Assert.All(adminButtons, b => Assert.Equal(255, b.GetPixel(b.Width / 2, b.Height / 2).A));
        }

        [Fact]
        public void heartTissueShowsTheClickedImage()
        {
            var images = new HeartTissueAnalysisModul.HeartTissueUserControls.ImageDataSaver();
            images.addImage("a.bmp", new Bitmap(3, 4));
            images.addImage("b.bmp", new Bitmap(5, 6));
            // The window is built on a DataSaver that already holds two images, so its tree starts
            // with two nodes.
            var window = new HeartTissueAnalysisModul.HeartTissueAnalysis(new HeartTissueAnalysisModul.DataSaver { imageSaver = images });
            window.MdiParent = main;
            window.Show();
            TreeView tree = all(window).OfType<TreeView>().First();
            // A real click on the second node must switch the picture box to that node's image,
            // which is the 5×6 bitmap.
            mouseClick(tree, tree.Nodes[1].Bounds);
            Assert.Equal(new Size(5, 6), all(window).OfType<PictureBox>().First().Image.Size);
        }
    }
}
