/*
 * Static numeric helpers for jagged 2-D grids of doubles, where most statistics skip NaN cells,
 * plus a polar-method Gaussian sampler, rounding, a normal density and elliptical kernel masks
 * drawn with System.Drawing. correlation chains meanSquaredError and variance, and variance reuses
 * mean. The grid loops take their column count from row 0, so they expect rectangular input.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Calculator
{
    static public class Operations_Arithmetic
    {
        /// <summary>
        /// Averages the factor×factor block at block position (i, j). For example, factor 2, i 1
        /// and j 0 sums rows 2–3 and columns 0–1, then divides by 4. NaN cells are not skipped, so
        /// one NaN gives NaN.
        /// </summary>
        static public double calculate(double[][] data, int i, int j, int factor)
        {
            double calculation = 0;
            for (int l = i * factor; l < factor * (i + 1); l++)
            {
                for (int k = j * factor; k < factor * (j + 1); k++)
                {
                    calculation += data[l][k];
                }
            }
            return calculation / (factor * factor);
        }

        /// <summary>
        /// Returns 1 − MSE/variance of data1, so identical grids give 1. A constant data1 has zero
        /// variance and makes the quotient infinite or NaN.
        /// </summary>
        static public double correlation(double[][] data1, double[][] data2)
        {
            double MSE = meanSquaredError(data1, data2); 
            double variance = Operations_Arithmetic.variance(data1);
            return 1 - MSE / variance;
        }

        /// <summary>
        /// Counts only non-NaN cells. An empty or all-NaN grid yields 0/0, which is NaN.
        /// </summary>
        static public double mean(double[][] data)
        {
            double sum = 0;
            int howMany = 0;
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[0].Length; j++)
                {
                    if (!Double.IsNaN(data[i][j]))
                    {
                        sum += data[i][j];
                        howMany++;
                    }
                }
            }
            return sum / howMany;
        }

        /// <summary>
        /// Loop bounds come from data2, and data1 is indexed the same way. A pair is skipped if
        /// either value is NaN.
        /// </summary>
        static public double meanSquaredError(double[][] data1, double[][] data2)
        {
            double sum = 0;
            int howMany = 0;
            for (int i = 0; i < data2.Length; i++)
            {
                for (int j = 0; j < data2[0].Length; j++)
                {
                    if (!Double.IsNaN(data1[i][j]) && !Double.IsNaN(data2[i][j]))
                    {
                        double diff = data1[i][j] - data2[i][j];
                        sum += diff * diff;
                        howMany++;
                    }   
                }
            }
            return sum / howMany;
        }

        static public double sqrt(double value)
        {
            return Math.Sqrt(value);
        }

        /// <summary>
        /// Polar method: rejects points outside the unit circle, then scales both coordinates into
        /// independent standard normals. One of the two is returned at random.
        /// </summary>
        static public double StandardGaussianRandomNumber(Random random)
        {
            double length;
            double u1;
            double u2;
            do
            {
                u1 = 2.0 * random.NextDouble() - 1.0;
                u2 = 2.0 * random.NextDouble() - 1.0;
                length = u1 * u1 + u2 * u2;
            } while (length >= 1.0);

            // length is in (0, 1) here, so the log is negative and the factor is real.
            length = Math.Sqrt(-2.0 * Math.Log(length) / length);
            double ret1 = u1 * length;
            double ret2 = u2 * length;
            if (random.NextDouble() > 0.5)
                return ret1;
            else
                return ret2;
        }

        /// <summary>
        /// Returns the square root of the NaN-free population variance, which is the standard
        /// deviation. All-NaN input gives NaN.
        /// </summary>
        static public double varianceArray(double[] data)
        {
            double average = data.Where(d => !Double.IsNaN(d)).DefaultIfEmpty(Double.NaN).Average();
            double sum = 0;
            int howMany = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (!Double.IsNaN(data[i]))
                {
                    double diff = data[i] - average;
                    sum += diff * diff;
                    howMany++;
                }
            }
            return Math.Sqrt(sum / (howMany));
        }

        static public double variance(double[][] data)
        {
            double average = Operations_Arithmetic.mean(data);
            double sum = 0;
            int howMany = 0;
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[0].Length; j++)
                {
                    if (!Double.IsNaN(data[i][j]))
                    {
                        double diff = data[i][j] - average;
                        sum += diff * diff;
                        howMany++;
                    } 
                }
            }
            // Divides by the count, not count − 1, giving the population variance.
            return sum / (howMany);
        }

        /// <summary>
        /// Example: 3.14159 becomes 314.159, then 314, then 3.14. Math.Round sends midpoints to
        /// even, so 0.125 gives 12.5, then 12, then 0.12.
        /// </summary>
        static public double roundToHundredth(double value)
        {
            value *= 100;
            value = Math.Round(value, 0);
            value /= 100;
            return value;
        }

        /// <summary>
        /// Gray background with a white ellipse overfilling the bitmap by a pixel, then a black
        /// ellipse inset by thickness. The result is a white ring around a black interior, with
        /// gray corners.
        /// </summary>
        static public double[][] buildKernel(int radiusX, int radiusY, int thickness)
        {
            Bitmap bmp = new Bitmap(radiusX, radiusY);
            using (Graphics graph = Graphics.FromImage(bmp))
            {                
                graph.FillRectangle(Brushes.Gray, 0, 0, radiusX, radiusY);
                graph.DrawEllipse(Pens.White, -1, -1, radiusX+1, radiusY+1);
                graph.FillEllipse(Brushes.White, -1, -1, radiusX + 1, radiusY + 1);
                graph.FillEllipse(Brushes.Black, thickness, thickness, radiusX - 2 * thickness, radiusY - 2 * thickness);
            }
            return ImageOperations.convertToIntensity(bmp, null);
        }

        /// <summary>
        /// Draws only white outlines at the outer edge and at the inset edge, around a black
        /// interior. The conversion runs inside the using blocks, while the bitmap is still
        /// undisposed.
        /// </summary>
        static public double[][] buildKernel2(int radiusX, int radiusY, int thickness)
        {
            using (Bitmap bmp = new Bitmap(radiusX, radiusY))
            using (Graphics graph = Graphics.FromImage(bmp))
            {
                graph.FillRectangle(Brushes.Gray, 0, 0, radiusX, radiusY);
                graph.DrawEllipse(Pens.White, -1, -1, radiusX + 1, radiusY + 1);
                graph.FillEllipse(Brushes.Black, thickness, thickness, radiusX - 2 * thickness, radiusY - 2 * thickness);
                graph.DrawEllipse(Pens.White, thickness, thickness, radiusX - 2 * thickness, radiusY - 2 * thickness);
                return ImageOperations.convertToIntensity(bmp, null);
            }
        }

        /// <summary>
        /// sigma enters as the variance: the code uses sqrt(2π·sigma) and 2·sigma, not sigma
        /// squared.
        /// </summary>
        static public double calculateGauss(double average, double sigma, double x)
        {
            return 1 / Math.Sqrt(2 * Math.PI * sigma) * Math.Exp(-Math.Pow(x - average, 2) / (2 * sigma));
        }
    }
}
