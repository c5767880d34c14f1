namespace Melnotro.Sch.Base
{
    public static class GeomUtils
    {
        /// <summary>
        /// Absolute tolerance, so it suits values near unit scale, not very large or very small
        /// ones.
        /// </summary>
        public const double DoubleTolerance = 1E-6;

        /// <summary>
        /// True when the two values differ by less than DoubleTolerance; for example, 1.0000005
        /// equals 1.0.
        /// </summary>
        public static bool RealNumEqual(double r1, double r2)
        {
            return Math.Abs(r1 - r2) < DoubleTolerance;
        }

        /// <summary>
        /// Find which grid or station the given point is going to be closer to.
        /// </summary>
        /// <param name="location">point to snap</param>
        /// <param name="gridSize">target grid size</param>
        /// <returns>new snapped location</returns>
        public static int SnapToGrid(int location, int gridSize)
        {
            // C# remainder keeps the sign of location, so -7 % 5 is -2.
            int remainder = location % gridSize;
            if (remainder == 0)
            {
                return location;
            }

            if (remainder < 0)
            {
                // Shifts a negative remainder into the range 0 to gridSize-1; for example, -7 with
                // grid 5 gives 3, and -7 + 3 - 5 ... rounds down to -5.
                remainder += gridSize;
            }

            // An exact half rounds down; for example, 15 with grid 10 gives 10 and 16 gives 20. A
            // gridSize of zero throws on the remainder.
            return location + ((remainder > (gridSize / 2)) ? gridSize - remainder : -remainder);
        }

        /// <summary>
        /// Calculates distance between two points
        /// </summary>
        public static double CalculateDistance(rt_basic.TLocation point1, rt_basic.TLocation point2)
        {
            // Axis-aligned points skip the square root.
            if (point1.X == point2.X)
            {
                return Math.Abs(point1.Y - point2.Y);
            }
            else if (point1.Y == point2.Y)
            {
                return Math.Abs(point1.X - point2.X);
            }

            double Dx = point2.X - point1.X;
            double Dy = point2.Y - point1.Y;
            return Math.Sqrt(Dx * Dx + Dy * Dy);
        }

        /// <summary>
        /// Calculates squared distance between two points, skipping sqrt for performance improvement; if you just want to compare distances, the non-squared result isn't
        /// needed since relative order stays the same for both operations.
        /// </summary>
        public static double CalculateDistanceSqrt(rt_basic.TLocation point1, rt_basic.TLocation point2)
        {
            // Squared distance only; compare it against squared values.
            double Dx = point2.X - point1.X;
            double Dy = point2.Y - point1.Y;
            return Dx * Dx + Dy * Dy;
        }

        /// <summary>
        /// Find center point on a line between two points
        /// </summary>
        public static rt_basic.TLocation CalculateCenter(rt_basic.TLocation point1, rt_basic.TLocation point2)
        {
            // Halving uses the coordinate type's division, so integer coordinates truncate: 0 and
            // 5 give a centre of 2.
            rt_basic.TLocation minLocation;
            minLocation = new rt_basic.TLocation();
            if (point1.X == point2.X)
            {
                minLocation.X = point1.X;
                minLocation.Y = Math.Min(point1.Y, point2.Y) + Math.Abs(point1.Y - point2.Y) / 2;
            }
            else if (point1.Y == point2.Y)
            {
                minLocation.X = Math.Min(point1.X, point2.X) + Math.Abs(point1.X - point2.X) / 2;
                minLocation.Y = point1.Y;
            }
            else
            {
                minLocation.X = Math.Min(point1.X, point2.X) + Math.Abs(point1.X - point2.X) / 2;
                minLocation.Y = Math.Min(point1.Y, point2.Y) + Math.Abs(point1.Y - point2.Y) / 2;
            }
            return minLocation;
        }
    }
}
