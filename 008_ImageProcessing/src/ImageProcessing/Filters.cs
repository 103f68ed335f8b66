/*
 * Wraps three AForge filters, Gaussian blur, Gaussian sharpen and mean, each applied to the given
 * bitmap with Apply, which returns a new image.
 */
using System.Drawing;
using AForge.Imaging.Filters;

namespace ImageProcessing
{
    class Filters
    {
        public Bitmap processGaussianBlur(Bitmap bmp)
        {
            var gaussianBlur = new GaussianBlur();
            return gaussianBlur.Apply(bmp);
        }
        public Bitmap processGaussianSharpen(Bitmap bmp)
        {
            // Sharpening uses sigma 4.0 with an 11-pixel kernel.
            var gaussianSharpen = new GaussianSharpen(4.0, 11);
            return gaussianSharpen.Apply(bmp);
        }
        public Bitmap processMean(Bitmap bmp)
        {
            var mean = new Mean();
            return mean.Apply(bmp);
        }
    }
}
