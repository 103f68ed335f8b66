/*
 * Lists each predicted image as "name:  class n", with a thumbnail when its image is given, or
 * shows a single note line if there is no prediction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StemCellDifferentiationAnalysisModul
{
    /// <summary>
    /// Shows the predicted class of every image.
    /// </summary>
    public partial class PredictionResult : Form
    {
        public PredictionResult(Dictionary<string, int> prediction, Dictionary<string, Image> parentImages)
        {
            InitializeComponent();

            if (prediction == null)
            {
                resultListView.Items.Add("No prediction has been made yet.");
                return;
            }

            foreach (KeyValuePair<string, int> pair in prediction)
            {
                if (parentImages != null && parentImages.ContainsKey(pair.Key))
                {
                    // The thumbnail is a new bitmap scaled to the image list's size and keyed by
                    // the image name, which the list item below uses as its image key; a name
                    // without an image shows no picture.
                    thumbnails.Images.Add(pair.Key, new Bitmap(parentImages[pair.Key], thumbnails.ImageSize));
                }
                resultListView.Items.Add(pair.Key + ":  class " + pair.Value, pair.Key);
            }
        }
    }
}
