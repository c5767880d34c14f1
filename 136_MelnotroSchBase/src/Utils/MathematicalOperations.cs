using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Base.Utils
{
    public static class MathematicalOperations
    {
        /// <summary>
        /// True when the point lies on the segment from first to second, at most proximityDelta away
        /// from it (0: exactly on it).
        /// </summary>
        public static bool IsPointBetweenTwoOthers(Point point, Point first, Point second, int proximityDelta = 0)
        {
            if (point.X < Math.Min(first.X, second.X) - proximityDelta || point.X > Math.Max(first.X, second.X) + proximityDelta
                || point.Y < Math.Min(first.Y, second.Y) - proximityDelta || point.Y > Math.Max(first.Y, second.Y) + proximityDelta)
            {
                return false;
            }

            long dx = (long)second.X - first.X;
            long dy = (long)second.Y - first.Y;
            long cross = dx * ((long)point.Y - first.Y) - dy * ((long)point.X - first.X);
            if (cross == 0)
            {
                return true;
            }

            double length = Math.Sqrt((double)dx * dx + (double)dy * dy);
            return length > 0 && Math.Abs(cross) / length <= proximityDelta;
        }

        /// <summary>
        /// The point of the segment from first to second nearest to the given point.
        /// </summary>
        public static Point CalculateNearestPointBeingPartOfLine(Point point, Point first, Point second)
        {
            double dx = (double)second.X - first.X;
            double dy = (double)second.Y - first.Y;
            double lengthSquared = dx * dx + dy * dy;
            if (lengthSquared == 0)
            {
                return first;
            }

            double t = (((double)point.X - first.X) * dx + ((double)point.Y - first.Y) * dy) / lengthSquared;
            t = Math.Max(0, Math.Min(1, t));
            return new Point((int)Math.Round(first.X + t * dx), (int)Math.Round(first.Y + t * dy));
        }
    }
}
