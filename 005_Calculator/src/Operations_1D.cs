/*
 * Static helpers for numeric analysis over double arrays: element-wise arithmetic, descriptive
 * statistics (median, means, standard deviations, percentiles for box plots), a normal cumulative
 * distribution built from erfc, a threshold search over ranked values, and random colours. The
 * element-wise methods each allocate and return a new array, so they can be chained, as
 * normalCumulativeDF does. The sort works in place on its arrays, and calculateBoxPlotValues sorts
 * the caller's list in place. The only shared state is the static Random used for colours.
 * CancellationObject is a separate holder for a single flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using Calculator;
using MathNet.Numerics.LinearAlgebra;
using System.Drawing;

namespace Calculator
{
	/// <summary>
	/// Holds one mutable flag that starts false; callers sharing the instance see the same
	/// cancelled value.
	/// </summary>
	public class CancellationObject{
		public bool cancelled {get; set;}
		public CancellationObject(){
			this.cancelled = false;
			
		}
		
	}
	public static class Operations_1D
	{
		
		public static double[] abs(double[] input)
		{
			double[] result = copy(input);
			for (int i = 0; i < input.Length; i++)
			{
				result[i] = Math.Abs(input[i]);
			}
			return result;
		}
		
		public static double[] copy(double[] input)
		{
			double[] result = new double[input.Length];
			for (int i = 0; i < input.Length; i++)
			{
				result[i] = input[i];
			}
			return result;
		}
		
		public static double[] sqrtArray(double[] matrix)
		{
			double[] res = new double[matrix.Length];
			for (int i = 0; i < matrix.Length; i++)
			{
				res[i] = Math.Sqrt(matrix[i]);
			}
			return res;
		}
		
		public static double[] powMultiplication(double[] matrix, double value)
		{
			double[] res = new double[matrix.Length];
			for (int i = 0; i < matrix.Length; i++)
			{
				res[i] = Math.Pow(matrix[i], value);
			}
			return res;
		}
		
		public static double[] pointDivide(double[] matrixA, double[] matrixB)
		{
			double[] res = new double[matrixA.Length];
			for (int i = 0; i < matrixA.Length; i++)
			{
				res[i] = matrixA[i] / matrixB[i];
			}
			return res;
		}
		
		public static double[] divide(double[] input, double value)
		{
			double[] res = new double[input.Length];
			for (int i = 0; i < input.Length; i++)
			{
				res[i] = input[i] / value;
			}
			return res;
		}
		
		public static double[] erfc(double[] input)
		{
			double[] result = copy(input);
			for (int i = 0; i < input.Length; i++)
			{
				result[i] = alglib.errorfunctionc(input[i]);
			}
			return result;
		}
		
		/// <summary>
		/// Writes end-start values starting at index 0 into an array of length end. For example,
		/// fillArray(1,4) gives [1,2,3,0], so any slots past end-start stay 0.
		/// </summary>
		public static double[] fillArray(int start, int end)
		{
			double[] result = new double[end];
			for (int i = start; i < end; i++)
			{
				result[i-start] = i;
			}
			return result;
		}
		
		public static int[] fillArrayInt(int start, int end)
		{
			int[] result = new int[end];
			for (int i = start; i < end; i++)
			{
				result[i-start] = i;
			}
			return result;
		}
		
		/// <summary>
		/// Returns the largest index i where values[i] &lt; q*(i+1)/size, or 0 when no index
		/// qualifies. For example, with size 4 and q 0.2 the thresholds are 0.05, 0.1, 0.15 and
		/// 0.2, so values [0.01,0.2,0.12,0.5] match at 0 and 2 and the result is 2. values may hold
		/// at most size+1 entries, because percentage has length size+1.
		/// </summary>
		public static int findMaxIdx(double[] values, int size, double q)
		{
			double[] percentage = fillArray(1, size+1);
			percentage = divide( percentage, size);
			percentage = multiply(percentage, q);
			List<int> positives = new List<int>();
			
			for(int i=0; i< values.Length; i++)
			{
				
				if(values[i] < percentage[i])
				{
					positives.Add(i);
				}

			}
			
			if(positives.Count > 0)
			{
				return positives.Max();
			}
			return 0;
		}
		
		/// <summary>
		/// Wraps the jagged array in a Matrix and reads one column vector; getRow below does the
		/// same for a row.
		/// </summary>
		public static double[] getColumn (double[][] matrixA, int index)
		{
			Matrix Ma = Matrix.Create(matrixA);
			double[] x = Ma.GetColumnVector(index);
			return x;
		}
		
		public static double[] getRow (double[][] matrixA, int index)
		{
			Matrix Ma = Matrix.Create(matrixA);
			double[] x = Ma.GetRowVector(index);
			return x;
		}
		
		public static double[] multiply(double[] input, double value)
		{
			double[] result = copy(input);
			for (int i = 0; i < input.Length; i++)
			{
				result[i] = input[i] * value;
			}
			return result;
		}
		
		/// <summary>
		/// The running maximum starts at 0, so an empty or all-negative input returns 0; the double
		/// overload behaves the same way.
		/// </summary>
		public static int max(int[] input)
		{
			int result = 0;
			for (int i = 0; i < input.Length; i++)
			{
				if (input[i] > result)
				{
					result = input[i];
				}
			}
			return result;
		}
		
		public static double max(double[] input)
		{
			double result = 0;
			for (int i = 0; i < input.Length; i++)
			{
				if (input[i] > result)
				{
					result = input[i];
				}
			}
			return result;
		}
		
		/// <summary>
		/// Sorts a copy so the input keeps its order. An even length averages the two middle items,
		/// e.g. length 4 uses sorted[1] and sorted[2]; an odd length 5 picks sorted[2]. An empty
		/// input reaches index -1 and throws.
		/// </summary>
		public static double median(double[] input)
		{
			double[] arr = copy(input);
			int[] oldIdx = new int[arr.Length];
			sort(ref arr, ref oldIdx, 0, arr.Length - 1);
			if (input.Length % 2 == 0)
			{
				int idx = input.Length / 2 - 1;
				return (arr[idx] + arr[idx + 1]) / 2;
			}
			else
			{
				int idx = (int)Math.Ceiling(input.Length / 2.0) - 1;
				return arr[idx];
			}
		}
		
		/// <summary>
		/// Computes 0.5*erfc(-x/(noiseStd*sqrt(2))), the cumulative probability of each x under a
		/// normal distribution with mean 0 and standard deviation noiseStd; x=0 gives 0.5.
		/// </summary>
		public static double[] normalCumulativeDF(double[] input, double noiseStd)
		{
			double mu = 0;
			double[] norm = divide(subtract(input, mu), noiseStd);
			return multiply(erfc(divide(multiply(norm, -1), Math.Sqrt(2))), 0.5);
		}
		
		/// <summary>
		/// Iterative quicksort, ascending, over the whole array. The stack holds (start,end) pairs;
		/// start is pushed first, so end is popped first. The first element of each range is the
		/// pivot. Each swap is mirrored in oldIdx, which must be at least as long as array.
		/// </summary>
		public static void sort(ref double[] array, ref int[] oldIdx, int left, int right)
		{
			Stack stack = new Stack();
			double pivot;
			int pivotIdx = 0;
			int i = pivotIdx + 1;
			int j = array.Length - 1;

			stack.Push(pivotIdx);
			stack.Push(j);
			while (stack.Count > 0)
			{
				int end = (int)stack.Pop();
				int start = (int)stack.Pop();

				i = start + 1;
				pivotIdx = start;
				j = end;
				pivot = array[pivotIdx];

				// A range of one element or an empty range needs no work.
				if (i > j)
				{
					continue;
				}

				while (i < j)
				{
					while (i <= j && array[i] <= pivot)
						i++;
					while (i <= j && array[j] >= pivot)
						j--;
					if (j >= i)
					{
						SwapElement(ref array, ref oldIdx, i, j);
					}
				}

				// After partitioning, the pivot is swapped to j if it is larger than the value
				// there.
				if (pivotIdx <= j && array[pivotIdx] > array[j])
				{
					SwapElement(ref array, ref oldIdx, pivotIdx, j);
				}

				// Both sub-ranges leave out index j.
				if (start < j)
				{
					stack.Push(start);
					stack.Push(j - 1);
				}
				if (end > j)
				{
					stack.Push(j + 1);
					stack.Push(end);
				}
			}
		}
		
		public static double[] subtract(double[] input, double value)
		{
			double[] result = copy(input);
			for (int i = 0; i < input.Length; i++)
			{
				result[i] = input[i] - value;
			}
			return result;
		}
		
		public static double[] subtract(double value, double[] input)
		{
			double[] result = copy(input);
			for (int i = 0; i < input.Length; i++)
			{
				result[i] = value - input[i];
			}
			return result;
		}
		
		/// <summary>
		/// Swaps the same two positions in both arrays, so oldIdx[k] keeps following the value now
		/// stored at arr[k].
		/// </summary>
		private static void SwapElement(ref double[] arr, ref int[] oldIdx, int left, int right)
        {
            double tmp = arr[left];
            arr[left] = arr[right];
            arr[right] = tmp;

            int tmp_idx = oldIdx[right];
            oldIdx[right] = oldIdx[left];
            oldIdx[left] = tmp_idx;

        }
		
		/// <summary>
		/// When negatives are excluded, zeros are kept. count reports how many values were
		/// averaged, and an empty selection returns 0.
		/// </summary>
		public static double average(double[] values, bool includeNegativeResults, out int count){
			double[] usedValues;
			if(!includeNegativeResults){
				usedValues = getPositiveResults(values);
			}else{
				usedValues = values;
			}
			count = usedValues.Length;
			if(usedValues.Length > 0){
				return usedValues.Average();
			}
			
			return 0;
		}
		
		public static double average(double[] values)
		{
			
			if(values.Length > 0){
				return values.Average();
			}
			
			return 0;
		}
		
		private static double[] getPositiveResults(double[] values)
		{
			List<double> intensities = new List<double>();
			for(int j=0; j < values.Length; j++){
				if(values[j] >= 0)
				{
					intensities.Add(values[j]);
				}

			}
			return intensities.ToArray();
		}
		
		public static double[] addition(double[] a, double[] b){
			double[] result = new double[a.Length];
			for(int i=0; i < a.Length; i++){
				result[i] = a[i] + b[i];
			}
			return result;
		}
		
		public static double sum(double[] input){
			double result = 0;
			for(int i=0; i < input.Length; i++){
				result = result + input[i];
			}
			return result;
		}
		
		/// <summary>
		/// Cumulative fraction. percent[i] is the sum of hist[0..i] divided by
		/// numberIntensityValues, so hist [2,3,5] with 10 gives [0.2,0.5,1.0]. Each step copies and
		/// re-sums the prefix.
		/// </summary>
		public static double[] calculatePercentage(double[] hist, double numberIntensityValues){
			double[] percent = new double[hist.Length];
			
			for(int i=0; i < hist.Length; i++){
				
				
				
				double[] dataSubset = new double[i+1];
				
				Array.Copy(hist,0,dataSubset,0,i+1);
				
				double sumSubset = sum(dataSubset);
				
				percent[i] = (sumSubset/numberIntensityValues);
				
			}
			
			return percent;
		}
		
		public static double standardDeviation(List<double> intensities)
		{
			// Checking whether the input array is empty
			if (intensities.Count > 0)
			{
				// To calculate the average of data points
				double average = intensities.Average();
				// Checking whether the count is less than 2 to avoid the division zero error
				if (intensities.Count < 2)
				{
					return (0);
				}
				else
				{
					double newTotal = 0;
					// For each data point in an array see the below calculation
					foreach (double intensity in intensities)
					{
						newTotal += (Math.Pow((intensity - average), 2));
					}
					// Sample standard deviation with n-1; for [1,2,3] the squared deviations sum
					// to 2, and sqrt(2/2)=1.
					return (Math.Sqrt((newTotal) / (intensities.Count-1)));
				}
			}
			return (0);
		}
		
		/// <summary>
		/// Needs more than 5 values, otherwise it returns null. It returns [w1, w2, q1, q2, mean,
		/// median] in that order; for 6 values the median averages the items at indices 2 and 3.
		/// </summary>
		public static double[] calculateBoxPlotValues(List<double> intensities, double q1, double q2, double w1, double w2){
			
			intensities.Sort();
			if(intensities.Count > 5){
				double median = 0;
				if(intensities.Count % 2 != 0){
					median = intensities[intensities.Count/2];
				}else{
					int middle = (int)Math.Floor(intensities.Count/2.0);
					
					median = (intensities[middle - 1] + intensities[middle])/2;
				}
				double calcQ1 = calculatePercentile(intensities, q1);
				double calcQ2 = calculatePercentile(intensities, q2);
				
				// Calculate whiskers
				double calcW1 = calculatePercentile(intensities, w1);
				double calcW2 = calculatePercentile(intensities, w2);
				double[] boxPlotValues = new double[]{calcW1, calcW2, calcQ1, calcQ2, intensities.Average(), median};
				return boxPlotValues;
			}
			return null;
		}
		
		/// <summary>
		/// With r = percent*n: an integer r averages items r-1 and r, but r=0 gives the first item
		/// and r=n gives the last. A fractional r takes item ceil(r)-1. For n=10, 0.25 gives 2.5
		/// and index 2, while 0.5 gives 5 and averages indices 4 and 5.
		/// </summary>
		private static double calculatePercentile(List<double> intensities, double percent){
			double result = percent * intensities.Count;
			int i = (int)result;
			if(result-i == 0){
				if(i == 0){
					return intensities[0];
				}else if(result == intensities.Count){
					return intensities[i-1];
				}				
				return (intensities[i-1] + intensities[i])/2;
			}else{
				i = (int)Math.Ceiling(result);
				return intensities[i-1];
			}
		}
		
		/// <summary>
		/// Population standard deviation as sqrt(mean of squares - mean squared), returned boxed.
		/// Math.Max keeps rounding from producing a negative under the root. For [1,3], 5-4 gives
		/// 1. An empty list makes Average throw.
		/// </summary>
		public static  object standardDeviationWeighted(List<double> intensities)
		{

			double average = intensities.Average();
			double newTotal = 0;
			// For each data point in an array see the below calculation
			foreach (double intensity in intensities)
			{
				newTotal += (intensity * intensity);
			}
			double retValue = (newTotal / intensities.Count);
			
			return (Math.Sqrt(Math.Max(0, retValue - (average * average))));
		}
		
		/// <summary>
		/// Created once, so successive colours continue one random sequence.
		/// </summary>
		public static System.Random random = new System.Random();
		
		public static Color generateRandomColor()
        {

			

			// The upper bound of Next is exclusive, so every channel, alpha included, lies in
			// 0..254, and colours can be partly transparent.
			int a = random.Next(0, 255);
            int r = random.Next(0, 255);
            int g = random.Next(0, 255);
            int b = random.Next(0, 255);


            return Color.FromArgb(a, r, g, b);
            

        }
	}
}
