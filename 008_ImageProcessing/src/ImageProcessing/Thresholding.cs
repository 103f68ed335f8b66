/*
 * Binarizes a bitmap in place: each pixel's weighted gray value is compared with a threshold and
 * set to black or white, and the same bitmap is returned.
 */
using System;
using Calculator;

namespace ImageProcessing
{
    class Thresholding
    {
        public System.Drawing.Bitmap thresholding(System.Drawing.Bitmap bmp, ref double threshold, Boolean inverse)
        {
            // NaN asks for an automatic threshold: the mean over the whole image, stored back
            // through ref.
            if (Double.IsNaN(threshold))
                threshold = ImageOperations.calculateMean(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));

            for (var y = 0; y < bmp.Height; y++)
            {
                for (var x = 0; x < bmp.Width; x++)
                {
                    var pixel = bmp.GetPixel(x, y);
                    // Weights 0.3, 0.59 and 0.11; pure red (255,0,0) gives 76.5, so with threshold
                    // 128 it turns black, or white when inverse.
                    double gray = (0.3 * pixel.R) + (pixel.G * 0.59) + (pixel.B * 0.11);
                    if (!inverse)
                    {
                        // A gray value equal to the threshold counts as at or above it and turns
                        // white.
                        if (gray < threshold)
                            bmp.SetPixel(x, y, System.Drawing.Color.Black);
                        else
                            bmp.SetPixel(x, y, System.Drawing.Color.White);
                    }

                    else
                    {
                        if (gray < threshold)
                            bmp.SetPixel(x, y, System.Drawing.Color.White);
                        else
                            bmp.SetPixel(x, y, System.Drawing.Color.Black);
                    }
                }
            }
            return bmp;

        }
    }
}
