using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;


namespace CorneaAnalysisModul.CorneaResultUserControls
{
    public static class ESProcessor
    {
        private static Random random = new Random();
        private static double mutateRate = 1;
        private static List<Point> cellBorders { get; set; }

        public static List<ESResult> processEvolutionStrategies(Bitmap bmp, Dictionary<int, List<Point>> dic, double alpha, int parents, int children,
            int generations, int startIdx, int endIdx)
        {

            //Select only cells which are representable
            double averagePointSize = dic.Average(x => x.Value.Count());
        
            double scale = 0.6;
            List<ESResult> result = new List<ESResult>();
            foreach(int idx in dic.Keys)
            {
                if (idx < startIdx)
                    continue;
                if (idx >= endIdx)
                    continue;
                if(dic[idx].Count() * scale < averagePointSize)
                {
                    int[,] cellArea = getCellArea(bmp, dic[idx]);
                    result.Add(processEvolutionStrategy(cellArea, idx, alpha, parents, children, generations));
                }
                else
                {
                    ESResult bigCell = new ESResult();
                    bigCell.Corners = 8;
                    bigCell.Idx = idx;
                    result.Add(bigCell);
                }
            }
            return result;
        }

        public static ESResult processEvolutionStrategy(int[,] cellArea, int idx, double alpha, int parents, int children, int generations)
        {
            Point[] iPoints = getRandomShapePoints(cellArea);
            calcCellBorders(cellArea);
            List<double> history = new List<double>();
            int[,] resultArray = new int[cellArea.GetLength(0), cellArea.GetLength(1)];
            //Map the fitnesses to the Arrays
            Dictionary<double, int[,]> fitnessToArray = new Dictionary<double, int[,]>();
            //Map the fitnessess to the corresponding starting Points
            Dictionary<double, List<Point[]>> fitnessToIPoint = new Dictionary<double, List<Point[]>>();
            Dictionary<Point[], double> mp = new Dictionary<Point[], double>();
            int k = 3;
            for (int i = 0; i < parents; i++)
            {
                Point[] nPoints = new Point[iPoints.Count()];
                int count = 0;
                foreach (Point p in iPoints)
                {
                    //Find k nearest neighbors
                    List<Point> neighbors = getNearestNeighbors(k, p);
                    //Select one randomly
                    if(neighbors.Count< k)
                    {
                        k = neighbors.Count();
                    }
                    int randomIdx =  random.Next(0, k);
                    Point nPoint = neighbors.ElementAt(randomIdx);
                    int randKounter = 0;
                    while (nPoints.Contains(nPoint) && randKounter<10)
                    {
                        nPoint = neighbors.ElementAt(random.Next(0,k));
                        randKounter++;
                    }
                    nPoints[count] = nPoint;
                    count++;
                }

                resultArray = new int[cellArea.GetLength(0), cellArea.GetLength(1)];
                createShape(ref resultArray, nPoints);
                double fitness2 = getFitness(cellArea, resultArray, nPoints.Count());
                history.Add(fitness2);
                //Fill the first dictionary
                if(!fitnessToIPoint.ContainsKey(fitness2))
                {
                    List<Point[]> list = new List<Point[]>();
                    list.Add(nPoints);
                    fitnessToIPoint.Add(fitness2, list);
                }
                else
                {
                    fitnessToIPoint[fitness2].Add(nPoints);
                }
                //Fill the second dictionary
                if(!fitnessToArray.ContainsKey(fitness2))
                    fitnessToArray.Add(fitness2, resultArray);

                //Save array and its fitness
                mp.Add(nPoints, fitness2);

            }
           
            //Loop through each generation
            for (int i = 0; i < generations; i++)
            {
                //Loop through each point-array
                foreach (Point[] point in mp.Keys)
                {
                    //Create children
                    for (int j = 0; j < children; j++)
                    {
                        resultArray = new int[cellArea.GetLength(0), cellArea.GetLength(1)];
                        Point[] mutated = (Point[])point.Clone();
                        //Mutate points
                        mutatePoints(ref mutated, cellArea.GetLength(0), cellArea.GetLength(1));
                        createShape(ref resultArray, mutated);
                        double fitness2 = getFitness(cellArea, resultArray, mutated.Count());
                        //Save fitness and array in the dictionaries
                        if (!fitnessToIPoint.ContainsKey(fitness2))
                        {
                            List<Point[]> list = new List<Point[]>();
                            list.Add(mutated);
                            fitnessToIPoint.Add(fitness2, list);
                        }
                        else
                        {
                            fitnessToIPoint[fitness2].Add(mutated);
                        }
                        if (!fitnessToArray.ContainsKey(fitness2))
                            fitnessToArray.Add(fitness2, resultArray);

                    }                    
                }
                //If new point-arrays have better fitness than a parent, the child with the best fitness
                //will be selected, if not, the parent will be selected
                mp.Clear();
                var sortedKeys = fitnessToIPoint.Keys.OrderByDescending(key => key);

                int pCount2 = 0;
                for (int j = 0; j < parents; j++)
                {
                    if (pCount2 >= parents)
                        break;
                    resultArray = new int[cellArea.GetLength(0), cellArea.GetLength(1)];
                    double fit = sortedKeys.ElementAt(j);
                    history.Add(fit);
                    foreach (Point[] pArray in fitnessToIPoint[fit])
                    {
                        //Parent selection
                        if (pCount2 < parents)
                        {
                            mp.Add(pArray, fit);
                            pCount2++;
                        }
                        if (pCount2 >= parents)
                            break;
                    }                    
                }
                //Fill the dictionary with the new values
                if (i + 1 < generations)
                {
                    fitnessToIPoint.Clear();
                    foreach (KeyValuePair<Point[], double> entry in mp)
                    {
                        if (fitnessToIPoint.ContainsKey(entry.Value))
                        {
                            fitnessToIPoint[entry.Value].Add(entry.Key);
                        }
                        else
                        {
                            List<Point[]> list = new List<Point[]>();
                            list.Add(entry.Key);
                            fitnessToIPoint.Add(entry.Value, list);
                        }
                    }
                }
            }

            //Select an Array for processing in ImageProcessor class
            resultArray = fitnessToArray[fitnessToArray.Keys.Max()];
            StreamWriter sw = null;
            lock (new object())
            {
                try
                {
                    sw = File.AppendText(Path.Combine(Path.GetTempPath(), "fitnesses.csv"));
                    foreach (double d in history)
                    {
                        sw.Write(d + ";");
                    }
                    sw.Write("\n");
                    sw.Close();
                }
                catch { }
            }
            ESResult result = new ESResult();
            result.Fitness = fitnessToIPoint.Keys.Max();
            result.Area = resultArray;
            result.Points = fitnessToIPoint[fitnessToIPoint.Keys.Max()][0];
            result.Corners = result.Points.Count();
            result.Idx = idx;
            return result;
        }

