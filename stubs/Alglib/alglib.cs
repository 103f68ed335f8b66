// Stand-in for ALGLIB's alglib.errorfunctionc (complementary error function), handing on to MathNet.Numerics.

public static class alglib
{
    public static double errorfunctionc(double x)
    {
        return MathNet.Numerics.SpecialFunctions.Erfc(x);
    }
}
