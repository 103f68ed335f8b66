/*
 * Holds one candidate ellipse (center, x and y extent, ring thickness and a sigma value per
 * parameter) and scores it against an image stored as a jagged double array indexed [x][y].
 * evaluate calls compare, which draws a template of the ellipse into a bitmap of the candidate's
 * size and lays it over the image window centred on center; the resulting score is stored in
 * quality. CompareTo orders candidates by descending quality, so sorting puts the best-scoring
 * candidate first. extractPicturePart cuts the same centred window out of the image and marks
 * positions before the image start with -1, a value that compare also skips.
 */
using System;
using System.Drawing;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Candidate for a solution of ellipse searches
    /// </summary>
    public class SolutionCandidate : IComparable
    {
        public Point center { get; set; }
        public int radiusX { get; set; }
        public int radiusY { get; set; }
        public int thickness { get; set; }
        public double sigmaCenter { get; set; }
        public double sigmaRadiusX { get; set; }
        public double sigmaRadiusY { get; set; }
        public double sigmathickness { get; set; }
        public double quality { get; set; }

        /// <summary>
        /// Copies the geometry of candidate but not its quality, which stays 0 until evaluate runs;
        /// every sigma field gets the same value.
        /// </summary>
        public SolutionCandidate(SolutionCandidate candidate, double sigma)
        {
            this.center = candidate.center;
            this.radiusX = candidate.radiusX;
            this.radiusY = candidate.radiusY;
            this.thickness = candidate.thickness;
            this.sigmaCenter = sigma;
            this.sigmaRadiusX = sigma;
            this.sigmaRadiusY = sigma;
            this.sigmathickness = sigma;
        }

        public SolutionCandidate(double sigma)
        {
            this.sigmaCenter = sigma;
            this.sigmaRadiusX = sigma;
            this.sigmaRadiusY = sigma;
            this.sigmathickness = sigma;
        }

        public SolutionCandidate()
        {
        }

        /// <summary>
        /// The order is reversed so that a higher quality compares as smaller, and a sort yields
        /// descending quality. obj must be a non-null SolutionCandidate or the cast or member
        /// access throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            SolutionCandidate p = (SolutionCandidate)obj;
            if (this.quality < p.quality)
            {
                return 1;
            }
            else if (this.quality > p.quality)
            {
                return -1;
            }
            else return 0;
        }

        public void evaluate(double[][] picture)
        {
            // Only the combined score at index 0 is kept; the interior count at index 1 is
            // dropped.
            this.quality = this.compare(picture)[0];
        }

        /// <summary>
        /// Counts cells exactly equal to number; the inner index is bounded by both the row count
        /// and the first row's length.
        /// </summary>
        private static int countPixels(double[][] kernel, double number)
        {
            int count = 0;
            for (int i = 0; i < kernel.GetLength(0); i++)
            {
                for (int j = 0; j < kernel.GetLength(0); j++)
                {
                    if (j < kernel[0].GetLength(0) && i < kernel.GetLength(0) && kernel[i][j] == number)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
        //extract the calculation window
        public double[][] extractPicturePart(double[][] picture, int radiusX, int radiusY)
        {
            int k = 0;
            int z = 0;
            double[][] localpicture = Calculator.Operations_2D.initialise(radiusX, radiusY);
            // The window runs from center.X - radiusX/2 up to but excluding center.X + radiusX/2,
            // so for radiusX 5 and center.X 10 only rows 8 to 11 fill k 0 to 3, and the last row
            // keeps its initial value; rows past the image end also stay untouched.
            for (int i = this.center.X-radiusX/2; i < picture.GetLength(0) && i < this.center.X+radiusX/2; i++)
            {
                z = 0;
                for (int j = this.center.Y-radiusY/2; j < picture[0].GetLength(0) && j < this.center.Y+radiusY/2; j++)
                {
                    // Indices before the image start get -1, e.g. center.X 1 and radiusX 6 put -1
                    // in k 0 and 1 for i -2 and -1.
                    if (i < 0 || j < 0)
                    {
                        localpicture[k][z] = -1;
                    }
                    else
                    {
                        localpicture[k][z] = picture[i][j];
                    }
                    z++;
                }
                k++;
            }
            return localpicture;
        }

        /// <summary>
        /// Evaluate the quality of the current solution
        /// </summary>
        /// <param name="picture">Picture in picture matrix form</param>
        /// <returns>quality with weighted sum with one and zeroes count</returns>
        private double[] compare(double[][] picture)
        {
            
            // Creating the bitmap throws if radiusX or radiusY is not positive. The template is a
            // gray rectangle, a white outer ellipse outline, a black inner ellipse inset by
            // thickness on each side and a white outline around it, leaving a gray ring between.
            using (Bitmap bitmap = new Bitmap(radiusX, radiusY))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.FillRectangle(Brushes.Gray, 0, 0, this.radiusX, this.radiusY);
                g.DrawEllipse(Pens.White, -1, -1, this.radiusX + 1, this.radiusY + 1);
                g.FillEllipse(Brushes.Black, this.thickness, this.thickness, this.radiusX - this.thickness * 2, this.radiusY - this.thickness * 2);
                g.DrawEllipse(Pens.White, this.thickness, this.thickness, this.radiusX - this.thickness * 2, this.radiusY - this.thickness * 2);
                int lengthX = radiusX;
                int lengthY= radiusY;
                double[] qual = new double[2]; // qualität des Kreises als kernel
                int numberEllipsePixel=0;
                // The corner pixel is background gray, so its luminance marks gray pixels;
                // luminance 0 marks the black interior, and any other value marks an outline
                // pixel.
                Color ellipseValueColor = bitmap.GetPixel(0, 0);
                double ellipseValue = 0.3f * ellipseValueColor.R + ellipseValueColor.G * 0.59f + ellipseValueColor.B * 0.11f;
                Color[][] visBitmap = Calculator.ImageOperations.convertBitmapToColorArray(bitmap);
                for (int i = this.center.X-radiusX/2; i < this.center.X - radiusX / 2 + lengthX; i++)
                {
                    for (int j = this.center.Y - radiusY / 2; j < this.center.Y - radiusY/2 + lengthY; j++)
                    {
                        // The strict i > 0 and j > 0 leave out image index 0 in both directions.
                        if (i > 0 && j > 0 && i < picture.GetLength(0) && j < picture[0].GetLength(0)) // check if inside image
                        {
                            if (j - (center.Y - radiusY / 2) < lengthY) // check if inside window
                            {
                                if (i - (center.X - radiusX / 2) < lengthX) // check if inside ellipse window
                                {
                                    // Bitmap colours are read with the y offset first and the x
                                    // offset second, while picture is indexed [x][y].
                                    Color color = visBitmap[j - (center.Y - radiusY / 2)][i - (center.X - radiusX / 2)];
                                    double meanRGB = 0.3f * color.R + color.G * 0.59f + color.B * 0.11f;
                                    if (meanRGB != 0 && meanRGB != ellipseValue && picture[i][j] != -1) // no zero and not ellipse color
                                    {
                                        // Outline pixels add their image value, except -1 markers.
                                        qual[0] += picture[i][j];
                                        numberEllipsePixel++;
                                    }
                                    if (meanRGB == 0 && picture[i][j] != -1)
                                    {
                                        // Black interior pixels are only counted, whatever their
                                        // image value, except -1 markers.
                                        qual[1] += 1;
                                    }
                                }
                            }

                        }
                    }
                }

                // Outline intensity weighs twice the interior count: an outline sum of 40 with 25
                // interior pixels scores 40*2+25 = 105.
                qual[0] = qual[0] * 2 + qual[1];
                return qual;
            }
        }
    }
}
