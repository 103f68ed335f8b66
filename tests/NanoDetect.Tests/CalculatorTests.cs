/*
 * Exercises the static helpers of the Calculator library on small inputs whose results can be
 * worked out by hand. The helpers covered are one-dimensional statistics, two-dimensional array
 * utilities, Gaussian random numbers and the ellipse kernel. Also covered are conversions between
 * bitmaps and [row][column] intensity arrays, bounding boxes, and the mapping of a click on a
 * zoomed picture box to an image pixel. Each test builds its own data, and the random test uses a
 * fixed seed so its outcome does not change between runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Calculator;
using Xunit;

namespace NanoDetect.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void Statistics1D_GiveKnownValues()
        {
            List<double> values = new List<double> { 2, 4, 4, 4, 5, 5, 7, 9 };
            // The mean is 5 and the squared deviations sum to 9+1+1+1+0+0+4+16 = 32; dividing by n
            // - 1 = 7 gives the expected sample deviation, compared to 10 decimals.
            Assert.Equal(Math.Sqrt(32.0 / 7), Operations_1D.standardDeviation(values), 10);
            Assert.Equal(5, Operations_1D.average(values.ToArray()));
            // Sorted, the eight values have 4 and 5 in the middle, so the median is their mean,
            // 4.5; the unsorted {9, 1, 5} below shows that the input order does not matter.
            Assert.Equal(4.5, Operations_1D.median(values.ToArray()));
            Assert.Equal(5, Operations_1D.median(new double[] { 9, 1, 5 }));

            // Given in falling order, the values 1 to 10 are expected to give whiskers 1.5 and 9.5
            // at the 0.1 and 0.9 quantiles, quartiles 3 and 8, and a mean and median of 5.5 each.
            List<double> ten = new List<double> { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 };
            // [W1, W2, Q1, Q3, mean, median]
            Assert.Equal(new double[] { 1.5, 9.5, 3, 8, 5.5, 5.5 }, Operations_1D.calculateBoxPlotValues(ten, 0.25, 0.75, 0.1, 0.9));
            // Three values are expected to be too few for a box plot, which then gives null
            // instead of an array.
            Assert.Null(Operations_1D.calculateBoxPlotValues(new List<double> { 1, 2, 3 }, 0.25, 0.75, 0.1, 0.9));
        }

        [Fact]
        public void ArrayUtilities2D_FlattenByColumnsAndFindMinimum()
        {
            double[][] picture = { new double[] { 5, 7, 9 }, new double[] { 6, 8, 10 } };
            // Values are read column by column: column 0 gives 5, 6, column 1 gives 7, 8 and
            // column 2 gives 9, 10; a row-wise read would give 5, 7, 9, 6, 8, 10 instead.
            Assert.Equal(new double[] { 5, 6, 7, 8, 9, 10 }, Operations_2D.getValues(picture));
            Assert.Equal(5, Operations_2D.min(picture));
            Assert.Equal(45, Operations_2D.sum(picture));
            Assert.Equal(new double[] { 1, 1 }, Operations_2D.onesMatrix(2)[0]);

            double[][] flat = Operations_2D.initialise(6, 6);
            // Zeros plus ones give a constant 6 x 6 matrix; with no change in value anywhere,
            // every edge response must be 0 and the row count must stay 6.
            double[][] edges = Operations_2D.edgeDetection(Operations_2D.matrixAddition(flat, Operations_2D.onesMatrix(6, 6)));
            Assert.Equal(6, edges.Length);
            Assert.All(edges, row => Assert.All(row, value => Assert.Equal(0, value)));
        }

        [Fact]
        public void GaussianRandomNumbers_HaveMeanZeroAndDeviationOne()
        {
            // A fixed seed gives the same samples on every run.
            Random random = new Random(7);
            double[] samples = Enumerable.Range(0, 20000).Select(i => Operations_Arithmetic.StandardGaussianRandomNumber(random)).ToArray();
            // With 20000 samples the standard error of the mean is about 1/sqrt(20000) ≈ 0.007 and
            // that of the variance about sqrt(2/20000) ≈ 0.01, so the ±0.03 bounds leave three to
            // four standard errors.
            Assert.InRange(samples.Average(), -0.03, 0.03);
            Assert.InRange(Operations_Arithmetic.varianceArray(samples), 0.97, 1.03);
        }

        [Fact]
        public void EllipseKernel_HasWhiteRingBlackInsideAndGreyCorners()
        {
            // The result has 10 rows of 12 columns, so the first argument is the width and the
            // second the height; [5][6] lies in the middle and [5][0] at the left end of the
            // middle row.
            double[][] kernel = Operations_Arithmetic.buildKernel(12, 10, 2);
            Assert.Equal(10, kernel.Length);
            Assert.Equal(12, kernel[0].Length);
            Assert.Equal(0, kernel[5][6]);
            Assert.Equal(255, kernel[5][0]);
            // the region growing of the single-molecule and stem-cell parts skips exactly this grey value
            Assert.Equal(127.99999999999999, kernel[0][0]);
        }

        [Fact]
        public void BitmapRoundTrip_KeepsRowsColumnsAndWhite()
        {
            using (Bitmap bitmap = new Bitmap(5, 3))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Black);
                }
                bitmap.SetPixel(4, 1, Color.White);
                bitmap.SetPixel(0, 2, Color.FromArgb(100, 100, 100));

                // Intensities come back indexed [y][x]: a 5 x 3 bitmap gives 3 rows of 5, and the
                // white pixel set at x = 4, y = 1 appears as intensity[1][4].
                double[][] intensity = ImageOperations.convertToIntensity(bitmap, null);
                Assert.Equal(3, intensity.Length);
                Assert.Equal(5, intensity[0].Length);
                Assert.Equal(255, intensity[1][4]);
                Assert.Equal(100, intensity[2][0], 10);
                Assert.Equal(0, intensity[0][0]);

                // Converting back must restore the size and reproduce each grey value with equal
                // R, G and B.
                using (Bitmap back = ImageOperations.createGeneralBitmap(intensity))
                {
                    Assert.Equal(new Size(5, 3), back.Size);
                    Assert.Equal(Color.White.ToArgb(), back.GetPixel(4, 1).ToArgb());
                    Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), back.GetPixel(0, 2).ToArgb());
                }
            }
        }

        [Fact]
        public void GreyIndexedBitmap_IsReadThroughItsPalette()
        {
            // An 8-bit indexed bitmap stores palette indices, not colours; the palette is made
            // grey so that index i stands for (i, i, i) and the expected intensity equals the byte
            // written.
            using (Bitmap bitmap = new Bitmap(4, 2, PixelFormat.Format8bppIndexed))
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                bitmap.Palette = palette;
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, 4, 2), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                Marshal.Copy(new byte[] { 0, 10, 20, 30 }, 0, data.Scan0, 4);
                // The second row starts Stride bytes after Scan0, because rows of a locked bitmap
                // are padded and Stride can exceed the width of 4.
                Marshal.Copy(new byte[] { 255, 0, 0, 40 }, 0, data.Scan0 + data.Stride, 4);
                bitmap.UnlockBits(data);

                double[][] intensity = ImageOperations.convertToIntensity(bitmap);
                Assert.Equal(30, intensity[0][3], 10);
                Assert.Equal(255, intensity[1][0]);
                Assert.Equal(40, intensity[1][3], 10);
            }
        }

        [Fact]
        public void BoundingBoxOfPoints_CutsThePictureThere()
        {
            // The three points span x 1 to 3 and y 1 to 3, and the box lists its corners as
            // top-left, top-right, bottom-left, bottom-right.
            Point[] box = ImageOperations.searchBoundingBox(new[] { new Point(3, 1), new Point(1, 2), new Point(2, 3) });
            Assert.Equal(new[] { new Point(1, 1), new Point(3, 1), new Point(1, 3), new Point(3, 3) }, box);

            // Each value is 10 * row + column, so the part from rows and columns 1 to 3 starts
            // with 11, 12, 13 and ends with 31, 32, 33.
            double[][] picture = Enumerable.Range(0, 5).Select(r => Enumerable.Range(0, 5).Select(c => (double)(10 * r + c)).ToArray()).ToArray();
            double[][] part = ImageOperations.extractBoundaryBox(picture, box);
            Assert.Equal(new double[] { 11, 12, 13 }, part[0]);
            Assert.Equal(new double[] { 31, 32, 33 }, part[2]);
            // A box from (7, 7) to (9, 9) lies wholly outside the 5 x 5 picture, and null is
            // expected.
            Assert.Null(ImageOperations.extractBoundaryBox(picture, ImageOperations.searchBoundingBox(new[] { new Point(7, 7), new Point(9, 9) })));
        }

        [Fact]
        public void ClickOnZoomedPictureBox_GivesImagePixel()
        {
            // The expected pixel (30, 10) is (60 / 2, (70 - 50) / 2).
            using (Bitmap bitmap = new Bitmap(100, 50))
            using (PictureBox box = new PictureBox { Size = new Size(200, 200), SizeMode = PictureBoxSizeMode.Zoom, Image = bitmap })
            {
                // zoom 2: the image fills 200 x 100, centred vertically from y = 50
                Assert.Equal(new[] { 30, 10 }, ImageOperations.xy_projection(bitmap, 60, 70, box));
                // A click at y = 20 falls in the empty band above the image: (20 - 50) / 2 = -15,
                // so the row comes out negative.
                Assert.True(ImageOperations.xy_projection(bitmap, 60, 20, box)[1] < 0);
            }
        }

        [Fact]
        public void KernelFitnessOnAWidePicture_StaysInsideItsRows()
        {
            // 2 rows x 6 columns: from row 1 only row 1 is left under the 3 x 3 kernel
            double[][] picture = Operations_2D.initialise(2, 6);
            // The 3 x 3 kernel would reach past the last row, yet the call must return 0.25 rather
            // than fail.
            Assert.Equal(0.25, Operations_2D.calculateFitness(picture, 1, 0, Operations_2D.initialise(3, 3)));
        }
    }
}
