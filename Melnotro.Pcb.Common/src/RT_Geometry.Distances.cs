using System;
using System.Collections.Generic;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// Distances and projections of points on segments and lines, and the thinning of point runs
    /// that lie on one line.
    /// </summary>
    public static partial class RT_Geometry
    {
        public static double Distance(double x1, double y1, double x2, double y2) => Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

        public static double Distance(TPoint2D p1, TPoint2D p2) => Distance(p1.x, p1.y, p2.x, p2.y);

        /// <summary>
        /// The point of the segment nearest to (px, py): the foot of the perpendicular, or the
        /// nearer end when the foot falls outside.
        /// </summary>
        public static TPoint2D ClosestPointOnSegmentFromPoint(double x1, double y1, double x2, double y2, double px, double py)
        {
            double dx = x2 - x1, dy = y2 - y1, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - x1) * dx + (py - y1) * dy) / len));
            return Point2D(x1 + t * dx, y1 + t * dy);
        }

        public static double MinimumDistanceFromPointToSegment(double px, double py, double x1, double y1, double x2, double y2)
            => Distance(Point2D(px, py), ClosestPointOnSegmentFromPoint(x1, y1, x2, y2, px, py));

        /// <summary>
        /// The foot of the perpendicular from (px, py) on the infinite line through the two points.
        /// </summary>
        public static void ProjectPointOntoLine(double x1, double y1, double x2, double y2, double px, double py, ref double rx, ref double ry)
        {
            double dx = x2 - x1, dy = y2 - y1, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : ((px - x1) * dx + (py - y1) * dy) / len;
            rx = x1 + t * dx;
            ry = y1 + t * dy;
        }

        /// <summary>
        /// The point at the given distance from (x1, y1) towards (x2, y2).
        /// </summary>
        public static void ProjectPoint(double x1, double y1, double x2, double y2, double distance, ref double rx, ref double ry)
        {
            double len = Distance(x1, y1, x2, y2);
            double t = len == 0 ? 0 : distance / len;
            rx = x1 + t * (x2 - x1);
            ry = y1 + t * (y2 - y1);
        }

        /// <summary>
        /// The points without those that lie on the line of their neighbours within the accuracy
        /// (distance from the segment joining the kept point before and the point after).
        /// </summary>
        public static TPoint2D[] FilterOutCollinearPoints(TPoint2D[] points, double accuracy)
        {
            if (points == null || points.Length < 3)
                return points;
            var result = new List<TPoint2D> { points[0] };
            for (int i = 1; i < points.Length - 1; i++)
            {
                var prev = result[result.Count - 1];
                var next = points[i + 1];
                if (MinimumDistanceFromPointToSegment(points[i].x, points[i].y, prev.x, prev.y, next.x, next.y) > accuracy)
                    result.Add(points[i]);
            }
            result.Add(points[points.Length - 1]);
            return result.ToArray();
        }
    }
}