        /// <summary>
        /// Find k nearest Neighbors from all points in cell borders to given point
        /// </summary>
        /// <param name="k"></param>
        /// <param name="initialPoint"></param>
        /// <returns></returns>
        private static List<Point> getNearestNeighbors(int k, Point initialPoint)
        {
            //list with nearest neighbors
            List<Point> all = new List<Point>();
            Dictionary<Point, double> dic = new Dictionary<Point, double>();
            double dist;
            //Calculate distance from all points to initialPoint
            foreach(Point p in cellBorders)
            {
                dist = Math.Sqrt(Math.Pow(p.X - initialPoint.X, 2) + Math.Pow(p.Y - initialPoint.Y, 2));
                dic.Add(p, dist);
            }
            //Sort Dictionary by distance
            var sortedDict = from entry in dic orderby entry.Value ascending select entry;
            //Make new Dictionary with ordered entries out of sortedDict
            var newDict = sortedDict.ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);
            //Take k nearest neighbors out of the sorted dictionary
            for (int i = 0; i < k; i++)
            {
                if(i>= newDict.Count())
                {
                    break;
                }
                all.Add(newDict.ElementAt(i).Key);
            }
            return all;
        }

        /// <summary>
        /// Calculate the border of the cell
        /// </summary>
        /// <param name="cellArea"></param>
        private static void calcCellBorders(int[,] cellArea)
        {
            List<Point> borderList = new List<Point>();

            //Go through array from left
            for (int w = 0; w < cellArea.GetLength(0); w++)
            {
                for (int h = 0; h < cellArea.GetLength(1); h++)
                {
                    if(cellArea[w,h]!=0)
                    {
                        borderList.Add(new Point(w, h));
                        break;
                    }
                }
            }
            //Go through array from right
            for (int w = 0; w < cellArea.GetLength(0); w++)
            {
                for (int h = cellArea.GetLength(1)-1; h >= 0; h--)
                {
                    if (cellArea[w, h] != 0)
                    {
                        borderList.Add(new Point(w, h));
                        break;
                    }
                }
            }
            //Go through array from top
            for (int h = 0; h < cellArea.GetLength(1); h++)
            {
                for (int w = 0; w < cellArea.GetLength(0); w++)
                {
                    if (cellArea[w, h] != 0)
                    {
                        borderList.Add(new Point(w, h));
                        break;
                    }
                }
            }
            //Go through array from bottom
            for (int h = 0; h < cellArea.GetLength(1); h++)
            {
                for (int w = cellArea.GetLength(0)-1; w >= 0; w--)
                {
                    if (cellArea[w, h] != 0)
                    {
                        borderList.Add(new Point(w, h));
                        break;
                    }
                }
            }

            cellBorders = borderList.Distinct().ToList();
        }

