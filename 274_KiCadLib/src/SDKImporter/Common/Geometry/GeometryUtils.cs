/*
 * Supplies plane geometry helpers: the angle of a vector in degrees, rotation of a point about a
 * center, distances between points of either point type, and containment and size checks on
 * CoordRect.
 */
using System;
using PCB;

namespace SDKImporter.Common.Geometry
{
    static class GeometryUtils
    {
        /// <summary>
        /// Returns degrees in [0, 360) counterclockwise from the positive x axis, choosing the
        /// quadrant by the signs; e.g. (-1, 1) gives atan(1/1) = 45 plus 90, so 135. The origin
        /// returns 0.
        /// </summary>
        public static double CartesianAngle(double x, double y)
        {
            if (x > 0 && y > 0)
                return Math.Atan(y / x) * 180 / Math.PI;
            else if (x < 0 && y > 0)
                return Math.Atan(-x / y) * 180 / Math.PI + 90;
            else if (x < 0 && y < 0)
                return Math.Atan(y / x) * 180 / Math.PI + 180;
            else if (x > 0 && y < 0)
                return Math.Atan(-x / y) * 180 / Math.PI + 270;
            else if (x == 0 && y > 0)
                return 90;
            else if (x < 0 && y == 0)
                return 180;
            else if (x == 0 && y < 0)
                return 270;
            else
                return 0;
        }

        /// <summary>
        /// Rotates in place by angle degrees, counterclockwise when y points up; e.g. (1, 0) about
        /// (0, 0) by 90 becomes (0, 1), up to rounding.
        /// </summary>
        public static void RotatePoint(double centerX, double centerY, double angle, ref double pointX, ref double pointY)
        {
            var angleRad = EDP.Utils.DegreesToRadians(angle);
            var cosA = Math.Cos(angleRad);
            var sinA = Math.Sin(angleRad);
            var x = pointX - centerX;
            var y = pointY - centerY;

            var newPointX = (x * cosA - y * sinA) + centerX;
            var newPointY = (x * sinA + y * cosA) + centerY;

            pointX = newPointX;
            pointY = newPointY;
        }
        public static double GetDistanceBetweenPoints(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }
        public static double GetDistanceBetweenPoints(KiCadLib.SCH.Pt pt1, KiCadLib.SCH.Pt pt2)
        {
            return GetDistanceBetweenPoints(pt1.X, pt1.Y, pt2.X, pt2.Y);
        }
        public static double GetDistanceBetweenPoints(KiCadLib.PCB.Pt pt1, KiCadLib.PCB.Pt pt2)
        {
            return GetDistanceBetweenPoints(pt1.X, pt1.Y, pt2.X, pt2.Y);
        }
    }

    public static class CoordRectHelper
    {
        /// <summary>
        /// True when sourceRect lies inside self with shared edges allowed; the comparisons assume
        /// Bottom is not above Top.
        /// </summary>
        public static bool IsRectOnOrIn(this global::PCB.CoordRect self, global::PCB.CoordRect sourceRect)
        {
            CoordRect destRect = self;
            return sourceRect.Left >= destRect.Left
                           && sourceRect.Bottom >= destRect.Bottom
                           && sourceRect.Right <= destRect.Right
                           && sourceRect.Top <= destRect.Top;
        }
        /// <summary>
        /// Abs makes the size independent of which edge holds the larger coordinate.
        /// </summary>
        public static int Width(this CoordRect coordRect)
        {
            return Math.Abs(coordRect.Right - coordRect.Left);
        }
        public static int Height(this CoordRect coordRect)
        {
            return Math.Abs(coordRect.Top - coordRect.Bottom);
        }
    }
}
