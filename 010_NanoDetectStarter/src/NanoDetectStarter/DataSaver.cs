/*
 * Keeps the set of open analysis windows of an MDI main form, writes them to and reads them from
 * gzip-compressed DataContract XML files, and manages a list of users kept in one application
 * setting string. Opening an analysis first goes through registerUser, which stores the chosen
 * display name in the user field. Later loads, logins and edits of the logged-in user's own record
 * push that name into the child forms' own savers through setUser. User records are lines of
 * semicolon-separated first name, last name, email and admin flag, split on CR or LF. Each add,
 * edit, delete or admin change rewrites the whole setting, saves it and hands it to any open
 * CorneaAnalysis windows. Saving collects each child's saver into data before serializing, and
 * loading rebuilds one window per saved entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Xml;
using AnalysisModul;
using System.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NanoDetectStarter;
using CorneaAnalysisModul;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using StemCellDifferentiationAnalysisModul;
using System.Drawing;

namespace NanoDetectStarter
{
    /// <summary>
    /// The contract name makes the XML root element "File"; only data is marked as a member, so the
    /// form reference, separator and logged-in user are never written to disk.
    /// </summary>
    [DataContract(Name = "File")]
    class DataSaver
    {
        #region Attributes
        /// <summary>
        /// Main MDI form whose children are the analysis windows that are saved, loaded and given
        /// the user name; its title also shows the logged-in user after a login.
        /// </summary>
        private Form myForm;
        /// <summary>
        /// Filled from the child windows in save and from the deserialized copy in load; every
        /// concrete element type must appear in the knownTypes arrays of both methods for the
        /// serializer to write and read it.
        /// </summary>
        [DataMember]
        public List<AnalysisData> data { get; set; }
        /// <summary>
        /// Splitting on both CR and LF with RemoveEmptyEntries turns "\r\n" line ends and blank
        /// lines into no entries, so each remaining entry is one user record.
        /// </summary>
        private char[] separator = new char[] { '\r', '\n' };
        /// <summary>
        /// Display name of the logged-in user, first and last name joined by a space and trimmed;
        /// it stays null until registerUser succeeds, and addAnalysis uses that null as its login
        /// check.
        /// </summary>
        private string user;
        #endregion Attributes

        #region Constructor

        /// <summary>
        /// Keeps only the main form; no user is set yet, so the first addAnalysis call asks for a
        /// login.
        /// </summary>
        public DataSaver(Form myForm)
        {
            this.myForm = myForm;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Opens a new child window of the given AnalysisForm type, asking for a login first if
        /// nobody is logged in; it returns without opening anything when that login is cancelled or
        /// refused.
        /// </summary>
        public void addAnalysis(Type type)
        {

            if (user == null && !registerUser())
                return;
                

            // The type must derive from AnalysisForm and have a parameterless constructor, since
            // CreateInstance is called without arguments and the result is cast.
            AnalysisForm newForm = (AnalysisForm)Activator.CreateInstance(type);
            newForm.MdiParent = myForm;
            newForm.Show();

            String analysisName = type.Name;

            StringBuilder newText = new StringBuilder();
            // Puts a space before each capital letter and then trims the leading one:
            // "CorneaAnalysis" becomes " Cornea Analysis" and then "Cornea Analysis".
            foreach (char c in analysisName)
            {
                if (Char.IsUpper(c))
                {
                    newText.Append(' ');
                }
                newText.Append(c);
            }
            analysisName = newText.ToString().Trim();
            // The new window is already shown as a child, so it counts itself: the first
            // CorneaAnalysis gives 1 and gets no suffix, the second gives 2.
            var num = myForm.MdiChildren.Count(t => t.GetType() == type);
            // Example: with two CorneaAnalysis windows open the name becomes "Cornea Analysis(2)",
            // with no space before the parenthesis.
            if (num > 1)
                analysisName += "(" + num + ")";

            // Only CorneaAnalysis windows receive the built name, the current user and the raw
            // user settings string; other types keep whatever their constructor set.
            if (type == typeof(CorneaAnalysis))
            {
                newForm.setName(analysisName);
                newForm.getDataSaver().setUser(this.user);
                ((CorneaAnalysis)newForm).setUsers(Settings1.Default.UserSettings);
            }
                
        }

        /// <summary>
        /// Writes the savers of the child windows to the path with ".nd" removed as plain XML,
        /// gzip-compresses that file to the same path plus ".nd", then deletes the uncompressed
        /// file. Example: "run.nd" is written as "run", compressed to "run.nd", and "run" is
        /// removed. An empty name does nothing beyond collecting data.
        /// </summary>
        public void save(string name)
        {
            // Each MDI child is cast to AnalysisForm, so a child window of any other kind makes
            // this throw before anything is written.
            this.data = myForm.MdiChildren.Cast<AnalysisForm>().Select(c => c.getDataSaver()).ToList();

            if (name != "")
            {
                // Replace removes ".nd" wherever it appears in the path, not only at its end.
                name = name.Replace(".nd", "");
                FileStream fs = new FileStream(name, FileMode.Create);
                // These seven saver types let the serializer record the concrete type of each list
                // entry; load uses the same list, so a new analysis type has to be added in both
                // places and in loadConcreteAnalysis.
                var knownTypes = new Type[] { typeof(CorneaAnalysisModul.DataSaver), typeof(StemCellDifferentiationAnalysisModul.DataSaver), typeof(ClusterAnalysisModul.DataSaver), typeof(HeartTissueAnalysisModul.DataSaver), typeof(SingleMoleculeAnalysisModul.DataSaver), typeof(SingleMoleculeAnalysisSimpleModul.DataSaver), typeof(AntigenDResultMerger.DataSaver) };
                var ser = new DataContractSerializer(typeof(DataSaver), knownTypes);
                ser.WriteObject(fs, this);
                // Closing the stream releases the write handle before the same file is opened
                // again for reading.
                fs.Close();
                using (FileStream originalFileStream = File.OpenRead(name))
                {
                    // Compression is skipped when the written file carries the Hidden attribute;
                    // the plain file is still deleted below in that case.
                    if (!((File.GetAttributes(name) & FileAttributes.Hidden)
    == FileAttributes.Hidden) & name != ".nd")
                    {
                        // File.Create overwrites an existing ".nd" file of the same name.
                        using (FileStream compressedFileStream = File.Create(name + ".nd"))
                        {
                            using (var compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress))
                            {
                                // Disposing the GZipStream writes the gzip trailer; the nested
                                // using blocks close it before the output file they wrap.
                                originalFileStream.CopyTo(compressionStream);
                            }
                        }
                    }
                }
                // Runs after the using block has released the read handle, which deleting the
                // intermediate XML file needs.
                File.Delete(name);
            }
        }

        /// <summary>
        /// Restores a session: decompresses the file to a path without ".nd" when it holds gzip
        /// data, deserializes the saver list, opens one child window per entry, arranges them in a
        /// cascade and gives each saver the current user. An empty name does nothing.
        /// </summary>
        public void load(string name)
        {
            if (name != "")
            {
                bool decompressed = false;
                // Any failure here, such as data that is not gzip, is swallowed; name then stays
                // unchanged and the original file is read directly as XML below.
                try
                {
                    using (FileStream originalFileStream = File.OpenRead(name))
                    {
                        string currentFileName = name.Replace(".nd", "");
                        using (FileStream decompressedFileStream = File.Create(currentFileName))
                        {
                            using (var decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                            {
                                decompressionStream.CopyTo(decompressedFileStream);
                            }
                        }
                    }
                    // Only a complete decompression switches reading to the decompressed file and
                    // marks it for deletion afterwards.
                    name = name.Replace(".nd", "");
                    decompressed = true;
                }
                catch
                { }

                FileStream fs = new FileStream(name, FileMode.Open);

                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                // Lifts the default array length quota so that large arrays in the saved analyses
                // can be read.
                quotas.MaxArrayLength = Int32.MaxValue;

                // Reading through a dictionary text reader is what lets the quotas above apply to
                // the XML.
                XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(fs, quotas);
                var knownTypes = new Type[] { typeof(CorneaAnalysisModul.DataSaver), typeof(StemCellDifferentiationAnalysisModul.DataSaver), typeof(ClusterAnalysisModul.DataSaver), typeof(HeartTissueAnalysisModul.DataSaver), typeof(SingleMoleculeAnalysisModul.DataSaver), typeof(SingleMoleculeAnalysisSimpleModul.DataSaver), typeof(AntigenDResultMerger.DataSaver) };
                var ser = new DataContractSerializer(typeof(DataSaver), knownTypes);
                // The true argument makes the serializer check that the root element matches the
                // contract name "File" before reading.
                DataSaver dataSaverObj = (DataSaver)ser.ReadObject(reader, true);
                this.data = dataSaverObj.data;
                // Each entry becomes a window through loadConcreteAnalysis, opened in list order.
                foreach (var dataSaver in data)
                {
                    Form analysis = loadConcreteAnalysis(dataSaver);
                    analysis.MdiParent = this.myForm;
                    analysis.Show();
                }
                // The reader is closed before the underlying stream it reads from.
                reader.Close();
                fs.Close();
                // The decompressed copy is removed only after reader and stream are closed; a file
                // that was read directly is kept.
                if (decompressed)
                    File.Delete(name);
                myForm.LayoutMdi(MdiLayout.Cascade);
                // The user is set after the windows exist; when no one has logged in yet, null is
                // passed to each saver.
                foreach (var form in myForm.MdiChildren)
                {
                    AnalysisForm analysisForm = (AnalysisForm)form;
                    analysisForm.getDataSaver().setUser(user);
                }

            }
        }

        /// <summary>
        /// Maps a deserialized saver to a new window of the matching analysis type by testing the
        /// types in a fixed order; returns null when the entry is none of the listed types.
        /// </summary>
        private Form loadConcreteAnalysis(AnalysisData dataSaver)
        {
            // These first five branches pass the saver to the form's constructor, which rebuilds
            // its state from it.
            if(dataSaver is CorneaAnalysisModul.DataSaver)
            {
                return new CorneaAnalysis((CorneaAnalysisModul.DataSaver)dataSaver);
            }
            else if(dataSaver is StemCellDifferentiationAnalysisModul.DataSaver)
            {
                return new StemCellDifferentiationAnalysisModul.StemCellDifferentiationAnalysis((StemCellDifferentiationAnalysisModul.DataSaver)dataSaver);
            }
            else if (dataSaver is ClusterAnalysisModul.DataSaver)
            {
                return new ClusterAnalysisModul.ClusterAnalysis((ClusterAnalysisModul.DataSaver)dataSaver);
            }
            else if (dataSaver is HeartTissueAnalysisModul.DataSaver)
            {
                return new HeartTissueAnalysisModul.HeartTissueAnalysis((HeartTissueAnalysisModul.DataSaver)dataSaver);
            }
            else if (dataSaver is SingleMoleculeAnalysisModul.DataSaver)
            {
                return new SingleMoleculeAnalysisModul.SingleMoleculeAnalysis((SingleMoleculeAnalysisModul.DataSaver)dataSaver);
            }
            else if (dataSaver is SingleMoleculeAnalysisSimpleModul.DataSaver)
            {
                // This type is built empty; only the saved name is copied from its saver through
                // setName.
                SingleMoleculAnalysisSimpleModul.AntigenDAnalysis form = new SingleMoleculAnalysisSimpleModul.AntigenDAnalysis();
                form.setName(((SingleMoleculeAnalysisSimpleModul.DataSaver)dataSaver).name);
                return form;
            }
            else if (dataSaver is AntigenDResultMerger.DataSaver)
            {
                // The result merger is created without its saver, so nothing from the saved entry
                // reaches it.
                return new AntigenDResultMerger.ResultMerger();
            }
            else
            {
                return null;
            }
        }

        #endregion Methods

        #region user

        /// <summary>
        /// Shows a modal login dialog listing the stored users and returns true only when Login
        /// succeeds, in which case user is set, the main title shows the name and every child saver
        /// receives it. Accounts whose admin flag is true must also pass checkPassword; other
        /// accounts log in without one.
        /// </summary>
        public bool registerUser()
        {
            // Captured by the button handlers below and read after ShowDialog returns; closing the
            // dialog from its title bar leaves it false.
            bool isOkay = false;
            var registrationForm = new Form();
            registrationForm.Text = "User Selection";
            registrationForm.Width = 300;
            registrationForm.Height = 100;
            registrationForm.Icon = global::NanoDetectStarter.Properties.Resources.bioinformatics_icon;
            registrationForm.MinimizeBox = false;
            registrationForm.MaximizeBox = false;
            registrationForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            var tableLayout = new TableLayoutPanel();
            tableLayout.Dock = DockStyle.Fill;
            var selectUsrLabel = new Label();
            selectUsrLabel.Text = "Please select user";
            selectUsrLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            var box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Width = 120;

            try
            {
                // Example: a setting holding "First; Last; mail;false" and "Admin; ; ;true" on
                // separate lines gives two entries.
                var users = Settings1.Default.UserSettings.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                // When no user exists, a default admin record with blank last name and email is
                // appended and saved. users was split before that, so the loop below adds nothing
                // and "Admin" is the only item.
                if (users.Count() == 0)
                {
                    var s = "Admin; ; ;true";
                    Settings1.Default.UserSettings = Settings1.Default.UserSettings + "\n" + s;
                    Settings1.Default.Save();
                    box.Items.Add("Admin");
                }
                foreach (var u in users)
                {
                    // Each record shows as first and last name joined by one space, so the default
                    // admin shows as "Admin " with a trailing space that the Trim calls below
                    // remove. A record without a semicolon makes user[1] throw, and the catch then
                    // shows the read error.
                    var user = u.Split(';');
                    box.Items.Add(user[0].Trim() + " " + user[1].Trim());
                }
                if (box.Items.Count > 0)
                {
                    var graphics = box.CreateGraphics(); //Graphics of that ComboBox
                    int fontHeight = 0;
                    int fontWidth = 0;

                    // Selects each item in turn so box.Text holds it, then measures that text in
                    // the box's font to find the widest entry in pixels.
                    for (int i = 0; i < box.Items.Count; i++)
                    {
                        box.SelectedIndex = i;
                        int mesureFontWidth = (int)graphics.MeasureString(box.Text, box.Font).Width;
                        if (fontWidth < mesureFontWidth)
                            fontWidth = mesureFontWidth; //Finds the object with biggest width-size
                    }
                    // The box only grows: a widest entry measured at 150 pixels widens both the
                    // box and its drop-down from 120 to 150, while a narrower one leaves 120.
                    if (fontWidth > 0)
                    {
                        if (fontWidth > box.Width)
                        {
                            box.DropDownWidth = fontWidth;
                            box.Width = fontWidth;
                        }
                    }
                    // The form is widened when the widest entry plus the label and a 20 pixel
                    // margin exceed it, and the new width uses a 40 pixel margin.
                    if (fontWidth + selectUsrLabel.Width + 20 > registrationForm.Width)
                    {
                        registrationForm.Width = fontWidth + selectUsrLabel.Width + 40;
                    }
                    box.SelectedIndex = 0;
                }


            }
            catch (Exception)
            { MessageBox.Show("An Error accured while reading users.\n\n", "Reading users error", MessageBoxButtons.OK, MessageBoxIcon.Error); }


            // Repeated outside the try so the first user is still preselected when the measuring
            // block threw part way through.
            if (box.Items.Count > 0)
                box.SelectedIndex = 0;

            Button okButton = new Button();
            okButton.Width = 100;
            okButton.Height = 23;
            okButton.Text = "Login";
            okButton.Click += (Object o, EventArgs e) =>
            {

                // box.Text is the displayed name; isAdmin compares it with each record's trimmed
                // name and admin flag to decide whether a password is needed.
                if (isAdmin(box.Text.Trim()))
                {
                    isOkay = checkPassword();
                }
                else
                    isOkay = true;
                if (isOkay)
                {
                    // The name is stored trimmed, so the displayed "Admin " is kept as "Admin".
                    this.user = box.Text.Trim();
                    registrationForm.Close();
                }

            };

            Button cancelButton = new Button();
            cancelButton.Width = 100;
            cancelButton.Height = 23;
            cancelButton.Text = "Cancel";
            cancelButton.Click += (Object o, EventArgs e) =>
            {
                isOkay = false;
                registrationForm.Close();
            };

            tableLayout.Controls.Add(selectUsrLabel, 0, 0);
            tableLayout.Controls.Add(box, 1, 0);
            tableLayout.Controls.Add(okButton, 0, 1);
            tableLayout.Controls.Add(cancelButton, 1, 1);
            registrationForm.Controls.Add(tableLayout);

            // A manual start position is needed for the Location of (100, 100) to take effect.
            registrationForm.StartPosition = FormStartPosition.Manual;
            registrationForm.Location = new System.Drawing.Point(100, 100);
            // Blocks until a button or the title bar closes the dialog; isOkay is read only after
            // that.
            registrationForm.ShowDialog();

            if (isOkay)
            {
                // Cuts the title before an existing " (" and appends the user in parentheses.
                // Example: "NanoDetect (Admin)" has '(' at 11, keeps the first 10 characters and
                // becomes "NanoDetect (First Last)"; a title without '(' is kept whole and gains
                // the suffix.
                myForm.Text = myForm.Text.Substring(0, myForm.Text.IndexOf('(') > 0 ? myForm.Text.IndexOf('(') - 1 : myForm.Text.Count()) + " (" + user + ")";
                foreach (var form in myForm.MdiChildren)
                {
                    AnalysisForm analysisForm = (AnalysisForm)form;
                    analysisForm.getDataSaver().setUser(user);
                }
            }
            return isOkay;
        }

        /// <summary>
        /// Adds 8 to each ASCII code of the text: "abc" (97, 98, 99) becomes "ijk" (105, 106, 107).
        /// Characters outside ASCII are first encoded as '?' (63) and so become 'G'.
        /// </summary>
        private string encryptPassword(string password)
        {
            var bytes = System.Text.Encoding.ASCII.GetBytes(password);
            for (int i = 0; i < bytes.Count(); i++)
            {
                bytes[i] = Convert.ToByte(Convert.ToInt32(bytes.ElementAt(i)) + 8);
            }
            password = System.Text.Encoding.ASCII.GetString(bytes);
            return password;
        }

        /// <summary>
        /// Reverse of encryptPassword: subtracts 8 from each ASCII code, so "ijk" becomes "abc". A
        /// code below 8 makes Convert.ToByte throw an OverflowException.
        /// </summary>
        private string decryptPassword(string password)
        {
            var bytes = System.Text.Encoding.ASCII.GetBytes(password);
            for (int i = 0; i < bytes.Count(); i++)
            {
                bytes[i] = Convert.ToByte(Convert.ToInt32(bytes.ElementAt(i)) - 8);
            }
            password = System.Text.Encoding.ASCII.GetString(bytes);
            return password;
        }

        /// <summary>
        /// Shows a modal password prompt and returns true only after an entry that matches the
        /// stored value; Cancel or closing the window returns false, and a wrong entry keeps the
        /// dialog open for another try.
        /// </summary>
        private bool checkPassword()
        {
            bool isOkay = false;
            var form = new Form();
            form.Text = "Enter Password";
            form.Icon = global::NanoDetectStarter.Properties.Resources.bioinformatics_icon;
            form.Location = new System.Drawing.Point(100, 100);
            form.Height = 100;
            form.Width = 240;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            form.StartPosition = FormStartPosition.Manual;

            var tableLayout = new TableLayoutPanel();
            tableLayout.Dock = DockStyle.Fill;
            var label = new Label();
            label.Text = "Password:";
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Width = 60;

            var textBox = new TextBox();
            textBox.Width = 150;
            textBox.PasswordChar = '*';
            var okButton = new Button();
            okButton.Width = 70;
            okButton.Height = 23;
            okButton.Text = "OK";
            okButton.Click += (Object o, EventArgs ev) =>
            {
                // The typed text is shifted by encryptPassword and compared with the first line of
                // the file as it stands, so that file must hold the shifted form.
                string password = encryptPassword(textBox.Text);
                string executable = Assembly.GetExecutingAssembly().Location;
                // Looks for text.txt next to the running assembly, otherwise two directories above
                // the current working directory; if neither exists, the StreamReader constructor
                // throws.
                string path = Path.Combine(Path.GetDirectoryName(executable), "text.txt");
                if (!File.Exists(path))
                    path = Path.Combine("..", "..", "text.txt");
                StreamReader sr = new StreamReader(path);
                // ReadLine returns null for an empty file, and Equals(null) is false, so no entry
                // matches then.
                if (password.Equals(sr.ReadLine()))
                {
                    isOkay = true;
                    form.Close();
                }
                else
                {
                    MessageBox.Show("The password was not correct, please try again.", "Incorrect password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };

            var cancelButton = new Button();
            cancelButton.Width = 70;
            cancelButton.Height = 23;
            cancelButton.Text = "Cancel";
            cancelButton.Click += (Object o, EventArgs ev) =>
            {
                form.Close();
            };

            var buttonLayout = new TableLayoutPanel();
            buttonLayout.Controls.Add(okButton, 0, 0);
            buttonLayout.Controls.Add(cancelButton, 1, 0);

            tableLayout.Controls.Add(label, 0, 0);
            tableLayout.Controls.Add(textBox, 1, 0);
            tableLayout.Controls.Add(buttonLayout, 1, 1);
            form.Controls.Add(tableLayout);
            form.ShowDialog();

            return isOkay;

        }

        /// <summary>
        /// True when a record's trimmed first and last name equal userName and its fourth field is
        /// "true" in any letter case, so the "True" written by changeAdminRights counts too.
        /// ElementAt(3) is reached only after a name match and throws if that record has fewer than
        /// four fields.
        /// </summary>
        private bool isAdmin(string userName)
        {
            var users = Settings1.Default.UserSettings.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            foreach (var u in users)
            {
                var user = u.Split(';');
                if ((user.ElementAt(0).Trim() + " " + user.ElementAt(1).Trim()).Trim().Equals(userName) && user.ElementAt(3).Trim().Equals("true", StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the modal user management dialog: a list of all users with Add, Delete, Edit and
        /// Close, plus grant and revoke admin icons that appear only when the logged-in user is an
        /// admin.
        /// </summary>
        public void userOptions()
        {

            var userOptionsForm = new Form();
            userOptionsForm.Text = "User Options";
            userOptionsForm.Width = 430;
            userOptionsForm.Height = 290;
            userOptionsForm.Icon = global::NanoDetectStarter.Properties.Resources.bioinformatics_icon;
            userOptionsForm.Location = new System.Drawing.Point(100, 100);
            userOptionsForm.MinimizeBox = false;
            userOptionsForm.MaximizeBox = false;
            userOptionsForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            userOptionsForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            userOptionsForm.Location = new System.Drawing.Point(100, 100);

            TableLayoutPanel tableLayout = new TableLayoutPanel();
            tableLayout.Dock = DockStyle.Fill;

            var listbox = new CheckedListBox();
            listbox.SelectionMode = SelectionMode.One;
            listbox.CheckOnClick = false;
            listbox.Width = 408;
            listbox.Height = 200;
            // Makes the checked list act as a single choice: a click toggles the check of the
            // clicked item and clears all the others, so CheckedItems[0] in the handlers is the
            // only checked user.
            listbox.Click += (Object o, EventArgs e) =>
            {
                var selected = ((ListBox)o).Text;
                listbox.ClearSelected();
                for (int i = 0; i < listbox.Items.Count; i++)
                {
                    if (listbox.Items[i].ToString() == selected)
                    {
                        listbox.SetItemChecked(i, !listbox.GetItemChecked(i));
                    }
                    else
                        listbox.SetItemChecked(i, false);
                }
            };

            var users = Settings1.Default.UserSettings.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            // Same default admin creation as in registerUser; users was split before it, so only
            // "Admin" is listed.
            if (users.Count() == 0)
            {
                var s = "Admin; ; ;true";
                Settings1.Default.UserSettings = Settings1.Default.UserSettings + "\n" + s;
                Settings1.Default.Save();
                listbox.Items.Add("Admin");
            }
            bool userIsAdmin = false;
            foreach (var u in users)
            {
                var user = u.Split(';');
                string username = user[0].Trim() + " " + user[1].Trim();
                listbox.Items.Add(username);
                // The admin flag is read only from the logged-in user's record and only when it
                // has a fourth field; if parsing fails, TryParse sets userIsAdmin to false.
                if (this.user != null && username.Trim().Equals(this.user.Trim()) && user.Count() > 3)
                    bool.TryParse(user[3], out userIsAdmin);
            }

            var panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.Width = 400;

            var buttonLayout = new TableLayoutPanel();
            buttonLayout.Dock = DockStyle.Fill;
            panel.Controls.Add(buttonLayout);

            var addButton = new Button();
            addButton.Text = "Add";
            addButton.Width = 80;
            addButton.Height = 23;
            addButton.Click += (Object o, EventArgs e) =>
            {
                addUser(listbox);
            };

            var deleteButton = new Button();
            deleteButton.Width = 80;
            deleteButton.Height = 23;
            deleteButton.Text = "Delete";
            deleteButton.Click += (Object o, EventArgs e) =>
            {
                deleteUser(listbox);
            };

            var editButton = new Button();
            editButton.Width = 80;
            editButton.Height = 23;
            editButton.Text = "Edit";
            editButton.Click += (Object o, EventArgs e) =>
            {
                editUser(listbox);
            };

            var closeButton = new Button();
            closeButton.Width = 80;
            closeButton.Height = 23;
            closeButton.Text = "Close";
            closeButton.Click += (Object o, EventArgs e) =>
            {
                userOptionsForm.Close();
            };

            buttonLayout.Controls.Add(addButton, 0, 0);
            buttonLayout.Controls.Add(deleteButton, 1, 0);
            buttonLayout.Controls.Add(editButton, 2, 0);
            buttonLayout.Controls.Add(closeButton, 3, 0);
            var emptyLabel = new Label();
            emptyLabel.Height = 10;
            tableLayout.Controls.Add(emptyLabel, 0, 0);
            tableLayout.Controls.Add(listbox, 0, 1);
            tableLayout.Controls.Add(panel, 0, 2);

            // The admin icons go into a second column beside the list, and the form is widened
            // from 430 to 460 pixels to fit it.
            if (userIsAdmin)
            {
                // Both icons act on the single checked user through changeAdminRights, one
                // granting and one revoking.
                var setAdmin = new PictureBox();
                setAdmin.Image = global::NanoDetectStarter.Properties.Resources.EntityDataModel_property_with_key_16x16;
                setAdmin.Width = 20;
                setAdmin.Height = 20;
                setAdmin.Click += (Object o, EventArgs e) =>
                {
                    changeAdminRights(listbox, true);
                };

                var removeAdmin = new PictureBox();
                removeAdmin.Image = global::NanoDetectStarter.Properties.Resources.eventlogFailureAudit.ToBitmap();
                removeAdmin.Width = 20;
                removeAdmin.Height = 20;
                removeAdmin.Click += (Object o, EventArgs e) =>
                {
                    changeAdminRights(listbox, false);
                };

                var toolTip = new ToolTip();
                toolTip.AutoPopDelay = 5000;
                toolTip.InitialDelay = 1000;
                toolTip.ReshowDelay = 500;
                toolTip.ShowAlways = true;
                toolTip.SetToolTip(setAdmin, "Add administrator rights");
                toolTip.SetToolTip(removeAdmin, "Remove administrator rights");

                var adminPanel = new Panel();
                TableLayoutPanel adminLayout = new TableLayoutPanel();
                adminPanel.Controls.Add(adminLayout);
                adminLayout.Controls.Add(setAdmin, 0, 1);
                adminLayout.Controls.Add(removeAdmin, 0, 2);
                userOptionsForm.Width = 460;
                tableLayout.Controls.Add(adminPanel, 1, 1);
            }

            userOptionsForm.Controls.Add(tableLayout);
            // Blocks until Close or the title bar ends the dialog; changes made by the handlers
            // have already been saved by then.
            userOptionsForm.ShowDialog();


        }

        /// <summary>
        /// Matches the whole input, from \A to \Z, against an address pattern; only editUser's OK
        /// handler calls it.
        /// </summary>
        private bool isValidEmail(string emailAddress)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(emailAddress, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z");
        }

        /// <summary>
        /// Shows a modal form for a new user's first name, last name and email. Add appends a
        /// non-admin record to the settings, saves them, updates open CorneaAnalysis windows and
        /// adds the name to the given list.
        /// </summary>
        public void addUser(CheckedListBox listbox)
        {
            var addUserForm = new Form();
            addUserForm.Text = "Add User";
            addUserForm.Width = 350;
            addUserForm.Height = 150;
            addUserForm.Icon = global::NanoDetectStarter.Properties.Resources.bioinformatics_icon;
            addUserForm.Location = new System.Drawing.Point(100, 100);
            addUserForm.MinimizeBox = false;
            addUserForm.MaximizeBox = false;
            addUserForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            addUserForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            addUserForm.Location = new System.Drawing.Point(120, 140);
            var tableLayout = new TableLayoutPanel();
            tableLayout.Dock = DockStyle.Fill;

            var label1 = new Label();
            label1.Text = "First Name";
            label1.Width = 100;
            label1.Anchor = AnchorStyles.Bottom;

            var textBox1 = new TextBox();
            textBox1.Width = 200;
            textBox1.Anchor = AnchorStyles.Left;

            var label2 = new Label();
            label2.Text = "Last Name";
            label2.Width = 100;
            label2.Anchor = AnchorStyles.Bottom;

            var textBox2 = new TextBox();
            textBox2.Width = 200;
            textBox2.Anchor = AnchorStyles.Left;

            var label3 = new Label();
            label3.Text = "Email";
            label3.Width = 100;
            label3.Anchor = AnchorStyles.Bottom;

            var textBox3 = new TextBox();
            textBox3.Width = 200;
            textBox3.Anchor = AnchorStyles.Left;

            var okButton = new Button();
            okButton.Width = 80;
            okButton.Height = 23;
            okButton.Text = "Add";
            okButton.Click += (Object o, EventArgs e) =>
            {
                // Only empty fields are rejected here, checked in the order first name, last name,
                // email; the first missing one is reported and the form stays open.
                string error = "";

                if (textBox1.Text == "")
                    error = "Please enter firstname.";
                else if (textBox2.Text == "")
                    error = "Please enter lastname.";
                else if (textBox3.Text == "")
                    error = "Please enter mail address.";
                if (error != "")
                {
                    MessageBox.Show(error + "\n\n", "Input not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Example: entering "First", "Last" and "mail" appends "\nFirst; Last;
                // mail;false". The leading newline separates it from the previous record, and on
                // an empty setting it only yields an empty entry that the splitter drops.
                Settings1.Default.UserSettings = Settings1.Default.UserSettings + "\n" + textBox1.Text.Trim() + "; " + textBox2.Text.Trim() + "; " + textBox3.Text.Trim() + ";false";
                Settings1.Default.Save();
                // CorneaAnalysis windows keep their own copy of the user list, so each one
                // receives the new setting string.
                foreach (var form in myForm.MdiChildren)
                {
                    AnalysisForm analysisForm = (AnalysisForm)form;
                    if (analysisForm.GetType() == typeof(CorneaAnalysis))
                    {
                        ((CorneaAnalysis)analysisForm).setUsers(Settings1.Default.UserSettings);
                    }
                }
                listbox.Items.Add(textBox1.Text + " " + textBox2.Text);
                addUserForm.Close();


            };

            var cancelButton = new Button();
            cancelButton.Width = 80;
            cancelButton.Height = 23;
            cancelButton.Text = "Cancel";
            cancelButton.Click += (Object o, EventArgs e) =>
            {
                addUserForm.Close();
            };

            var buttonLayout = new TableLayoutPanel();
            buttonLayout.Controls.Add(okButton, 0, 0);
            buttonLayout.Controls.Add(cancelButton, 1, 0);

            tableLayout.Controls.Add(label1, 0, 0);
            tableLayout.Controls.Add(textBox1, 1, 0);
            tableLayout.Controls.Add(label2, 0, 1);
            tableLayout.Controls.Add(textBox2, 1, 1);
            tableLayout.Controls.Add(label3, 0, 2);
            tableLayout.Controls.Add(textBox3, 1, 2);
            tableLayout.Controls.Add(buttonLayout, 1, 4);

            addUserForm.Controls.Add(tableLayout);

            addUserForm.ShowDialog();
        }

        /// <summary>
        /// Grants or revokes admin rights for the checked user after a Yes/No confirmation. It
        /// refuses when nothing is checked, when the checked user is the logged-in one, or when
        /// granting to someone who already is an admin. The whole setting is then rebuilt, saved
        /// and passed to open CorneaAnalysis windows.
        /// </summary>
        public void changeAdminRights(CheckedListBox listbox, bool setAdmin)
        {
            var users = Settings1.Default.UserSettings.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            string userToSet = "";
            string email = "";
            string lastname = "";
            string firstname = "";
            bool isAdmin = false;
            if (listbox.CheckedItems.Count > 0)
            {
                var selectedUser = listbox.CheckedItems[0].ToString();

                // The first record whose trimmed name equals the checked item supplies the full
                // line and its fields; without a fourth field isAdmin stays false.
                foreach (var u in users)
                {
                    var user = u.Split(';');
                    if ((user[0].Trim() + " " + user[1].Trim()).Trim().Equals(selectedUser.Trim()))
                    {
                        userToSet = u;
                        if (user.Count() > 3)
                            bool.TryParse(user[3].Trim(), out isAdmin);
                        email = user[2].Trim();
                        lastname = user[1].Trim();
                        firstname = user[0].Trim();
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select user\n\n", "Select user", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            // Compares the logged-in name with the checked record's name, so nobody can change
            // their own rights.
            if (user.Equals((firstname + " " + lastname).Trim()))
            {
                MessageBox.Show("You are logged in as " + (firstname + " " + lastname).Trim() + ". You can't change his / her admin rights.\n\n", "Can't change admin rights", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (isAdmin)
            {
                if (setAdmin)
                {
                    MessageBox.Show(firstname + " " + lastname + " already has admin rights.\n\n", "Select user", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            var message = "";
            if (setAdmin)
                message = "Do you want to add admin rights to ";
            else
                message = "Do you want to remove admin rights from ";

            // Stops when no stored record matched the checked name.
            if (userToSet == null || userToSet == "")
                return;

            var result = MessageBox.Show(message + firstname + " " + lastname + "?\n\n", "Select user", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.No)
                return;

            for (int i = 0; i < users.Count(); i++)
            {
                // Any record starting with the full original line is replaced. The new line
                // carries the flag as "True" or "False" from bool.ToString, and its leading
                // newline is removed again when the line is trimmed below.
                if (users[i].StartsWith(userToSet))
                {
                    users[i] =  "\n" + firstname + "; " + lastname + "; " + email + ";" + setAdmin;
                }
            }

            // Rebuilds the setting from scratch: each record becomes its trimmed fields joined by
            // "; " and ended by "\n", and a record with three or fewer fields is written without
            // an admin field. Example: "\nFirst; Last; mail;True" becomes "First; Last; mail;
            // True\n".
            var userSettings = "";
            foreach (var u in users)
            {
                var user = u.Split(';');
                if (user.Count() > 3)
                {
                    userSettings += (user.Count() > 0 ? user[0].Trim() : "") + "; " + (user.Count() > 1 ? user[1].Trim() : "") + "; " + (user.Count() > 2 ? user[2].Trim() : "") + "; " + user[3].Trim() + "\n";
                }
                else
                {
                    userSettings += (user.Count() > 0 ? user[0].Trim() : "") + "; " + (user.Count() > 1 ? user[1].Trim() : "") + "; " + (user.Count() > 2 ? user[2].Trim() : "") + "\n";
                }
            }
            Settings1.Default.UserSettings = userSettings;
            Settings1.Default.Save();
            foreach (var form in myForm.MdiChildren)
            {
                AnalysisForm analysisForm = (AnalysisForm)form;
                if (analysisForm.GetType() == typeof(CorneaAnalysis))
                {
                    ((CorneaAnalysis)analysisForm).setUsers(Settings1.Default.UserSettings);
                }
            }

            if (setAdmin)
                message = "Admin rights have been added to ";
            else
                message = "Admin rights have been removed from ";
            MessageBox.Show(message + firstname + " " + lastname + ".\n\n", "Select user", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Removes the checked user after confirmation, refusing to delete the logged-in user or
        /// any admin. The rebuilt setting is saved and sent to open CorneaAnalysis windows, and the
        /// list is refilled from it.
        /// </summary>
        public void deleteUser(CheckedListBox listbox)
        {

            string userSettings = "";
            var users = Settings1.Default.UserSettings.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            if (listbox.CheckedItems.Count > 0)
            {
                var selectedUser = listbox.CheckedItems[0].ToString();

                // Compares the list text with the stored login name; both are first and last name
                // joined by a space.
                if (selectedUser.Equals(user))
                {
                    MessageBox.Show("You are logged in as the user you want to delete\n\n", "Invalid user delete", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // Removals are made on a copy so the original array can still be enumerated, and
                // the settings change only if the user confirms below.
                List<string> newusers = new List<string>(users);
                var isAdmin = false;
                foreach (string selecteduser in listbox.CheckedItems)
                {
                    foreach (var u in users)
                    {
                        var user = u.Split(';');
                        if (selecteduser.Trim().Equals((user[0].Trim() + " " + user[1].Trim()).Trim()))
                        {
                            if (user.Count() > 3)
                                bool.TryParse(user[3].Trim(), out isAdmin);
                            // A matching admin record shows an error and aborts the whole delete
                            // before anything is written.
                            if (!isAdmin)
                                newusers.Remove(u);
                            else
                            {
                                MessageBox.Show("You can't delete an administrator.\n\n", "Can't delete admin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }

                    }
                }

                var message = "Do you want to delete " + selectedUser + "?";
                if (MessageBox.Show(message, "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Rebuilds the setting from the remaining records as in changeAdminRights,
                    // each as trimmed fields joined by "; " with a trailing newline.
                    users = newusers.ToArray();
                    string content = "";
                    foreach (var u in users)
                    {
                        var user = u.Split(';');
                        if (user.Count() > 3)
                        {
                            content += (user.Count() > 0 ? user[0].Trim() : "") + "; " + (user.Count() > 1 ? user[1].Trim() : "") + "; " + (user.Count() > 1 ? user[2].Trim() : "") + "; " + user[3].Trim() + "\n";
                        }
                        else
                        {
                            content += (user.Count() > 0 ? user[0].Trim() : "") + "; " + (user.Count() > 1 ? user[1].Trim() : "") + "; " + (user.Count() > 1 ? user[2].Trim() : "") + "\n";
                        }
                    }
                    Settings1.Default.UserSettings = content;
                    Settings1.Default.Save();
                    foreach (var form in myForm.MdiChildren)
                    {
                        AnalysisForm analysisForm = (AnalysisForm)form;
                        if (analysisForm.GetType() == typeof(CorneaAnalysis))
                        {
                            ((CorneaAnalysis)analysisForm).setUsers(Settings1.Default.UserSettings);
                        }
                    }
                    // Refills the list from the remaining records in stored order, which also
                    // clears the check mark.
                    listbox.Items.Clear();
                    foreach (var u in users)
                    {
                        var user = u.Split(';');
                        listbox.Items.Add(user[0].Trim() + " " + user[1].Trim());
                    }

                }
            }

            else
            {
                MessageBox.Show("Please select user\n\n", "Select user", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Opens a modal form prefilled with the checked user's names and email and the admin flag
        /// shown read-only. OK validates the input and rewrites that record with its admin flag
        /// kept. It also updates the list entry and the main title where that contains the old
        /// name. When the edited user is the one logged in, it also updates the stored login name
        /// and every child saver.
        /// </summary>
        public void editUser(CheckedListBox listbox)
        {

            var users = Settings1.Default.UserSettings.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            string selectedUser = "";
            string email = "";
            string lastname = "";
            string firstname = "";
            bool isAdmin = false;
            if (listbox.CheckedItems.Count > 0)
            {
                var selecteduser = listbox.CheckedItems[0].ToString();

                foreach (var u in users)
                {
                    var user = u.Split(';');
                    if ((user[0].Trim() + " " + user[1].Trim()).Trim().Equals(selecteduser.Trim()))
                    {
                        selectedUser = u;
                        if (user.Count() > 3)
                            bool.TryParse(user[3].Trim(), out isAdmin);
                        email = user[2].Trim();
                        lastname = user[1].Trim();
                        firstname = user[0].Trim();
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select user\n\n", "Select user", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Stops when the checked name matched no stored record.
            if (selectedUser == null || selectedUser == "")
                return;

            var editUserForm = new Form();
            editUserForm.Text = "Edit User";
            editUserForm.Width = 350;
            editUserForm.Height = 180;
            editUserForm.Icon = global::NanoDetectStarter.Properties.Resources.bioinformatics_icon;
            editUserForm.Location = new System.Drawing.Point(100, 100);
            editUserForm.MinimizeBox = false;
            editUserForm.MaximizeBox = false;
            editUserForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            editUserForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            editUserForm.Location = new System.Drawing.Point(120, 140);
            var tableLayout = new TableLayoutPanel();
            tableLayout.Dock = DockStyle.Fill;

            var label1 = new Label();
            label1.Width = 100;
            label1.Text = "Firstname";
            label1.Anchor = AnchorStyles.Bottom;

            var textBox1 = new TextBox();
            textBox1.Width = 200;
            textBox1.Text = firstname;
            textBox1.Anchor = AnchorStyles.Left;

            var label2 = new Label();
            label2.Width = 100;
            label2.Text = "Lastname";
            label2.Anchor = AnchorStyles.Bottom;

            var textBox2 = new TextBox();
            textBox2.Width = 200;
            textBox2.Text = lastname;
            textBox2.Anchor = AnchorStyles.Left;

            var label3 = new Label();
            label3.Width = 100;
            label3.Text = "Email";
            label3.Anchor = AnchorStyles.Bottom;

            var textBox3 = new TextBox();
            textBox3.Width = 200;
            textBox3.Text = email;
            textBox3.Anchor = AnchorStyles.Left;

            var labelAdmin = new Label();
            labelAdmin.Text = "is Admin";
            labelAdmin.Width = 100;
            labelAdmin.ForeColor = Color.Gray;
            labelAdmin.Anchor = AnchorStyles.Bottom;

            var adminCheckBox = new CheckBox();
            // Only shows the stored flag; the box is disabled, so editing never changes admin
            // rights.
            adminCheckBox.Checked = isAdmin;
            adminCheckBox.Enabled = false;

            var okButton = new Button();
            okButton.Width = 100;
            okButton.Height = 23;
            okButton.Text = "OK";
            okButton.Click += (Object o, EventArgs e) =>
            {
                // Unlike addUser, the email must also pass isValidEmail; the first problem found
                // is shown and the form stays open.
                string error = "";
                if (textBox1.Text == "")
                    error = "Please enter a Firstname.";
                else if (textBox2.Text == "")
                    error = "Please enter a Lastname.";
                else if (textBox3.Text == "")
                    error = "Please enter a Mail Address.";
                else if (!isValidEmail(textBox3.Text))
                    error = "Mail Address is not valid";
                if (error != "")
                {
                    MessageBox.Show(error + "\n\n", "Input not valid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                for (int i = 0; i < users.Count(); i++)
                {
                    // The replacement keeps isAdmin from the stored record and writes it as "True"
                    // or "False". The main title swaps the old name for the new one, and user
                    // follows the rename when the edited record is the logged-in one.
                    if (users[i].StartsWith(selectedUser))
                    {
                        users[i] = "\n" + textBox1.Text.Trim() + "; " + textBox2.Text.Trim() + "; " + textBox3.Text.Trim() + ";" + isAdmin;
                        myForm.Text = myForm.Text.Replace((firstname + " " + lastname).Trim(), (textBox1.Text.Trim() + " " + textBox2.Text.Trim()).Trim());
                        if ((firstname + " " + lastname).Trim().Equals(user))
                            user = (textBox1.Text.Trim() + " " + textBox2.Text.Trim()).Trim();
                    }
                }
                // Finds the list entry by the old first and last name joined by a space, the same
                // form the list was built from; if no entry matches, IndexOf returns -1 and
                // setting Items[-1] throws.
                var index = listbox.Items.IndexOf((firstname + " " + lastname));
                listbox.Items[index] = textBox1.Text.Trim() + " " + textBox2.Text.Trim();
                var userSettings = "";
                foreach (var u in users)
                {
                    var user = u.Split(';');
                    if (user.Count() > 3)
                    {
                        userSettings += (user.Count() > 0 ? user[0].Trim() : "") + "; " + (user.Count() > 1 ? user[1].Trim() : "") + "; " + (user.Count() > 2 ? user[2].Trim() : "") + "; " + user[3].Trim() + "\n";
                    }
                    else
                    {
                        userSettings += (user.Count() > 0 ? user[0].Trim() : "") + "; " + (user.Count() > 1 ? user[1].Trim() : "") + "; " + (user.Count() > 2 ? user[2].Trim() : "") + "\n";
                    }
                }
                Settings1.Default.UserSettings = userSettings;
                Settings1.Default.Save();
                foreach (var form in myForm.MdiChildren)
                {
                    AnalysisForm analysisForm = (AnalysisForm)form;
                    if (analysisForm.GetType() == typeof(CorneaAnalysis))
                    {
                        ((CorneaAnalysis)analysisForm).setUsers(Settings1.Default.UserSettings);
                    }
                }

                // After a rename of the logged-in user, each child window's saver receives the new
                // name; the check uses the user field updated in the loop above.
                if (user != null && user.Equals((textBox1.Text.Trim() + " " + textBox2.Text.Trim()).Trim()))
                {
                    foreach (var form in myForm.MdiChildren)
                    {
                        AnalysisForm analysisForm = (AnalysisForm)form;
                        analysisForm.getDataSaver().setUser(textBox1.Text.Trim() + " " + textBox2.Text.Trim());
                    }

                }
                editUserForm.Close();





            };

            var cancelButton = new Button();
            cancelButton.Width = 100;
            cancelButton.Height = 23;
            cancelButton.Text = "Cancel";
            cancelButton.Click += (Object o, EventArgs e) =>
            {
                editUserForm.Close();
            };

            tableLayout.Controls.Add(label1, 0, 0);
            tableLayout.Controls.Add(textBox1, 1, 0);
            tableLayout.Controls.Add(label2, 0, 1);
            tableLayout.Controls.Add(textBox2, 1, 1);
            tableLayout.Controls.Add(label3, 0, 2);
            tableLayout.Controls.Add(textBox3, 1, 2);
            tableLayout.Controls.Add(labelAdmin, 0, 3);
            tableLayout.Controls.Add(adminCheckBox, 1, 3);
            tableLayout.Controls.Add(okButton, 0, 4);
            tableLayout.Controls.Add(cancelButton, 1, 4);

            editUserForm.Controls.Add(tableLayout);

            editUserForm.ShowDialog();

        }

        /// <summary>
        /// Collects the trimmed third field of each user record and skips records with fewer than
        /// three fields. The list follows the stored order and can contain empty strings, such as
        /// the blank email of the default admin record.
        /// </summary>
        public List<string> getMailAdresses()
        {
            var list = new List<string>();
            var users = Settings1.Default.UserSettings.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            foreach (var user in users)
            {
                var parts = user.Split(';');
                if (parts.Length > 2)
                    list.Add(parts[2].Trim());
            }
            return list;
        }


        #endregion user

    }
}
