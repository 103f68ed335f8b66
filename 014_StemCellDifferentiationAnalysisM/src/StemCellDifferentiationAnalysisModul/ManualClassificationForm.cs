/*
 * Steps through a dictionary of images one at a time in key order. A thumb button records class 0
 * or 1 for the shown image and moves on, while forward moves on without recording. The choices
 * live in one dictionary that getClassification returns. That dictionary is cleared when the form
 * closes any way other than OK, so the caller then gets an empty result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace StemCellDifferentiationAnalysisModul
{
    /// <summary>
    /// Lets the user put every loaded image into class 0 (thumb up) or class 1 (thumb down) before the training.
    /// </summary>
    public partial class ManualClassificationForm : Form
    {
        private Dictionary<string, Image> parentImages;
        private Dictionary<string, int> classification = new Dictionary<string, int>();
        private List<string> names;
        /// <summary>
        /// Index into names of the image on show; it wraps to 0 after the last.
        /// </summary>
        private int current = 0;

        public ManualClassificationForm(Dictionary<string, Image> parentImages)
        {
            InitializeComponent();
            this.parentImages = parentImages ?? new Dictionary<string, Image>();
            // Key order is taken once here, so current keeps pointing into the same fixed order.
            this.names = this.parentImages.Keys.ToList();
            showImage();
        }

        #region Methods

        /// <summary>
        /// The classes chosen by the user (image name -> 0 or 1); filled while the dialog is open.
        /// </summary>
        public Dictionary<string, int> getClassification()
        {
            return classification;
        }

        private void showImage()
        {
            // With no images, the picture and label stay as the designer left them.
            if (names.Count == 0)
            {
                return;
            }
            string name = names[current];
            pictureBox.Image = parentImages[name];
            // For example, the second of five images, already in class 1, reads "2 / 5: name
            // (class 1)".
            nameLabel.Text = (current + 1) + " / " + names.Count + ": " + name
                + (classification.ContainsKey(name) ? "   (class " + classification[name] + ")" : "");
        }

        private void classify(int value)
        {
            if (names.Count == 0)
            {
                return;
            }
            // A second choice for the same image overwrites the first.
            classification[names[current]] = value;
            nextImage();
        }

        private void nextImage()
        {
            if (names.Count > 0)
            {
                // With three images, index 2 moves back to 0, so classifying can go round again.
                current = (current + 1) % names.Count;
            }
            showImage();
        }

        #endregion

        #region Events

        private void thumbUpBtn_Click(object sender, EventArgs e)
        {
            classify(0);
        }

        private void thumbDownBtn_Click(object sender, EventArgs e)
        {
            classify(1);
        }

        private void forwardBtn_Click(object sender, EventArgs e)
        {
            nextImage();
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ManualClassificationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any close that did not set OK, such as the window's close box, drops all choices.
            if (this.DialogResult != DialogResult.OK)
            {
                classification.Clear();
            }
        }

        #endregion
    }
}
