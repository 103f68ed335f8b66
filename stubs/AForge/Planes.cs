// Helper of the AForge.NET 2.2 stand-in (not an AForge type): reads a Bitmap into grey planes (one for
// 8bpp indexed, B, G and R for colour images; alpha is kept), lets a filter rework each plane, writes it back.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Stubs
{
    internal static class Planes
    {
        internal static bool isGrey(Bitmap bmp)
        {
            return bmp.PixelFormat == PixelFormat.Format8bppIndexed;
        }

        /// <summary>Raw pixels locked as 8bpp (grey images) or 32bpp ARGB (all others).</summary>
        internal static byte[] read(Bitmap bmp, out int stride)
        {
            PixelFormat format = isGrey(bmp) ? PixelFormat.Format8bppIndexed : PixelFormat.Format32bppArgb;
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, format);
            stride = data.Stride;
            byte[] bytes = new byte[stride * bmp.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            bmp.UnlockBits(data);
            return bytes;
        }

        internal static void write(Bitmap bmp, byte[] bytes)
        {
            PixelFormat format = isGrey(bmp) ? PixelFormat.Format8bppIndexed : PixelFormat.Format32bppArgb;
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, format);
            Marshal.Copy(bytes, 0, data.Scan0, Math.Min(bytes.Length, data.Stride * bmp.Height));
            bmp.UnlockBits(data);
        }

        /// <summary>New 8bpp image with a grey palette (index = intensity).</summary>
        internal static Bitmap newGrey(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = bmp.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            bmp.Palette = palette;
            return bmp;
        }

        /// <summary>Plane c (0 for grey; 0 = B, 1 = G, 2 = R for colour) as a width*height array.</summary>
        internal static byte[] plane(byte[] bytes, int stride, int width, int height, int bpp, int c)
        {
            byte[] p = new byte[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    p[y * width + x] = bytes[y * stride + x * bpp + c];
            return p;
        }

        /// <summary>Runs f on every plane of src and writes the results into dst (same size, same kind).</summary>
        internal static void run(Bitmap src, Bitmap dst, Func<byte[], int, int, byte[]> f)
        {
            int stride;
            byte[] bytes = read(src, out stride);
            int w = src.Width, h = src.Height, bpp = isGrey(src) ? 1 : 4;
            for (int c = 0; c < (bpp == 1 ? 1 : 3); c++)
            {
                byte[] result = f(plane(bytes, stride, w, h, bpp, c), w, h);
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        bytes[y * stride + x * bpp + c] = result[y * w + x];
            }
            write(dst, bytes);
        }

        /// <summary>Filter into a new image of the same kind (8bpp grey or 32bpp ARGB).</summary>
        internal static Bitmap apply(Bitmap src, Func<byte[], int, int, byte[]> f)
        {
            Bitmap dst = isGrey(src) ? newGrey(src.Width, src.Height) : new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            run(src, dst, f);
            return dst;
        }

        internal static byte clamp(double v)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
        }

        /// <summary>Square Gaussian kernel of the given odd size.</summary>
        internal static double[,] gaussian(double sigma, int size)
        {
            double[,] k = new double[size, size];
            int r = size / 2;
            for (int i = -r; i <= r; i++)
                for (int j = -r; j <= r; j++)
                    k[i + r, j + r] = Math.Exp(-(i * i + j * j) / (2 * sigma * sigma));
            return k;
        }

        /// <summary>Convolution; near the border only the kernel cells inside the image count, and the sum is
        /// divided by their weight (not divided when that weight is 0).</summary>
        internal static byte[] convolve(byte[] p, int w, int h, double[,] k)
        {
            byte[] result = new byte[p.Length];
            int r = k.GetLength(0) / 2, size = 2 * r + 1;
            double[] flat = new double[size * size];
            double total = 0;
            for (int i = 0; i < flat.Length; i++)
                total += flat[i] = k[i / size, i % size];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    double sum = 0, weight = 0;
                    if (y >= r && y < h - r && x >= r && x < w - r)
                    {
                        // whole kernel inside the image
                        for (int i = 0, f = 0; i < size; i++)
                        {
                            int row = (y - r + i) * w + x - r;
                            for (int j = 0; j < size; j++)
                                sum += flat[f++] * p[row + j];
                        }
                        result[y * w + x] = clamp(total != 0 ? sum / total : sum);
                        continue;
                    }
                    for (int i = -r; i <= r; i++)
                    {
                        int yy = y + i;
                        if (yy < 0 || yy >= h) continue;
                        for (int j = -r; j <= r; j++)
                        {
                            int xx = x + j;
                            if (xx < 0 || xx >= w) continue;
                            sum += k[i + r, j + r] * p[yy * w + xx];
                            weight += k[i + r, j + r];
                        }
                    }
                    result[y * w + x] = clamp(weight != 0 ? sum / weight : sum);
                }
            }
            return result;
        }
    }
}
