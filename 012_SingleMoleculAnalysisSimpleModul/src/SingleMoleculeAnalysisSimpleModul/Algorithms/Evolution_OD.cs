/*
 * Fits a linear rescaling of one value set so its histogram best matches another's, using a
 * (mu+lambda) evolution strategy with self-adapted step sizes. The constructor runs the whole
 * optimization at once. Each candidate computes its quality as the summed squared difference
 * between 50-wide histogram bins of the two sets, and lower is better, which is the order sorting
 * uses. The best candidate's histograms and its quality, offset and factor are then written to
 * text files in the working directory.
 */
using Calculator;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SingleMoleculAnalysisSimpleModul
{
    public class Evolution_OD
    {
        /// <summary>
        /// These public fields are not read by the optimization below, which keeps its own local
        /// settings.
        /// </summary>
        private Dictionary<string, Dictionary<double, double>> histograms;
        public double[] hist1;
        public double[] hist2;
        public List<String> progressList{get;set;}

        public double sigma = 0.1;
        public int mu = 10;
        public Random randomGenerantor = new Random();
        public int maxIterations = 100;
        public int maxWithoutImprovement = 10;
        public int lambda = 10;

        public Evolution_OD(double[] hist1, double[] hist2,string name)
        {
          
           
           
            // Starts from offset 300 and factor 2, but doOptimization then resets the offset to 0.
            doOptimization(new SolutionCan(hist1, hist2, 300, 2),name);

        }


        /// <summary>
        /// Uses local settings: at most 150 generations, 5 survivors, 20 children per generation, a
        /// stop after 10 generations without improvement, and a start step of 0.1.
        /// </summary>
        public void doOptimization(SolutionCan candidate,string name)
        {


            int iterations = 150;
            int mu = 5;
            int amountofchildren = 20;
            int noImprovementOverXSteps = 10;
            double sigma = 0.1;
            candidate.sigmaFactor = sigma;
            // Children never copy the offset, so it stays 0 for every candidate and the search in
            // effect scales data2 by factor alone.
            candidate.offset = 0;
            List<double> historyFitness = new List<double>();

            SolutionCan mutationCan = candidate;

            List<SolutionCan> currentPopulation = new List<SolutionCan>();

            currentPopulation.Add(candidate);


            candidate.evaluate();
            // Fills the start population to mu members with mutated copies of the start candidate,
            // sorted best first.
            generateParentGeneration(mu, sigma, randomGenerantor, currentPopulation, candidate);




            int stepcounter;
            int lastupdate;
            for (stepcounter = 0, lastupdate = 0; stepcounter < iterations && lastupdate < noImprovementOverXSteps; stepcounter++)
            {
                List<SolutionCan> parentsandOffspring = new List<SolutionCan>();

                parentsandOffspring.AddRange(currentPopulation);
                int goodchildren = 0;
                // Random.Next excludes its upper bound, so with 5 members only indices 0 to 3 can
                // be drawn as the parent.
                int parentNumber = randomGenerantor.Next(0, currentPopulation.Count - 1);
                for (int j = 0; j < amountofchildren; j++)
                {



                    // All 20 children come from the one parent; a child counts as a success when
                    // its histogram error is below the parent's.
                    SolutionCan child = mutateWithAdaption(currentPopulation[parentNumber], sigma, randomGenerantor);
                    parentsandOffspring.Add(child);
                    if (child.quality < currentPopulation[parentNumber].quality)
                    {
                        goodchildren++;
                    }



                }


                // Parents and children compete together, so the best solution found so far is
                // never lost.
                parentsandOffspring.Sort();

                List<SolutionCan> newPopulation = new List<SolutionCan>();

                //select the best
                for (int i = 0; i < mu; i++)
                {
                    newPopulation.Add(parentsandOffspring[i]);
                }


                // Any drop in the best error resets the stagnation counter; otherwise it grows
                // toward the stop limit of 10.
                if (newPopulation[0].quality < currentPopulation[0].quality)
                {

                    lastupdate = 0;


                }
                else
                {

                    lastupdate++;
                }

                // One-fifth success rule: with fewer than 4 successful children out of 20 the step
                // shrinks by 0.82, otherwise it grows by 1/0.82 (about 1.2195). E.g. 0.1 becomes
                // 0.082 or about 0.122.
                if (goodchildren < amountofchildren / 5)
                {
                    sigma = sigma * 0.82;
                }
                else 
                {
                    sigma = sigma * 1.2195121951219512;
                }

                // Once the step falls below 0.0001 it is set to 0.00001.
                if (sigma < 0.0001)
                {
                    sigma = 0.00001;
                }

                currentPopulation = newPopulation;
                candidate = currentPopulation[0];
                historyFitness.Add(candidate.quality);


            }


            // Recomputes the best transform so the saved histograms match the quality that was
            // stored.
            double[] transformedDatan = new double[candidate.data2.Length];
            for (int i = 0; i < candidate.data2.Length;i++ )
            {
                transformedDatan[i] = (candidate.data2[i] - candidate.offset) * candidate.factor + candidate.offset;
            }

            double max1 = candidate.data1.Max();
            double min1 = candidate.data1.Min();

          var h1= candidate.getHistrogram(transformedDatan,max1,min1);
          var h2 = candidate.getHistrogram(candidate.data1, max1, min1);

            // Each file name carries the name and the final quality; each line holds a bin start
            // and its count separated by a semicolon.
            StreamWriter hisstream = new StreamWriter("curData2_"+name +candidate.quality + ".txt");

            for (int i = 0; i < h1.Count; i++)
            {
                hisstream.WriteLine(h1.ElementAt(i).Key+ ";" + h1.ElementAt(i).Value);
            }
            hisstream.Close();
        
            StreamWriter hisstream2 = new StreamWriter("data1_"+name + candidate.quality + ".txt");
            for (int i = 0; i < h2.Count; i++)
            {
                hisstream2.WriteLine(h2.ElementAt(i).Key + ";" + h2.ElementAt(i).Value);
            }
            hisstream2.Close();


            var h3 = candidate.getHistrogram(candidate.data2, max1, min1);

            StreamWriter hisstream3 = new StreamWriter("data2_"+name + candidate.quality + ".txt");
            for (int i = 0; i < h3.Count; i++)
            {
                hisstream3.WriteLine(h3.ElementAt(i).Key + ";" + h3.ElementAt(i).Value);
            }
            hisstream3.Close();
          

            // One line with quality, offset and factor separated by semicolons.
            StreamWriter hisstream4 = new StreamWriter("results "+name + name + candidate.quality.ToString() + ".txt");

            hisstream4.WriteLine(candidate.quality.ToString() + ";" + candidate.offset.ToString() + ";" + candidate.factor.ToString());
            hisstream4.Close();



        }






        /// <summary>
        /// sigma is the mutation range. The bigger it is the more the strategy will search at the beginning.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="sigma"></param>
        /// <param name="random"></param>
        private void mutateSigma(SolutionCan parent, double sigma, Random random)
        {
            parent.sigmaFactor = mutateParameter(parent.sigmaFactor, sigma, random);
            parent.sigmaOffset = mutateParameter(parent.sigmaOffset, sigma, random);

        }


        /// <summary>
        /// Chooses additive or multiplicative noise with equal chance. Example with param 2, sigma
        /// 0.1 and a Gaussian draw of 0.5: the additive branch gives 2.05, the multiplicative one
        /// 2.1, which scales with the size of the parameter.
        /// </summary>
        private double mutateParameter(double param, double sigma, Random random)
        {
            double change;
            if (random.NextDouble() < 0.5)
            {
                change = Calculator.Operations_Arithmetic.StandardGaussianRandomNumber(random) * sigma; ;
                return param + change;
            }
            else
            {
                double res = Calculator.Operations_Arithmetic.StandardGaussianRandomNumber(random) * sigma;
                return param * (1d + res);
            }
        }


        private void generateParentGeneration(int mu, double sigma, Random seed, List<SolutionCan> parents, SolutionCan firstSolution)
        {
            for (int i = 0; i < mu - 1 ; i++)
            {
                SolutionCan newParent = mutateWithAdaption(firstSolution, sigma, seed);
                newParent.evaluate();
                parents.Add(newParent);
            }

            //do sorting
            parents.Sort();
        }

        /// <summary>
        /// The child shares the parent's data arrays, as array assignment copies only the
        /// reference. The factor is mutated with the parent's step size, while the child's own step
        /// is mutated first and passed on to its descendants.
        /// </summary>
        private SolutionCan mutateWithAdaption(SolutionCan parent, double sigma, Random random)
        {

            SolutionCan child = new SolutionCan();
            //copy references
            child.data1 = parent.data1;
            child.data2 = parent.data2;


            child.sigmaFactor = parent.sigmaFactor;//two different types of sigma
            mutateSigma(child, sigma, random);

            child.factor = mutateParameter(parent.factor, parent.sigmaFactor, random);

            child.evaluate();
            return child;
        }

        /// <summary>
        /// Mutates both coordinates of a point
        /// </summary>
        /// <param name="point"></param>
        /// <param name="sigma"></param>
        /// <param name="random"></param>
        /// <returns></returns>
        private Point mutateParameter(Point point, double sigma, Random random)
        {
            // Mutated coordinates are truncated to integers.
            int x = (int)mutateParameter((double)point.X, sigma, random);
            int y = (int)mutateParameter((double)point.Y, sigma, random);

            return new Point(x, y);
        }

        /// <summary>
        /// One candidate transform (value - offset) * factor + offset for data2, compared against
        /// data1 through their histograms.
        /// </summary>
        public class SolutionCan : IComparable
        {
            public double offset;
            public double factor;

            public double sigmaOffset;
            public double sigmaFactor;
            public double[] data1;
            public double[] data2;
            public double quality;

            /// <summary>
            /// Bin width in value units shared by every histogram this candidate builds.
            /// </summary>
            int binsize =50;

            public SolutionCan()
            {
            }

  public SolutionCan(double[] hist1, double[] hist2, double offset, double factor)
            {

                data1 = hist1;
                data2 = hist2;
              

                this.offset = offset;
                this.factor = factor;
            }

            /// <summary>
            /// Method compares the histogram of the transformed data2 with the one of data1 and saves the result as quality
            /// </summary>
            public double evaluate()
            {


                // see if data2 is "better"
                double[] transformedData2 = new double[data2.Length];
                for (int i = 0; i < data2.Length; i++)
                {
                    transformedData2[i] = (data2[i] - offset) * factor + offset;
                }

                // Both histograms use data1's maximum, so they have the same bins and values of
                // data2 beyond that range are left out.
                double max1 = data1.Max();
                double min1 = data1.Min();

               //change to histrogram
                //again take care of goodnes
            return compare(calculateHistogram(transformedData2,max1,min1),calculateHistogram(data1,max1,min1));
            }


            /// <summary>
            /// Pairs bins by position and sums squared count differences, storing the result as
            /// quality. Example: counts (3,5) against (4,2) give 1 + 9 = 10.
            /// </summary>
            private double compare(Dictionary<double, double> dictionary1, Dictionary<double, double> dictionary2)
            {

                double res=  0;
                for (int i = 0; i < dictionary1.Count; i++)
                {
                    res +=  Math.Pow(dictionary1.ElementAt(i).Value - dictionary2.ElementAt(i).Value,2);
                }
               
                quality = res;
                return res;
            }

            private Dictionary<double, double> calculateHistogram(double[] intensities, double max, double min)
            {
               
                Dictionary<double, double> b = new Dictionary<double, double>();
                // Bins start at 0 and step by 50 while below max; e.g. max 180 gives bins 0, 50,
                // 100 and 150. The min argument is not used, and a max of 0 or below gives no
                // bins.
                for (int i = 0; i <max; i=i+binsize)
                {
                    b.Add(i, 0);
                }



                for (int i = 0; i < intensities.Length; i++)
                {
                    // Values outside every bin (negative, or at or above the last start plus 50)
                    // return -1 and are not counted.
                    double possibility = getDestinationBin(binsize, intensities[i], b);
                    if (possibility != -1)
                    {
                        b[possibility] = b[possibility] + 1;
                    }
                }


                return b;

            }

            /// <summary>
            /// Linear scan for the bin whose half-open range [key, key+binsize) holds the value.
            /// Example: 175 lands in bin 150, while 210 with bins up to 150 gives -1.
            /// </summary>
            private double getDestinationBin(int binsize, double p, Dictionary<double,double> hist)
            {

                for (int i = 0; i < hist.Count; i++)
                {
                    if (p >= hist.ElementAt(i).Key)
                    {
                        if (p < hist.ElementAt(i).Key + binsize)
                        {
                            return hist.ElementAt(i).Key;
                        }
                    }
                }

                return -1;
            }

            /// <summary>
            /// Orders by ascending quality, so sorting puts the smallest histogram error first; an
            /// argument that is not a SolutionCan makes the cast throw.
            /// </summary>
            public int CompareTo(object obj)
            {


                SolutionCan candidate = (SolutionCan)obj;

                if (quality < candidate.quality)
                {
                    return -1;
                }
                else if (quality > candidate.quality)
                {
                    return 1;
                }

                return 0;
            }

            public Dictionary<double, double> getHistrogram(double[] curData2,double max1,double min1)
            {
                return calculateHistogram(curData2, max1, min1);
            }
        }
    }
}
