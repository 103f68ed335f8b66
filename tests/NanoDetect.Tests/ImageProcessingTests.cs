/*
 * Draws small bitmaps with the helpers, runs one ImageProcessor operation on each and checks the
 * pixels whose values that operation must set. draw makes a 32-bit ARGB bitmap in a single colour.
 * fill paints a rectangle onto it one pixel at a time, and twoHalves uses both to build a grey
 * step from left to right. Every test builds its own input, so the tests share no state.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ImageProcessing;
using Xunit;

namespace NanoDetect.Tests
{
    /// <summary>Each ImageProcessor job on a bitmap drawn here; checks the pixels that must change.</summary>
    public class ImageProcessingTests
    {
        private static Bitmap draw(int width, int height, Color background)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            fill(bmp, 0, 0, width, height, background);
            return bmp;
        }

        /// <summary>
        /// Paints the w-by-h rectangle whose top-left corner is (x, y). SetPixel takes (column,
        /// row), so j runs along x and i along y. Nothing is clipped: a rectangle that reaches past
        /// the edge makes SetPixel throw.
        /// </summary>
        private static void fill(Bitmap bmp, int x, int y, int w, int h, Color c)
        {
            for (int i = y; i < y + h; i++)
                for (int j = x; j < x + w; j++)
                    bmp.SetPixel(j, i, c);
        }

        /// <summary>
        /// The right half starts at width / 2 and is width - width / 2 wide, so odd widths are
        /// fully covered. For example, width 21 gives 10 left columns and 11 right columns
        /// (10..20).
        /// </summary>
        private static Bitmap twoHalves(int width, int height, int left, int right)
        {
            Bitmap bmp = draw(width, height, Color.FromArgb(left, left, left));
            fill(bmp, width / 2, 0, width - width / 2, height, Color.FromArgb(right, right, right));
            return bmp;
        }

        [Fact]
        public void thresholdingSplitsDarkAndBrightAndInverts()
        {
            // A threshold of 128 sends grey 50 to black and grey 200 to white. Pixels (3,5) and
            // (15,5) lie well inside the left and right halves of the 20-wide image, which splits
            // at column 10.
            Bitmap plain = ImageProcessor.processThresholding(twoHalves(20, 10, 50, 200), 128, false);
            Assert.Equal(Color.Black.ToArgb(), plain.GetPixel(3, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), plain.GetPixel(15, 5).ToArgb());

            // Passing true as the last argument swaps the two output colours.
            Bitmap inverse = ImageProcessor.processThresholding(twoHalves(20, 10, 50, 200), 128, true);
            Assert.Equal(Color.White.ToArgb(), inverse.GetPixel(3, 5).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), inverse.GetPixel(15, 5).ToArgb());
        }

        [Fact]
        public void thresholdingWithNaNUsesTheImageMean()
        {
            // mean grey is 125: 50 lies below it, 200 above
            Bitmap result = ImageProcessor.processThresholding(twoHalves(20, 10, 50, 200), double.NaN, false);
            Assert.Equal(Color.Black.ToArgb(), result.GetPixel(3, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(15, 5).ToArgb());
        }

        [Fact]
        public void dilationGrowsABrightPixelAndLeavesTheBorderTransparent()
        {
            // The size-3 window around the single white pixel at (5,5) should whiten every pixel
            // one step away, such as (4,4) and (6,6). Pixel (7,5) is two steps away and stays
            // black.
            Bitmap bmp = draw(11, 11, Color.Black);
            bmp.SetPixel(5, 5, Color.White);
            Bitmap result = ImageProcessor.processDilation(bmp, 3);
            Assert.Equal(255, result.GetPixel(4, 4).R);
            Assert.Equal(255, result.GetPixel(6, 6).R);
            Assert.Equal(0, result.GetPixel(7, 5).R);
            // At the corner the window cannot fit inside the image, and the expected alpha there
            // is 0 rather than a copied pixel.
            Assert.Equal(0, result.GetPixel(0, 0).A);
        }

        [Fact]
        public void erosionShrinksABrightSquare()
        {
            // The white square covers columns and rows 3..7. A 3-wide window keeps only pixels
            // whose whole neighbourhood is white, which leaves 4..6. So (4,4) and (5,5) stay
            // white, while the square's own edge pixels (3,5) and (7,7) turn black.
            Bitmap bmp = draw(11, 11, Color.Black);
            fill(bmp, 3, 3, 5, 5, Color.White);
            Bitmap result = ImageProcessor.processErosion(bmp, 3);
            Assert.Equal(255, result.GetPixel(4, 4).R);
            Assert.Equal(255, result.GetPixel(5, 5).R);
            Assert.Equal(0, result.GetPixel(3, 5).R);
            Assert.Equal(0, result.GetPixel(7, 7).R);
        }

        [Fact]
        public void edgeDetectionMarksTheStepOnly()
        {
            // The step from 0 to 255 lies at column 10. The output keeps the input's size, shows a
            // response on the step at (10,10) and shows none at columns 3 and 16, where the
            // neighbourhood is flat.
            Bitmap result = ImageProcessor.processEdgeDetection(twoHalves(20, 20, 0, 255));
            Assert.Equal(20, result.Width);
            Assert.Equal(20, result.Height);
            Assert.True(result.GetPixel(10, 10).R > 0);
            Assert.Equal(0, result.GetPixel(3, 10).R);
            Assert.Equal(0, result.GetPixel(16, 10).R);
        }

        [Fact]
        public void gaussianBlurSpreadsABrightPixel()
        {
            // One white pixel should spread out: the centre falls below 255 but stays above 0, its
            // neighbour is lit but dimmer than the centre, and nothing reaches four pixels away.
            // The final assert checks that the input bitmap still holds 255.
            Bitmap bmp = draw(21, 21, Color.Black);
            bmp.SetPixel(10, 10, Color.White);
            Bitmap result = ImageProcessor.processGaussianBlur(bmp);
            int centre = result.GetPixel(10, 10).R, next = result.GetPixel(11, 10).R;
            Assert.InRange(centre, 1, 254);
            Assert.InRange(next, 1, centre - 1);
            Assert.Equal(0, result.GetPixel(14, 10).R);
            Assert.Equal(255, bmp.GetPixel(10, 10).R);
        }

        [Fact]
        public void cellDetectionGivesCentresOfBigBlobsLargestFirst()
        {
            // Three white rectangles of 80, 36 and 4 pixels. Only the two larger ones are expected
            // back, the larger first. Each centre is the mean of its pixel coordinates: x 2..11
            // gives 6.5 and y 2..9 gives 5.5; x 20..25 gives 22.5 and y 15..20 gives 17.5.
            Bitmap bmp = draw(40, 30, Color.Black);
            fill(bmp, 20, 15, 6, 6, Color.White);
            fill(bmp, 2, 2, 10, 8, Color.White);
            fill(bmp, 35, 25, 2, 2, Color.White);
            var centres = ImageProcessor.processCellDetection(bmp);
            Assert.Equal(2, centres.Count);
            Assert.Equal(6.5f, centres[0].X);
            Assert.Equal(5.5f, centres[0].Y);
            Assert.Equal(22.5f, centres[1].X);
            Assert.Equal(17.5f, centres[1].Y);
        }
    }
}
