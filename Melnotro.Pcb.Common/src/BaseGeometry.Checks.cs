using System;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// Points on lines, arcs and polygons within a tolerance, normals, crossings of lines and the
    /// angle at a point.
    /// </summary>
    public static partial class BaseGeometry
    {
        /// <summary>
        /// The distance from a point to a segment (to the nearer end beyond the segment).
        /// </summary>
        public static double PointToLineDist(double x, double y, double x1, double y1, double x2, double y2)
            => MinimumDistanceFromPointToSegment(x, y, x1, y1, x2, y2);

        public static bool CheckPointOnLine(double x, double y, double x1, double y1, double x2, double y2, double tolerance)
            => PointToLineDist(x, y, x1, y1, x2, y2) <= tolerance;

        /// <summary>
        /// True when the point lies within the tolerance of the arc's circle and on its angular
        /// span, or within the tolerance of one of its end points.
        /// </summary>
        public static bool CheckPointOnArc(double x, double y, ThinArcType arc, double tolerance)
        {
            if (Math.Abs(LineDistance(x, y, arc.Cx, arc.Cy) - arc.Radius) > tolerance)
                return false;
            ArcPnts(ref arc);
            return AngleOnArc(arc, GetAngleFromPoints(x, y, arc.Cx, arc.Cy))
                || LineDistance(x, y, arc.Sx, arc.Sy) <= tolerance || LineDistance(x, y, arc.Ex, arc.Ey) <= tolerance;
        }

        /// <summary>
        /// The vector of the given length at right angles to the line from (x1, y1) to (x2, y2):
        /// turned counter-clockwise from the line's direction, or clockwise when leftSide is false.
        /// A line of no length gives the zero vector.
        /// </summary>
        public static void Normal(double x1, double y1, double x2, double y2, double length, ref double nx, ref double ny, bool leftSide)
        {
            double d = LineDistance(x1, y1, x2, y2);
            if (d == 0)
            {
                nx = 0;
                ny = 0;
                return;
            }
            double sign = leftSide ? 1 : -1;
            nx = -(y2 - y1) / d * length * sign;
            ny = (x2 - x1) / d * length * sign;
        }

        /// <summary>
        /// The crossing of two lines (of the segments only, with segmentsOnly); false when they do
        /// not cross or are parallel.
        /// </summary>
        public static bool LineIntersect(LineType line1, LineType line2, bool segmentsOnly, ref GeoPointType point)
        {
            bool intersects = false;
            LineLineInt(line1, line2, segmentsOnly, ref point, ref intersects);
            return intersects;
        }

        /// <summary>
        /// The angle in degrees (0 to 180) at the common point between the rays to the two points;
        /// 0 when either ray has no length.
        /// </summary>
        public static double SafeAngleBetweenPoints(GeoPointType point1, GeoPointType commonPoint, GeoPointType point2)
        {
            var v1 = point1 - commonPoint;
            var v2 = point2 - commonPoint;
            double lengths = v1.Length() * v2.Length();
            if (lengths == 0)
                return 0;
            return Math.Acos(Math.Max(-1, Math.Min(1, v1.Dot(v2) / lengths))) * 180 / Math.PI;
        }

        /// <summary>
        /// True when the point lies inside the polygon (even-odd rule).
        /// </summary>
        public static bool PointInPolygon(double x, double y, TPoint2D[] polygon)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                if ((polygon[i].y > y) != (polygon[j].y > y) &&
                    x < (polygon[j].x - polygon[i].x) * (y - polygon[i].y) / (polygon[j].y - polygon[i].y) + polygon[i].x)
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>
        /// True when the point lies within the tolerance of one of the polygon's edges (the closing
        /// edge included).
        /// </summary>
        public static bool PointOnPolygon(double x, double y, TPoint2D[] polygon, double tolerance)
        {
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
                if (CheckPointOnLine(x, y, polygon[j].x, polygon[j].y, polygon[i].x, polygon[i].y, tolerance))
                    return true;
            return false;
        }
    }
}
