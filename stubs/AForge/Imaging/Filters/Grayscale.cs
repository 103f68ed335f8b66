// Stand-in for AForge.NET 2.2 (AForge.Imaging): AForge.Imaging.Filters.Grayscale.
// Colour image in, new 8bpp indexed grey image (grey palette) out: (byte)(cr*R + cg*G + cb*B).
using System;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    public class Grayscale
    {
        private readonly double cr, cg, cb;

        public Grayscale(double cr, double cg, double cb)
        {
            this.cr = cr;
            this.cg = cg;
            this.cb = cb;
        }

        public Bitmap Apply(Bitmap image)
        {
            // AForge's Grayscale throws UnsupportedImageFormatException, a subclass of
            // ArgumentException, where this stub throws a plain ArgumentException.
            if (Stubs.Planes.isGrey(image))
                throw new ArgumentException("Grayscale needs a 24/32bpp colour image.");
            int stride, w = image.Width, h = image.Height;
            byte[] bytes = Stubs.Planes.read(image, out stride);
            Bitmap grey = Stubs.Planes.newGrey(w, h);
            int greyStride = (w + 3) & ~3;
            byte[] g = new byte[greyStride * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int o = y * stride + x * 4;
                    g[y * greyStride + x] = (byte)(cr * bytes[o + 2] + cg * bytes[o + 1] + cb * bytes[o]);
                }
            }
            Stubs.Planes.write(grey, g);
            return grey;
        }
    }
}
