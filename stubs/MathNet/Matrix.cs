// Stand-in for the old non-generic MathNet.Numerics.LinearAlgebra.Matrix (MathNet Iridium API) with the members
// Calculator calls, handing on to MathNet.Numerics 5's Matrix<double>.

namespace MathNet.Numerics.LinearAlgebra
{
    public class Matrix
    {
        private Matrix<double> matrix;

        private Matrix(Matrix<double> matrix)
        {
            this.matrix = matrix;
        }

        /// <summary>rows x columns zeros.</summary>
        public Matrix(int rows, int columns)
            : this(Matrix<double>.Build.Dense(rows, columns))
        {
        }

        /// <summary>Copy of the rows.</summary>
        public static Matrix Create(double[][] rows)
        {
            return new Matrix(Matrix<double>.Build.DenseOfRowArrays(rows));
        }

        public static Matrix Ones(int size)
        {
            return new Matrix(Matrix<double>.Build.Dense(size, size, 1.0));
        }

        public static Matrix Zeros(int size)
        {
            return new Matrix(size, size);
        }

        public double[] GetColumnVector(int index)
        {
            return matrix.Column(index).ToArray();
        }

        public double[] GetRowVector(int index)
        {
            return matrix.Row(index).ToArray();
        }

        public void SetColumnVector(double[] values, int index)
        {
            matrix.SetColumn(index, values);
        }

        public void SetRowVector(double[] values, int index)
        {
            matrix.SetRow(index, values);
        }

        public double[][] GetArray()
        {
            return matrix.ToRowArrays();
        }

        /// <summary>Raises every element to the power, in place.</summary>
        public void ArrayPower(double power)
        {
            matrix.MapInplace(value => System.Math.Pow(value, power));
        }

        /// <summary>Subtracts the other matrix, in place.</summary>
        public void Subtract(Matrix other)
        {
            matrix.Subtract(other.matrix, matrix);
        }

        public static explicit operator double[][](Matrix m)
        {
            return m.GetArray();
        }
    }
}
