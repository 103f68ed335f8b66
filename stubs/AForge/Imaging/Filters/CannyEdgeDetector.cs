// Stand-in for AForge.NET 2.2 (AForge.Imaging): AForge.Imaging.Filters.CannyEdgeDetector on grey images:
// Gaussian blur (sigma 1.4, 5x5), Sobel magnitude, non-maximum suppression, kept edges scaled to
// magnitude / max * 255, hysteresis (< low -> 0; low..high kept only next to a pixel >= high), 1-px black border.
using System;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// AForge's CannyEdgeDetector also has a parameterless constructor and settable GaussianSigma
    /// and GaussianSize; this stub always blurs with sigma 1.4 and size 5.
    /// </summary>
    public class CannyEdgeDetector
    {
        private readonly byte low, high;

        public CannyEdgeDetector(byte lowThreshold, byte highThreshold)
        {
            low = lowThreshold;
            high = highThreshold;
        }

        public void ApplyInPlace(Bitmap image)
        {
            Stubs.Planes.run(image, image, detect);
        }

        private byte[] detect(byte[] p, int w, int h)
        {
            byte[] b = Stubs.Planes.convolve(p, w, h, Stubs.Planes.gaussian(1.4, 5));
            double[] mag = new double[p.Length];
            int[] dir = new int[p.Length];
            for (int y = 1; y < h - 1; y++)
            {
                for (int x = 1; x < w - 1; x++)
                {
                    int o = y * w + x;
                    double gx = b[o - w + 1] + 2 * b[o + 1] + b[o + w + 1] - b[o - w - 1] - 2 * b[o - 1] - b[o + w - 1];
                    double gy = b[o + w - 1] + 2 * b[o + w] + b[o + w + 1] - b[o - w - 1] - 2 * b[o - w] - b[o - w + 1];
                    mag[o] = Math.Sqrt(gx * gx + gy * gy);
                    double angle = Math.Atan2(gy, gx) * 180 / Math.PI;
                    if (angle < 0) angle += 180;
                    // offset of the neighbour along the gradient
                    dir[o] = angle < 22.5 || angle >= 157.5 ? 1 : angle < 67.5 ? w + 1 : angle < 112.5 ? w : w - 1;
                }
            }
            double[] kept = new double[p.Length];
            double max = 0;
            for (int y = 1; y < h - 1; y++)
            {
                for (int x = 1; x < w - 1; x++)
                {
                    int o = y * w + x;
                    if (mag[o] >= mag[o + dir[o]] && mag[o] >= mag[o - dir[o]])
                    {
                        kept[o] = mag[o];
                        max = Math.Max(max, mag[o]);
                    }
                }
            }
            byte[] scaled = new byte[p.Length];
            for (int i = 0; i < p.Length && max > 0; i++)
                scaled[i] = (byte)(kept[i] / max * 255);
            byte[] result = new byte[p.Length];
            for (int y = 1; y < h - 1; y++)
            {
                for (int x = 1; x < w - 1; x++)
                {
                    int o = y * w + x;
                    byte v = scaled[o];
                    bool strongNeighbour = false;
                    for (int i = -1; i <= 1; i++)
                        for (int j = -1; j <= 1; j++)
                            strongNeighbour |= (i != 0 || j != 0) && scaled[o + i * w + j] >= high;
                    result[o] = v >= high || (v >= low && strongNeighbour) ? v : (byte)0;
                }
            }
            return result;
        }
    }
}
