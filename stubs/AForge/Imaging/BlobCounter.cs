// Stand-in for AForge.NET 2.2 (AForge.Imaging): AForge.Imaging.BlobCounter, Blob and ObjectsOrder.
// Blobs are the 8-connected groups of pixels brighter than black; with FilterBlobs, blobs whose bounding box is
// narrower than MinWidth or lower than MinHeight are dropped; ObjectsOrder.Size puts the largest first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AForge.Imaging
{
    /// <summary>
    /// AForge's ObjectsOrder has more orders than these two; this stub offers only None and Size.
    /// </summary>
    public enum ObjectsOrder
    {
        None,
        Size
    }

    /// <summary>
    /// AForge's Blob also exposes Area, Rectangle and ID; this stub exposes only CenterOfGravity,
    /// and its area is internal and used just for sorting.
    /// </summary>
    public class Blob
    {
        internal int area;

        public AForge.Point CenterOfGravity { get; internal set; }
    }

    /// <summary>
    /// AForge's BlobCounter also has BackgroundThreshold and MaxWidth/MaxHeight; this stub has
    /// neither, so any non-black pixel counts and only the minimums filter.
    /// </summary>
    public class BlobCounter
    {
        private List<Blob> blobs = new List<Blob>();

        public bool FilterBlobs { get; set; }
        public int MinWidth { get; set; }
        public int MinHeight { get; set; }
        public ObjectsOrder ObjectsOrder { get; set; }

        public void ProcessImage(Bitmap image)
        {
            int stride, w = image.Width, h = image.Height, bpp = Stubs.Planes.isGrey(image) ? 1 : 4;
            byte[] bytes = Stubs.Planes.read(image, out stride);
            bool[] seen = new bool[w * h];
            Func<int, bool> bright = o => bytes[(o / w) * stride + (o % w) * bpp] > 0
                || (bpp == 4 && (bytes[(o / w) * stride + (o % w) * 4 + 1] > 0 || bytes[(o / w) * stride + (o % w) * 4 + 2] > 0));
            blobs = new List<Blob>();
            Stack<int> stack = new Stack<int>();
            for (int start = 0; start < w * h; start++)
            {
                if (seen[start] || !bright(start)) continue;
                seen[start] = true;
                stack.Push(start);
                int count = 0, minX = w, maxX = 0, minY = h, maxY = 0;
                double sumX = 0, sumY = 0;
                while (stack.Count > 0)
                {
                    int o = stack.Pop(), x = o % w, y = o / w;
                    count++;
                    sumX += x;
                    sumY += y;
                    minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                    minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
                    for (int i = Math.Max(0, y - 1); i <= Math.Min(h - 1, y + 1); i++)
                    {
                        for (int j = Math.Max(0, x - 1); j <= Math.Min(w - 1, x + 1); j++)
                        {
                            int n = i * w + j;
                            if (!seen[n] && bright(n))
                            {
                                seen[n] = true;
                                stack.Push(n);
                            }
                        }
                    }
                }
                if (FilterBlobs && (maxX - minX + 1 < MinWidth || maxY - minY + 1 < MinHeight)) continue;
                blobs.Add(new Blob { area = count, CenterOfGravity = new AForge.Point { X = (float)(sumX / count), Y = (float)(sumY / count) } });
            }
            if (ObjectsOrder == ObjectsOrder.Size)
                blobs = blobs.OrderByDescending(b => b.area).ToList();
        }

        public Blob[] GetObjectsInformation()
        {
            return blobs.ToArray();
        }
    }
}