        /// <summary>
        /// Initial random rotatation of points
        /// </summary>
        /// <param name="points"></param>
        /// <param name="cellArea"></param>
        /// <param name="array"></param>
        private static void rotatePoints(Point[] points, int[,] cellArea, ref int[,] array)
        {
            createShape(ref array, points);
            int rnd = random.Next(-20, 20);
            rotatePoints(points, rnd, cellArea.GetLength(0), cellArea.GetLength(1));
        }

        /// <summary>
        /// Rotate the points around the middle Point
        /// </summary>
        /// <param name="points"></param>
        /// <param name="angle"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void rotatePoints(Point[] points, double angle, int width, int height)
        {
            //Get center of the points
            Point center = getCenter(points);
            int N = points.Count();
            for (int i = 0; i < points.Count(); i++)
            {
                //Rotate all Points around center
                points[i] = rotatePoint(points[i], center, angle, width, height);
            }
        }

        /// <summary>
        /// Formulas for rotating a Point around a center
        /// </summary>
        /// <param name="point"></param>
        /// <param name="center"></param>
        /// <param name="angle"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private static Point rotatePoint(Point point, Point center, double angle, int width, int height)
        {
            double phi = angle * (Math.PI / 180);
            double cosPhi = Math.Cos(phi);
            double sinPhi = Math.Sin(phi);
            int rx = (int)(cosPhi * (point.X - center.X) - sinPhi * (point.Y - center.Y) + center.X);
            int ry = (int)(sinPhi * (point.X - center.X) + cosPhi * (point.Y - center.Y) + center.Y);
            if (rx < 0)
                rx = 0;
            if (ry < 0)
                ry = 0;
            if (rx > width)
                rx = width - 1;
            if (ry > height)
                ry = height - 1;
            return new Point { X = rx, Y = ry };
        }

        /// <summary>
        /// Get the middle of a array of Points by calculating the means of the x-values and y-values,
        /// the result is the middle of the array
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private static Point getCenter(Point[] points)
        {
            int x = 0;
            int y = 0;
            foreach (Point p in points)
            {
                x = x + p.X;
                y = y + p.Y;
            }
            return new Point { X = x / points.Count(), Y = y / points.Count() };
        }

