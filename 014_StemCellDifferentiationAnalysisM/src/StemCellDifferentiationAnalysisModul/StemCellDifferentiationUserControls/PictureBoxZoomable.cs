/*
 * Shows one image in a picture box whose size is the image size times a zoom factor. The buttons
 * multiply or divide the factor by 1.25 or reset it to 1, and a new image always starts at 1. The
 * three buttons are enabled and disabled together, with grey icons when disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    /// <summary>
    /// Shows the selected image of the image loader with zoom in, zoom out and original size.
    /// </summary>
    public partial class PictureBoxZoomable : UserControl
    {
        private ImageLoader imageLoader;
        /// <summary>
        /// Multiplicative, so a zoom in followed by a zoom out returns to the same factor up to
        /// rounding; two zoom-ins give 1.5625.
        /// </summary>
        private double zoom = 1;

        public PictureBoxZoomable()
        {
            InitializeComponent();
        }

        #region Methods

        public void setImageLoader(ImageLoader loader)
        {
            this.imageLoader = loader;
        }

        public void setImage(Image img)
        {
            pictureBox.Image = img;
            zoom = 1;
            resizePicture();
        }

        public Image getImage()
        {
            return pictureBox.Image;
        }

        public void activateButtons()
        {
            setButtons(true);
        }

        public void deactivateButtons()
        {
            setButtons(false);
        }

        private void setButtons(bool enabled)
        {
            zoomInBtn.Enabled = enabled;
            zoomOutBtn.Enabled = enabled;
            originalSizeBtn.Enabled = enabled;
            zoomInBtn.Image = enabled ? Properties.Resources.Zoom_In_icon : Properties.Resources.Zoom_In_icon_gray;
            zoomOutBtn.Image = enabled ? Properties.Resources.Zoom_Out_icon : Properties.Resources.Zoom_Out_icon_gray;
            originalSizeBtn.Image = enabled ? Properties.Resources.print_size_icon : Properties.Resources.print_size_icon_gray;
        }

        private void resizePicture()
        {
            // Without an image, the box shrinks to zero size.
            if (pictureBox.Image == null)
            {
                pictureBox.Size = Size.Empty;
                return;
            }
            // Sizes are truncated: a 400 x 300 image at 1.5625 becomes 625 x 468.
            pictureBox.Size = new Size((int)(pictureBox.Image.Width * zoom), (int)(pictureBox.Image.Height * zoom));
        }

        #endregion

        #region Events

        private void zoomInBtn_Click(object sender, EventArgs e)
        {
            zoom = zoom * 1.25;
            resizePicture();
        }

        private void zoomOutBtn_Click(object sender, EventArgs e)
        {
            zoom = zoom / 1.25;
            resizePicture();
        }

        private void originalSizeBtn_Click(object sender, EventArgs e)
        {
            zoom = 1;
            resizePicture();
        }

        #endregion
    }
}
