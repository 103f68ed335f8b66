/*
 * Finds small bright spots in an image, works out a large connected foreground area, and for each
 * spot inside that area measures how far it lies from the area's border, adding the results per
 * cell of a 10 by 10 grid to one shared StemCellResult. The public processImage first copies the
 * input, then finds spots on an edge-detected version of the raw image. It then builds the
 * foreground through tile-wise thresholding, edge detection, a fixed threshold, dilation, region
 * growing and erosion. findInnerArea turns that foreground into an integer map: -1 marks
 * foreground and other pixels hold a scaled local standard deviation. markCells then sorts spots
 * into inside and outside, and getValues traces each inside spot's distance over that map. Nothing
 * in the class resets result, so repeated processImage calls add to the same object that
 * getStemCellResult returns.
 */
using StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls;
using Calculator;
using ImageProcessing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace StemCellDifferentiationAnalysisModul
{
    /// <summary>
    /// One instance carries one growing result; the progress reporter is stored per processImage
    /// call in a field, which the private helpers read.
    /// </summary>
    public class StemCellImageProcessing
    {
        /// <summary>
        /// Filled by saveValues, getClosestPoint and deleteRectangles; its dictionaries are keyed
        /// by grid index 0 to 99 from getAllRectangles.
        /// </summary>
        StemCellResult result = new StemCellResult();
        /// <summary>
        /// Half-size of the standard-deviation window (60 by 60 samples) and of the block size in
        /// findInnerArea; getMeanNeighborIntensity doubles it to a 120 by 120 window.
        /// </summary>
        int stdvRadius = 30;
        /// <summary>
        /// Assigned at the start of each public processImage call; when null, every
        /// updateBackgroundWorker call does nothing.
        /// </summary>
        BackgroundWorker backgroundworker;

        /// <summary>
        /// Returns the live shared object, so later processImage calls keep changing what an
        /// earlier caller holds.
        /// </summary>
        public StemCellResult getStemCellResult()
        {
            return result;
        }

        /// <summary>
        /// Runs the full analysis with no progress reporting, because the worker passed on is null.
        /// </summary>
        public Bitmap processImage(Bitmap bmp)
        {
            int backgroundworker_position = 0;
            return processImage(bmp, ref backgroundworker_position, backgroundworker: null);
        }

        /// <summary>
        /// backgroundworker_position advances by backgroundworker_steps at each reported stage, and
        /// the caller reads the final value through ref. Returns the foreground bitmap with spots
        /// coloured red, green or yellow and blue distance lines drawn on it.
        /// </summary>
        public Bitmap processImage(Bitmap bmp, ref int backgroundworker_position, int backgroundworker_steps = 0, string name = null, BackgroundWorker backgroundworker = null)
        {
            // Stored before anything else so that the helpers, which read the field and not the
            // parameter, report progress for this run.
            this.backgroundworker = backgroundworker;

            //For Memory Usage: clone bitmap
            Bitmap originalBmp = new Bitmap(bmp.Width, bmp.Height);
            // Drawing into a fresh Bitmap(width, height), which is 32bpp ARGB, gives a separate
            // copy; findInnerArea later overwrites pixels of originalBmp, and this keeps those
            // writes away from the caller's bitmap.
            Graphics graphics = Graphics.FromImage(originalBmp);
            graphics.DrawImage(bmp, new Point(0, 0));
            graphics.Dispose();

            if (backgroundworker != null)
            {
                updateBackgroundWorker("Analysing image " + name + ": Cell Detection...", ref backgroundworker_position, backgroundworker_steps);
            }


            // Spots are found on the unprocessed input before bmp is replaced at the next step, so
            // their coordinates are in the original image frame.
            Dictionary<int, List<Point>> groupedPoints = getCells(bmp);
            // Filled by markCells: spot key mapped to true when most of its pixels are white in
            // the foreground image, false otherwise.
            Dictionary<int, bool> position = new Dictionary<int, bool>();

            bmp = imagePreprocessing(bmp, name, backgroundworker_steps, ref backgroundworker_position);
            // The map is indexed [x, y] and sized to the original image; getValues and
            // getClosestPoint search it for foreground (-1) and non-foreground values.
            int[,] array = findInnerArea(originalBmp, bmp);

            if (backgroundworker != null)
            {
                updateBackgroundWorker("Analysing image " + name + ": Mark Cells...", ref backgroundworker_position, backgroundworker_steps);
            }

            // Must run before getValues, which measures only spots whose position entry is true;
            // markCells also reads the white foreground pixels, so it has to see bmp before any
            // spot colours are painted over them.
            bmp = markCells(groupedPoints, bmp, position);
            Dictionary<Rectangle, List<int>> rectangleValues = new Dictionary<Rectangle, List<int>>();

            // Draws the blue lines onto bmp and writes its distances and counts into the shared
            // result.
            getValues(groupedPoints, array, position, bmp, rectangleValues);

            return bmp;
        }

        /// <summary>
        /// Local thresholding: splits the intensity image into a 4 by 4 grid of tiles and
        /// thresholds each tile against its own mean, so a bright part of the image does not set
        /// the cut for a dark part.
        /// </summary>
        private Bitmap splitAndMergeImage(Bitmap bmp)
        {

            double[][] intensity = ImageOperations.convertToIntensity(bmp); ;
            double[][] binaryImage = Operations_2D.copy(intensity);
            int imageParts = 4;
            // Integer division sets the tile size; for example a 1000 by 802 array gives tiles of
            // 250 by 200, and createBinaryImagePart gives the last row and column any remainder.
            int sizeX = binaryImage.GetLength(0) / imageParts;
            int sizeY = binaryImage[0].Length / imageParts;
            double thresholdOffset = 1.10;

            for (int part = 0; part < imageParts * imageParts; part++)
            {
                double[][] imgPart = createBinaryImagePart(intensity, part, sizeX, sizeY, imageParts);
                Bitmap newBmp = ImageOperations.createGeneralBitmap(imgPart);
                double threshold = ImageOperations.calculateMean(newBmp, new Rectangle(new Point(0, 0), newBmp.Size));
                // The cut lies 10 percent below the tile mean; a tile with mean 110 gets threshold
                // 100.
                threshold = threshold / thresholdOffset;
                newBmp = ImageProcessor.processThresholding(newBmp, threshold, false);
                imgPart = ImageOperations.convertToIntensity(newBmp);
                mergePictures(ref binaryImage, imgPart, part, sizeX, sizeY, imageParts);

            }
            return ImageOperations.createGeneralBitmap(binaryImage);
        }

        /// <summary>
        /// Writes one thresholded tile back at its block. For part 6 with 4 parts the first index
        /// covers block 6 / 4 = 1 (sizeX to 2 * sizeX) and the second covers block 6 % 4 = 2 (2 *
        /// sizeY to 3 * sizeY).
        /// </summary>
        private static void mergePictures(ref double[][] binaryImg, double[][] picturePart, int partNumber, int sizeX, int sizeY, int imageParts)
        {
            int j = 0;
            int k = 0;

            for (int x = (partNumber / imageParts) * sizeX; x < (partNumber / imageParts + 1) * sizeX; x++)
            {

                k = 0;
                for (int y = (partNumber % imageParts) * sizeY; y < (partNumber % imageParts + 1) * sizeY; y++)
                {
                    binaryImg[x][y] = picturePart[j][k];
                    k++;
                }
                j++;
            }
        }

        /// <summary>
        /// Copies the tile with the given part number out of image. Its block is chosen the same
        /// way as in mergePictures: part / imageParts along the first index and part % imageParts
        /// along the second.
        /// </summary>
        private static double[][] createBinaryImagePart(double[][] image, int partNumber, int sizeX, int sizeY, int imageParts)
        {
            List<double> values = new List<double>();
            int j = 0;
            int k = 0;
            int lastCoordinateX = sizeX * (partNumber / imageParts + 1);
            int lastCoordinateY = sizeY * ((partNumber % imageParts) + 1);
            double[][] binaryImg = Operations_2D.initialise(sizeX, sizeY);

            // True for the last tile of each row of blocks (parts 3, 7, 11, 15 with 4 parts); the
            // array is widened along the second index to reach its last element. With length 802
            // and sizeY 200 this gives 801 - 600 + 1 = 202 entries.
            if ((partNumber + 1) % imageParts == 0)
            {
                lastCoordinateY = image[0].Length - 1;
                binaryImg = Operations_2D.initialise(sizeX, lastCoordinateY - ((imageParts - 1) * sizeY) + 1);
            }

            // Parts 12 to 15 are the last row of blocks, so the array grows along the first index;
            // this allocation resets the second extent to sizeY.
            if (partNumber >= (imageParts - 1) * imageParts)
            {
                lastCoordinateX = image.GetLength(0) - 1;
                binaryImg = Operations_2D.initialise(lastCoordinateX - ((imageParts - 1) * sizeX) + 1, sizeY);
            }

            // (part + 1) / 4 equals 4 only for part 15, the corner tile, which needs both extents
            // widened; this undoes the sizeY reset made just above.
            if ((partNumber + 1) / imageParts == imageParts)
            {
                lastCoordinateX = image.GetLength(0) - 1;
                lastCoordinateY = image[0].Length - 1;

                binaryImg = Operations_2D.initialise(lastCoordinateX - ((imageParts - 1) * sizeX) + 1, lastCoordinateY - ((imageParts - 1) * sizeY) + 1);
            }

            for (int x = sizeX * (partNumber / imageParts); x < lastCoordinateX; x++)
            {
                k = 0;
                for (int y = sizeY * (partNumber % imageParts); y < lastCoordinateY; y++)
                {
                    double pixel = image[x][y];
                    values.Add(pixel);
                    binaryImg[j][k] = pixel;
                    k++;
                }
                j++;
            }
            double mean = binaryImg.getValues().Average();
            double[] valuesArray = values.ToArray();
            Array.Sort(valuesArray);
            return binaryImg;
        }

        /// <summary>
        /// Private overload with a name and progress arguments; it turns the split-and-merge image
        /// into a filled foreground mask. Edges are found and cut at 190, then dilated by 5 to
        /// close gaps. Only large grown regions are kept, and the mask is then dilated by 7 and
        /// eroded by 12.
        /// </summary>
        private Bitmap processImage(Bitmap bmp, string name, int backgroundWorkerIntervall, ref int currentPosition)
        {
            updateBackgroundWorker("Analysing image " + name + ": Image Processing (Edge Detection)...", ref currentPosition, backgroundWorkerIntervall);
            bmp = ImageProcessor.processEdgeDetection(bmp);

            updateBackgroundWorker("Analysing image " + name + ": Image Processing (Thresholding)...", ref currentPosition, backgroundWorkerIntervall);
            bmp = ImageProcessor.processThresholding(bmp, 190, false);

            updateBackgroundWorker("Analysing image " + name + ": Image Processing (Dilation)...", ref currentPosition, backgroundWorkerIntervall);
            bmp = ImageProcessor.processDilation(bmp, 5);

            updateBackgroundWorker("Analysing image " + name + ": Image Processing (Find Region)...", ref currentPosition, backgroundWorkerIntervall);
            double[][] res = getRegion(bmp);

            // getRegion returns null when no grown region passes the size filter; the dilated edge
            // image is then returned as it stands, with no further dilation or erosion.
            if (res != null)
            {
                bmp = ImageOperations.createGeneralBitmap(res);
                bmp = ImageProcessor.processDilation(bmp, 7);

                updateBackgroundWorker("Analysing image " + name + ": Image Processing (Erosion)...", ref currentPosition, backgroundWorkerIntervall);
                bmp = ImageProcessor.processErosion(bmp, 12);
            }
            return bmp;

           
        }

        /// <summary>
        /// Adds the kept region images together; the regions never share pixels, because each
        /// growth marks its pixels 255 in the working copy before the next seed is chosen, so the
        /// sum forms their union.
        /// </summary>
        private double[][] getRegion(Bitmap bmp)
        {
            double[][] picture = ImageOperations.convertToIntensity(bmp);
            List<KeyValuePair<Bitmap, Point[]>> regions = doRegionGrowing(picture);

            double[][] intensity = null;
            double[][] concatedRegions = null;
            for (int j = 0; j < regions.Count; j++)
            {
                intensity = ImageOperations.convertToIntensity(regions[j].Key);
                if (concatedRegions == null)
                {
                    concatedRegions = intensity;
                }
                else
                {
                    concatedRegions = Operations_2D.matrixAddition(intensity, concatedRegions);
                }
            }
            return concatedRegions;
        }

        private Bitmap imagePreprocessing(Image img, string name, int backgroundWorkerIntervall, ref int currentPosition )
        {
            if (backgroundworker != null)
            {
                updateBackgroundWorker("Analysing image " + name + ": Image Processing (Split and merge Image)...", ref currentPosition, backgroundWorkerIntervall);
            }

            Bitmap bmp = splitAndMergeImage(new Bitmap(img));

            return processImage(bmp, name, backgroundWorkerIntervall, ref currentPosition);
        }

        /// <summary>
        /// Repeatedly seeds a flood fill at the smallest value of the inverted image while that
        /// value is zero or below. It keeps a region only when its bounding box spans more than 40
        /// pixels in both directions; for example a blob only 30 wide is dropped.
        /// </summary>
        private static List<KeyValuePair<Bitmap, Point[]>> doRegionGrowing(double[][] picture)
        {
            List<KeyValuePair<Bitmap, Point[]>> listModifiedBitmaps = new List<KeyValuePair<Bitmap, Point[]>>();
            // Array.Clone copies only the outer array of a jagged array; the rows are the same
            // objects as those of picture.
            double[][] copy = (double[][])picture.Clone();
            copy = Operations_2D.invertPicture(copy);

            int coordinateX = 0;
            int coordinateY = 0;

            // Despite its name, max holds the minimum found, and getMin writes that minimum's
            // position into coordinateX and coordinateY.
            double max = Operations_2D.getMin(copy, ref coordinateX, ref coordinateY);

            int thresholdBlob = 40;
            int thresholdY = 40;

            // Ends once every pixel is above zero; each growth sets its pixels to 255, so every
            // pass removes at least the seed from later searches.
            while (max <= 0)
            {
                KeyValuePair<Bitmap, Point[]> res = doRegionGrowing(ref copy, max, coordinateX, coordinateY);
                Point[] points = res.Value;
                // The box points are stored with X and Y swapped (see the single-region overload),
                // so points[2].Y - points[0].Y is the horizontal extent and points[3].X -
                // points[2].X the vertical one.
                if (Math.Abs(points[2].Y - points[0].Y) > thresholdY && (points[3].X - points[2].X) > thresholdBlob)
                {
                    listModifiedBitmaps.Add(res);
                }
                max = Operations_2D.getMin(copy, ref coordinateX, ref coordinateY);
                // Forces a collection after each region, since every growth allocates two
                // image-sized arrays, a check array and a bitmap.
                GC.Collect();
            }


            return listModifiedBitmaps;
        }

        /// <summary>
        /// Flood fill from one seed that uses an explicit stack (List with Last and RemoveAt)
        /// instead of recursion, over 8-connected pixels whose value in the unchanged backup is
        /// zero or below. Grown pixels are written as 255 into both the caller's working copy and a
        /// fresh mask.
        /// </summary>
        private static KeyValuePair<Bitmap, Point[]> doRegionGrowing(ref double[][] picture, double max, int coordinate_x, int coordinate_y)
        {
            double[][] modifiedPicture = Operations_2D.initialise(picture.GetLength(0), picture[0].GetLength(0));
            // Neighbour tests read this snapshot, so the 255 writes into picture during this
            // growth do not change which pixels count as fillable.
            double[][] backupPicture = Operations_2D.copy(picture);

            bool[][] check = new bool[picture.GetLength(0)][];

            for (int j = 0; j < picture.GetLength(0); j++)
            {
                check[j] = new bool[picture[0].Length];
            }

            List<Point> filteredPoints = new List<Point>();

            // Bounds start at the opposite extremes, so the first popped point sets all four.
            int left = modifiedPicture.GetLength(0);
            int right = 0;
            int top = modifiedPicture[0].GetLength(0);
            int down = 0;

            List<Point> points = new List<Point>();

            points.Add(new Point(coordinate_x, coordinate_y));

            while (points.Count > 0)
            {
                Point actPoint = points.Last();

                if (left > actPoint.X)
                {
                    left = actPoint.X;
                }
                if (right < actPoint.X)
                {
                    right = actPoint.X;
                }
                if (top > actPoint.Y)
                {
                    top = actPoint.Y;
                }
                if (down < actPoint.Y)
                {
                    down = actPoint.Y;
                }

                // The same pixel can be pushed more than once before it is popped, because check
                // is set only on pop; repeats just re-mark it and add nothing new to the region.
                points.RemoveAt(points.Count - 1);

                check[actPoint.X][actPoint.Y] = true;
                picture[actPoint.X][actPoint.Y] = 255;
                modifiedPicture[actPoint.X][actPoint.Y] = 255;
                checkNeighbours(actPoint.X, actPoint.Y, backupPicture, ref points, check);
            }
            // Each Point stores a vertical bound in X and a horizontal bound in Y: [0] top-left,
            // [1] bottom-left, [2] top-right, [3] bottom-right.
            filteredPoints.Add(new Point(top, left));
            filteredPoints.Add(new Point(down, left));
            filteredPoints.Add(new Point(top, right));
            filteredPoints.Add(new Point(down, right));

            points.Clear();

            return new KeyValuePair<Bitmap, Point[]>(ImageOperations.createGeneralBitmap_binary(modifiedPicture), filteredPoints.ToArray());
        }

        /// <summary>
        /// Queues all eight neighbours, diagonals included, so regions that touch only at corners
        /// still grow together.
        /// </summary>
        private static void checkNeighbours(int X, int Y, double[][] picture, ref List<Point> points, bool[][] checkList)
        {
            checkPoint(X + 1, Y, ref points, picture, checkList);
            checkPoint(X - 1, Y, ref points, picture, checkList);
            checkPoint(X, Y + 1, ref points, picture, checkList);
            checkPoint(X, Y - 1, ref points, picture, checkList);
            checkPoint(X + 1, Y - 1, ref points, picture, checkList);
            checkPoint(X + 1, Y + 1, ref points, picture, checkList);
            checkPoint(X - 1, Y + 1, ref points, picture, checkList);
            checkPoint(X - 1, Y - 1, ref points, picture, checkList);

        }

        /// <summary>
        /// A neighbour is queued only if it lies inside the array, has not been popped yet, has a
        /// value of zero or below, and does not equal the single excluded constant.
        /// </summary>
        private static void checkPoint(int x, int y, ref List<Point> points, double[][] picture, bool[][] check)
        {
            if (x < picture.GetLength(0) && y < picture[0].GetLength(0) && y > -1 && x > -1 &&
                check[x][y] == false && picture[x][y] != Math.Pow(2, 7) - 0.00000000000001 && picture[x][y] <= 0)
            {
                points.Add(new Point(x, y));
            }
        }

        /// <summary>
        /// Instance wrapper that runs Operations_2D.edgeDetection on the intensity image and builds
        /// a new bitmap from it.
        /// </summary>
        public Bitmap processEdgeDetection(Bitmap bmp) {
            Bitmap res = bmp;
            double[][] filteredImage = ImageOperations.convertToIntensity(res);
            filteredImage = Operations_2D.edgeDetection(filteredImage);
            res = ImageOperations.createGeneralBitmap(filteredImage);
            return res;
        }

        /// <summary>
        /// Marks as spot candidates all pixels of the edge-detected image whose luma is more than
        /// four times the image's mean luma. It groups them into 8-connected clusters and keeps
        /// clusters of at most 49 pixels.
        /// </summary>
        private unsafe Dictionary<int, List<Point>> getCells(Bitmap originalBmp) {
            // find cells

            Dictionary<int, List<Point>> returnValue = new Dictionary<int, List<Point>>();
            Bitmap bmp = ImageProcessor.processEdgeDetection(originalBmp);

            int width = bmp.Width;
            int height = bmp.Height;
            // Locking as 32bpp ARGB makes each row exactly width * 4 bytes, so x + y * width
            // addresses a pixel directly.
            BitmapData m_bd = bmp.LockBits(new Rectangle(0, 0, width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            ImageOperations.ColorARGB* m_address = (ImageOperations.ColorARGB*)m_bd.Scan0;

            List<Point> potentialCells = new List<Point>();
            // For example, a mean of 12 gives a threshold of 48; a mean of 0 gives 0, and then
            // every pixel with any brightness qualifies.
            double threshold = calculateMean(m_address, width, height) * 4;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    ImageOperations.ColorARGB* cur = (m_address + x + y * width);
                    int color_R = cur->R;
                    int color_B = cur->B;
                    int color_G = cur->G;
                    // Luma weights 0.3, 0.59 and 0.11, the same as in calculateMean, so the pixel
                    // and the threshold are on one scale.
                    double Intensity = (0.3 * color_R) + ((double)color_G * 0.59) + ((double)color_B * 0.11);
                    if (Intensity > threshold)
                    {
                        potentialCells.Add(new Point(x, y));
                    }
                }
            }

            bmp.UnlockBits(m_bd);

            int maxPixelSize = 50;
            returnValue = groupPoints(potentialCells);

            // Strict comparison: a cluster of exactly 50 pixels is dropped.
            returnValue = returnValue.Where(x => x.Value.Count() < maxPixelSize).ToDictionary(x => x.Key, x => x.Value);

            return returnValue;

        }

        /// <summary>
        /// Single pass in scan order. Each point joins the first group that already holds one of
        /// its eight neighbours, or else starts a new group; groups are not merged afterwards.
        /// </summary>
        private Dictionary<int, List<Point>> groupPoints(List<Point> points)
        {
            Dictionary<int, List<Point>> groups = new Dictionary<int, List<Point>>();
            
            foreach (Point p in points)
            {
                int adjust = containsNeighbor(groups, p);
                if (adjust != -1)
                {
                    groups[adjust].Add(p);
                }
                else
                {
                    List<Point> list = new List<Point>();
                    list.Add(p);
                    int key = 0;
                    // Keys start at 0 and grow by one; nothing is removed here, so max + 1 equals
                    // the current count.
                    if (groups.Count > 0) { key = groups.Keys.Max()+1; }
                    groups.Add(key, list);
                }
            }

            return groups;
        }

        /// <summary>
        /// Returns the key of the first group, in dictionary enumeration order, that holds any
        /// 8-neighbour of p, or -1 when none does; -1 cannot clash with a key, since keys start at
        /// 0.
        /// </summary>
        private int containsNeighbor(Dictionary<int, List<Point>> points, Point p)
        {
            Point downRight = new Point(p.X + 1, p.Y + 1);
            Point right = new Point(p.X+1, p.Y);
            Point left = new Point(p.X - 1, p.Y);
            Point down = new Point(p.X, p.Y + 1);
            Point up = new Point(p.X, p.Y - 1);
            Point downLeft = new Point();
            downLeft.X = p.X - 1;
            downLeft.Y = p.Y + 1;
            Point upLeft = new Point(p.X - 1, p.Y - 1);
            Point upRight = new Point(p.X + 1, p.Y - 1);

            foreach (int key in points.Keys)
            {
                if (points[key].Contains(downRight)
                    || points[key].Contains(right)
                    || points[key].Contains(left)
                    || points[key].Contains(down)
                    || points[key].Contains(up)
                    || points[key].Contains(downLeft)
                    || points[key].Contains(upLeft)
                    || points[key].Contains(upRight))
                {
                    return key;
                }
            }
            return -1;

        }

        /// <summary>
        /// Classifies each spot against the foreground image, records the result in position, and
        /// then paints the spot's pixels: red inside, green outside, yellow when getCellPosition
        /// returns -1.
        /// </summary>
        private unsafe Bitmap markCells(Dictionary<int, List<Point>> groupedPoints, Bitmap drawTo, Dictionary<int, bool> position) {
            int width = drawTo.Width;

            BitmapData m_bd = drawTo.LockBits(new Rectangle(0, 0, width, drawTo.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            ImageOperations.ColorARGB* m_address = (ImageOperations.ColorARGB*)m_bd.Scan0;

            Color red = Color.Red;
            Color green = Color.Green;

            foreach (KeyValuePair<int, List<Point>> p in groupedPoints)
            {
                Color newColor;
                // Classification reads this spot's pixels before they are painted; groups never
                // share a point, so painting one spot does not change another's result.
                int value = getCellPosition(m_address, p.Value, width);
                if (value == 1)
                {
                    newColor = red;
                    // Keeps the first entry if the same key shows up again.
                    if (!position.ContainsKey(p.Key))
                    {
                        position.Add(p.Key, true);
                    }
                }
                else if (value == 0)
                {
                    newColor = green;
                    if (!position.ContainsKey(p.Key))
                    {
                        position.Add(p.Key, false);
                    }
                }
                else
                {
                    newColor = Color.Yellow;
                }


                foreach (Point point in p.Value)
                {
                    ImageOperations.ColorARGB* cur = (m_address + point.X + point.Y * width);
                    cur->A = newColor.A;
                    cur->R = newColor.R;
                    cur->G = newColor.G;
                    cur->B = newColor.B;
                }
            }

            drawTo.UnlockBits(m_bd);
            return drawTo;
        }

        /// <summary>
        /// Counts a pixel as inside only if it is exactly opaque white, (255, 255, 255, 255).
        /// Returns 1 for a strict majority inside, -1 for an empty list, and 0 otherwise. A tie
        /// such as 3 to 3 gives 0.
        /// </summary>
        private unsafe int getCellPosition(ImageOperations.ColorARGB* startingPosition, List<Point> values, int width)
        {
            int inside = 0, outside = 0;
            Color white = Color.White;
            int A = white.A;
            int R = white.R;
            int G = white.G;
            int B = white.B;
            foreach (Point p in values)
            {
                ImageOperations.ColorARGB* cur = (startingPosition + p.X + (p.Y * width));
                if ((*cur).A == A && (*cur).R == R && (*cur).G == G && (*cur).B == B)
                {
                    inside++;
                }
                else
                {
                    outside++;
                }
            }
            if (inside == 0 && outside == 0) { return -1; }
            else if (inside > outside) { return 1; }
            else return 0;
        }

        /// <summary>
        /// Mean luma over all pixels; a sum of zero returns 0 directly, which also covers an empty
        /// image where count is 0.
        /// </summary>
        private unsafe double calculateMean(ImageOperations.ColorARGB* startingPosition, int width, int height){
            double threshold = 0;
            int count = 0;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    ImageOperations.ColorARGB* cur = (startingPosition + x + y * width);
                    int color_R = cur->R;
                    int color_B = cur->B;
                    int color_G = cur->G;
                    double Intensity = (0.3 * color_R) + ((double)color_G * 0.59) + ((double)color_B * 0.11);
                    threshold = threshold + Intensity;
                    count++;
                }
            }
            if (threshold == 0) return 0;
            return threshold / (count);
        }

        /// <summary>
        /// Builds the [x, y] map used for the distance search. Pixels that are not opaque black in
        /// processedBmp become -1. Other pixels get ten times the local standard deviation, capped
        /// at 255, or stay 0 where no block reaches them. Pixels of originalBmp are overwritten in
        /// the process.
        /// </summary>
        private unsafe int[,] findInnerArea(Bitmap originalBmp, Bitmap processedBmp)
        {
            double[][] intensity = ImageOperations.convertToIntensity(originalBmp);

            int width = originalBmp.Width;
            int height = originalBmp.Height;

            BitmapData m_bd = originalBmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            ImageOperations.ColorARGB* m_address = (ImageOperations.ColorARGB*)m_bd.Scan0;

            int[,] array = new int[width, height];

            int mean = getMean(intensity);
            List<Point> cellPixel = new List<Point>();
            //---------------------------------------------------------
            //Big Picture
            for (var y = 0; y < processedBmp.Width; y++)
            {
                for (var x = 0; x < processedBmp.Height; x++)
                {
                    if ((processedBmp.GetPixel(y, x) != Color.FromArgb(255, 0, 0, 0)) && y < width && x < height)
                    {
                        ImageOperations.ColorARGB* cur = m_address + y + x * width;
                        cur->R = (byte)mean;
                        cur->B = (byte)mean;
                        cur->G = (byte)mean;
                        cellPixel.Add(new Point(y, x));
                        array[y, x] = -1;
                    }
                }
            }
            //---------------------------------------------------------
            //Rechtecke
            List<int> stdvList = new List<int>();

            // Window centres step by 15 and keep 30 pixels from every edge, so the 60-wide window
            // stays in bounds; for width 200, j takes 30, 45, ..., 165.
            for (int j = stdvRadius; j < originalBmp.Width - stdvRadius; j = j + (stdvRadius / 2))
            {
                for (int k = stdvRadius; k < originalBmp.Height - stdvRadius; k = k + (stdvRadius/ 2))
                {
                    // 1. Step
                    int currentStdv = (int)getStandardDeviation(intensity, stdvRadius, j, k);
                    stdvList.Add(currentStdv);

                    //2. Step
                    currentStdv = currentStdv * 10;

                    if (currentStdv > 255)
                    {
                        currentStdv = 255;
                    }

                    // 3. Step
                    for (int rectX = 0; rectX < stdvRadius; rectX++)
                    {
                        for (int rectY = 0; rectY < stdvRadius; rectY++)
                        {
                            if ((j + rectX) < width && (k + rectY) < height)
                            {
                                ImageOperations.ColorARGB* cur = m_address + rectY + rectX * width;
                                cur->R = (byte)currentStdv;
                                cur->B = (byte)currentStdv;
                                cur->G = (byte)currentStdv;
                                // Blocks are 30 wide but centres are 15 apart, so blocks overlap
                                // and the later block's value wins.
                                array[j + rectX, k + rectY] = currentStdv;
                            }
                        }
                    }
                }
            }

            // Runs again after the deviation blocks, which may have overwritten foreground pixels,
            // so the -1 foreground mark always wins.
            foreach (Point p in cellPixel)
            {
                array[p.X, p.Y] = -1;
            }

            return array;
        }

        /// <summary>
        /// Integer-truncated mean of a jagged array; a zero sum returns 0.
        /// </summary>
        private int getMean(double[][] image)
        {
            int width = image.GetLength(0);
            int height = image[0].GetLength(0);
            double mean = 0;
            int elements = 0;

            for (var j = 0; j < width; j++)
            {
                for (var k = 0; k < height; k++)
                {
                    mean = mean + image[j][k];
                    elements++;
                }
            }

            if (mean == 0) { return 0; }
            else { return (int)(mean / elements); }
        }

        /// <summary>
        /// Population standard deviation (dividing by N) over offsets -radius to radius - 1 in both
        /// directions, so 3600 samples for radius 30. The first index is offset from startK and the
        /// second from startJ.
        /// </summary>
        private double getStandardDeviation(double[][] image, int radius, int startJ, int startK)
        {
            List<double> values = new List<double>();

            for (int j = -radius; j < radius; j++)
            {
                for (int k = - radius; k < radius; k++)
                {
                    values.Add(image[startK + k][startJ + j]);
                }
            }

            double average = values.Average();
            double sumSquared = values.Select(val => (val - average) * (val - average)).Sum();

            return Math.Sqrt(sumSquared / values.Count);
        }

        /// <summary>
        /// Median of the sorted list. For an even count the two middle ints are averaged in integer
        /// arithmetic, so 3 and 4 give 3. For an odd count, for example 5, 5 / 2 = 2.5 rounds to 3
        /// and element index 2 is used. An empty list makes ElementAt(-1) throw.
        /// </summary>
        private double calcMedian(List<int> list)
        {
            var numbers = from number in list
                          orderby number
                          select number;
            
            double median;
            int count = numbers.Count();

            if (count % 2 == 0)
            {
                int mid = count / 2;
                median = (numbers.ElementAt(mid - 1) + numbers.ElementAt(mid)) / 2;
            }
            else
            {
                double mid = count / 2d;
                mid = Math.Round(mid, MidpointRounding.AwayFromZero);
                median = numbers.ElementAt((int)(mid-1));
            }

            return median;
        }

        /// <summary>
        /// Integer mean of the points, truncated; (1, 1) and (2, 2) give (1, 1). An empty list
        /// divides by zero, but every group from groupPoints holds at least one point.
        /// </summary>
        private Point getCenter(List<Point> points)
        {
            int x = 0;
            int y = 0;

            foreach (Point p in points)
            {
                x = x + p.X;
                y = y + p.Y;
            }

            Point center = new Point(x / points.Count, y / points.Count);

            return center;
        }

        /// <summary>
        /// Adds one spot's outcome to the grid cell rectangleID: stores the rectangle once, appends
        /// dist unless it is -1, and adds inside and outside to running counts. Since keys are grid
        /// indices, results from several images add up under the same cell.
        /// </summary>
        private void saveValues(int rectangleID, Rectangle rect, int dist, int inside, int outside, StemCellResult result)
        {

            if (!result.rectangles.ContainsKey(rectangleID))
            {
                result.rectangles.Add(rectangleID, rect);
            }

            if (dist != -1)
            {
                if (!result.values.ContainsKey(rectangleID))
                {
                    result.values.Add(rectangleID, new List<int>());
                }

                result.values[rectangleID].Add(dist);
            }


            if (!result.inside.ContainsKey(rectangleID))
            {
                result.inside.Add(rectangleID, inside);
            }
            else
            {
                result.inside[rectangleID] = result.inside[rectangleID] + inside;
            }

            if (!result.outside.ContainsKey(rectangleID))
            {
                result.outside.Add(rectangleID, outside);
            }
            else
            {
                result.outside[rectangleID] = result.outside[rectangleID] + outside;
            }


        }

        /// <summary>
        /// Drops every grid cell with no inside spot from the rectangles, values, inside and
        /// outside dictionaries. IDs are gathered first because removing keys while enumerating a
        /// Dictionary throws.
        /// </summary>
        private void deleteRectangles(StemCellResult result)
        {
            List<int> toDelete = new List<int>();
            foreach (int rectangleID in result.rectangles.Keys)
            {
                if (!result.inside.ContainsKey(rectangleID) || result.inside[rectangleID] == 0)
                {
                    toDelete.Add(rectangleID);
                }
            };

            foreach (int rectangleID in toDelete)
            {
                result.rectangles.Remove(rectangleID);
                result.values.Remove(rectangleID);
                result.inside.Remove(rectangleID);
                result.outside.Remove(rectangleID);
            }
        }

        /// <summary>
        /// For each spot, finds its grid cell from the centre. Inside spots are traced to the
        /// foreground border, a blue line is drawn, and the distance is stored. Outside spots only
        /// add to the outside count. Afterwards, cells without any inside spot are removed from
        /// result.
        /// </summary>
        private Dictionary<int, int> getValues(Dictionary<int, List<Point>> cells, int[,] array, Dictionary<int, bool> position, Bitmap bmp, Dictionary<Rectangle, List<int>> rectangleValues)
        {
            Dictionary<int, int> cellDistancePair = new Dictionary<int, int>();
            List<Rectangle> allRectangles = getAllRectangles(bmp.Width, bmp.Height);
            Graphics graphics = Graphics.FromImage(bmp);
            Pen background = new Pen(Color.Blue, 3);

            if (position.Count > 0)
            {
                foreach (KeyValuePair<int, List<Point>> kvp in cells)
                {
                    Point c = getCenter(kvp.Value);
                    int rectPosition = getRectangelPosition(allRectangles, c);

                    // Alle Punkte innerhalb
                    if (position.ContainsKey(kvp.Key) && position[kvp.Key] == true)
                    {
                        // Punkt außen in Richtung des Randes finden
                        Point point = getClosestPoint(c.X, c.Y, array, graphics, rectPosition, result);
                        graphics.DrawLine(background, c.X, c.Y, point.X, point.Y);
                        // Euclidean length truncated to int; an offset of (3, 4) gives 5.
                        int distance = (int)Math.Sqrt(Math.Pow(point.X - c.X, 2) + Math.Pow(point.Y - c.Y, 2));

                        if (rectPosition != -1 && !rectangleValues.ContainsKey(allRectangles[rectPosition]))
                        {
                            rectangleValues.Add(allRectangles[rectPosition], new List<int>());
                        }

                        if (rectPosition != -1)
                        {
                            rectangleValues[allRectangles[rectPosition]].Add(distance);
                            // Spot keys are unique, so Add cannot meet a duplicate key here.
                            cellDistancePair.Add(kvp.Key, distance);
                            saveValues(rectPosition, allRectangles[rectPosition], distance, 1, 0, result);
                        }

                    }
                    else
                    {
                        if (rectPosition != -1)
                        {
                            saveValues(rectPosition, allRectangles[rectPosition], -1, 0, 1, result);
                        }
                    }
                }
                deleteRectangles(result);
            }
            return cellDistancePair;
        }

        /// <summary>
        /// Returns the index of the first rectangle that holds C, with the left and top edges
        /// included and the right and bottom edges excluded. A centre in the uncovered remainder
        /// strip gives -1, for example x = 1002 when the image is 1005 wide and the cells 100 wide.
        /// </summary>
        private int getRectangelPosition(List<Rectangle> allRectangles, Point C)
        {
            for(int i = 0; i < allRectangles.Count; i++)
            {
                Rectangle r = allRectangles[i];
                if(r.X <= C.X && r.Y <= C.Y && (r.X + r.Width) > C.X && (r.Y + r.Height) > C.Y)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Shifts each positive coordinate 2 pixels further (zero stays), then checks the 4 by 4
        /// block from offset -2 to +1. It is true only when all 16 cells lie inside the array and
        /// none is -1, so a block that crosses the border always fails.
        /// </summary>
        private bool allOutside(int x, int y, int[,] array, int xAdd, int yAdd, Graphics graphics)
        {
            int radius = 2;
            int X = x;
            int Y = y;

            if (X < 0)
            {
                X = X - radius;
            }
            else if (X > 0){
                X = X + radius;
            }

            if(Y < 0)
            {
                Y = Y - radius;
            }
            else if (Y > 0)
            {
                Y = Y + radius;
            }

            int c = 0;

            for (int j = -radius; j < radius; j++)
            {
                for (int k = -radius; k < radius; k++)
                {
                    if(X + j >= 0 && X + j < array.GetLength(0) && Y + k >= 0 && Y + k < array.GetLength(1))
                    {
                        if(array[X + j, Y + k] != -1)
                        {
                            c++;
                        }
                    }
                }
            }
            return c >= radius * 2 * (2 * radius);
        }

        /// <summary>
        /// Walks from (x, y) in the direction opposite to (xAdd, yAdd) and returns the first
        /// non-foreground value. It stops as soon as x ± i or y ± i would leave the array in any
        /// direction. Diagonal steps use a = floor(i / √2) per axis, so i = 10 steps 7 in each.
        /// </summary>
        private Point getOppositeDirectionPoint(int x, int y, int[,] array, int xAdd, int yAdd)
        {
            int width = array.GetLength(0);
            int height = array.GetLength(1);

            for (int i = 1; x + i < width && y + i < height && x - i >= 0 && y - i >= 0; i++)
            {
                int a = (int)(i / Math.Sqrt(2));
                if (x < width && y + i < height && array[x, y - i] != -1 && xAdd == 0 && yAdd > 0)
                {
                    return new Point(x, y - i);
                }

                if (x + i < width && y < height && array[x - i, y] != -1 && xAdd > 0 && yAdd == 0)
                {
                    return new Point(x - i, y);
                }

                if (x + i < width && y + i < height && array[x - a, y - a] != -1 && xAdd > 0 && yAdd > 0)
                {
                    return new Point(x - a, y - a);
                }

                if (x + i < width && y - i < height && array[x - a, y + a] != -1 && xAdd > 0 && yAdd < 0)
                {
                    return new Point(x - a, y + a);
                }

                if (x - i < width && y + i < height && array[x + a, y - a] != -1 && xAdd < 0 && yAdd > 0)
                {
                    return new Point(x + a, y - a);
                }

                if (x - i < width && y - i < height && array[x + a, y + a] != -1 && xAdd < 0 && yAdd < 0)
                {
                    return new Point(x + a, y + a);
                }

                if (x < width && y - i < height && array[x, y + i] != -1 && xAdd == 0 && yAdd < 0)
                {
                    return new Point(x, y + i);
                }

                if (x - i < width && y < height && array[x + i, y] != -1 && xAdd < 0 && yAdd == 0)
                {
                    return new Point(x + i, y);
                }
            }

            // Fallback when the walk finds nothing: a positive component moves to the last index,
            // a negative one to 0, and a zero component keeps the coordinate. With (0, 0), (x, y)
            // itself is returned.
            if (xAdd > 0)
            {
                x = width - 1;
            }
            else if (xAdd < 0)
            {
                x = 0;
            }

            if (yAdd > 0)
            {
                y = height - 1;
            }else if (yAdd < 0)
            {
                y = 0;
            }

            return new Point(x,y);
        }

        /// <summary>
        /// Searches outward ring by ring from the spot centre, trying at each radius in order:
        /// down, right, up, left, then the four diagonals. The first non-foreground point whose
        /// surrounding 4 by 4 block is also entirely non-foreground wins. That point is compared
        /// with the one found in the opposite direction, and the point with the higher map value is
        /// returned.
        /// </summary>
        private Point getClosestPoint(int x, int y, int[,] array, Graphics graphics, int id, StemCellResult result)
        {
            int width = array.GetLength(0);
            int height = array.GetLength(1);

            int i = 1;

            int xAdd = 0;
            int yAdd = 0;

            Point p = new Point();
            // Ends once i exceeds both dimensions; if nothing was found, p stays (0, 0) and the
            // direction (0, 0), so the opposite point is the centre itself.
            while (i < width || i < height || x - i > 0 || y - i > 0)
            {

                int a = (int)(i / Math.Sqrt(2));

                if (x < width && y + i < height && array[x, y + i] != -1 && allOutside(x, y + i, array, 0, 1, graphics))
                {
                    p = new Point(x, y + i);
                    xAdd = 0;
                    yAdd = 1;
                    break;
                }

                if (x + i < width && y < height && array[x + i, y] != -1 && allOutside(x + i, y, array, 1, 0, graphics))
                {
                    p = new Point(x + i, y);
                    xAdd = 1;
                    yAdd = 0;
                    break;
                }

                if (y - i >= 0 && x < width && y - i < height && array[x, y - i] != -1 && allOutside(x, y - i, array, 0, -1, graphics))
                {
                    p = new Point(x, y - i);
                    xAdd = 0;
                    yAdd = -1;
                    break;
                }
                if (x - i >= 0 && x - i < width && y < height && array[x - i, y] != -1 && allOutside(x - i, y, array, -1, 0, graphics))
                {
                    p = new Point(x - i, y);
                    xAdd = -1;
                    yAdd = 0;
                    break;
                }
                if (x + i < width && y + i < height && array[x + a, y + a] != -1 && allOutside(x + a, y + a, array, 1, 1, graphics))
                {
                    p = new Point(x + a, y + a);
                    xAdd = 1;
                    yAdd = 1;
                    break;
                }
                if (y - i >= 0 && x + i < width && y - i < height && array[x + a, y - a] != -1 && allOutside(x + a, y - a, array, 1, -1, graphics))
                {
                    p = new Point(x + a, y - a);
                    xAdd = 1;
                    yAdd = -1;
                    break;
                }
                if (x - i >= 0 && x - i < width && y + i < height && array[x - a, y + a] != -1 && allOutside(x - a, y + a, array, -1, 1, graphics))
                {
                    p = new Point(x - a, y + a);
                    xAdd = -1;
                    yAdd = 1;
                    break;
                }
                if (x - i >= 0 && y - i >= 0 && x - i < width && y - i < height && array[x - a, y - a] != -1 && allOutside(x - a, y - a, array, -1, -1, graphics))
                {
                    p = new Point(x - a, y - a);
                    xAdd = -1;
                    yAdd = -1;
                    break;
                }
                i++;
            }
            Point oppositePoint = getOppositeDirectionPoint(x, y, array, xAdd, yAdd);

            int P_1 = array[p.X, p.Y];
            int P_2 = array[oppositePoint.X, oppositePoint.Y];

      
            // The ratio of the higher to the lower value, with a lower value of 0 counted as 1, is
            // added to accuracy[id]; 120 against 40 adds 3.0, and 120 against 0 adds 120. id is
            // the grid index and may be -1.
            if (P_1 > P_2)
            {
                if (result.accuracy.ContainsKey(id))
                {
                    result.accuracy[id] = result.accuracy[id] + ((double)P_1 / ((double)(P_2 == 0 ? 1 : P_2)));
                }
                else
                {
                    result.accuracy.Add(id, ((double)P_1 / ((double)(P_2 == 0 ? 1 : P_2))));
                }
                return p;
            }
            else if (P_2 > P_1)
            {
                if (result.accuracy.ContainsKey(id))
                {
                    result.accuracy[id] = result.accuracy[id] + ((double)P_2 / ((double)(P_1 == 0 ? 1 : P_1)));
                }
                else
                {
                    result.accuracy.Add(id, ((double)P_2 / ((double)(P_1 == 0 ? 1 : P_1))));
                }
                return oppositePoint;
            }
            else
            {
                // On a tie, the mean of the 120 by 120 surroundings decides. If these tie too, p
                // is returned and 1 is added, or 0 when both means are 0.
                int nIntensity = getMeanNeighborIntensity(p.X, p.Y, array);
                int nOppositeIntensity = getMeanNeighborIntensity(oppositePoint.X, oppositePoint.Y, array);
                if (nIntensity > nOppositeIntensity)
                {
                    if (result.accuracy.ContainsKey(id))
                    {
                        result.accuracy[id] = result.accuracy[id] + ((double)nIntensity / ((double)(nOppositeIntensity == 0 ? 1 : nOppositeIntensity)));
                    }
                    else
                    {
                        result.accuracy.Add(id, ((double)nIntensity / ((double)(nOppositeIntensity == 0 ? 1 : nOppositeIntensity))));
                    }
                    return p;
                }

                if (result.accuracy.ContainsKey(id))
                {
                    result.accuracy[id] = result.accuracy[id] + ((double)nOppositeIntensity / ((double)(nIntensity == 0 ? 1 : nIntensity)));
                }
                else
                {
                    result.accuracy.Add(id, ((double)nOppositeIntensity / ((double)(nIntensity == 0 ? 1 : nIntensity))));
                }
                return nOppositeIntensity > nIntensity ? oppositePoint : p;
            }
        }

        /// <summary>
        /// Integer mean of the map over offsets -60 to 59, foreground -1 values included. An offset
        /// (j, k) counts only if both x - |j| and x + j fit the width and both y - |k| and y + k
        /// fit the height. The window is therefore clipped to the same reach on both sides. The
        /// point itself always counts, so c is at least 1.
        /// </summary>
        private int getMeanNeighborIntensity(int x, int y, int[,] array)
        {
            int wideFactor = 2;
            int radius = stdvRadius * wideFactor;
            int value = 0;
            int c = 0;
            for(int j = -radius; j < radius; j++)
            {
                for(int k = -radius; k < radius; k++)
                {
                    if(x - Math.Abs(j) >= 0 && x + j < array.GetLength(0) && (y -Math.Abs(k)) >= 0 && (y + k) < array.GetLength(1))
                    {
                        value = value + array[x + j, y + k];
                        c++;
                    }
                }
            }
            return value/c;
        }

        /// <summary>
        /// Splits the image into 10 by 10 equal cells of size floor(width / 10) by floor(height /
        /// 10), with index j at column j % 10 and row j / 10. For 1005 by 803 the cells are 100 by
        /// 80 and cover x 0 to 999 and y 0 to 799.
        /// </summary>
        private List<Rectangle> getAllRectangles(int width, int height)
        {
            int widthFactor = 10;
            int heightFactor = 10;

            int horizontalWidth = width / widthFactor;
            int verticalWidth = height / heightFactor;

            List<Rectangle> rects = new List<Rectangle>();

            for (int j = 0; j < widthFactor*heightFactor; j++)
            {
                int x = horizontalWidth * (j % widthFactor);
                int y = verticalWidth * (j / heightFactor);
                int currentWidth = horizontalWidth >= width ? width - 1 : horizontalWidth;
                int currentHeight = verticalWidth >= height ? height - 1 : verticalWidth;
                Rectangle rect = new Rectangle(x, y, currentWidth, currentHeight);
                rects.Add(rect);
            }

            return rects;
        }

        /// <summary>
        /// Writes the rounded mean and the median into each rectangle whose mean distance exceeds
        /// 10 and outlines it in green. Every list here got its first value right after it was
        /// created, so Average never sees an empty list.
        /// </summary>
        private void drawRectangles(Bitmap bmp, Dictionary<Rectangle, List<int>> rectangleValues)
        {
            Graphics graphics = Graphics.FromImage(bmp);
            int comparisonValue = 10;

            foreach (KeyValuePair<Rectangle, List<int>> kvp in rectangleValues)
            {
                double mean = Math.Round(kvp.Value.Average(), 2);
                double median = calcMedian(kvp.Value);
                string rectString = "average: " + mean + "\nmedian: " + median;
                if (mean > comparisonValue)
                {
                    graphics.DrawString(rectString, new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point), Brushes.Green, kvp.Key);
                    graphics.DrawRectangle(new Pen(Color.Green, 2), kvp.Key);
                }
            }



        }

        /// <summary>
        /// Does nothing without a worker. Otherwise it advances currentPosition by intervall and
        /// reports one interval beyond that; position 10 with intervall 5 stores 15 and reports 20.
        /// ReportProgress throws if the worker is not set to report progress.
        /// </summary>
        private void updateBackgroundWorker(string message, ref int currentPosition, int intervall)
        {
            if (backgroundworker != null)
            {
                currentPosition = currentPosition +intervall;
                backgroundworker.ReportProgress(currentPosition + intervall, message);
            }
            
        }
    }
}
