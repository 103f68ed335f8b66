// Stand-in for AForge.NET 2.2 (AForge.Imaging): AForge.Imaging.Filters.Threshold (v >= t -> 255, else 0).
using System.Drawing;

namespace AForge.Imaging.Filters
{
    public class Threshold
    {
        private readonly int threshold;

        public Threshold(int threshold)
        {
            this.threshold = threshold;
        }

        public void ApplyInPlace(Bitmap image)
        {
            Stubs.Planes.run(image, image, (p, w, h) =>
            {
                byte[] r = new byte[p.Length];
                for (int i = 0; i < p.Length; i++)
                    r[i] = (byte)(p[i] >= threshold ? 255 : 0);
                return r;
            });
        }
    }
}
