/*
 * Trains and applies machine-learning models on stem cell images held by the image loader, and
 * manages the form's tabs. Training starts from the menu and runs on trainModelWorker: it needs at
 * least two images and a manual classification with at least two distinct class values, processes
 * each classified image into a StemCellResult, then trains the ensemble and adds a result tab.
 * Prediction runs on applyModelWorker: it processes every parent image, predicts a class for each
 * with the model files of a chosen folder, and stores the dictionary in myDataSaver. Both workers
 * share allResults, the progress bar handler and the button enabling, and marshal UI changes
 * through Invoke. Tab 0 is the fixed image tab; later tabs can be closed by their close box or a
 * context menu.
 */
using AnalysisModul;
using MachineLearningMethods;
using StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace StemCellDifferentiationAnalysisModul
{
    public partial class StemCellDifferentiationAnalysis : AnalysisModul.AnalysisForm
    {
        /// <summary>
        /// Returned by getDataSaver; holds the image saver taken from the image loader and the most
        /// recent prediction dictionary.
        /// </summary>
        DataSaver myDataSaver = new DataSaver();

        /// <summary>
        /// In this list the information of all analysed images is hold.
        /// </summary>
        List<StemCellResult> allResults = new List<StemCellResult>();

        /// <summary>
        /// Set on every click on the tab strip, so the context menu handlers, which run after the
        /// menu closes, still know which tab was right-clicked.
        /// </summary>
        Point lastClickedPoint;

        /// <summary>
        /// Ensemble wrapper used by both workflows: training uses getNrAlgorithms, getParameters
        /// and trainModels, prediction uses predict, and the settings menu hands getParameters() to
        /// the MLParameter form. The string list passed in here is kept exactly as written.
        /// </summary>
        StemCellDifferentiationUserControls.MachineLearning ml = new StemCellDifferentiationUserControls.MachineLearning(
            "Quality", 
            new List<string> {
                "Image", 
                "ImagePart", 
                "Inside", 
                "Outside",
                "Average(inside)", 
                "Median(inside)",
                "Accuracy",
                "[0 - 5[",
                "[5 - 10[",
                "[10 - 15[",
                "[15 - 20[",
                "[20 - [",
            }, new MLParam());

        /// <summary>
        /// Constructor of the control class StemCellDifferentiationAnalysis.
        /// </summary>
        public StemCellDifferentiationAnalysis()
        {
            //Initialising all user controls of this plug in.
            InitializeComponent();

            // The wiring below only runs outside the designer, where the child controls have no
            // application context.
            if (!DesignMode)
            {
                //Loading the basic layout of the large picture box.
                myImageLoader.setPictureBox(pictureBoxZoomable1);
                ////// Giving the image loader access to this form.
                myImageLoader.setAnalysisForm(this);

                ////// Giving the large picture box access the treview of the image loader.
                pictureBoxZoomable1.setImageLoader(myImageLoader);

                // Done after the loader is wired, so myDataSaver holds whatever image saver the
                // loader returns once it knows its picture box and form.
                this.myDataSaver.imageSaver = this.myImageLoader.getImageSaver();
            }
            

        }

        /// <summary>
        /// Rebuilds the form from a saved DataSaver: the saved image state goes to the loader, the
        /// prediction is copied across, and Show Prediction is enabled only if a prediction was
        /// saved.
        /// </summary>
        public StemCellDifferentiationAnalysis(DataSaver dataSaver)
        {
            //Initialising all user controls of this plug in.
            InitializeComponent();

            if (!DesignMode)
            {
                //Loading the basic layout of the large picture box.
                myImageLoader.setPictureBox(pictureBoxZoomable1);
                ////// Giving the image loader access to this form.
                myImageLoader.setAnalysisForm(this);

                ////// Giving the large picture box access the treview of the image loader.
                pictureBoxZoomable1.setImageLoader(myImageLoader);

                // Must run before getImageSaver below, otherwise myDataSaver would pick up the
                // loader's image saver from before the restore.
                myImageLoader.setImageDataSaver(dataSaver.imageSaver);
                this.myDataSaver.prediction = dataSaver.prediction;

                this.myDataSaver.imageSaver = this.myImageLoader.getImageSaver();
                // A null prediction leaves the button disabled, since its handler passes
                // myDataSaver.prediction straight to PredictionResult.
                button1.Enabled = (myDataSaver.prediction == null) ? false : true;
            }


        }
        /// <summary>
        /// Override of the AnalysisForm hook; returns the form's own saver, so any later change to
        /// its prediction is visible to the caller.
        /// </summary>
        public override AnalysisData getDataSaver()
        {
            return myDataSaver;
        }

        private void trainModelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is still running,
            // so a second click during training is ignored.
            if (!trainModelWorker.IsBusy)
            {
                trainModelWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Any early return leaves the buttons and cursor untouched,
        /// because they are only changed after both checks pass.
        /// </summary>
        private void trainModelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //check that enough imagess (at least two) are loaded, if not cancel the analysis
            if (!enoughImagesLoaded())
            {
                // The message box has already been shown by enoughImagesLoaded.
                return;
            }

            //classify the images into different categories.
            Dictionary<string, int> classification = this.classifyResults();

            // Training needs at least two different class values. Example: {a:0, b:0, c:0} has one
            // distinct value and stops here; {a:0, b:1} goes on.
            if (classification == null || classification.Values.Distinct().ToList().Count <= 1)
            {
                return;
            }
            // Disables training, model loading and prediction until activateButtons runs at the
            // end of this method.
            this.deactivateButtons();

            // The keys are image names; each is analysed below under that name.
            List<String> classNames = classification.Keys.Distinct().ToList();

            if (classification != null && classNames.Count > 1)
            {

                // Cursor changes must happen on the UI thread, so the worker thread goes through
                // Invoke.
                if (pictureBoxZoomable1.InvokeRequired)
                {
                    pictureBoxZoomable1.Invoke((MethodInvoker)delegate {
                        this.Cursor = Cursors.AppStarting;
                    });
                }else
                {
                    this.Cursor = Cursors.AppStarting;
                }

                    // Splits 100 percent into equal steps: one per algorithm batch run plus eight
                    // per image. Example: 3 algorithms, 2 batch runs and 4 images give 100 / (6 +
                    // 32) = 2.63, rounded to 3.
                    int backgroundWorkerIntervall = (int)Math.Round((double)100 / (ml.getNrAlgorithms() * ml.getParameters().batchruns + classNames.Count() * 8));
                    int currentPosition = 0;
                    allResults.Clear();

                    // With more than 200 units the step rounds to 0 and the bar would never move,
                    // so it is raised to 1; the total may then pass 100, which the progress
                    // handler clamps.
                    if(backgroundWorkerIntervall == 0)
                    {
                        backgroundWorkerIntervall = 1;
                    }

                    for (int i=0; i< classNames.Count(); i++)
                    {
                        if (classification.ContainsKey(classNames.ElementAt(i)))
                        {
                          // currentPosition is passed by ref, so each image continues the progress
                          // from where the previous one stopped.
                          this.runAnalysis(trainModelWorker, classNames[i], backgroundWorkerIntervall, ref currentPosition);
                        }
                    }

                   
                // Gets the position reached after image processing and the same step size, so
                // model training carries on with the same progress bar.
                ml.trainModels(allResults, classification, this.trainModelWorker, currentPosition, backgroundWorkerIntervall);

                EnsembleModellingView results = ml.getView();

                // Adds the tab through Invoke when needed, so it may be called from this worker
                // thread.
                addResultTabPage(results);

                this.activateButtons();
                // Reports 100 whatever position was reached, so the bar always ends full with the
                // final message.
                trainModelWorker.ReportProgress(100, "Finished Analysing");
                if (pictureBoxZoomable1.InvokeRequired)
                {
                    pictureBoxZoomable1.Invoke((MethodInvoker)delegate {
                        this.Cursor = Cursors.Default;
                    });
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            
            
        }
        /// <summary>
        /// Proceed the backgroundworker.
        /// </summary>
        /// <param name="message">The massage that is shown on the screen.</param>
        /// <param name="currentPosition"> The current position.</param>
        private void updateBackgroundWorker(string message, ref int currentPosition, int intervall)
        {
            // Moves the shared position on by one step. Example: position 10, step 3 stores 13 but
            // reports 16, one step ahead of the stored value.
            currentPosition = currentPosition + intervall;
            // Always reports through trainModelWorker, whichever worker is active.
            trainModelWorker.ReportProgress(currentPosition + intervall, message);
        }

        /// <summary>
        /// Shared by both workers and raised on the UI thread, so the controls can be set directly
        /// here.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException above its Maximum (100 by
            // default), and rounded step sizes can add up to more than 100.
            if(e.ProgressPercentage > 100)
            {
                progressBar1.Value = 100;
            }else
            {
                progressBar1.Value = e.ProgressPercentage;
            }
            
            // Every report must carry a non-null state object, because its text is shown without a
            // null check.
            label1.Text = e.UserState.ToString();

            progressBar1.Update();
            this.Update();
            this.Refresh();
        }

        /// <summary>
        /// Run the analysis of the given image (that has to be loaded in the image loader).
        /// </summary>
        /// <param name="name"> The name of the given image.</param>
        private void runAnalysis(BackgroundWorker worker,string name, int backgroundWorkerIntervall, ref int currentPosition)
        {
            // Names that are null or not in the loader's saved images are skipped without any
            // message or progress.
            if (name != null && this.myImageLoader.getSavedImages().ContainsKey(name))
            {
                this.myImageLoader.setNodeState(name, ImageLoader.ImageIndex.InProgress);
                // new Bitmap(image) draws a separate copy, so processing does not change the image
                // stored in the loader.
                Bitmap img = new Bitmap(this.myImageLoader.getSavedImages()[name]);

                StemCellImageProcessing sci = new StemCellImageProcessing();

                //process the image.
                img = sci.processImage(img, ref currentPosition, backgroundWorkerIntervall, name, worker);

                StemCellResult result = sci.getStemCellResult();
                // Names the result and attaches the processed image before it is added to
                // allResults, which later supplies the result names as prediction keys.
                addProcessedImageNode(result, name, img);
                allResults.Add(result);
                // The node is set to InProgress above and changed to ImageOk only after processing
                // returns, so an exception leaves it marked as in progress.
                this.myImageLoader.setNodeState(name, ImageLoader.ImageIndex.ImageOk);
                this.myImageLoader.setAsAnalysed(name);
            }
            
        }

        /// <summary>
        /// Add a node in the treeview of the image loader that holds all the analysed images.
        /// </summary>
        /// <param name="result">The results of the analysed image.</param>
        /// <param name="s">The name of the image.</param>
        /// <param name="img">The image.</param>

        private void addProcessedImageNode(StemCellResult result, String s, Image img)
        {

            // Node label is the image name, the current tab count in brackets and six spaces.
            // Example: "cells1" with 2 tabs open gives "cells1(2)      ". The result keeps the
            // plain name.
            String name = s + "(" + this.tabControl1.TabPages.Count + ")      ";

            result.setName(s);
            result.setImage(img); 
            // Called from worker threads, so the loader's tree is changed through Invoke on the
            // tab control's thread.
            if (tabControl1.InvokeRequired)
            {
                tabControl1.Invoke((MethodInvoker)delegate {
                    this.myImageLoader.addImage(name, img, s);
                });
            }else
            {
                this.myImageLoader.addImage(name, img, s);
            }
            
        }

        /// <summary>
        /// Check thet there are enugh images to analyse. The image loader needs to have at least two images.
        /// </summary>
        /// <returns>True if the image loader has at least two images, else false.</returns>
        private bool enoughImagesLoaded()
        {
            // Null and empty are treated alike; one image gets its own message, since training
            // needs at least two images to compare.
            if (this.myImageLoader.getSavedImages() == null || this.myImageLoader.getSavedImages().Count == 0)
            {
                MessageBox.Show("Please load images that can be analysed.\n\n", "No images loaded", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            else if(this.myImageLoader.getSavedImages().Count == 1)
            {
                MessageBox.Show("At least two images have to be analysed. Please load another image. \n\n", "Not enough images loaded", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;

        }

        /// <summary>
        /// Open the manual classification form and return the classification chosen by the user.
        /// </summary>
        /// <returns>The chosen classification.</returns>
        private Dictionary<string, int> classifyResults()
        {
            // areaIDclass stays null if the form returns none, which the caller treats as a
            // cancelled classification.
            Dictionary<string, int> areaIDclass = null;
            Dictionary<string, Image> parentImages = null;
            if (myImageLoader.getParentImages() != null)
            {
                 parentImages = this.myImageLoader.getParentImages();
            }
            
            // Parent images may be null here when the loader has none; the form receives that
            // value as it is.
            ManualClassificationForm sa = new ManualClassificationForm(parentImages);
            sa.Icon = global::StemCellDifferentiationAnalysisModul.Properties.Resources.bioinformatics_icon;


            // The dictionary is read before the dialog opens, and that same reference is returned
            // after the dialog closes.
            areaIDclass = sa.getClassification();

            sa.ShowDialog();

            return areaIDclass;
        }

        /// <summary>
        /// Ask the user for a new name and use it as the title of the form.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // InputBox returns an empty string on Cancel, so an empty answer leaves the title
            // unchanged.
            string input = Microsoft.VisualBasic.Interaction.InputBox("Please insert the new name","Rename",
                                                    "",
                                                     Control.MousePosition.X,
                                                     Control.MousePosition.Y);
            // Any non-empty text, even whitespace, becomes the form title.
            if(input != "") this.Text = input;
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Also called from the tab close handlers to select a neighbouring tab after a removal.
        /// </summary>
        public void changeActiveTab(int nr)
        {
            tabControl1.SelectedIndex = nr;
        }
        

        /// <summary>
        /// The point is stored before the button is checked, so the right-click menu handlers can
        /// locate the tab later.
        /// </summary>
        private void tabControl1_MouseClick(object sender, MouseEventArgs e)
        {
            lastClickedPoint = e.Location;

            //Left Click
            if (e.Button == MouseButtons.Left)
            {
                for (int i = 0; i < tabControl1.TabCount; i++)
                {
                    Rectangle r = tabControl1.GetTabRect(i);

                    //Get the rectangle of the tab Close button
                    if (r.Contains(e.Location))
                    {
                        // Tab 0, the image tab, has no close box and cannot be closed with a left
                        // click.
                        if (i > 0)
                        {
                            // Close box hit area: 12 by 7 pixels, 15 pixels in from the tab's
                            // right edge and 4 below its top. Example: a tab with Right 300 and
                            // Top 2 gives x 285 to 296 and y 6 to 12.
                            Rectangle closeButton = new Rectangle(r.Right - 15, r.Top + 4, 12, 7);

                            if (closeButton.Contains(e.Location))
                            {
                                tabControl1.Controls.Remove(tabControl1.TabPages[i]);

                                // After the removal the next tab has moved into index i; it is
                                // selected if one exists.
                                if (tabControl1.Controls.Count > i)
                                {
                                    changeActiveTab(i);
                                }
                            }

                        }

                        // Only the first tab containing the point is checked; a click on a tab
                        // outside its close box does nothing.
                        break;
                    }
                }
            }//Right Click
            else if (e.Button == MouseButtons.Right)
            {
                Boolean inRect = false;

                for (int i = 0; i < tabControl1.TabCount; i++)
                {
                    Rectangle r = tabControl1.GetTabRect(i);

                    if (tabControl1.GetTabRect(i).Contains(e.Location))
                    {
                        inRect = true;

                        break;
                    }
                }


                // The menu only appears when the right click lands on a tab header; a new menu is
                // built for each click.
                if (inRect)
                {
                    //Open a context menu strip.
                    ContextMenuStrip screenMenu = new ContextMenuStrip();
                    ToolStripItem closeThis = screenMenu.Items.Add("Close this");
                    ToolStripItem closeAll = screenMenu.Items.Add("Close all");
                    ToolStripItem closeOthers = screenMenu.Items.Add("Close all but this");

                    // The handler reads lastClickedPoint through the close methods, not the click
                    // location at the time the menu item is chosen.
                    screenMenu.ItemClicked += new ToolStripItemClickedEventHandler((object s, ToolStripItemClickedEventArgs ev) =>
                    {
                        //If user clicks close all button.
                        if (ev.ClickedItem == closeOthers)
                        {
                            closeAllButThis();                            
                        }
                        else if(ev.ClickedItem == closeAll)
                        {
                            closeAllTabs();
                        }else if(ev.ClickedItem == closeThis)
                        {
                            closeThisTab();
                        }
                    });

                    //Show Menu Strip.
                    screenMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }

        }

        /// <summary>
        /// Selects tab 0 first, then removes the tab under the stored point; nothing is removed
        /// when that point is on tab 0 or on no tab.
        /// </summary>
        private void closeThisTab()
        {
            changeActiveTab(0);
            int nr = -1;

            for (int i = 0; i < tabControl1.TabCount; i++)
            {
                if (tabControl1.GetTabRect(i).Contains(lastClickedPoint) && i > 0)
                {
                    nr = i;
                    break;
                }
            }
            if (nr > 0) tabControl1.Controls.RemoveAt(nr);
        }

        /// <summary>
        /// nr is the tab under the stored point, or -1 if that is tab 0 or no tab; with -1 every
        /// tab except tab 0 is closed.
        /// </summary>
        private void closeAllButThis()
        {
            int nr = -1;

            //Calculate the index of the able to remove tab.
            for (int i = 0; i<tabControl1.TabCount; i++)
            {
                Rectangle r = tabControl1.GetTabRect(i);

                if (r.Contains(lastClickedPoint) && i > 0)
                {
                    nr = i;
                    break;
                }
            }

            // Indexes are collected from highest to lowest, so each removal leaves the lower
            // indexes still valid. Example: 5 tabs with nr 2 gives [4, 3, 1], leaving tab 0 and
            // the old tab 2.
            List<int> indexes = new List<int>();

            //Close all tabs.
            for (int i = tabControl1.TabCount - 1; i > 0; i--)
            {
                if(i != nr)indexes.Add(i);
            }

            foreach(int n in indexes)
            {
                tabControl1.Controls.Remove(tabControl1.TabPages[n]);
            }

            // Selects the tab that was kept, which now sits at index 1.
            if (tabControl1.Controls.Count > 1)
            {
                changeActiveTab(1);
            }
        }

        /// <summary>
        /// Removes from the last tab down to index 1, so tab 0 always stays and becomes the
        /// selected tab.
        /// </summary>
        private void closeAllTabs()
        {

            //close all tabs
            for (int i = tabControl1.TabCount - 1; i > 0; i--)
            {
                tabControl1.Controls.RemoveAt(i);
            }

            if (tabControl1.Controls.Count > 0)
            {
                changeActiveTab(0);
            }
        }

        /// <summary>
        /// Every tab gets the same vertical gradient and its text; tabs after the first also get
        /// the close image 16 pixels in from the right edge, which lies near the hit area checked
        /// on click.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            int index = e.Index;

            //First tab is not able to remove.
            if (index > 0)
            {
                Rectangle r = tabControl1.GetTabRect(index);

                Brush mybrush = new System.Drawing.Drawing2D.LinearGradientBrush(r, System.Drawing.SystemColors.ControlLightLight, System.Drawing.SystemColors.Control, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                e.Graphics.FillRectangle(mybrush, r);

                e.Graphics.DrawString(tabControl1.TabPages[index].Text, e.Font, Brushes.Black, e.Bounds.Left + 4, e.Bounds.Top + 4);

                Image buttonimage = global::StemCellDifferentiationAnalysisModul.Properties.Resources.close_view_16x16;

                e.Graphics.DrawImage(buttonimage, r.X + r.Width - 16, 5, 13, 13);

                // Brushes hold GDI resources, so each one is released after drawing.
                mybrush.Dispose();
            }
            else
            {
                Rectangle r = tabControl1.GetTabRect(index);

                Brush mybrush = new System.Drawing.Drawing2D.LinearGradientBrush(r, System.Drawing.SystemColors.ControlLightLight, System.Drawing.SystemColors.Control, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                e.Graphics.FillRectangle(mybrush, r);

                e.Graphics.DrawString(tabControl1.TabPages[index].Text, e.Font, Brushes.Black, e.Bounds.Left + 4, e.Bounds.Top + 4);

                mybrush.Dispose();

            }
            
        }

        /// <summary>
        /// ImageIndex 1 is the second image of imageList1, while the image tab uses 0. The page
        /// body also forwards clicks to the tab handler.
        /// </summary>
        private void addResultTabPage(EnsembleModellingView resultView)
        {

            TabPage tp = new TabPage("Machine Learning Ensemble");
            tp.ImageIndex = 1;

            tp.MouseClick += new System.Windows.Forms.MouseEventHandler(tabControl1_MouseClick);
            tp.Controls.Add(resultView);
            resultView.Dock = DockStyle.Fill;

            // Called from worker threads, so the page is added and selected on the tab control's
            // thread.
            if (tabControl1.InvokeRequired)
            {
                tabControl1.Invoke((MethodInvoker)delegate {
                    tabControl1.TabPages.Add(tp);
                    tabControl1.SelectedTab = tp;

                });
            }else
            {
                tabControl1.TabPages.Add(tp);
                tabControl1.SelectedTab = tp;
            }
        }

        private String getPath()
        {
            string path;

            // The stored default folder is used only when saving to default is switched on and a
            // path is set; otherwise the user chooses one.
            if (ml.getParameters().saveToDefault && ml.getParameters().path != null)
            {
                path = ml.getParameters().path;
            }else
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.ShowDialog();
                // A cancelled dialog leaves SelectedPath empty; applyModel_Click checks for that,
                // while loadModelToolStripMenuItem_Click then combines it into a bare "data.nd".
                path = fbd.SelectedPath;
            }

            return path;
        }

        /// <summary>
        /// Called from worker threads; Show Prediction (button1) is left as it is here, while
        /// activateButtons enables it.
        /// </summary>
        private void deactivateButtons()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate {
                    this.applyBtn.Enabled = false;
                    this.pictureBoxZoomable1.deactivateButtons();
                    this.trainModelsToolStripMenuItem.Enabled = false;
                    loadModelToolStripMenuItem.Enabled = false;
                });
            }else
            {
                this.applyBtn.Enabled = false;
                this.pictureBoxZoomable1.deactivateButtons();
                this.trainModelsToolStripMenuItem.Enabled = false;
                loadModelToolStripMenuItem.Enabled = false;
            }
            
        }

        private void activateButtons()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate {
                    this.applyBtn.Enabled = true;
                    this.button1.Enabled = true;
                    this.trainModelsToolStripMenuItem.Enabled = true;
                    loadModelToolStripMenuItem.Enabled = true;
                    this.pictureBoxZoomable1.activateButtons();
                });
            }else
            {
                this.applyBtn.Enabled = true;
                this.button1.Enabled = true;
                this.trainModelsToolStripMenuItem.Enabled = true;
                loadModelToolStripMenuItem.Enabled = true;
                this.pictureBoxZoomable1.activateButtons();
            }
           
        }

        /// <summary>
        /// Passes every file of the chosen folder, top level only, to the prediction worker as its
        /// argument; a busy worker ignores the click.
        /// </summary>
        private void applyModel_Click(object sender, EventArgs e)
        {
            string path = getPath();

            if (path != null && path != "")
            {
                string[] files = Directory.GetFiles(path);

                if (!applyModelWorker.IsBusy)
                {
                    applyModelWorker.RunWorkerAsync(files);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread; the message boxes below are shown from that thread before the
        /// buttons are disabled.
        /// </summary>
        private void applyModelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] modelFiles = (string[])e.Argument;

            List<string> images;

            // An empty folder cannot supply a model, so nothing is processed.
            if(modelFiles.Count() == 0)
            {
                MessageBox.Show("There is no model that can be applied. Please train a model or set the path to a model.\n\n", "No model can be applied", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;

            }


            //if there are images loaded these images are get. If no images are available the analysis is abprted and a messagebox is shown
            if (myImageLoader.getParentImages() != null && myImageLoader.getParentImages().Count != 0)
            {
                images = myImageLoader.getParentImages().Keys.ToList();
            }else
            {
                MessageBox.Show("At least one images has to be analysed. Please load images. \n\n", "No image loaded", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.deactivateButtons();
            if (pictureBoxZoomable1.InvokeRequired)
            {
                pictureBoxZoomable1.Invoke((MethodInvoker)delegate {
                    this.Cursor = Cursors.AppStarting;
                });
            }
            else
            {
                this.Cursor = Cursors.AppStarting;
            }

            // Eight steps per image plus one for the prediction step. Example: 3 images give 100 /
            // 25 = 4; from 25 images on, 100 / 201 rounds to 0 and is raised to 1.
            int backgroundWorkerIntervall = (int)Math.Round((double)100 / (images.Count() * 8 + 1));
            //the next position the backgroundworker proceeds
            if (backgroundWorkerIntervall == 0) backgroundWorkerIntervall = 1;
            int currentPosition = 0;
            // Cleared so that only the images of this run are predicted.
            allResults.Clear();

            //analyse all loaded images
            foreach (string s in images)
            {
                    this.runAnalysis(applyModelWorker, s , backgroundWorkerIntervall, ref currentPosition);
            }
            // Uses the extra step reserved in the step-size formula for the prediction phase.
            applyModelWorker.ReportProgress(currentPosition + backgroundWorkerIntervall, "Machine Learning Ensemble is applied...");
            Dictionary<String, int> output = new Dictionary<string, int>();
            // The same threshold is passed to every predict call.
            double threshold = 0.9;

            foreach (StemCellResult result in allResults)
            {
                // Keys are the names set in addProcessedImageNode, taken from the parent image
                // keys; Dictionary.Add throws ArgumentException if a name repeats.
                output.Add(result.Name, ml.predict(result,modelFiles, threshold));
            }
            // Stored so Show Prediction and getDataSaver see the latest prediction.
            myDataSaver.prediction = output;

            applyModelWorker.ReportProgress(100, "Class Prediction has been finished.");
            if (pictureBoxZoomable1.InvokeRequired)
            {
                pictureBoxZoomable1.Invoke((MethodInvoker)delegate {
                    this.Cursor = Cursors.Default;
                });
            }
            else
            {
                this.Cursor = Cursors.Default;
            }

            this.activateButtons();
            // The result dialog is modal and opens from the worker thread after the buttons have
            // been enabled again.
            PredictionResult pm = new PredictionResult( output, myImageLoader.getParentImages());
            pm.ShowDialog();

        }

        private void parameterSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form receives the ensemble's parameter object and opens modeless, so training
            // can start while it is open.
            MLParameter m = new MLParameter(this.ml.getParameters());
            m.Show();
        }

        private void loadModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Expects a gzip file named data.nd in the chosen folder; the catch below turns
                // any failure into one message box.
                string path = Path.Combine(getPath(), "data.nd");
                using (FileStream sourceFile = File.OpenRead(path))
                {
                    // Removing ".nd" gives the temporary target. Example: "C:\models\data.nd"
                    // becomes "C:\models\data".
                    string destFile = path.Replace(".nd", "");

                    using (FileStream destinationStream = File.Create(destFile))
                    using (GZipStream zipStream = new GZipStream(sourceFile, CompressionMode.Decompress))
                        zipStream.CopyTo(destinationStream);
                }


                path = path.Replace(".nd", "");
                var fs = new FileStream(path, FileMode.Open);
                var quotas = new XmlDictionaryReaderQuotas();
                // Raising MaxArrayLength lets large arrays in the serialized ensemble be read past
                // the default reader quota.
                quotas.MaxArrayLength = Int32.MaxValue;
                var reader = XmlDictionaryReader.CreateTextReader(fs, quotas);
                var ser = new DataContractSerializer(typeof(EnsembleModellingData));

                EnsembleModellingData EnsembleModellingData = (EnsembleModellingData)ser.ReadObject(reader, true);
                reader.Close();
                fs.Close();

                // The decompressed copy is only needed for deserialization and is deleted once the
                // model is in memory.
                File.Delete(path);
                EnsembleModellingView ev = new EnsembleModellingView(EnsembleModellingData);

                this.addResultTabPage(ev);
            }
            catch
            {
                MessageBox.Show("Model could not be loaded.\n\n", "No model to load", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Shows the stored prediction with the loader's parent images; the dictionary is whatever
        /// the last prediction or restore left in myDataSaver.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            PredictionResult pm = new PredictionResult(myDataSaver.prediction, myImageLoader.getParentImages());
            pm.ShowDialog();
        }
    }
}
