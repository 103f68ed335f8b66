using Calculator;
using System.Drawing;

namespace ImageProcessing
{
    class EdgeDetection
    {
        public Bitmap doEdgeDetection(Bitmap bmp)
        {
            var res = bmp;
            var inten = ImageOperations.convertToIntensity(res);
            inten = Operations_2D.edgeDetection(inten);
            res = ImageOperations.createGeneralBitmap(inten);

            return res;
        }
    }
}
