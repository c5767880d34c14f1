using Melnotro.Pcb.Common;
using RT_PCB;
using RT_PolyShapeUtils_Interfaces;

namespace Melnotro.Importers.Common.Utils
{
    /// <summary>
    /// Plane geometry the importers share, on board coordinates; angles in degrees
    /// (counter-clockwise), as the PCB's base geometry (Melnotro.Pcb.Common) takes them.
    /// </summary>
    public static class GeometryUtils
    {
        public static double Degrees2Radians(double angle) => angle * Math.PI / 180;

        public static void DegreeSinCos(double angle, ref double sin, ref double cos)
        {
            sin = Math.Sin(Degrees2Radians(angle));
            cos = Math.Cos(Degrees2Radians(angle));
        }

        public static double Distance(double x1, double y1, double x2, double y2) => BaseGeometry.LineDistance(x1, y1, x2, y2);

        public static double Distance(TPoint2D p1, TPoint2D p2) => Distance(p1.X, p1.Y, p2.X, p2.Y);

        /// <summary>
        /// The distance from (x, y) to the segment from (x1, y1) to (x2, y2).
        /// </summary>
        public static double PointToLineDist(double x, double y, double x1, double y1, double x2, double y2) => BaseGeometry.PointToLineDist(x, y, x1, y1, x2, y2);

        /// <summary>
        /// The direction of (x, y) seen from (cx, cy), in [0, 360).
        /// </summary>
        public static double GetAngleFromPoints(double x, double y, double cx, double cy) => BaseGeometry.GetAngleFromPoints(x, y, cx, cy);

        public static void RotateCoordsAroundXY(ref int x, ref int y, int cx, int cy, double angle) => BaseGeometry.RotateCoordsAroundXY(ref x, ref y, cx, cy, angle);

        public static TCoordPoint RotateCoordsAroundXY(TCoordPoint point, TCoordPoint pivot, double angle)
        {
            BaseGeometry.RotateCoordsAroundXY(ref point.x, ref point.y, pivot.x, pivot.y, angle);
            return point;
        }

        /// <summary>
        /// Mirrors (x, y) about an axis: eHMirror mirrors x about x = axis, eVMirror y about y = axis.
        /// </summary>
        public static void MirrorCoords(ref int x, ref int y, int axis, TMirrorOperation mirrorOperation) => BaseGeometry.MirrorCoords(ref x, ref y, axis, mirrorOperation);

        public static void Negate(ref TCoordPoint point)
        {
            point.x = -point.x;
            point.y = -point.y;
        }

        public static void Translate(ref TCoordPoint point, int dx, int dy)
        {
            point.x += dx;
            point.y += dy;
        }

        public static bool AreNotEqual(TCoordPoint p1, TCoordPoint p2) => p1.x != p2.x || p1.y != p2.y;

        /// <summary>
        /// Where the segments (two points each) cross; false where they are parallel or miss each other.
        /// </summary>
        public static bool Intersect(TPoint2D[] segment1, TPoint2D[] segment2, out double x, out double y)
        {
            x = 0;
            y = 0;
            double d1x = segment1[1].X - segment1[0].X, d1y = segment1[1].Y - segment1[0].Y;
            double d2x = segment2[1].X - segment2[0].X, d2y = segment2[1].Y - segment2[0].Y;
            double denominator = d1x * d2y - d1y * d2x;
            if (denominator == 0)
                return false;
            double ox = segment2[0].X - segment1[0].X, oy = segment2[0].Y - segment1[0].Y;
            double t = (ox * d2y - oy * d2x) / denominator, u = (ox * d1y - oy * d1x) / denominator;
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return false;
            x = segment1[0].X + t * d1x;
            y = segment1[0].Y + t * d1y;
            return true;
        }
    }
}
