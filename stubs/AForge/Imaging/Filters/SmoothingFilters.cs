// Stand-in for AForge.NET 2.2 (AForge.Imaging): AForge.Imaging.Filters.Median (median of the window) and
// ConservativeSmoothing (each pixel clamped into [min, max] of its window neighbours; as AForge 2.2 does, the
// window cells whose row offset equals their column offset, the centre among them, are not looked at).
using System;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// AForge's Median also has a parameterless constructor and a settable Size property; this stub
    /// fixes the size in its only constructor.
    /// </summary>
    public class Median
    {
        private readonly int size;

        public Median(int size)
        {
            this.size = Math.Max(3, Math.Min(25, size | 1));
        }

        public Bitmap Apply(Bitmap image)
        {
            return Stubs.Planes.apply(image, median);
        }

        public void ApplyInPlace(Bitmap image)
        {
            Stubs.Planes.run(image, image, median);
        }

        private byte[] median(byte[] p, int w, int h)
        {
            byte[] result = new byte[p.Length];
            int r = size / 2;
            byte[] window = new byte[size * size];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int n = 0;
                    for (int i = Math.Max(0, y - r); i <= Math.Min(h - 1, y + r); i++)
                        for (int j = Math.Max(0, x - r); j <= Math.Min(w - 1, x + r); j++)
                            window[n++] = p[i * w + j];
                    Array.Sort(window, 0, n);
                    result[y * w + x] = window[n / 2];
                }
            }
            return result;
        }
    }

    public class ConservativeSmoothing
    {
        private readonly int size;

        public ConservativeSmoothing(int size)
        {
            this.size = Math.Max(3, Math.Min(25, size | 1));
        }

        public void ApplyInPlace(Bitmap image)
        {
            Stubs.Planes.run(image, image, (p, w, h) =>
            {
                byte[] result = new byte[p.Length];
                int r = size / 2;
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        byte min = 255, max = 0, v = p[y * w + x];
                        for (int i = -r; i <= r; i++)
                        {
                            if (y + i < 0 || y + i >= h) continue;
                            for (int j = -r; j <= r; j++)
                            {
                                if (i == j || x + j < 0 || x + j >= w) continue;
                                byte n = p[(y + i) * w + x + j];
                                if (n < min) min = n;
                                if (n > max) max = n;
                            }
                        }
                        result[y * w + x] = v > max ? max : (v < min ? min : v);
                    }
                }
                return result;
            });
        }
    }
}
