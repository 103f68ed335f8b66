// Stand-in for AForge.NET 2.2 (AForge.Imaging): AForge.Imaging.Filters.TopHat = image - opening(image),
// saturating at 0; opening = erosion then dilatation with the structuring element, of which only the cells
// equal to 1 are used.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    public class TopHat
    {
        private readonly short[,] se;

        public TopHat(short[,] se)
        {
            this.se = se;
        }

        public void ApplyInPlace(Bitmap image)
        {
            Stubs.Planes.run(image, image, (p, w, h) =>
            {
                byte[] opened = morph(morph(p, w, h, true), w, h, false);
                byte[] result = new byte[p.Length];
                for (int i = 0; i < p.Length; i++)
                    result[i] = (byte)Math.Max(0, p[i] - opened[i]);
                return result;
            });
        }

        /// <summary>Erosion (min) or dilatation (max) over the element cells equal to 1 that lie in the image.</summary>
        private byte[] morph(byte[] p, int w, int h, bool erode)
        {
            byte[] result = new byte[p.Length];
            int r = se.GetLength(0) / 2;
            List<int> rows = new List<int>(), cols = new List<int>();
            for (int i = -r; i <= r; i++)
                for (int j = -r; j <= r; j++)
                    if (se[i + r, j + r] == 1)
                    {
                        rows.Add(i);
                        cols.Add(j);
                    }
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int v = erode ? 255 : 0;
                    for (int k = 0; k < rows.Count; k++)
                    {
                        int yy = y + rows[k], xx = x + cols[k];
                        if (yy < 0 || yy >= h || xx < 0 || xx >= w) continue;
                        byte n = p[yy * w + xx];
                        v = erode ? Math.Min(v, n) : Math.Max(v, n);
                    }
                    result[y * w + x] = (byte)v;
                }
            }
            return result;
        }
    }
}
