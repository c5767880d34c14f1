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

        /// <summary>
        /// True when the point lies inside the polygon the sections bound (a ray cast to the right
        /// crosses them an odd number of times); with includeBoundary a point on a section counts
        /// as inside.
        /// </summary>
        public static bool IsPointInsidePolygon(Point point, IEnumerable<ISection> sections, bool includeBoundary)
        {
            bool inside = false;
            foreach (var section in sections)
            {
                if (includeBoundary && section.Contains(point))
                {
                    return true;
                }
                Point p1 = section.GetPoint1();
                Point p2 = section.GetPoint2();
                if ((p1.Y > point.Y) != (p2.Y > point.Y))
                {
                    double xCross = p1.X + ((double)point.Y - p1.Y) * ((double)p2.X - p1.X) / ((double)p2.Y - p1.Y);
                    if (point.X < xCross)
                    {
                        inside = !inside;
                    }
                }
            }
            return inside;
        }

        /// <summary>
        /// True when the line between the two points lies inside the polygon: both ends inside it
        /// or on its boundary, within its bounding box, and crossing none of its sections.
        /// </summary>
        public static bool IsTwoPointLineInsidePolygon(Point first, Point second, IReadOnlyList<ISection> sections, Box2 boundingBox)
        {
            bool InBox(Point p) => p.X >= boundingBox.Min.X && p.X <= boundingBox.Max.X && p.Y >= boundingBox.Min.Y && p.Y <= boundingBox.Max.Y;
            if (!InBox(first) || !InBox(second) || !IsPointInsidePolygon(first, sections, true) || !IsPointInsidePolygon(second, sections, true))
            {
                return false;
            }
            foreach (var section in sections)
            {
                if (CrossProperly(first, second, section.GetPoint1(), section.GetPoint2()))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool CrossProperly(Point a, Point b, Point c, Point d)
        {
            long Side(Point p, Point q, Point r) => Math.Sign(((long)q.X - p.X) * ((long)r.Y - p.Y) - ((long)q.Y - p.Y) * ((long)r.X - p.X));
            return Side(a, b, c) * Side(a, b, d) < 0 && Side(c, d, a) * Side(c, d, b) < 0;
        }
    }
}
