// Stand-in for AForge.NET 2.2 (AForge.Core): AForge.Point, the float point returned as Blob.CenterOfGravity.
namespace AForge
{
    public struct Point
    {
        public float X;
        public float Y;
    }
}
