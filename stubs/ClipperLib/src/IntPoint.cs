// Stand-in for the Clipper library's ClipperLib (see the README's stand-ins table): an integer point,
// with the vector arithmetic the mechatronic designer's contours use (part 007).
namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            X = x;
            Y = y;
        }

        public IntPoint(double x, double y)
        {
            X = (long)x;
            Y = (long)y;
        }

        public static IntPoint operator +(IntPoint a, IntPoint b) => new IntPoint(a.X + b.X, a.Y + b.Y);

        public static IntPoint operator -(IntPoint a, IntPoint b) => new IntPoint(a.X - b.X, a.Y - b.Y);

        /// <summary>Scaled and rounded to the nearest integer point.</summary>
        public static IntPoint operator *(IntPoint a, double factor) => new IntPoint(System.Math.Round(a.X * factor), System.Math.Round(a.Y * factor));

        /// <summary>The length of the point taken as a vector from the origin.</summary>
        public double Length() => System.Math.Sqrt((double)X * X + (double)Y * Y);
    }
}
