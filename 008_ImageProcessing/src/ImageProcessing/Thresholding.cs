using System;
using Calculator;

namespace ImageProcessing
{
    class Thresholding
    {
        public System.Drawing.Bitmap thresholding(System.Drawing.Bitmap bmp, ref double threshold, Boolean inverse)
        {
            if (Double.IsNaN(threshold))
                threshold = ImageOperations.calculateMean(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));

            var newBmp = bmp;
            for (var y = 0; y < bmp.Height; y++)
            {
                for (var x = 0; x < bmp.Width; x++)
                {
                    var blue = bmp.GetPixel(x, y);
                    double gray = (0.3 * blue.R) + (blue.G * 0.59) + (blue.B * 0.11);
                    if (!inverse)
                    {
                        if (gray < threshold)
                            newBmp.SetPixel(x, y, System.Drawing.Color.Black);
                        else
                            newBmp.SetPixel(x, y, System.Drawing.Color.White);
                    }

                    else
                    {
                        if (gray < threshold)
                            newBmp.SetPixel(x, y, System.Drawing.Color.White);
                        else
                            newBmp.SetPixel(x, y, System.Drawing.Color.Black);
                    }
                }
            }
            return newBmp;

        }
    }
}
