/*
 * Holds one cell's shape-fitting outcome: best fitness, filled mask, polygon corners and the
 * cell's key.
 */
using System;
using System.Drawing;

namespace CorneaAnalysisModul.CorneaResultUserControls
{
    public class ESResult
    {
     
        public double Fitness { get; set; }
        public int[,] Area { get; set; }
        /// <summary>
        /// Equals the length of Points, except 8 for oversized cells, which skip fitting and leave
        /// the other fields unset.
        /// </summary>
        public Int32 Corners{ get; set; }
        public Point[] Points { get; set; }
        public int Idx { get; set; }
    }
}
