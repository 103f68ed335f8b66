using System.Drawing;

namespace Calculator
{
    /// <summary>
    /// Extension forms of the Calculator operations (reached through "using Calculator;").
    /// </summary>
    public static class CalculatorExtensions
    {
        #region extensions

        public static double[][] convertToIntensity(this Bitmap bitmap)
        {
            return ImageOperations.convertToIntensity(bitmap);
        }

        public static double[] getValues(this double[][] input)
        {
            return Operations_2D.getValues(input);
        }

        public static double median(this double[] input)
        {
            return Operations_1D.median(input);
        }

        public static double sum(this double[][] input)
        {
            return Operations_2D.sum(input);
        }

        #endregion
    }
}

namespace Calculator.Utilities
{
    // Named by "using Calculator.Utilities;" in the single-molecule algorithms; the extensions above live in Calculator.
}
