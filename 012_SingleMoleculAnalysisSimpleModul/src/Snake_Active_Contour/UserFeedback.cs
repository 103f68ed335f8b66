/*
 * Dialog built from a sample's result and image savers: the title and threshold label show the
 * file name and the given reference value, and getFeedback reads back the rating the user set.
 */
using System;
using System.Windows.Forms;
using SingleMoleculeAnalysisSimpleModul;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Shows the molecules detected in the first frame of a sample and asks the user to rate the detection.
    /// </summary>
    public partial class UserFeedback : Form
    {
        public UserFeedback(ResultDataSaver saver, ImageDataSaver dataSaver, int intensityReference, int rating)
        {
            InitializeComponent();
            Text = "Feedback: " + saver.filename;
            threshold_label.Text = "Threshold: " + intensityReference;
            // Only a file with at least one painted bitmap gets a picture; the first one is cloned
            // so the picture box holds its own copy.
            if (dataSaver.paintedDetectionBitmaps.ContainsKey(saver.filename) && dataSaver.paintedDetectionBitmaps[saver.filename].Count > 0)
            {
                detection_picturebox.Image = (System.Drawing.Image)dataSaver.paintedDetectionBitmaps[saver.filename][0].Clone();
            }
            // A rating outside the control's range leaves the designer's value in place, since
            // setting NumericUpDown.Value out of range throws.
            if (rating >= rating_numeric.Minimum && rating <= rating_numeric.Maximum)
            {
                rating_numeric.Value = rating;
            }
        }

        public int getFeedback()
        {
            return (int)rating_numeric.Value;
        }
    }
}
