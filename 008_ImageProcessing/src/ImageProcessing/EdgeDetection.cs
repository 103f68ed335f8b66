/*
 * Converts the bitmap to intensities, runs the 2D edge detection on them and builds a bitmap from
 * the result.
 */
using Calculator;
using System.Drawing;

namespace ImageProcessing
{
    class EdgeDetection
    {
        public Bitmap doEdgeDetection(Bitmap bmp)
        {
            var inten = ImageOperations.convertToIntensity(bmp);
            inten = Operations_2D.edgeDetection(inten);
            return ImageOperations.createGeneralBitmap(inten);
        }
    }
}
