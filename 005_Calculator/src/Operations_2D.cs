/*
 * Static helpers for images held as rectangular jagged double[][] arrays, indexed [row][column],
 * plus a few int[,] helpers. The class has no fields, so the methods share no state and can be
 * called in any order. Convolution works by shift-and-add: processConvolution scales the whole
 * picture by each kernel weight and adds it into an offset block through returnRelevantPart and
 * setRelevantPart. edgeDetection mirrors the borders with paddarray, computes a gradient magnitude
 * at each interior cell, and then crops with extractRelevantArea. The similarity methods treat 255
 * as white and 0 or 1 as black; they score a kernel against a window of a picture or stamp it onto
 * one, and removeNoise chains extractPicturePart, sum and setPart3. Most methods take the width
 * from row 0, so they assume every row is that long.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Calculator
{
    public static class Operations_2D
    {
        #region general

        public static double[][] abs(double[][] input)
        {
            // The copy only supplies an array of the right shape; every cell is overwritten below.
            double[][] output = copy(input);
            for (int i = 0; i < input.GetLength(0); i++)
            {
                for (int j = 0; j < input[0].GetLength(0); j++)
                {
                    output[i][j] = Math.Abs(input[i][j]);
                }
            }
            return output;
        }

        /// <summary>
        /// Returns a result the same size as picture, cropped from the full convolution.
        /// </summary>
        public static double[][] convolution(double[][] picture, double[][] kernel)
        {
            return processConvolution(picture, kernel);
        }

        public static double[][] edgeDetection(double[][] picture)
        {
            double[][] kernel, padded, convolved;
            kernel = new double[][]{ 
                new double[]{1,2,1}, 
                new double[]{2,0,-2}, 
                new double[]{1,0,-1}
            };

            // The kernel contributes only its size, 3, to the padding and the later crop. The
            // weights are written out in doEdgeDetection. For a 5x5 picture the padded array is
            // 11x11.
            padded = paddarray(picture,kernel.GetLength(0),kernel.GetLength(0));
            convolved = initialise(padded.GetLength(0), padded[0].GetLength(0));
            int stepSize = kernel.GetLength(0);

            // With a 3x3 kernel, k and l are both 1, so the loops visit every padded cell except
            // the outermost ring. For an 11x11 array that is rows and columns 1 through 9, and the
            // ring stays zero.
            int k = (stepSize - 1) / 2;
            int l = (stepSize - 1) / 2;
            for (int i = (stepSize - 1) / 2; i < padded.GetLength(0) - (stepSize - 1) / 2; i += l)
            {
                for (int j = (stepSize - 1) / 2; j < padded[0].GetLength(0) - (stepSize - 1) / 2; j += k)
                {
                    convolved[i][j] = doEdgeDetection(padded, kernel, i, j);
                }
            }
            // Removing three rows and columns from each side of the 11x11 array gives back 5x5,
            // the picture's original size.
            return extractRelevantArea(convolved, kernel.GetLength(0));
        }

        /// <summary>
        /// Reads the 3x3 neighbourhood around (i, j), so i and j must be at least 1 and less than
        /// the last index. The kernel argument is not read.
        /// </summary>
        private static double doEdgeDetection(double[][] picture, double[][] kernel, int i, int j)
        {
            // Top row weighted 1,2,1 minus bottom row weighted 1,2,1. For a step where the top row
            // is all 10 and the bottom row all 0, value is 40.
            double value = ((picture[i - 1][j - 1] + picture[i - 1][j] * 2 + picture[i - 1][j + 1] * 1) + 
                            (picture[i + 1][j - 1] * -1 + picture[i + 1][j] * -2+ picture[i + 1][j + 1] * -1));

            // Left column weighted 1,2,1 minus right column weighted 1,2,1. On a horizontal step
            // like the one above this is 0, and on a flat region both terms are 0.
            double value2 = picture[i -1][j-1]+ picture[i ][j - 1] * 2 + picture[i + 1][j-1] - picture[i -1][j + 1] - 2 * picture[i][j + 1] - picture[i + 1][j + 1];

            // Combines the two gradients into a magnitude, so the result is never negative. The
            // step example gives sqrt(40*40 + 0) = 40.
            double result = Math.Sqrt((value * value + value2 * value2));

            return result;
        }

        /// <summary>
        /// Makes new row arrays, so the output does not share rows with the input. Every row is
        /// given the width of row 0.
        /// </summary>
        public static double[][] copy(double[][] input)
        {
            double[][] output = new double[input.GetLength(0)][];
            for (int i = 0; i < input.GetLength(0); i++)
            {
                output[i] = new double[input[0].GetLength(0)];
                for (int j = 0, jj = input[0].GetLength(0); j < jj; j++)
                {
                    output[i][j] = input[i][j];
                }
            }
            return output;
        }

        /// <summary>
        /// Drops stepSize rows and columns from each side, so the input must be more than
        /// 2*stepSize in both dimensions. For example, 11x11 with stepSize 3 gives the 5x5 block
        /// starting at (3,3).
        /// </summary>
        public static double[][] extractRelevantArea(double[][] input, int stepSize)
        {
            double[][] result = new double[input.GetLength(0) - (2 * stepSize)][];
            int j = 0;
            for (int i = stepSize; i < input.GetLength(0) - stepSize; i++)
            {
                int z = 0;
                result[j] = new double[input[0].GetLength(0) - (2 * stepSize)];
                for (int k = stepSize; k < input[0].GetLength(0) - stepSize; k++)
                {
                    result[j][z] = input[i][k];
                    z++;
                }
                j++;
            }
            return result;
        }

        /// <summary>
        /// Interleaves zero columns between the originals. Three columns a,b,c become five:
        /// a,0,b,0,c. j skips one slot before every column after the first.
        /// </summary>
        public static double[][] fillWithZeroColumns(double[][] matrixA)
        {
            MathNet.Numerics.LinearAlgebra.Matrix result = new MathNet.Numerics.LinearAlgebra.Matrix(matrixA.Length, matrixA[0].Length * 2 - 1);
            MathNet.Numerics.LinearAlgebra.Matrix matrix = MathNet.Numerics.LinearAlgebra.Matrix.Create(matrixA);

            int j = 0;
            for (int i = 0; i < matrixA[0].Length; i++)
            {
                if (i != 0)
                {
                    j++;
                }
                result.SetColumnVector(matrix.GetColumnVector(i), j);
                j++;
            }

            return result.GetArray();
        }


        /// <summary>
        /// The row counterpart of fillWithZeroColumns: n rows become 2n-1, with the originals at
        /// even indices and zeros between them.
        /// </summary>
        public static double[][] fillWithZeroRows(double[][] matrixA)
        {
            MathNet.Numerics.LinearAlgebra.Matrix result = new MathNet.Numerics.LinearAlgebra.Matrix(matrixA.Length * 2 - 1, matrixA[0].Length);
            MathNet.Numerics.LinearAlgebra.Matrix matrix = MathNet.Numerics.LinearAlgebra.Matrix.Create(matrixA);

            int j = 0;
            for (int i = 0; i < matrixA.Length; i++)
            {
                if (i != 0)
                {
                    j++;
                }
                result.SetRowVector(matrix.GetRowVector(i), j);
                j++;
            }

            return result.GetArray();
        }

        //This, as it is right now, can be more efficient because it innecessarily
        // copies a picture. However that would influence all the kernel usage as they will have to 
        // be changed as well which at this moment in time is not desired
        public static double[][] findMax(double[][] wave, double value)
        {
            // Clamps every cell from below to value. With value 0, negatives become 0, as in
            // removeAllNegative, but into a new array.
            double[][] result = copy(wave);

            for (int i = 0; i < wave.GetLength(0); i++)
            {
                for (int j = 0; j < wave[0].GetLength(0); j++)
                {
                    if (wave[i][j] > value)
                    {
                        result[i][j] = wave[i][j];
                    }
                    else
                    {
                        result[i][j] = value;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Flattens the input into a vector, built from the columns.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static double[] getValues(double[][] input)
        {
            // Column i fills the slice starting at i*rows. A 2x3 matrix [a,b,c; d,e,f] becomes
            // a,d,b,e,c,f.
            MathNet.Numerics.LinearAlgebra.Matrix data = MathNet.Numerics.LinearAlgebra.Matrix.Create(input);
            double[] values = new double[input.GetLength(0) * input[0].GetLength(0)];
            for (int i = 0; i < input[0].GetLength(0); i++)
            {
                double[] v = (double[])data.GetColumnVector(i);
                int sec = i * input.Length;
                v.CopyTo(values, sec);
            }
            return values;
        }

        /// <summary>
        /// Uses &lt;= so that among equal minimums the last one in row-major order sets i and j.
        /// Starting from double.MaxValue means any finite cell replaces it, so i and j are written
        /// whenever the picture has one.
        /// </summary>
        public static double getMin(double[][] picture, ref int i, ref int j)
        {
            double result = double.MaxValue;
            int maxA = picture.GetLength(0);
            int maxB = picture[0].GetLength(0);
            for (int u = 0; u < maxA; u++)
            {
                for (int v = 0; v < maxB; v++)
                {
                    if (picture[u][v] <= result)
                    {
                        result = picture[u][v];
                        i = u;
                        j = v;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first occurance of a black point in the picture.
        /// </summary>
        /// <param name="picture"></param>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public static bool getMinAntigen(double[][] picture, ref int i, ref int j)
        {
            // Scans in row-major order and stops at the first cell exactly equal to 0. If it
            // returns false, i and j are left as the caller passed them.
            int maxA = picture.GetLength(0);
            int maxB = picture[0].GetLength(0);
            for (int u = 0; u < maxA; u++)
            {
                for (int v = 0; v < maxB; v++)
                {
                    if (picture[u][v] == 0)
                    {
                        i = u;
                        j = v;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds an xDim-by-yDim array. Every cell is 0, the default for new double arrays.
        /// </summary>
        public static double[][] initialise(int xDim, int yDim)
        {
            double[][] result = new double[xDim][];
            for (int i = 0; i < xDim; i++)
            {
                result[i] = new double[yDim];
            }
            return result;
        }

        /// <summary>
        /// Adds cell by cell. matrixB must be at least as large as matrixA in both dimensions.
        /// </summary>
        public static int[,] matrixAdditionInteger(int[,] matrixA, int[,] matrixB)
        {
            int[,] matrixC = new int[matrixA.GetLength(0), matrixA.GetLength(1)];
            for (int i = 0; i < matrixA.GetLength(0); i++)
            {
                for (int j = 0; j < matrixA.GetLength(1); j++)
                {
                    matrixC[i, j] = matrixA[i, j] + matrixB[i, j];
                }
            }
            return matrixC;
        }

        /// <summary>
        /// Writes 1 where the two cells are equal and 0 elsewhere, giving a mask the size of
        /// matrixA.
        /// </summary>
        public static int[,] compareMatrices(int[,] matrixA, int[,] matrixB)
        {
            int[,] matrixC = new int[matrixA.GetLength(0), matrixA.GetLength(1)];
            for (int i = 0; i < matrixA.GetLength(0); i++)
            {
                for (int j = 0; j < matrixA.GetLength(1); j++)
                {
                    if (matrixA[i, j] == matrixB[i, j])
                    {
                        matrixC[i, j] = 1;
                    }
                    else
                    {
                        matrixC[i, j] = 0;
                    }
                }
            }
            return matrixC;
        }

        /// <summary>
        /// Returns a zero matrix the size of matrix. The loops have empty bodies, so the coordinate
        /// arrays do not affect the result.
        /// </summary>
        public static double[,] findPositionsImage(double[,] matrix, int[] tempXCoordinates, int[] tempYCoordinates)
        {
            double[,] match = new double[matrix.GetLength(0), matrix.GetLength(1)];
            for (int i = 0; i < tempXCoordinates.Length; i++)
            {
                for (int j = 0; j < tempYCoordinates.Length; j++)
                {
                }
            }
            return match;
        }

        /// <summary>
        /// Writes 1 only where a cell is strictly greater than value. A cell equal to value gives
        /// 0.
        /// </summary>
        public static int[,] compareMatrixToValueGreaterThan(int[,] matrixA, int value)
        {
            int[,] matrixC = new int[matrixA.GetLength(0), matrixA.GetLength(1)];
            for (int i = 0; i < matrixA.GetLength(0); i++)
            {
                for (int j = 0; j < matrixA.GetLength(1); j++)
                {
                    if (matrixA[i, j] > value)
                    {
                        matrixC[i, j] = 1;
                    }
                    else
                    {
                        matrixC[i, j] = 0;
                    }
                }
            }
            return matrixC;
        }

        /// <summary>
        /// Writes 1 only where a cell is strictly less than value. A cell equal to value gives 0.
        /// </summary>
        public static int[,] compareMatrixToValueLessThan(int[,] matrixA, int value)
        {
            int[,] matrixC = new int[matrixA.GetLength(0), matrixA.GetLength(1)];
            for (int i = 0; i < matrixA.GetLength(0); i++)
            {
                for (int j = 0; j < matrixA.GetLength(1); j++)
                {
                    if (matrixA[i, j] < value)
                    {
                        matrixC[i, j] = 1;
                    }
                    else
                    {
                        matrixC[i, j] = 0;
                    }
                }
            }
            return matrixC;
        }

        /// <summary>
        /// Adds cell by cell into a new array shaped like matrixA.
        /// </summary>
        public static double[][] matrixAddition(double[][] matrixA, double[][] matrixB)
        {
            double[][] result = initialise(matrixA.GetLength(0), matrixA[0].GetLength(0));

            for (int i = 0; i < matrixA.GetLength(0); i++)
            {
                for (int j = 0, jj = matrixA[0].GetLength(0); j < jj; j++)
                {
                    result[i][j] = matrixA[i][j] + matrixB[i][j];
                }
            }

            return result;
        }

        /// <summary>
        /// Multiplies every cell by a scalar; it is not a matrix product. processConvolution uses
        /// it to scale the picture by one kernel weight.
        /// </summary>
        public static double[][] matrixMultiplication(double[][] matrixA, double value)
        {
            double[][] result = initialise(matrixA.GetLength(0), matrixA[0].GetLength(0));

            for (int i = 0; i < result.Length; i++)
            {
                for (int j = 0, jj = result[i].GetLength(0); j < jj; j++)
                {
                    result[i][j] = matrixA[i][j] * value;
                }
            }

            return result;
        }

        /// <summary>
        /// Multiplies cell by cell. Both arrays must have the same shape.
        /// </summary>
        public static double[][] matrixMultiplicationPoint(double[][] matrixA, double[][] matrixB)
        {
            double[][] result = copy(matrixA);
            for (int i = 0; i < result.GetLength(0); i++)
            {
                for (int j = 0; j < result[0].GetLength(0); j++)
                {
                    result[i][j] = matrixA[i][j] * matrixB[i][j];
                }
            }
            return result;
        }

        /// <summary>
        /// Starts from 0, not the first cell. If every cell is 0 or less, the result is 0.
        /// </summary>
        public static double max(double[][] input)
        {
            double max = 0;
            for (int i = 0; i < input.GetLength(0); i++)
            {
                for (int j = 0; j < input[0].GetLength(0); j++)
                {
                    if (input[i][j] > max)
                    {
                        max = input[i][j];
                    }
                }
            }
            return max;
        }

        public static double min(double[][] input)
        {
            // Starts from the first cell, so the result is correct for all-negative input. The
            // array must have at least one cell.
            double min = input[0][0];
            for (int i = 0; i < input.GetLength(0); i++)
            {
                for (int j = 0; j < input[0].GetLength(0); j++)
                {
                    if (input[i][j] < min)
                    {
                        min = input[i][j];
                    }
                }
            }
            return min;
        }

        /// <summary>
        /// Takes the minimum of each row with Linq and then the minimum of those. Each row is read
        /// at its own length, and an empty row makes Linq's Min throw.
        /// </summary>
        public static double minGaussian(double[][] picture)
        {
            double min = 0;
            double[] values = new double[picture.GetLength(0)];
            for (int i = 0; i < picture.GetLength(0); i++)
            {
                values[i] = picture[i].Min();
            }
            min = values.Min();
            return min;
        }

        /// <summary>
        /// Size x equals size y
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static double[][] onesMatrix(int size)
        {
            // Produces a square size-by-size array of ones from the library matrix.
            double[][] result = (double[][])MathNet.Numerics.LinearAlgebra.Matrix.Ones(size);
            return result;
        }
        /// <summary>
        /// Size x does not equal size y
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static double[][] onesMatrix(int sizex, int sizey)
        {
            // Builds sizex rows of sizey ones, without the library.
            double[][] result = new double[sizex][];
            for (int i = 0; i < sizex; i++)
            {
                result[i] = new double[sizey];
                for (int j = 0; j < sizey; j++)
                {
                    result[i][j] = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds sizeX rows above and below and sizeY columns left and right, filled by mirroring
        /// that includes the edge cell. The column pass mixes sizeX and sizeY, and the trace holds
        /// when they are equal, as edgeDetection passes them. Each image dimension must be at least
        /// the pad size. For example, a row a,b,c,d padded by 2 becomes b,a,a,b,c,d,d,c.
        /// </summary>
        public static double[][] paddarray(double[][] picturedata, int sizeX, int sizeY)
        {
            MathNet.Numerics.LinearAlgebra.Matrix input = MathNet.Numerics.LinearAlgebra.Matrix.Create(picturedata);
            double[][] padded = initialise(picturedata.GetLength(0) + (sizeX * 2), picturedata[0].GetLength(0) + (sizeY * 2));

            // First places the picture in the centre, offset by (sizeX, sizeY).
            for (int i = 0; i < picturedata.GetLength(0); i++)
            {
                for (int j = 0; j < picturedata[0].GetLength(0); j++)
                {
                    padded[sizeX + i][sizeY + j] = picturedata[i][j];
                }//for
            }

            // Mirrors the top and bottom pad rows for the picture's columns only. The first bottom
            // pad row copies the last picture row, and the top pad row j copies picture row
            // sizeX-1-j.
            for (int i = sizeX; i < picturedata[0].GetLength(0) + sizeY; i++)
            {
                for (int j = padded.GetLength(0) - sizeX; j < padded.GetLength(0); j++)
                {
                    int newJ = padded.GetLength(0) - sizeX - j + picturedata.GetLength(0) - 1;
                    padded[j][i] = picturedata[newJ][i - sizeX];
                }

                for (int j = 0; j < sizeX; j++)
                {
                    padded[j][i] = picturedata[sizeX - j - 1][i - sizeY];
                }//for
            }//for

            // Then mirrors columns across every padded row, including the new pad rows, so the
            // corners are filled from the rows already mirrored. With a pad of 3, column 2 copies
            // column 3, column 1 copies 4, and column 0 copies 5.
            for (int i = 0; i < padded.GetLength(0); i++)
            {
                for (int j = 0; j < sizeX; j++)
                {
                    padded[i][j] = padded[i][(sizeY * 2) - j - 1];
                }

                // col runs over the right pad. Its first column copies the last picture column,
                // and each later pad column reaches one column further left.
                for (int j = picturedata[0].GetLength(0) + sizeX * 2, col = picturedata[0].GetLength(0) + sizeX; col < j; col++)
                {
                    int newJ = padded[0].GetLength(0) - sizeX - (col - (padded[0].GetLength(0) - sizeX)) - 1;
                    padded[i][col] = padded[i][newJ];
                }//for
            }//for
            return padded;
        }

        public static double[][] pow(double[][] matrix, double power)
        {
            // Raises every element to power and returns the array read back from the library
            // matrix.
            MathNet.Numerics.LinearAlgebra.Matrix data = MathNet.Numerics.LinearAlgebra.Matrix.Create(matrix);
            data.ArrayPower(power);

            return data.GetArray();
        }

        /// <summary>
        /// Returns a new zero-filled sizeX-by-sizeY array.
        /// </summary>
        public static double[][] zerosMatrix(int sizeX, int sizeY)
        {
            return initialise(sizeX, sizeY);
        }

        /// <summary>
        /// Squares every cell through double and back to int. Chained after substractCentroid, this
        /// gives (x - c)^2; for example, 7 with centroid 4 gives 3, then 9.
        /// </summary>
        public static int[,] powMultiplicationCentroid(int[,] matrix)
        {
            int[,] result = new int[matrix.GetLength(0), matrix.GetLength(1)];

            for (int i = 0; i < matrix.GetLength(0); i++)
            {
                for (int j = 0; j < matrix.GetLength(1); j++)
                {
                    int tmpValue = matrix[i, j];
                    result[i, j] = Convert.ToInt32(Math.Pow(Convert.ToDouble(tmpValue), 2));
                }
            }
            return result;
        }

        /// <summary>
        /// Subtracts the same centroidPosition from every cell.
        /// </summary>
        public static int[,] substractCentroid(int[,] matrix, int centroidPosition)
        {
            int[,] result = new int[matrix.GetLength(0), matrix.GetLength(1)];

            for (int i = 0; i < matrix.GetLength(0); i++)
            {
                for (int j = 0; j < matrix.GetLength(1); j++)
                {
                    result[i, j] = matrix[i, j] - centroidPosition;
                }
            }
            return result;
        }

        /// <summary>
        /// Full convolution by shift-and-add. For each kernel cell (i, j), the whole picture,
        /// scaled by that weight, is added into the result block whose top-left corner is (i, j).
        /// </summary>
        private static double[][] processConvolution(double[][] picture, double[][] kernel)
        {
            int dimensionXPicture = picture.GetLength(0);
            int dimensionYPicture = picture[0].GetLength(0);

            int dimensionXKernel = kernel.GetLength(0);
            int dimensionYKernel = kernel[0].GetLength(0);

            // The full result is (P+K-1) in each dimension, enough room for every offset from 0 to
            // K-1.
            double[][] result = zerosMatrix(dimensionXPicture + dimensionXKernel - 1, dimensionYPicture + dimensionYKernel - 1);

            for (int i = 0; i < dimensionXKernel; i++)
            {
                for (int j = 0; j < dimensionYKernel; j++)
                {
                    int r1 = i;
                    int r2 = r1 + dimensionXPicture;

                    int c1 = j;
                    int c2 = c1 + dimensionYPicture;

                    // Reads the current block, adds the scaled picture, and writes the sum back.
                    // Contributions from earlier kernel cells therefore accumulate.
                    double[][] a = Operations_2D.matrixMultiplication(picture, kernel[i][j]);
                    double[][] b = returnRelevantPart(result, r1, r2, c1, c2);
                    double[][] c = Operations_2D.matrixAddition(b, a);
                    setRelevantPart(r1, r2, c1, c2, result, c);
                }
            }

            // Crops P rows and columns starting at floor(K/2), so the output is the same size as
            // the picture. For a 1x3 picture [1,2,3] and kernel [1,0,-1], the full row is
            // [1,2,2,-2,-3], which crops to [2,2,-2].
            int row1 = (int)Math.Floor((double)dimensionXKernel / 2);
            int row2 = row1 + dimensionXPicture;

            int col1 = (int)Math.Floor((double)dimensionYKernel / 2);
            int col2 = col1 + dimensionYPicture;

            return returnRelevantPart(result, row1, row2, col1, col2);
        }

        /// <summary>
        /// Replaces negatives with 0 in the caller's array; it does not make a copy.
        /// </summary>
        public static void removeAllNegative(ref double[][] input)
        {
            for (int i = 0; i < input.GetLength(0); i++)
            {
                for (int j = 0; j < input[0].GetLength(0); j++)
                {
                    if (input[i][j] < 0)
                    {
                        input[i][j] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the half-open block of rows r1 up to r2 and columns c1 up to c2 into a new
        /// (r2-r1) by (c2-c1) array.
        /// </summary>
        private static double[][] returnRelevantPart(double[][] matrix, int r1, int r2, int c1, int c2)
        {
            double[][] result = initialise(r2 - r1, c2 - c1);

            for (int i = r1; i < r2; i++)
            {
                for (int j = c1; j < c2; j++)
                {
                    result[i - r1][j - c1] = matrix[i][j];
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the image inside a border one cell wide. Cell (i, j) moves to (i+1, j+1), and
        /// the border, including the last row and column, stays 0. distance is not read.
        /// </summary>
        public static double[][] imRegionalMax(double[][] image, int distance)
        {
            int outputImageRows = image.GetLength(0) + 2;
            int outputImageCols = image[0].GetLength(0) + 2;
            double[][] output = initialise(outputImageRows, outputImageCols);

            for (int i = 0; i < output.GetLength(0) - 1; i++)
            {
                for (int j = 0; j < output[0].GetLength(0) - 1; j++)
                {
                    if (i != 0 && j != 0)
                    {
                        output[i][j] = image[i - 1][j - 1];
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Writes all of input into c, starting at (r1, c1), so the write size comes from input. r2
        /// and c2 are not read.
        /// </summary>
        private static void setRelevantPart(int r1, int r2, int c1, int c2, double[][] c, double[][] input)
        {
            int row = r1;
            for (int i = 0; i < input.GetLength(0); i++)
            {
                int col = c1;
                for (int j = 0, jj = input[0].GetLength(0); j < jj; j++)
                {
                    c[row][col] = input[i][j];
                    col++;
                }
                row++;
            }
        }

        /// <summary>
        /// Subtracts matrixB from matrixA using the library and returns the array of the first
        /// matrix after Subtract.
        /// </summary>
        public static double[][] subtract(double[][] matrixA, double[][] matrixB)
        {
            MathNet.Numerics.LinearAlgebra.Matrix matrix = MathNet.Numerics.LinearAlgebra.Matrix.Create(matrixA);
            MathNet.Numerics.LinearAlgebra.Matrix matrix2 = MathNet.Numerics.LinearAlgebra.Matrix.Create(matrixB);
            matrix.Subtract(matrix2);
            return matrix.GetArray();
        }

        /// <summary>
        /// Reads each row at its own length, so it also handles jagged arrays.
        /// </summary>
        public static double sum(double[][] matrix)
        {
            double result = 0;
            for (int i = 0; i < matrix.Length; i++)
            {
                for (int j = 0; j < matrix[i].Length; j++)
                {
                    result += matrix[i][j];
                }
            }
            return result;
        }

        /// <summary>
        /// This builds a matrix of size size x size filled with zeros.
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static double[][] zerosMatrix(int size)
        {
            // Builds a square zero array through the library instead of through initialise.
            return MathNet.Numerics.LinearAlgebra.Matrix.Zeros(size).GetArray();
        }

        #endregion general

        #region similarity methods

        /// <summary>
        /// Starts from 0 and uses &gt;, so the first of equal maximums sets i and j. If no cell is
        /// above 0, the result is 0 and i and j are left as passed.
        /// </summary>
        public static double getMax(double[][] picture, ref int i, ref int j)
        {
            double result = 0;
            for (int u = 0; u < picture.GetLength(0); u++)
            {
                for (int v = 0; v < picture[0].GetLength(0); v++)
                {
                    if (picture[u][v] > result)
                    {
                        result = picture[u][v];
                        i = u;
                        j = v;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Calculates the fitness of a candidate kernel on its own.
        /// </summary>
        /// <param name="kernel"></param>
        /// <returns></returns>
        public static double calculateFitnessKernel(double[][] kernel)
        {
            // The score counts white cells fully and black cells at one eighth. Ten cells of 255
            // and sixteen cells of 0 give 10 + 2 = 12.
            double whitePixelCount = countPixelsWithValue(kernel, 255);
            double blackPixelCount = countPixelsWithValue(kernel, 0);

            return (whitePixelCount + (blackPixelCount / 8));
        }

        private static int countPixelsWithValue(double[][] kernel, double value)
        {
            int result = 0;

            // y runs up to the row count and the guard drops y values past row 0's width. The scan
            // therefore covers only the first min(rows, columns) columns.
            for (int x = 0; x < kernel.GetLength(0); x++)
            {
                for (int y = 0; y < kernel.GetLength(0); y++)
                {
                    if (y < kernel[0].GetLength(0) && x < kernel.GetLength(0) && kernel[x][y] == value)
                    {
                        result = result + 1;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same weighting as calculateFitnessKernel, but on matches. Each window cell
        /// where the picture is 1 under a kernel 255 counts 1, and each cell where both are 0
        /// counts one eighth.
        /// </summary>
        public static double calculateFitness(double[][] picture, int i, int j, double[][] kernel)
        {
            double[] values = compare(picture, kernel, i, j);
            return values[0] * 1 + values[1] / 8;
        }

        /// <summary>
        /// This methods sets the inputed kernel at the relevant position in the picture provided.
        /// Since the kernel has 1s and 0s this method is the formal assumption of the kernel onto a pixel structure in the picture.
        /// This method does not stop black pixels from being overwritten with white pixels.
        /// </summary>
        /// <param name="picture"></param>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <param name="kernel"></param>
        public static void setPart(ref double[][] picture, int i, int j, double[][] kernel)
        {
            // k and l track the kernel cell for picture cell (g, h). l is reset for every row.
            int k = 0;
            int l = 0;

            // A negative start is moved to 0, so the kernel is shifted onto the picture rather
            // than clipped.
            if (j < 0) j = 0;
            if (i < 0) i = 0;
            // Covers at most kernel.Length-1 rows and columns, from row 0 and column 0 of the
            // kernel, and stops at the picture's bottom and right edges.
            for (int g = i; g < picture.GetLength(0) && g < i + kernel.GetLength(0) - 1; g++)
            {
                l = 0;
                for (int h = j; h < picture[0].GetLength(0) && h < j + kernel.GetLength(0) - 1; h++)
                {
                    // Only white kernel cells (255) are written; the other kernel cells leave the
                    // picture unchanged.
                    if (kernel[k][l] == 255)
                    {
                        picture[g][h] = kernel[k][l];
                    }
                    l = l + 1;
                }
                k = k + 1;
            }
        }

        /// <summary>
        /// Same walk as setPart, but for an int-style double[,] kernel: each cell equal to 1 writes
        /// 255 into the picture.
        /// </summary>
        public static void setPart_molecules(ref double[][] picture, int i, int j, double[,] kernel)
        {
            int k = 0;
            int l = 0;

            if (j < 0) j = 0;
            if (i < 0) i = 0;
            for (int g = i; g < picture.GetLength(0) && g < i + kernel.GetLength(0) - 1; g++)
            {
                l = 0;
                for (int h = j; h < picture[0].GetLength(0) && h < j + kernel.GetLength(0) - 1; h++)
                {
                    if (kernel[k, l] == 1)
                    {
                        picture[g][h] = 255;
                    }
                    l = l + 1;
                }
                k = k + 1;
            }
        }

        /// <summary>
        /// Same window as setPart, but copies every kernel value, zeros included, so it overwrites
        /// the whole covered area. removeNoise relies on this to clear a block.
        /// </summary>
        public static void setPart3(ref double[][] picture, int i, int j, double[][] kernel)
        {
            int k = 0;
            int l = 0;

            if (j < 0) j = 0;
            if (i < 0) i = 0;

            for (int g = i; g < picture.GetLength(0) && g < i + kernel.GetLength(0) - 1; g++)
            {
                l = 0;
                for (int h = j; h < picture[0].GetLength(0) && h < j + kernel.GetLength(0) - 1; h++)
                {
                    picture[g][h] = kernel[k][l];
                    l = l + 1;
                }
                k = k + 1;
            }
        }

        /// <summary>
        /// Rows g map to the bitmap's y coordinate and columns h to x, so SetPixel takes (h, g).
        /// Each kernel cell of 255 paints color.
        /// </summary>
        public static void setPart(ref Bitmap picture, int i, int j, double[][] kernel, Color color)
        {
            int k = 0;
            int l = 0;

            if (j < 0) j = 0;
            if (i < 0) i = 0;

            for (int g = i; g < picture.Height && g < i + kernel.GetLength(0) - 1; g++)
            {
                l = 0;
                for (int h = j; h < picture.Width && h < j + kernel.GetLength(0) - 1; h++)
                {
                    // The bounds check keeps k and l inside the kernel. l only advances inside
                    // this check.
                    if (k < kernel.GetLength(0) && l < kernel[0].GetLength(0))
                    {
                        if (kernel[k][l] == 255)
                        {
                            picture.SetPixel(h, g, color);
                        }
                        l = l + 1;
                    }
                }
                k = k + 1;
            }
        }

        /// <summary>
        /// Compares the positional information of the picture and the kernel for overlap.
        /// </summary>
        /// <param name="picture"></param>
        /// <param name="kernel"></param>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        private static double[] compare(double[][] picture, double[][] kernel, int i, int j)
        {
            // The window is kernel.Length-1 square, stops at the picture edge, and is indexed from
            // row 0 and column 0 of the kernel. i and j must not be negative.
            int kernelsize = kernel.GetLength(0) - 1;

            // result[0] counts picture-1 cells under kernel-255 cells, and result[1] counts cells
            // where both are 0.
            double[] result = new double[2];
            for (int g = i; g < picture.GetLength(0) && g < i + kernelsize; g++)
            {
                for (int h = j; h < picture[0].GetLength(0) && h < j + kernelsize; h++)
                {
                    double pictureValue = picture[g][h];
                    double kernelValue = kernel[g - i][h - j];

                    if (pictureValue == 1 && kernelValue == 255) // 1 equals a black pixel 255 equals a white pixel
                    {
                        result[0] = result[0] + 1;
                    }

                    if (kernelValue == 0 && pictureValue == 0)
                    {
                        result[1] = result[1] + 1;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Picture to extract from given as i,j. Starting point for the extraction.
        /// Extracts a area of the given picture.
        /// </summary>
        /// <param name="picture"></param>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public static double[][] extractPicturePart(double[][] picture, int i, int j, int kernelsize)
        {
            // The output is kernelsize square and starts at zero. Only a (kernelsize-1) window is
            // copied into it, so its last row and column stay 0, as do the cells cut off by the
            // picture's bottom or right edge.
            int k = 0;
            int l = 0;
            double[][] result = initialise(kernelsize, kernelsize);

            for (int g = i; g < picture.GetLength(0) && g < i + kernelsize - 1; g++)
            {
                l = 0;
                for (int h = j; h < picture[0].GetLength(0) && h < j + kernelsize - 1; h++)
                {
                    // A negative start is allowed: cells above or left of the picture read as 0
                    // instead of indexing out of range.
                    if (g < 0 || h < 0)
                    {
                        result[k][l] = 0;
                    }
                    else
                    {
                        result[k][l] = picture[g][h];
                    }
                    l = l + 1;
                }
                k = k + 1;
            }

            return result;
        }

        /// <summary>
        /// Maps 0 to 1 and every other value, 255 included, to 0.
        /// </summary>
        public static double[][] invertPicture(double[][] picture2)
        {
            double[][] result = initialise(picture2.GetLength(0), picture2[0].GetLength(0));
            for (int i = 0; i < result.GetLength(0); i++)
            {
                for (int j = 0; j < result[0].GetLength(0); j++)
                {
                    if (picture2[i][j] == 0)
                    {
                        result[i][j] = 1;
                    }
                    else
                    {
                        result[i][j] = 0;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes noise from a given picture.
        /// That means white pixels that are not close to any black pixels will be removed.
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        public static double[][] removeNoise(double[][] picture)
        {
            // The all-zero 6x6 kernel serves both as the window size and as the eraser passed to
            // setPart3.
            double[][] addKernel = Operations_2D.zerosMatrix(6);

            int kernelsize = addKernel.GetLength(0);

            // Windows are read from the unchanged input and cleared in the copy, so an earlier
            // clear does not alter later sums.
            double[][] resultPicture = Operations_2D.copy(picture);

            for (int i = 0; i < picture.GetLength(0); i++)
            {
                for (int j = 0; j < picture[0].GetLength(0); j++)
                {
                    double[][] relevantpart = extractPicturePart(picture, i, j, addKernel.GetLength(0));

                    double sum = Operations_2D.sum(relevantpart);
                    // Clears when the window sum is not zero but below 255, negatives included. A
                    // single cell of 100 gives about 0.39 and is cleared; one cell of 255 gives 1
                    // and is kept. The clear covers 5x5 cells from (i, j).
                    if (((sum / 255) < 1) && ((sum / 255) != 0))
                    {
                        setPart3(ref resultPicture, i, j, addKernel);
                    }
                }
            }

            return resultPicture;
        }

        public static void drawElipse(Bitmap image, KeyValuePair<Point, List<double>> cell)
        {
            // Builds the kernel from the first three numbers stored in the cell's value list,
            // truncated to int.
            double[][] kernel = Operations_Arithmetic.buildKernel((int)cell.Value[0], (int)cell.Value[1], (int)cell.Value[2]);

            // Here the kernel's first index is the image's x (horizontal) and the second is y, the
            // reverse of the Bitmap overload of setPart. The kernel is placed with its corner at
            // cell.Key.
            for (int x = 0; x < kernel.GetLength(0); x++) //x
            {
                for (int y = 0; y < kernel[0].GetLength(0); y++)
                {
                    if (kernel[x][y] == 255)
                    {
                        // Pixels beyond the right or bottom edge are skipped. Cells of 255 are
                        // painted yellow.
                        if (y + cell.Key.Y < image.Height)
                        {
                            if (x + cell.Key.X < image.Width)
                            {
                                image.SetPixel(x + cell.Key.X, y + cell.Key.Y, Color.Yellow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// W outer arrays of H ints, all 0.
        /// </summary>
        public static int[][] initialise_int(int W, int H)
        {
            int[][] result = new int[W][];
            for (int i = 0; i < W; i++)
            {
                result[i] = new int[H];
            }
            return result;
        }

        /// <summary>
        /// W outer arrays of H bools, all false.
        /// </summary>
        public static bool[][] initialise_bool(int W, int H)
        {
            bool[][] result = new bool[W][];
            for (int i = 0; i < W; i++)
            {
                result[i] = new bool[H];
            }
            return result;
        }

        /// <summary>
        /// Sums all cells and divides by rows times the width of row 0. For example, [1,2; 3,6]
        /// gives 12/4 = 3.
        /// </summary>
        public static double mean(double[][] image)
        {
            double result = 0;
            for (int i = 0; i < image.GetLength(0); i++)
            {
                for (int j = 0; j < image[0].GetLength(0); j++)
                {
                    result = result + image[i][j];
                }
            }
            return result / (image.GetLength(0) * image[0].GetLength(0));
        }

        #endregion similarity methods
    }
}
