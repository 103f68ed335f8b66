// Stand-in for AForge.NET 2.2 (AForge.Imaging): the convolution filters AForge.Imaging.Filters.GaussianBlur
// (sigma 1.4, 5x5), GaussianSharpen (kernel -Gaussian with centre 2*sum - centre, i.e. 2*v - blur) and Mean (3x3).
using System;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// AForge's GaussianBlur also takes sigma and size in constructors and as properties; this stub
    /// always uses sigma 1.4 and size 5.
    /// </summary>
    public class GaussianBlur
    {
        public Bitmap Apply(Bitmap image)
        {
            double[,] k = Stubs.Planes.gaussian(1.4, 5);
            return Stubs.Planes.apply(image, (p, w, h) => Stubs.Planes.convolve(p, w, h, k));
        }
    }

    public class GaussianSharpen
    {
        private readonly double[,] kernel;

        public GaussianSharpen(double sigma, int size)
        {
            sigma = Math.Max(0.5, Math.Min(5.0, sigma));
            size = Math.Max(3, Math.Min(21, size | 1));
            kernel = Stubs.Planes.gaussian(sigma, size);
            double sum = 0;
            foreach (double v in kernel) sum += v;
            int r = size / 2;
            double centre = kernel[r, r];
            for (int i = 0; i < size; i++)
                for (int j = 0; j < size; j++)
                    kernel[i, j] = -kernel[i, j];
            kernel[r, r] = 2 * sum - centre;
        }

        public Bitmap Apply(Bitmap image)
        {
            return Stubs.Planes.apply(image, (p, w, h) => Stubs.Planes.convolve(p, w, h, kernel));
        }
    }

    public class Mean
    {
        public Bitmap Apply(Bitmap image)
        {
            double[,] k = { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } };
            return Stubs.Planes.apply(image, (p, w, h) => Stubs.Planes.convolve(p, w, h, k));
        }
    }
}
