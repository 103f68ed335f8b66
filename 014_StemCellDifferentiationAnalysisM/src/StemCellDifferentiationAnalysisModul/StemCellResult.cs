/*
 * Holds one image's results per grid rectangle and turns them into semicolon-separated text, one
 * line per rectangle. Callers fill the public dictionaries, keyed by rectangle id, and set the
 * name and quality. getText then walks the ids in rectangles. For each id it sorts that
 * rectangle's distances and writes the counts, the mean, the median, the accuracy and five
 * distance bins.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace StemCellDifferentiationAnalysisModul
{
    /// <summary>
    /// The result of the image processing of one image: per rectangle of the 10x10 grid the cells inside and outside
    /// the inner area, the distances of the inside cells to the border and the accuracy of the border search.
    /// </summary>
    public class StemCellResult
    {
        #region Values

        /// <summary>
        /// Its keys decide which lines getText writes. inside and outside must hold every one of
        /// these keys, or the dictionary indexer in getText throws KeyNotFoundException. values and
        /// accuracy may lack a key.
        /// </summary>
        public Dictionary<int, Rectangle> rectangles = new Dictionary<int, Rectangle>();
        /// <summary>
        /// Distances of the inside cells, per rectangle id. getText sorts a copy and reads the
        /// mean, the median and the bin counts from it.
        /// </summary>
        public Dictionary<int, List<int>> values = new Dictionary<int, List<int>>();
        public Dictionary<int, int> inside = new Dictionary<int, int>();
        public Dictionary<int, int> outside = new Dictionary<int, int>();
        public Dictionary<int, double> accuracy = new Dictionary<int, double>();

        private string name;
        private Image image;
        private int quality;

        #endregion

        #region Methods

        public string Name
        {
            get { return name; }
        }

        public void setName(string name)
        {
            this.name = name;
        }

        public string getName()
        {
            return name;
        }

        public void setImage(Image img)
        {
            this.image = img;
        }

        public void setQuality(int quality)
        {
            this.quality = quality;
        }

        /// <summary>
        /// One line per rectangle: name;rectangle;inside;outside;average;median;accuracy;[0-5[;[5-10[;[10-15[;[15-20[;[20-[;quality
        /// </summary>
        public string getText()
        {
            StringBuilder sb = new StringBuilder();

            foreach (int id in rectangles.Keys)
            {
                // A rectangle with no distances gets an empty list, so its average, median and all
                // five bins come out as 0.
                List<int> distances = values.ContainsKey(id) ? values[id] : new List<int>();
                List<int> sorted = distances.OrderBy(d => d).ToList();
                double average = sorted.Count > 0 ? sorted.Average() : 0;
                double median = 0;
                if (sorted.Count > 0)
                {
                    // With an even count, the two middle values are added as ints and then divided
                    // by 2.0. For example, [2, 4, 7, 9] gives (4 + 7) / 2.0 = 5.5, and an odd list
                    // such as [1, 3, 8] gives 3.
                    median = sorted.Count % 2 == 0 ? (sorted[sorted.Count / 2 - 1] + sorted[sorted.Count / 2]) / 2.0 : sorted[sorted.Count / 2];
                }

                // The doubles are turned into text by string concatenation, which uses the current
                // culture, so the decimal separator can be a comma. The bins are half-open: a
                // distance of 5 counts in the second bin and 20 in the last. Each line ends with
                // "\n".
                sb.Append(name + ";" + id + ";" + inside[id] + ";" + outside[id] + ";" + average + ";" + median + ";"
                    + (accuracy.ContainsKey(id) ? accuracy[id] : 0) + ";"
                    + sorted.Count(d => d < 5) + ";"
                    + sorted.Count(d => d >= 5 && d < 10) + ";"
                    + sorted.Count(d => d >= 10 && d < 15) + ";"
                    + sorted.Count(d => d >= 15 && d < 20) + ";"
                    + sorted.Count(d => d >= 20) + ";"
                    + quality + "\n");
            }

            return sb.ToString();
        }

        #endregion
    }
}