        /// <summary>
        /// Mutate the points
        /// </summary>
        /// <param name="points"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void mutatePoints(ref Point[] points, int width, int height)
        {
            for (int j = 0; j < points.Count(); j++)
            {
                Point mPoint = mutatePoint(points[j], width, height);
                //don't mutate to existing Point!
                if (!points.Contains(mPoint))
                    points[j] = mPoint;
            }
            if(random.Next(100)<5)
            {
                changeNumberOfPoints(ref points, width, height);
            }
           
        }

        /// <summary>
        /// Change the number of points in the array
        /// </summary>
        /// <param name="mutated"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void changeNumberOfPoints(ref Point[] mutated, int width, int height)
        {
            //50/50
            if(random.Next(100) < 50)
            {
                addPoint(ref mutated, width, height);
            }
            else
            {
                deletePoint(ref mutated, width, height);
            }
            
        }
        /// <summary>
        /// Deletes a point if possible
        /// </summary>
        /// <param name="mutated"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void deletePoint(ref Point[] mutated, int width, int height)
        {
            if(mutated.Count()==4)
            {
                addPoint(ref mutated, width, height);
                return;
            }
            int rnd = random.Next(mutated.Count());
            Point[] mutated2 = new Point[mutated.Count() - 1];
            int count = 0;
            for(int i = 0; i < mutated.Count(); i++)
            {
                if(i!=rnd)
                {
                    mutated2[count] = mutated[i];
                    count++;
                }
            }
            mutated = mutated2;
        }
        /// <summary>
        /// Adds a point if possible
        /// </summary>
        /// <param name="mutated"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void addPoint(ref Point[] mutated, int width, int height)
        {
            if (mutated.Count() == 7)
            {
                deletePoint(ref mutated, width, height);
                return;
            }
            Point[] mutated2 = new Point[mutated.Count() + 1];
            for(int i = 0; i < mutated.Count(); i++)
            {
                mutated2[i] = mutated[i];
            }
            Point border = cellBorders.ElementAt(random.Next(cellBorders.Count()));
            while(mutated.Contains(border))
            {
                border = cellBorders.ElementAt(random.Next(cellBorders.Count()));
            }
            mutated2[mutated.Count()] = border;
            mutated = mutated2;
        }
        /// <summary>
        /// Calculates a normal distributed random Number 
        /// </summary>
        /// <param name="mean"></param>
        /// <param name="stdDev"></param>
        /// <returns></returns>
        private static double gaussianRandom(int mean, double stdDev)
        {
            double u1 = random.NextDouble(); //uniform(0,1) random doubles
            double u2 = random.NextDouble();
            double randStdNormal = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Sin(2.0 * Math.PI * u2); //random normal(0,1)
            double randNormal = mean + stdDev * randStdNormal; //random normal(mean,stdDev^2)
            return randNormal;
            
        }

        /// <summary>
        /// Random point mutation of x and y value
        /// </summary>
        /// <param name="p"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private static Point mutatePoint(Point p, int width, int height)
        {
            Point copy = p;
            //Random int in the range of the mutation rate
            int mx = p.X + random.Next(-(int)mutateRate, (int)mutateRate + 1);
            int my = p.Y + random.Next(-(int)mutateRate, (int)mutateRate + 1);

            //bounce back
            if (mx < 0)
                mx = -mx;
            if (my < 0)
                my = -my;
            if (mx >= width)
                mx = 2 * width - mx;
            if (my >= height)
                my = 2 * height - my;

            //Don't set point mutation if outside of borders
            if (mx < width && mx>=0)
                copy.X = mx;
            if (my < height && my>=0)
                copy.Y = my;

            //return mutated point
            return copy;
        }

