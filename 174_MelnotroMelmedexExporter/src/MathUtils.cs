/*
 * Two-dimensional geometry helpers on WPF Vector and Point: rotation, angle conversion and
 * normalization in radians or degrees, distance, and finding an arc's center from its chord and
 * height.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Melnotro.Melmedex.Exporter
{
    [ExcludeFromCodeCoverage]
    static class MathUtils
    {
        public const double PI2 = 2 * Math.PI;

        public static Vector Rotate(this Vector v, double angle)
        {
            double xcos = Math.Cos(angle);
            double xsin = Math.Sin(angle);

            // Standard rotation matrix applied with angle in radians.
            return new Vector(xcos * v.X - xsin * v.Y, xsin * v.X + xcos * v.Y);
        }

        public static Point RotateAroundPoint(double cx, double cy, double x, double y, double angle)
        {
            // https://en.wikipedia.org/wiki/Rotation_matrix
            Vector v = Rotate(new Vector(x - cx, y - cy), angle);

            return new Point(cx + v.X, cy + v.Y);
        }


        /// <summary>
        /// Atan2 gives the direction from the first point to the second, in the range -π to π.
        /// </summary>
        public static double GetVectorAngle(double x1, double y1, double x2, double y2)
        {
            // From https://gamedev.stackexchange.com/a/14023
            return Math.Atan2(y2 - y1, x2 - x1);
        }

        public static double ToRadians(this double angleDeg)
        {
            return angleDeg / 180 * Math.PI;
        }
        public static double ToDegrees(this double angleRad)
        {
            return (angleRad / Math.PI * 180);
        }
        public static double ToRadiansNormalized(this double angleDeg)
        { 
            return NormalizeAngleRad(ToRadians(angleDeg));
        }

        public static double NormalizeAngleRad(double angle)
        {
            // Brings the angle into [0, 2π) by whole turns.
            while (angle < 0)
                angle += PI2;

            while (angle >= PI2)
                angle -= PI2;

            return angle;
        }

        public static double NormalizeAngle(double angle)
        {
            if (angle > 360.0)
            {
                // Whole turns are removed in one step: 725 becomes 725 - 2 * 360 = 5. Exactly 360
                // is left as 360, and a negative value such as -90 goes through the loop below to
                // 270.
                angle -= (long)Math.Truncate(angle / 360.0) * 360.0;
            }
            else if (angle < 0)
            {
                while (angle < 0)
                    angle += 360;
            }
            return angle;
        }


        public static double GetDistance(double x1, double y1, double x2, double y2)
        { 
            double dx = x2 - x1;
            double dy = y2 - y1;

            return Math.Sqrt(dx*dx + dy*dy);
        }
        public static Point GetArcCenterByHeight(double x1, double y1, double x2, double y2, double height)
        {
            // calculate arc center using midpoint of chord and height
            double halfChord = GetDistance(x1, y1, x2, y2) * 0.5;
            // Height is the distance from the chord's midpoint to the arc, so for (0,0), (2,0) and
            // height 0.5, halfChord is 1, radius is (1 / 0.5 + 0.5) / 2 = 1.25 and r is -0.75,
            // giving the center (1, 0.75), which lies 1.25 from both ends.
            double radius = (halfChord * halfChord / height + height) * 0.5;
            double r = (height - radius) / halfChord;

            double x = (x2 + x1 + (y2 - y1) * r) * 0.5;
            double y = (y2 + y1 + (x1 - x2) * r) * 0.5;

            return new Point(x, y);
        }

        public static void Swap<T>(ref T first, ref T second)
        {
            var tmp = first;
            first = second;
            second = tmp;
        }
    }
}
