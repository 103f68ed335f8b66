/*
 * Moves a closed contour over a normalised edge image in greedy passes. Each pass scores every
 * contour point's in-bounds 3x3 neighbours and moves the point to the one with the lowest energy.
 * The constructor scales the edge image once; loop then calls step up to maxIterations times and
 * stops early once few points move. Points are changed in place during a pass, so a point is
 * scored against its predecessor's new position but its successor's old one.
 */
using Calculator;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SingleMoleculAnalysisSimpleModul.Snake_Active_Contour
{
    /// <summary>
    /// Greedy active contour on an edge image: every contour point moves to the place in its 3x3 neighbourhood with
    /// the lowest weighted energy of continuity (alpha), curvature (beta), edge strength (gamma) and a pull towards
    /// the centre of the contour (delta), until hardly any point moves.
    /// </summary>
    public class Snake
    {
        #region Parameters

        public double alpha { get; set; }
        public double beta { get; set; }
        public double gamma { get; set; }
        public double delta { get; set; }

        /// <summary>
        /// Current contour, points in image coordinates (x = column, y = row).
        /// </summary>
        public List<Point> snake { get; set; }

        private int width;
        private int height;
        private double[][] edges;
        /// <summary>
        /// Hard cap on passes, so a contour that keeps moving still ends.
        /// </summary>
        private int maxIterations = 300;

        #endregion

        public Snake(int width, int height, Bitmap edgeImage, Point[] initialContour)
        {
            this.width = width;
            this.height = height;
            this.alpha = 1;
            this.beta = 1;
            this.gamma = 1;
            this.delta = 1;
            // Copied into a new list, so moving points does not change the caller's array.
            this.snake = new List<Point>(initialContour);

            // edge strength normalised to 0..1
            edges = ImageOperations.convertToIntensity(edgeImage);
            // A maximum of 200 maps a pixel of 50 to 0.25. An all-zero edge image gives all zeros
            // instead of dividing by zero.
            double max = edges.Max(row => row.Max());
            for (int y = 0; y < edges.Length; y++)
            {
                for (int x = 0; x < edges[y].Length; x++)
                {
                    edges[y][x] = (max > 0) ? edges[y][x] / max : 0;
                }
            }
        }

        public void loop()
        {
            for (int iteration = 0; iteration < maxIterations; iteration++)
            {
                // Stops when at most a twentieth of the points moved, using integer division: 100
                // points stop at 5 or fewer moves, and fewer than 20 points stop only when none
                // moved. A contour of under three points stops at once, since step returns 0.
                if (step() <= snake.Count / 20)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Moves every point once; returns the number of moved points.
        /// </summary>
        private int step()
        {
            int count = snake.Count;
            if (count < 3)
            {
                return 0;
            }

            // The average segment length and the centre are taken from the contour at the start of
            // the pass and stay fixed while its points move.
            double averageDistance = 0;
            for (int i = 0; i < count; i++)
            {
                averageDistance += distance(snake[i], snake[(i + 1) % count]);
            }
            averageDistance /= count;
            double centerX = snake.Average(p => p.X);
            double centerY = snake.Average(p => p.Y);

            int moved = 0;
            double[] continuity = new double[9];
            double[] curvature = new double[9];
            double[] edge = new double[9];
            double[] pull = new double[9];
            Point[] candidates = new Point[9];

            for (int i = 0; i < count; i++)
            {
                // Indices wrap, so the contour is treated as closed: point 0's predecessor is the
                // last point.
                Point previous = snake[(i - 1 + count) % count];
                Point next = snake[(i + 1) % count];
                int n = 0;
                for (int dy = -1; dy <= 1; dy++)
                {
                    for (int dx = -1; dx <= 1; dx++)
                    {
                        Point p = new Point(snake[i].X + dx, snake[i].Y + dy);
                        // Neighbours outside the given size or the edge array are skipped. A
                        // contour point inside the image always has itself as a candidate, so n is
                        // at least 1; the Take(n) reductions below need n > 0.
                        if (p.X < 0 || p.Y < 0 || p.X >= width || p.Y >= height || p.Y >= edges.Length || p.X >= edges[0].Length)
                        {
                            continue;
                        }
                        candidates[n] = p;
                        // Continuity measures how far the step from the predecessor departs from
                        // the average segment length.
                        continuity[n] = Math.Abs(averageDistance - distance(previous, p));
                        // Discrete second difference previous - 2p + next; its squared length is 0
                        // when p lies midway between its neighbours.
                        double cx = previous.X - 2 * p.X + next.X;
                        double cy = previous.Y - 2 * p.Y + next.Y;
                        curvature[n] = cx * cx + cy * cy;
                        edge[n] = edges[p.Y][p.X];
                        pull[n] = Math.Sqrt((p.X - centerX) * (p.X - centerX) + (p.Y - centerY) * (p.Y - centerY));
                        n++;
                    }
                }

                // Terms are scaled over this point's candidates only. The tiny floors keep a flat
                // term from dividing by zero. The 0.02 floor on the edge range keeps small edge
                // differences in a flat area from being stretched to the full gamma weight.
                double maxContinuity = Math.Max(continuity.Take(n).Max(), 1e-9);
                double maxCurvature = Math.Max(curvature.Take(n).Max(), 1e-9);
                double minEdge = edge.Take(n).Min();
                double edgeRange = Math.Max(edge.Take(n).Max() - minEdge, 0.02);
                double minPull = pull.Take(n).Min();
                double pullRange = Math.Max(pull.Take(n).Max() - minPull, 1e-9);

                int best = 0;
                double bestEnergy = double.MaxValue;
                for (int k = 0; k < n; k++)
                {
                    // Edge strength is subtracted, so stronger edges lower the energy; with
                    // positive delta, candidates nearer the centre are favoured. Example with all
                    // weights 1: continuity 0.5/1, curvature 2/4, edge (0.3-0.1)/0.4 and pull
                    // (1-1)/2 give 0.5 + 0.5 - 0.5 + 0 = 0.5.
                    double energy = alpha * continuity[k] / maxContinuity
                                  + beta * curvature[k] / maxCurvature
                                  - gamma * (edge[k] - minEdge) / edgeRange
                                  + delta * (pull[k] - minPull) / pullRange;
                    // On equal energy the current position wins over an earlier candidate, so a
                    // point does not move without a gain.
                    if (energy < bestEnergy || (energy == bestEnergy && candidates[k] == snake[i]))
                    {
                        bestEnergy = energy;
                        best = k;
                    }
                }

                if (candidates[best] != snake[i])
                {
                    snake[i] = candidates[best];
                    moved++;
                }
            }
            return moved;
        }

        private static double distance(Point a, Point b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }
    }
}
