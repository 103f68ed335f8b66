/*
 * Detects corneal cells in an image and builds a ResultDataSaver holding the images, cell pixel
 * lists, shape counts, diameter bins, density and percentages. getAnalysisResult drives it:
 * cellPatternRecognition runs findCells, which dilates and thresholds the image, splits it into
 * regions by depth-limited flood fill and grows each region by one pixel. The result is then
 * filtered by size and focus area and handed to an evolution-strategy task. evaluateResults colors
 * each result and bins its diameter, markFocus outlines the focus path, and calcDensity and
 * setNrCells derive the figures from the counters. The mutable fields threshold and µmUnit are
 * overwritten along the way, so the order of these calls matters.
 */
using Calculator;
using ImageProcessing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace CorneaAnalysisModul
{
    /// <summary>
    /// Only resultData carries DataMember, so a DataContract serialization keeps only the result
    /// and none of the detection parameters.
    /// </summary>
    [DataContract]
    public class CellDetection
    {
        [DataMember]
        private CorneaResultUserControls.ResultDataSaver resultData = new CorneaResultUserControls.ResultDataSaver();

        private List<PointF> focusedArea;
        private Bitmap originalImage;
        private double threshold;
        private double alpha;
        private int generations;
        private int parents;
        private int children;

        private int rulerWidth;
        private int rulerHeight;
        private int pixelPerUnitImageMatch;
        private int µmUnit;

        public Dictionary<int, Color> idxColor = new Dictionary<int, Color>();

        private Task[] tasks = new Task[4];
        private Random random = new Random();
        
        /// <summary>
        /// Stores the detection parameters and copies user, age and transplant number into the
        /// result. By default no ruler area is cut off and 300 pixels match one unit.
        /// </summary>
        public CellDetection(string user, List<PointF> focusedArea, Bitmap originalImage, double threshold,
                                           int generations, int parents, int children, double alpha,
                                            int rulerWidth = 0, int rulerHeight = 0, int µmUnit = 0, int pixelPerUnitImageMatch = 300, string age = null, string transplantNr = null)
        {
            this.originalImage = originalImage;
            this.focusedArea = focusedArea;
            this.threshold = threshold;
            this.generations = generations;
            this.parents = parents;
            this.children = children;

            this.rulerWidth = rulerWidth;
            this.rulerHeight = rulerHeight;
            this.pixelPerUnitImageMatch = pixelPerUnitImageMatch;
            this.µmUnit = µmUnit;
            this.alpha = alpha;

            resultData.originalImage = originalImage;
            resultData.user = user;
            resultData.donatorAge = age;
            resultData.transplantNr = transplantNr;
        }

        /// <summary>
        /// With ES points, returns the largest pairwise distance among them times factor and 1.9.
        /// Example: a longest span of 10 px with factor 100/300 gives 10·0.333·1.9 ≈ 6.33. Without
        /// points, it returns the larger of the east–west and north–south extreme-pixel distances
        /// in pixels, without factor. An empty points array gives 0.
        /// </summary>
        private double calcDiameters(CorneaResultUserControls.ESResult result, double factor)
        {
            Point[] points = result.Points;
            
            int dx = 0;
            int dy = 0;
            double maxD = 0;
            double d = 0;

            double factor2 = 1.9;

            //if points is defined, calculate them
            if (points != null)
            {
                d = 0;
                for (int i = 0; i < points.Length; i++)
                {
                    for (int j = 0; j < points.Length; j++)
                    {
                        dx = Math.Abs(points[i].X - points[j].X);
                        dy = Math.Abs(points[i].Y - points[j].Y);

                        d = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
                        if (d > maxD)
                            maxD = d;
                    }
                }
                maxD = maxD * factor * factor2;
            }
            
            //if not: use last defined corners
            else
            {
                // This branch needs result.Idx to be a key of idxCellPairs. First picks the first
                // pixel that has the extreme coordinate.
                var pairs = resultData.idxCellPairs[result.Idx];
                //points final of the shape
                Point easternPoint = pairs.First(a => a.X == pairs.Max(b => b.X));
                Point westernPoint = pairs.First(a => a.X == pairs.Min(b => b.X));
                Point northernPoint = pairs.First(a => a.Y == pairs.Max(b => b.Y));
                Point southernPoint = pairs.First(a => a.Y == pairs.Min(b => b.Y));

                dx = Math.Abs(easternPoint.X - westernPoint.X);
                dy = Math.Abs(easternPoint.Y - westernPoint.Y);

                double aMaxD = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));

                dx = Math.Abs(northernPoint.X - southernPoint.X);
                dy = Math.Abs(northernPoint.Y - southernPoint.Y);

                double bMaxD = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));

                maxD = Math.Max(aMaxD, bMaxD);
            }
            return maxD;
        }

        //finds regions in the cell image
		private Dictionary<int, List<Point>> findCells(Bitmap bmp)
		{
            Dictionary<int, List<Point>> d = new Dictionary<int, List<Point>>();

            // Holds the region number of each visited pixel; 0 means not visited yet.
            int[,] cellsColored = new int[bmp.Width, bmp.Height];

           
            int width = resultData.originalSelectionImage.Width - rulerWidth;
            int height = resultData.originalSelectionImage.Height - rulerHeight;

            // A threshold of exactly 160 is replaced by the mean of the selection image outside
            // the ruler strip. Either way the field is then scaled by 1.2 and overwritten, for
            // example 100 becomes 120.
            threshold = threshold == 160 ? ImageOperations.calculateMean(resultData.originalSelectionImage,
                                                new Rectangle(0, 0, width, height)) : threshold;

            threshold *= 1.2;

            int dilation = 9;

            // The dilated and thresholded bitmap replaces only the local parameter and is stored
            // as processedImage. The caller's bitmap variable is left pointing at its own copy.
            bmp = ImageProcessor.processDilation(bmp, dilation);
            bmp = ImageProcessor.processThresholding(bmp, threshold, false);
            resultData.processedImage = bmp;

            
            //the image pixels will be searched
			for (int x = 0; x < width; x++)
			{
				// Every pixel of the area without the ruler strip starts a fill. Visited or bright
				// pixels add nothing, and a region cut off by the depth limit is picked up again
				// later under a new number.
				for (int y = 0; y < height; y++)
				{      
                    //floodfill techinque
					floodFill(bmp, new Point(x, y), threshold, ref cellsColored, ref d, width, height);
				}
			}
            //from now on: every shape has been filled with its different indice
            
            int dl = 1;
            // Grows each region by one pixel in all eight directions within the bitmap bounds,
            // skipping pixels it already has. Regions next to each other can therefore share
            // border pixels.
            foreach (int key in d.Keys)
            {
                // Iterates over a copy so the pixels added in this pass are not grown again.
                List<Point> pixels = new List<Point>(d[key]);
                foreach (Point pixel in pixels)
                {
                    Point right = new Point(pixel.X + dl, pixel.Y);
                    if (right.X < bmp.Width && right.Y < bmp.Height && right.X >= 0 && right.Y >= 0)
                        if (!d[key].Contains(right))
                            d[key].Add(right);
                    
                    Point rightdown = new Point(pixel.X + dl, pixel.Y + dl);
                    if (rightdown.X < bmp.Width && rightdown.Y < bmp.Height && rightdown.X >= 0 && rightdown.Y >= 0)
                        if(!d[key].Contains(rightdown))
                            d[key].Add(rightdown);

                    Point rightup = new Point(pixel.X + dl, pixel.Y - dl);
                    if (rightup.X < bmp.Width && rightup.Y < bmp.Height && rightup.X >= 0 && rightup.Y >= 0)
                        if (!d[key].Contains(rightup))
                            d[key].Add(rightup);

                    Point down = new Point(pixel.X, pixel.Y + dl);
                    if (down.X < bmp.Width && down.Y < bmp.Height && down.X >= 0 && down.Y >= 0)
                        if (!d[key].Contains(down))
                            d[key].Add(down);

                    Point up = new Point(pixel.X, pixel.Y - dl);
                    if (up.X < bmp.Width && up.Y < bmp.Height && up.X >= 0 && up.Y >= 0)
                        if (!d[key].Contains(up))
                            d[key].Add(up);

                    Point middle = new Point(pixel.X, pixel.Y);
                    if (middle.X < bmp.Width && middle.Y < bmp.Height && middle.X >= 0 && middle.Y >= 0)
                        if (!d[key].Contains(middle))
                            d[key].Add(middle);

                    Point left = new Point(pixel.X - dl, pixel.Y);
                    if (left.X < bmp.Width && left.Y < bmp.Height && left.X >= 0 && left.Y >= 0)
                        if (!d[key].Contains(left))
                            d[key].Add(left);

                    Point leftdown = new Point(pixel.X - dl, pixel.Y + dl);
                    if (leftdown.X < bmp.Width && leftdown.Y < bmp.Height && leftdown.X >= 0 && leftdown.Y >= 0)
                        if (!d[key].Contains(leftdown))
                            d[key].Add(leftdown);

                    Point leftup = new Point(pixel.X - dl, pixel.Y - dl);
                    if (leftup.X < bmp.Width && leftup.Y < bmp.Height && leftup.X >= 0 && leftup.Y >= 0)
                        if (!d[key].Contains(leftup))
                            d[key].Add(leftup);

                }
                
            }
            

            return d;
		}

        //filling all related shape area with on art of indice
        private void floodFill(Bitmap bmp, Point pt, double threshold,
                                   ref int[,] cellsColored, ref Dictionary<int, List<Point>> dic, int width, int height)
        {
            // Uses the next number after the current region count. The check at the edge removes
            // only the region being filled, which is always the newest one, so the numbers stay
            // 1..n.
            int counter = dic.Count() + 1;

            doFloodFill(bmp, pt, threshold, 0, 0, ref cellsColored, counter, ref dic, width, height);
        }

        //recursive call of the floodfill, related pixels will be found and checked and sorted into new dctionary
        private void doFloodFill(Bitmap bmp, Point pt, double threshold, int depth, int dilation,
                        ref int[,] cellsColored, int counter, ref Dictionary<int, List<Point>> d, int width, int height)

        {
            // Caps the recursion depth so a large region cannot overflow the stack; pixels beyond
            // this depth stay unvisited for this region.
            if (depth > 1000)
				return;
			
			int x = pt.X;
			int y = pt.Y;

			// The bounds are the image size minus the ruler strip, so a region that reaches
			// outside them is dropped as a whole.
			if (x < width && y < height
					&& x >= 0 && y >= 0)
			{
				if (cellsColored[x, y] == 0)
				{
					Color c = bmp.GetPixel(x, y);
                    // Weighted gray value of the pixel (0.3 R, 0.59 G, 0.11 B); only pixels darker
                    // than the threshold belong to a region.
                    double v = (0.3 * c.R + c.G * 0.59 + c.B * 0.11);
					if (v < threshold)
					{
						// The pixel is marked before recursing, so its neighbours do not come back
						// to it.
						cellsColored[x, y] = counter;
                        List<Point> s;
                        if (d.ContainsKey(counter))
                        {
                            s = d[counter];
                        }
                        else
                        {
                            s = new List<Point>();
                        }
                        s.Add(new Point(x, y));
                        if (depth == 0) // only the region's first pixel puts its list: a region removed at the edge stays removed
                            d[counter] = s;

						// Four-neighbour spread: diagonal pixels join only through a shared side
						// pixel.
						doFloodFill(bmp, new Point(x + 1, y), threshold, depth + 1, dilation, ref cellsColored, counter, ref d, width, height);
						doFloodFill(bmp, new Point(x - 1, y), threshold, depth + 1, dilation, ref cellsColored, counter, ref d, width, height);
						doFloodFill(bmp, new Point(x, y + 1), threshold, depth + 1, dilation, ref cellsColored, counter, ref d, width, height);
						doFloodFill(bmp, new Point(x, y - 1), threshold, depth + 1, dilation, ref cellsColored, counter, ref d, width, height);

						return;
					}
				}
			}
            else
            {
                // Pixels already marked with this number stay marked, so later fills skip them
                // even though the region is gone.
                d.Remove(counter);
            }
        }
        
        //+++get calculated results from result data
        public CorneaResultUserControls.ResultDataSaver getAnalysisResult()
        {
            // Order matters: recognition fills the images and counters, markFocus draws on the
            // images it made, and density and percentages read the finished counters.
            resultData.time = DateTime.Now.ToShortTimeString();
            resultData.date = DateTime.Now.ToString("dd.MM.yyyy");

            cellPatternRecognition();
            
            if (focusedArea != null && focusedArea.Count != 0)
                markFocus();
            
            calcDensity();
            
            setNrCells();
            return resultData;
        }

        //try recognizing shapes in picture and colorize them, check different thresholds if not good shapes
        private void cellPatternRecognition()
        {
            // Two separate copies, so drawing on the selection image and the detection image stays
            // apart.
            resultData.originalDetectionImage = new Bitmap(originalImage);
            resultData.originalSelectionImage = new Bitmap(originalImage);
            //for shape recognition
            Bitmap bmp = new Bitmap(resultData.originalDetectionImage);

            // bmp stays the unprocessed copy created just above; it is the image later given to
            // the evolution strategy.
            var pairs = findCells(bmp);
            int minPixelSize = 60;
            // Keeps only regions with more than 60 pixels, counted after the one-pixel growth.
            resultData.idxCellPairs = pairs.Where(x => x.Value.Count() > minPixelSize).ToDictionary(x => x.Key, x => x.Value);

            // With no cells, focused is set empty and the ES step, evaluateResults and the µmUnit
            // default are skipped.
            if (resultData.idxCellPairs == null || resultData.idxCellPairs.Count == 0)
            {
                resultData.focused = new Dictionary<int, List<Point>>();
                return;
            }

            string imageName = resultData.originalImageName;

            //if cells are still in selection
            resultData.focused = new Dictionary<int, List<Point>>(resultData.idxCellPairs);
            
            // focused starts as a copy of all cells and, when a focus area exists, loses each cell
            // that has a pixel outside it.
            if (focusedArea != null && focusedArea.Count != 0)
                removeUnfocusedCells(resultData.focused);
            //----------------
            
            //+++Exaustive local search methods
            int nrTasks = 1;
            // Splits the cell positions into nrTasks ranges, the last one taking the remainder.
            // With one task the range is 0 to count-1; with 4 tasks and 10 cells, task 0 gets 0..1
            // and task 3 gets 6..9.
            Task<List<CorneaResultUserControls.ESResult>>[] tasks = new Task<List<CorneaResultUserControls.ESResult>>[nrTasks];

            int countOfIndicesFound = resultData.idxCellPairs.Keys.Count();
            
            for (int i = 0; i < nrTasks; i++)
            {
                int startIdx = countOfIndicesFound / nrTasks * i;
                int endIdx = nrTasks - 1 == i ? countOfIndicesFound - 1 : (countOfIndicesFound / nrTasks) * (i + 1) - 1;

                //indexes can be missing in between
                startIdx = resultData.idxCellPairs.ElementAt(startIdx).Key;
                // Turns positions into dictionary keys, since keys can have gaps, and makes the
                // end exclusive. Example: keys 2, 5, 9 give startIdx 2 and endIdx 10.
                endIdx = resultData.idxCellPairs.ElementAt(endIdx).Key + 1;

                //check indexes, if not real cells delete them
                tasks[i] = Task<List<CorneaResultUserControls.ESResult>>.Factory.StartNew(() =>
                {
                    return  CorneaResultUserControls.ESProcessor.processEvolutionStrategies(bmp, resultData.idxCellPairs, alpha, parents, children, generations, startIdx, endIdx);
                });
            }
            // Waits for every task so evaluateResults can read Result without blocking partway.
            Task.WaitAll(tasks);

            evaluateResults(tasks, resultData.focused);
        }
        
        //calculate the cell density
        private void calcDensity()
        {
            // Cells exclude cell-free ones. Example: 900×900 px, no ruler, 100 µm per 300 px gives
            // 300×300 µm = 90000 µm². With 450 cells, 100/90000·450 = 0.5, shown as "0.5 cells /
            // 100µm²".
            int cellNr = resultData.idxCellPairs.Count - resultData.cellfreeNr;
            int pixelUnit = pixelPerUnitImageMatch;
            double inputWidth = (resultData.originalDetectionImage.Width - rulerWidth) * ((double)µmUnit / pixelUnit);
            double inputHeight = (resultData.originalDetectionImage.Height - rulerHeight) * ((double)µmUnit / pixelUnit);

            double area = inputWidth * inputHeight;

            double cellDensity = ((double)µmUnit / area) * cellNr;
            resultData.density = Math.Round(cellDensity, 2) + " cells / " + µmUnit + "µm²";
        }

        /// <summary>
        /// Collects the keys first and removes them after the loop, since the dictionary cannot
        /// change while it is enumerated.
        /// </summary>
        private void removeUnfocusedCells(Dictionary<int, List<Point>> d)
        {
            List<int> unfocusedCellnrs = new List<int>();

            foreach (int key in d.Keys)
            {
                foreach (Point pixel in d[key])
                {
                    // The pixel is turned into a PointF and compared exactly, so only focus points
                    // with whole-number coordinates can match.
                    if (!focusedArea.Contains(pixel))
                    {
                        unfocusedCellnrs.Add(key);
                        break;
                    }
                }
            }

            foreach (int unfocused in unfocusedCellnrs)
            {
                d.Remove(unfocused);
            }
        }

        private void evaluateResults(Task<List<CorneaResultUserControls.ESResult>>[] tasks, Dictionary<int, List<Point>> unfocused)
        {
            // A µmUnit of 0 becomes 100 here, and the field keeps it for calcDensity.
            if (µmUnit == 0)
                µmUnit = 100;

            // Micrometres per pixel, for example 100/300 ≈ 0.333.
            double factor = (double)µmUnit / pixelPerUnitImageMatch;
            
            List<double> diameters = new List<double>();

            for (int w = 0; w < tasks.Count(); w++)
            {
                foreach (CorneaResultUserControls.ESResult r in tasks[w].Result)
                {
                    // CellColoring.colorCellForm runs for every result, and its return value
                    // decides whether the diameter is binned.
                    bool containsFocus = CellColoring.colorCellForm(resultData, unfocused, r);

                    if (containsFocus)
                    {
                        addDiameterIntervall(calcDiameters(r, factor));
                    }

                }
            }
        }

        private void addDiameterIntervall(double diameter)
        {
            // Bins into 4-wide ranges from 8 to 28, lower bound included, for example 12 goes to
            // _12to16. Values below 8 or from 28 up share the last bin, and NaN matches no branch.
            if (diameter >= 8 && diameter < 12)
                resultData._8to12 += 1;

            else if (diameter >= 12 && diameter < 16)
                resultData._12to16 += 1;

            else if (diameter >= 16 && diameter < 20)
                resultData._16to20 += 1;

            else if (diameter >= 20 && diameter < 24)
                resultData._20to24 += 1;

            else if (diameter >= 24 && diameter < 28)
                resultData._24to28 += 1;

            else if (diameter >= 28 || diameter < 8)
                resultData._bigger28Smaller8 += 1;
        }
        
        //exclude focused cells from analysis
		private void markFocus()
        {
            string imageName = resultData.originalImageName;
            
           
            // Plots the focus points in white on a blank bitmap of the original size, skipping
            // points whose x or y lies beyond it.
            Bitmap bmp = new Bitmap(resultData.originalImage.Width, resultData.originalImage.Height);

            foreach (PointF point in focusedArea)
            {
                int x = (int)point.X;
                int y = (int)point.Y;
                // Draw the point in white color
                if(x < bmp.Width && y < bmp.Height)
                    bmp.SetPixel(x, y, Color.White);
            }
            bmp = ImageProcessor.processDilation(bmp, 3);

            // The second dilation starts from the already dilated bitmap, so bmp2 reaches farther
            // than bmp.
            Bitmap bmp2 = ImageProcessor.processDilation(bmp, 3);

            int markCellColor = Color.White.ToArgb();
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color p2 = bmp2.GetPixel(x, y);
                    // Only pixels set in bmp2 but not in bmp are painted: a band around the focus
                    // path in focusColor on both result images.
                    if (p2.ToArgb() == markCellColor)
                        if (bmp.GetPixel(x, y).ToArgb() != markCellColor)
                    {
                        resultData.originalSelectionImage.SetPixel(x, y, resultData.focusColor);
                        resultData.originalDetectionImage.SetPixel(x, y, resultData.focusColor);
                    }
                   
                }
            }
        }


        private void setNrCells()
        {
            // Selected means cells left after the focus filter; detected means all cells that
            // passed the size filter.
            resultData.cellsSelected = resultData.focused.Count();
            resultData.cellsDetected = resultData.idxCellPairs.Count();

            int sum = resultData.focused.Count();
            // Percentages are taken of the selected count, for example 3 quadrangular out of 12
            // gives 25. With no selected cells, 0/0.0 gives NaN.
            resultData.quadrPerc = Math.Round(((resultData.quadrNr * 100) / (double)(sum)), 2);
            resultData.pentPerc = Math.Round(((resultData.pentNr * 100) / (double)(sum)), 2);
            resultData.hexPerc = Math.Round(((resultData.hexNr * 100) / (double)(sum)), 2);
            resultData.heptPerc = Math.Round(((resultData.heptNr * 100) / (double)(sum)), 2);
            resultData.otherPerc = Math.Round(((resultData.otherNr * 100) / (double)(sum)), 2);
            resultData.cellfreePerc = Math.Round(((resultData.cellfreeNr * 100) / (double)(sum)), 2);
        }
    }
}
