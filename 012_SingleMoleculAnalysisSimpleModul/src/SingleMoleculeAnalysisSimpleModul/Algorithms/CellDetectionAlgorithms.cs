/*
 * Finds cells in an image through four passes that each read and rewrite the cell list held by the
 * result saver. A coarse pass works on a half-size Canny edge image binarized at a percentile
 * cutoff. It slides a ring-shaped template over that image, keeps the best non-overlapping hits
 * and scales them back to full size. Each hit is then refined in parallel by an evolution strategy
 * on a full-size edge image, and an active contour is fitted inside each cell's padded box; cells
 * with small contours are dropped, the rest get contour points and a bounding box. Last, cells
 * that are too elongated or too large are removed; the passes must keep this order because later
 * ones read the centers, features, kernel size and intensity cutoff that earlier ones leave
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Drawing;
using Bioinformatics;
using Calculator;
using AForge.Imaging.Filters;
using System.Drawing.Imaging;

namespace SingleMoleculAnalysisSimpleModul.Algorithms
{
    public class CellDetectionAlgorithms
    {

        
        /// <summary>
        /// 3x3 weight matrix; once the static constructor has run it holds 1 at the corners, 2 at
        /// the edge midpoints and 4 at the center.
        /// </summary>
        private static double[][] kernel= Calculator.Operations_2D.onesMatrix(3,3);


        static CellDetectionAlgorithms()
        {
                       kernel[0][1] = 2;
            kernel[1][0] = 2;
            kernel[1][1] = 4;
            kernel[1][2] = 2;
            kernel[2][1] = 2;
        }
        
        /// <summary>
        /// Clears earlier results first, so on return the list holds only cells from this image
        /// that survived every pass.
        /// </summary>
        public static void doCellDetection(Image_Importer.MyImage myImage,string whitelightImage, ResultDataSaver saver, global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver imageSaver)
        {
       saver.cells.Clear();

            doFirstDetection(myImage, saver);
            //converting the detected points into cells with size big enough to make an evolution strategy

            doCellOptimization(myImage, saver,imageSaver);

           doSnakeOptimization(myImage,saver);
            // The shape filter edits saver.cells in place, so its return value is not needed here.
            removeMalFormedCells(saver.cells); ;

           
        }

        /// <summary>
        /// Width comes from corners 0 and 1 and height from corners 1 and 2 of each bounding box. A
        /// cell is dropped when width/height exceeds 1.5 or either side exceeds 70 pixels; e.g.
        /// 60x30 (ratio 2) and 40x80 (height over 70) are both dropped, 40x50 is kept. A height of
        /// 0 makes the ratio infinite, or NaN when the width is also 0, in which case only the size
        /// checks apply.
        /// </summary>
        private static List<Bioinformatics.Cell> removeMalFormedCells(List<Bioinformatics.Cell> list)
        {
            int count= list.Count;
            // Walking from the end means RemoveAt never shifts an index that is still to be
            // visited.
            for (int i = count-1; i >= 0; i--)
            {
                double width = (list[i].boundingBox[1].X - list[i].boundingBox[0].X);
               
                double height = (list[i].boundingBox[2].Y - list[i].boundingBox[1].Y);
                if (width / height > 1.5)
                {
                    list.RemoveAt(i);
                }
                else if (width > 70)
                {
                    list.RemoveAt(i);
                }
                else if (height > 70)
                {
                    list.RemoveAt(i);
                }
            }


            return list;
        }

        /// <summary>
        /// Crops the box centered on the cell, with features[0] and features[1] as full width and
        /// height, grown by full pixels on every side; the features must still be set when this is
        /// called.
        /// </summary>
        public static Bitmap extractImagePart(Bitmap bitmap, Cell middle, int full=0)
        {
            Point[] myBoundBox = createBoundingBox(middle.center, (int)middle.features[0], (int)middle.features[1], full);
            return Calculator.ImageOperations.extractBoundaryBoxBitmap2(bitmap, myBoundBox, null) ;
        }

        private static void doSnakeOptimization(Image_Importer.MyImage myImage, ResultDataSaver saver)
        {
          //generate the edge image
            Bitmap wholeEdgeImage =createEdgeImage(myImage, saver.experimentSettings.IntensityCutoff);
        

            //prepare for removal
            List<int> removeAllSmall = new List<int>();
            // go trough all cells
            for (int i = 0; i < saver.cells.Count; i++)
            {
              // cut the image on the position of the found cell
              

                //find the coordinates ( + a visible part around it)
                
            int overHead=5;
           
                // The 5-pixel margin leaves room for the contour to settle on edges that lie at or
                // just outside the template-sized box.
                Bitmap helperBitmap = extractImagePart(wholeEdgeImage, saver.cells[i], overHead);


                int height = helperBitmap.Height;
                int width = helperBitmap.Width;
                int stepSize = 5;
                
                // The half sizes use integer division before the multiply, e.g. 50x40 gives
                // (25+20)/2 = 22 and about 138.2 pixels of perimeter, so 27 contour points spaced
                // about 5 pixels apart.
                double circumfence = (width / 2 + height / 2) / 2 * 2.0 * Math.PI;

 
                int numpoints = (int)(circumfence / stepSize);

                Point[] initialcontour = new Point[numpoints];

                // Uniformly distributed on a circe
                for (int i2 = 0; i2 < initialcontour.Length; i2++)
                {
                    // Start points lie on an ellipse inset 2 pixels from the crop border, so the
                    // contour starts just inside the whole crop.
                    double xcor = (width / 2 + (width / 2 - 2) * Math.Cos(2 * Math.PI * i2 / initialcontour.Length));
                    double ycor = (height / 2 + (height / 2 - 2) * Math.Sin(2 * Math.PI * i2 / initialcontour.Length));

                    initialcontour[i2] = new Point((int)xcor, (int)ycor);
                }


              
                // Start what we came here for :)

                    Snake_Active_Contour.Snake snake = new Snake_Active_Contour.Snake(width, height, helperBitmap, initialcontour);
              // The four contour weights come from the experiment settings, so tuning happens
              // there and not in this loop.
              snake.alpha=saver.experimentSettings.Alpha;
              snake.beta=saver.experimentSettings.Beta;
              snake.gamma = saver.experimentSettings.Gamma;
              snake.delta = saver.experimentSettings.Delta;
                    snake.loop();
                    Bitmap snakeBitmap = new Bitmap(helperBitmap.Width, helperBitmap.Height);



                    using (Graphics graphics = Graphics.FromImage(snakeBitmap))
                    {
                        // Fills the fitted contour white on an empty bitmap to get a mask of its
                        // enclosed area.
                        graphics.FillPolygon(Brushes.White, snake.snake.ToArray());

                    }

                    
                    double[][] snakeMask = Calculator.ImageOperations.convertToIntensity(snakeBitmap);


                    // The summed mask intensity divided by 255 gives the enclosed area in pixels
                    // when each filled pixel reads 255.
                    double fitness = Calculator.Operations_2D.sum(snakeMask) / 255.0;

                    // Cells under 400 pixels of area are only recorded here; removing them inside
                    // the loop would shift the indices still in use.
                    if (fitness < 400)
                    {

                        removeAllSmall.Add(i);
                    }
                    else
                    {
                        //transfer new points to the cell
                        Point[] myOverHeadBox = createBoundingBox(saver.cells[i].center, (int)saver.cells[i].features[0], (int)saver.cells[i].features[1], overHead);


                      
                            //move the new points from the snake bitmap to the real world
                        foreach (var item in snake.snake)
                            {
                                Point realWorldItem = item;
                                // Shifts crop-local contour points by the top-left corner of the
                                // same padded box used for the crop, adding the corner's Y to X
                                // and its X to Y.
                                realWorldItem.X  += myOverHeadBox[0].Y;
                                realWorldItem.Y += myOverHeadBox[0].X;
                                saver.cells[i].points.Add(realWorldItem);
                            }

                            // Features are cleared and the box is rebuilt from the contour points,
                            // so later shape checks use the contour and not the template size.
                            saver.cells[i].features.Clear();
                            saver.cells[i].boundingBox = Calculator.ImageOperations.searchBoundingBox(saver.cells[i].points.ToArray());
                       
                    }



            }

            // Removing from the highest index down keeps the indices that are still pending valid.
            removeAllSmall.Sort();
            for (int i = removeAllSmall.Count -1; i >= 0; i--)
            {
                saver.cells.RemoveAt(removeAllSmall[i]);
            }
        }

        /// <summary>
        /// Corners come out in the order top-left, top-right, bottom-left, bottom-right, with
        /// radiusX and radiusY used as full extents. Example: center (100,80), 40, 30, full 5 gives
        /// (75,60), (125,60), (75,100), (125,100).
        /// </summary>
        private static Point[] createBoundingBox(Point middle, int radiusX, int radiusY, int full=0)
        {
            Point[] myBoundBox = new Point[]{
                new Point(middle.X - radiusX / 2 - full, middle.Y - radiusY / 2 - full), 	
                new Point(middle.X + radiusX / 2 + full, middle.Y - radiusY / 2 - full),
                new Point(middle.X - radiusX / 2 - full, middle.Y + radiusY / 2 + full), 	
                new Point(middle.X + radiusX / 2 + full, middle.Y + radiusY / 2 + full)};
            return myBoundBox;
        }

        private static Bitmap createEdgeImage(Image_Importer.MyImage myImage, double threshold)
        {
            // AForge Canny edge detector with low threshold 0 and high threshold 3.
            AForge.Imaging.Filters.CannyEdgeDetector myCannyEdge = new AForge.Imaging.Filters.CannyEdgeDetector(0, 3);
            Bitmap wholeEdgeImage = Calculator.ImageOperations.createGeneralBitmap(myImage.data);
            // These are the BT.709 luminance weights for red, green and blue.
            Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721);
            wholeEdgeImage = grayscaleFilter.Apply(wholeEdgeImage);
            // Median smoothing is applied three times in total to suppress noise before edge
            // detection.
            AForge.Imaging.Filters.Median mymedian = new Median(2);
            wholeEdgeImage = mymedian.Apply(wholeEdgeImage);
            mymedian.ApplyInPlace(wholeEdgeImage);
            mymedian.ApplyInPlace(wholeEdgeImage);

            myCannyEdge.ApplyInPlace(wholeEdgeImage);


            //----------



            double[][] intensityImage = Calculator.ImageOperations.convertToIntensity(wholeEdgeImage);
            double[] values = Calculator.Operations_2D.getValues(intensityImage);
            Array.Sort(values);
            // Percentile threshold: with 1000 pixels and a cutoff of 0.95 the value at sorted
            // index 950 is taken, so about the top 5% (plus ties) become 1. The cutoff must be
            // below 1, or the index runs past the end of the array.
            double threshold2 = values[(int)(values.Length * threshold)];
            for (int y = 0; y < intensityImage.GetLength(0); y++)
            {
                for (int x = 0; x < intensityImage[0].GetLength(0); x++)
                {
                    if (intensityImage[y][x] < threshold2)
                    {
                        intensityImage[y][x] = 0;
                    }
                    else
                    {
                        intensityImage[y][x] = 1;
                    }
                }
            }

           wholeEdgeImage=  Calculator.ImageOperations.createGeneralBitmap(intensityImage);

            return wholeEdgeImage;
        }

        private static void doCellOptimization(Image_Importer.MyImage myImage, ResultDataSaver saver, global::SingleMoleculeAnalysisSimpleModul.ImageDataSaver imageSaver)
        {
            // Each cell is refined by its own task; results are collected in cell order after all
            // tasks finish.
            List<Task<Cell>> allTasks = new List<Task<Cell>>();

            //--------threading
            var cancellationTokenSource = new CancellationTokenSource();
            var token = cancellationTokenSource.Token;

            //First crete
            Bitmap edgeimage = createEdgeImage(myImage, saver.experimentSettings.IntensityCutoff);
         
            //transfer the bitmap to an intensity image
            double[][] intensityImage = Calculator.ImageOperations.convertToIntensity(edgeimage);

            for (int i = 0; i < saver.cells.Count; i++)
            {
                // Copies the loop counter because a for-loop variable is shared across iterations,
                // and a lambda that captured it would see the final value.
                int problemCounter = i;
                EvolutionStrategy es = new EvolutionStrategy(intensityImage, saver.cells.ElementAt(problemCounter).center, saver.kernelsize);
                // Each task reads its start center from saver.cells while it runs, so the list
                // must not change until WaitAll returns.
                Task<Cell> task = Task.Factory.StartNew(() => es.doOptimization(saver.kernelsize, saver.cells.ElementAt(problemCounter).center,saver.qualityThreshold), token);
                allTasks.Add(task);
            }

            Task.WaitAll(allTasks.ToArray());


            // The list is rebuilt only from tasks that returned a cell; a null result drops that
            // cell.
            saver.cells.Clear();
            for (int i = 0; i < allTasks.Count; i++)
            {
                if (allTasks[i].Result != null)
                {
                    Cell newCell = allTasks[i].Result;
                    saver.cells.Add(newCell);
                }
            }


            //clear all
            if (allTasks.Count != 0)
            {
                disposeTasks(allTasks);
            }
        }

        private static void disposeTasks(List<Task<Cell>> tasks)
        {
            if (tasks.Count > 0)
            {
                for (int i = 0; i < tasks.Count; i++)
                {
                    tasks[i].Dispose();
                }
            }
        }

        private static void doFirstDetection(Image_Importer.MyImage myImage, ResultDataSaver saver)
        {
            // Works at half resolution, so both the search and the template are four times smaller
            // in area.
            AForge.Imaging.Filters.CannyEdgeDetector myCannyEdge = new AForge.Imaging.Filters.CannyEdgeDetector(0, 3);

            Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721);
            int downScalefactor = 2;

            Bitmap downScaled = Calculator.ImageOperations.downScaleBitmap(myImage.data, downScalefactor);


            Bitmap helperBitmap = Calculator.ImageOperations.createGeneralBitmap(myImage.data);
            Bitmap edgeImage = downScaled;
            edgeImage = grayscaleFilter.Apply(edgeImage);

            myCannyEdge.ApplyInPlace(edgeImage);

            double[][] intensityImage = Calculator.ImageOperations.convertToIntensity(edgeImage);
           
          

            double[] values = Calculator.Operations_2D.getValues(intensityImage);
            Array.Sort(values);
            // Overwrites the stored cutoff with 0.95; the later full-size edge images read this
            // value through the settings.
            saver.experimentSettings.IntensityCutoff = 0.95;
            double threshold = values[(int)(values.Length * saver.experimentSettings.IntensityCutoff)];
            for (int y = 0; y < intensityImage.GetLength(0); y++)
            {
                for (int x = 0; x < intensityImage[0].GetLength(0); x++)
                {
                    if (intensityImage[y][x] < threshold)
                    {
                        intensityImage[y][x] = 0;
                    }
                    else
                    {
                        intensityImage[y][x] = 1;
                    }
                }
            }

            //------------
            Bitmap kernelAsBitmap = (generateBitmapKernel(saver, downScalefactor));
            double[][] myKernel = Calculator.ImageOperations.convertToIntensity(kernelAsBitmap);
            // The template convolution runs at half scale, so the kernel size is first set to the
            // half-scale width (30 for the default 60-pixel template).
            saver.kernelsize = myKernel.GetLength(0);

            convolution2(intensityImage, myKernel, saver.cells, saver.experimentSettings.FitnessThreshold, saver.experimentSettings.OverlapThreshold);

            // Centers and sizes are doubled back to full-image pixels, and the kernel size is
            // doubled to match, e.g. 30 becomes 60.
            updateCells(saver.cells, downScalefactor);
            saver.kernelsize = myKernel.GetLength(0)*downScalefactor;

            myCannyEdge = null;
            grayscaleFilter = null;

        }

        /// <summary>
        /// Scales each cell's center and its first four features by the factor; every cell must
        /// carry at least four features. Example with factor 2: center (40,25) becomes (80,50).
        /// </summary>
        private static void updateCells(List<Cell> list, int downScaleFactor)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].center = new Point(list[i].center.X * downScaleFactor,list[i].center.Y * downScaleFactor);
                list[i].features[0] = list[i].features[0]*downScaleFactor;
                list[i].features[1] = list[i].features[1]*downScaleFactor;
                list[i].features[2] = list[i].features[2]*downScaleFactor;
                list[i].features[3] = list[i].features[3]*downScaleFactor;
              
            }
        }


        /// <summary>
        /// Template of side 60/downScaleFactor pixels (30 for factor 2). Unless SmallCells is set
        /// it draws a black disc on gray with a white outer rim and a white inner ring inset 3
        /// pixels; with SmallCells the bitmap is returned as created.
        /// </summary>
        private static Bitmap generateBitmapKernel(ResultDataSaver saver, int downScaleFactor)
        {
            int widthheight=60/downScaleFactor;
            
            Bitmap bitmap2 = new Bitmap(widthheight,widthheight);
            if (!saver.experimentSettings.SmallCells)
            {
                using (Graphics gr = Graphics.FromImage(bitmap2))
                {
                    gr.FillRectangle(Brushes.Gray, 0, 0, widthheight, widthheight);


                    gr.FillEllipse(Brushes.Black, -1, -1, widthheight + 1, widthheight + 1);
                    gr.DrawEllipse(Pens.White, -1, -1, widthheight + 1, widthheight + 1);
                    gr.DrawEllipse(Pens.White, 3, 3, widthheight - 7, widthheight - 7);
                   

                }
            }
            return bitmap2;
        }



        /// <summary>
        /// Full-size 60x60 variant: two white rings on gray with no black disc, also left as
        /// created when SmallCells is set.
        /// </summary>
        private static Bitmap generateBitmapKernel(ResultDataSaver saver )
        {
            Bitmap bitmap2 = new Bitmap(60, 60);
            if (!saver.experimentSettings.SmallCells )
            {
                using (Graphics gr = Graphics.FromImage(bitmap2))
                {
                    gr.FillRectangle(Brushes.Gray, 0, 0, 60, 60);
                    gr.DrawEllipse(Pens.White, -1, -1, 61, 61);
                    gr.DrawEllipse(Pens.White, 3, 3, 53, 53);

                }
            }
            return bitmap2;
        }


        /// <summary>
        /// Slides the kernel with each (y,x) as its top-left corner and records a cell centered in
        /// the window wherever the score passes the bar. Accepted cells are appended to cells and
        /// kept in a local quality map, which the overlap check uses to compare neighbours.
        /// </summary>
        public static void convolution2(double[][] picture, double[][] kernel, List<Cell> cells, double fitnessthreshold, double overlapThreshold)
        {

            Dictionary<Cell, double> qualityDictionary = new Dictionary<Cell, double>();
            int pictureLength = picture.GetLength(0);
            int picturewidth = picture[0].GetLength(0);
            int kernelsize = kernel.GetLength(0);
            // Both thresholds are reassigned here, so fitness 1 and overlap 0.7 are used whatever
            // the caller passes.
            fitnessthreshold = 1;
            overlapThreshold = 0.7;

            //tolerance for alternating fitness (to detect close cells that have a lower fitness than on overlapping the other one)
            double toleranceFactor = 0.48;

            // A window must score more than 48% of what the kernel scores against itself; the low
            // factor lets close neighbours through that score less than a window overlapping a
            // stronger cell.
            double fitnessOfTheKernel = Calculator.Operations_2D.calculateFitnessKernel(kernel) * toleranceFactor;

            for (int y = 0; y < pictureLength; y++)
            {

                for (int x = 0; x < picturewidth; x++)
                {
                    double fitness = Calculator.Operations_2D.calculateFitness(picture, y, x, kernel);
                    if (fitness > fitnessOfTheKernel)
                    {


                        // The row coordinate is passed first and the column second, and the cell
                        // starts with kernel-sized width and height.
                        Cell newCell = new Cell(y + kernel.GetLength(0) / 2, x + kernel.GetLength(0) / 2, kernel.GetLength(0), kernel.GetLength(0), 3, 0, 0, null);

                        // A false result means no stronger neighbour blocks this hit; a single
                        // weaker neighbour has already been removed from both collections.
                        if (!checkForexistingPoints(newCell, qualityDictionary, kernel.GetLength(0), fitness,ref cells, overlapThreshold))
                        {
                            // Only hits whose center lies inside the picture and whose center
                            // pixel is not 255 are stored.
                            if (y + kernel.GetLength(0) / 2 < picture.GetLength(0) && x + kernel.GetLength(0) / 2 < picture[0].GetLength(0) && picture[y + kernel.GetLength(0) / 2][x + kernel.GetLength(0) / 2] != 255)
                            {
                                if (y + kernel.GetLength(0) / 2 < picture.GetLength(0) && x + kernel.GetLength(0) / 2 < picture[0].GetLength(0))
                                {
                                    cells.Add((newCell));
                                }
                                qualityDictionary.Add(newCell, fitness);
                            }
                        }

                        // After a hit the scan jumps ahead; with the loop's own increment x
                        // advances by half a kernel, e.g. 15 columns for a 30-pixel kernel. This
                        // assumes a kernel at least 2 wide, so x advances by at least one.
                        x = x + kernel.GetLength(0) / 2 - 1;

                    }

                }
            }

            qualityDictionary = null;

        }

        /// <summary>
        /// Ratio of the picture values under kernel entries equal to 1 to those under entries equal
        /// to 0, limited to the kernel's extent. An empty outside sum gives an infinite or NaN
        /// result from the double division.
        /// </summary>
        private static double compare(double[][] picturepart, double[,] kernel)
        {
            double ringSum = 0;
            double outsideSum = 0;
            for (int i = 0; i < picturepart.GetLength(0); i++)
            {
                for (int j = 0; j < picturepart[0].GetLength(0); j++)
                {
                    if (j < kernel.GetLength(0) && i < kernel.GetLength(0))
                    {

                        if (kernel[i, j] == 1)
                        {
                            ringSum += picturepart[i][j];
                        }

                        if (kernel[i, j] == 0)
                        {
                            outsideSum += picturepart[i][j];
                        }
                    }
                }
            }
            return ringSum / outsideSum;
        }

        /// <summary>
        /// Method checks if the newpoint has an existing point nearby. More close points are discarded.
        /// </summary>
        /// <param name="newPoint"></param>
        /// <param name="qualityDictionary"></param>
        /// <param name="kernelsize"></param>
        /// <param name="newquality"></param>
        /// <returns></returns>
        public static bool checkForexistingPoints(Cell newPoint, Dictionary<Cell, double> qualityDictionary, int kernelsize, double newquality, ref List<Cell> points, double overlapThreshold)
        {
            List<Cell> existingPoints = new List<Cell>();

            // is a point found wich fits directly to ours?
            for (int i = 0; i < qualityDictionary.Count; i++)
            {
                Cell point = qualityDictionary.ElementAt(i).Key;

                Point oneofPoints = point.center;
                // Neighbours are cells closer than kernelsize times overlapThreshold, e.g. 60 *
                // 0.7 = 42 pixels. Each ElementAt walks the dictionary again, so the scan is
                // quadratic in the number of stored cells.
                if (Math.Sqrt(Math.Pow(oneofPoints.X - newPoint.center.X, 2) + Math.Pow(point.center.Y - newPoint.center.Y, 2)) < kernelsize * overlapThreshold)
                {

                    existingPoints.Add(point);

                }
            }


            // Outcomes: no neighbour means accept; one weaker neighbour is removed and the new hit
            // is accepted; one neighbour at least as strong, or two or more neighbours, means
            // reject.
            if (existingPoints.Count == 1)
            {
                if (newquality > qualityDictionary[existingPoints[0]])
                {
                    points.Remove(existingPoints[0]);

                    qualityDictionary.Remove(existingPoints[0]);
                    return false;

                }
            }

            else if (existingPoints.Count == 0)
            {
                return false;
            }

            else
            {




                return true;
            }




            return true;
        }

    }
}