        /// <summary>
        /// Calculate the fitness of a cell area
        /// </summary>
        /// <param name="cellArea"></param>
        /// <param name="array"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        private static double getFitness(int[,] cellArea, int[,] array, int points)
        {
            double fitness = 0;
            //Go through the array
            for(int x = 0; x < cellArea.GetLength(0); x++)
            {
                for(int y = 0; y < cellArea.GetLength(1); y++)
                {
                    //If result is inside the cell, add the pixel color as weighted fitness
                    if(array[x,y]!=0)
                    {
                        double f = (255 - cellArea[x, y]) / 100.0;
                        fitness = fitness + f;
                    }
                    else
                    {
                        //if not inside the cell, subtract the pixel color
                        double f2 = cellArea[x, y] / 100.0;
                        fitness = fitness - f2;
                    }
                }
            }
            //Punish the number of points
            double scale = 1;
            switch (points)
            {
                case 4:
                    scale = 1.6;
                    break;
                case 5:
                    scale = 1.4;
                    break;
                case 6:
                    scale = 1.2;
                    break;
                case 7:
                    scale = 1;
                    break;
            }

            return fitness* scale;
        }

        /// <summary>
        /// 1. find the shape of the points
        /// 2. fill it
        /// </summary>
        /// <param name="array"></param>
        /// <param name="points"></param>
        private static void createShape(ref int[,] array, Point[] points)
        {
            findShape(ref array, points);
            fillShape(ref array);
        }

        /// <summary>
        /// Connect all points and mark them in the array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="points"></param>
        private static void findShape(ref int[,] array, Point[] points)
        {
            //Fill Array with -1
            for (int x = 0; x < array.GetLength(0); x++)
            {
                for (int y = 0; y < array.GetLength(1); y++)
                {
                    array[x, y] = -1;
                }
            }
            //Calculate the center of the shape
            Point center = getCenter(points);
            List<KeyValuePair<double, Point>> lstKeyValuePair = new List<KeyValuePair<double, Point>>();
            for (int i = 0; i < points.Count(); i++)
            {
                float xx = points[i].X - center.X;
                float yy = points[i].Y - center.Y;

                //Calculate the angle between the center point and every point of the shape
                double angle = Math.Atan2(yy, xx) * 180 / Math.PI;
                lstKeyValuePair.Add(new KeyValuePair<double, Point>(angle, points[i]));
            }
            //Sort the points by angle
            lstKeyValuePair.Sort(delegate (KeyValuePair<double, Point> x, KeyValuePair<double, Point> y)
            {
                return x.Key.CompareTo(y.Key);
            });
            int c = 0;
            foreach (KeyValuePair<double, Point> pair in lstKeyValuePair)
            {
                points[c] = pair.Value;
                c++;
            }

            //Go through all points and connect them
            for (int i = 0; i < points.Length; i++)
            {
                if (i + 1 < points.Length)
                {
                    findPointConnections(ref array, points[i], points[i + 1]);
                }
                else
                {
                    //connect the last with the first one
                    findPointConnections(ref array, points[i], points[0]);
                }
            }
        }

        /// <summary>
        /// Connect the two points in the array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        private static void findPointConnections(ref int[,] array, Point p1, Point p2)
        {
            Point swapPoint;
            if(p1.X>p2.X)
            {
                swapPoint = p1;
                p1 = p2;
                p2 = swapPoint;
            }
            double slope;
            //Calculate the slope
            if (p1.X-p2.X != 0)
            {
                slope = (double)(p1.Y - p2.Y) / (double)(p1.X - p2.X);
            }
            else
            {
                slope = 0;
            }
            //Calculate the points where the shape has to go
            for (int x = p1.X; x < p2.X; x++)
            {
                //Point is calculated dependent on the slope
                int y = (int)Math.Round(p1.Y + slope * (x - p1.X + 1), 0);
                if (y < array.GetLength(1) && y >= 0 && x < array.GetLength(0) && x >= 0)
                    array[x, y] = 1;
            }
        }

        /// <summary>
        /// Pseudo scanline fill algorithm
        /// </summary>
        /// <param name="array"></param>
        private static void fillShape(ref int[,] array)
        {
            //Fill from the top
            for (int x = 0; x < array.GetLength(0); x++)
            {
                for (int y = 0; y < array.GetLength(1); y++)
                {
                    if (array[x, y] == 1)
                        break;
                    array[x, y] = 0;
                }
            }

            //Fill from the bottom
            for (int x = 0; x < array.GetLength(0); x++)
            {
                for (int y = array.GetLength(1) - 1; y >= 0; y--)
                {
                    if (array[x, y] == 1 || array[x, y] == 0)
                        break;
                    array[x, y] = 0;
                }
            }

            //Underfilled or overfilled areas will be filled with '1' anyway
            for (int x = 0; x < array.GetLength(0); x++)
            {
                for (int y = 0; y < array.GetLength(1); y++)
                {
                    if (array[x, y] == -1)
                        array[x, y] = 1;
                }
            }
        }

        /// <summary>
        /// Get pixel color of the cell
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        private static int[,] getCellArea(Bitmap bmp, List<Point> points)
        {
            int maxX = points.Max(x => x.X);
            int minX = points.Min(x => x.X);
            int maxY = points.Max(y => y.Y);
            int minY = points.Min(y => y.Y);

            int[,] array = new int[maxX - minX + 1, maxY - minY + 1];
            foreach (Point p in points)
            {
                Color pixel = bmp.GetPixel(p.X, p.Y);
                double rgb = 0.3 * pixel.R + pixel.G * 0.59 + pixel.B * 0.11;
                //Save pixel color in the array at the right point
                array[p.X - minX, p.Y - minY] = (int)rgb;
            }
            //Calculate cell borders
            calcCellBorders(array);

            //Go through the processed array
            for (int x = minX; x <= maxX; x++)
            {
                for (int y = minY; y <= maxY; y++)
                {
                    if (array[x - minX, y - minY] == 0)
                        continue;
                    Color pixel = bmp.GetPixel(x, y);
                    double rgb = 0.3 * pixel.R + pixel.G * 0.59 + pixel.B * 0.11;
                    //Save pixel color in the array
                    array[x - minX, y - minY] = (int)rgb;
                }
            }
            return array;
        }

        /// <summary>
        /// Get a random Shape of a group of possible shapes
        /// </summary>
        /// <param name="cellArea"></param>
        /// <returns></returns>
        private static Point[] getRandomShapePoints(int[,] cellArea)
        {
            Point[] points;
            int rnd = random.Next(100);
            if (rnd < 25)
            {
                points = getRectangle(cellArea.GetLength(0), cellArea.GetLength(1));
            }
            else if (rnd >= 25 && rnd < 50)
            {
                points = getPentagon(cellArea.GetLength(0), cellArea.GetLength(1));
            }
            else if (rnd >= 50 && rnd < 75)
            {
                points = getHexagon(cellArea.GetLength(0), cellArea.GetLength(1));
            }
            else
            {
                points = getHeptagon(cellArea.GetLength(0), cellArea.GetLength(1));
            }
                
            return points;
        }

        #region Shapes

        private static Point[] getRectangle(int width, int height)
        {
            Point[] points = {
                new Point(width / 2, height- 1),        
                new Point(0, height / 2),               
                new Point(width / 2, 0),                
                new Point(width - 1, height / 2) };     
            return points;
        }

        private static Point[] getPentagon(int width, int height)
        {
            Point[] points = new Point[5];
            points[0] = new Point(width / 2, height - 1);
            points[1] = new Point(0, height / 2);
            points[2] = new Point(width / 4, 0);
            points[4] = new Point(3 * (width / 4), 0);
            points[3] = new Point(width - 1, height / 2);
            return points; 
        }

        private static Point[] getHexagon(int width, int height)
        {
            Point[] points = {
                new Point(width / 2, height- 1),        
                new Point(0, height / 4),               
                new Point(0, height / 4 * 3),
                new Point(width / 2, 0),
                new Point(width - 1, height / 4),       
                new Point(width - 1, height / 4 * 3) };       
            return points;
        }
        private static Point[] getHeptagon(int width, int height)
        {
            Point[] points = {
                new Point(width / 2, height- 1),        
                new Point(0, height / 4),               
                new Point(0, 3 * (height / 4)),
                new Point(width / 4, 0),
                new Point(3 * (width / 4), 0),
                new Point(width - 1, height / 4),       
                new Point(width - 1, 3 * (height / 4)) };       
            return points;
        }

        #endregion Shapes

    }
}
