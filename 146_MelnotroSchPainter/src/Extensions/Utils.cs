/*
 * Integer geometry helpers for the painter. They move, mirror and quarter-turn points and point
 * lists, compute angles and distances, and find the closest corners between rectangles. Helpers
 * built on LineEquation find points along a line, pick an arc start angle, sample an arc into
 * points and locate the sampled point nearest a line. The list methods change their List<Point>
 * arguments in place. Most results are rounded back to int, so values derived from them carry
 * rounding.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Painter;
using EDP;
using rt_basic;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Melnotro.Sch.Painter.Extensions
{
    public static class Utils
    {
        public static void PointListMoveBy(List<Point> list, int x, int y)
        {
            for (var j = 0; j < list.Count; j++)
            {
                list[j] = new Point(list[j].X + x, list[j].Y + y);
            }
        }

        public static void PointListMirrorVert(List<Point> list, int x)
        {
            for (var j = 0; j < list.Count; j++)
            {
                // Reflects each point across the vertical line at x using x' = 2x - X, so with x =
                // 10 a point at 13 moves to 7.
                list[j] = new Point(x - (list[j].X - x), list[j].Y);
            }
        }

        public static Rectangle RectangleFromPoints(int x1, int y1, int x2, int y2)
        {
            // Takes any two opposite corners and normalizes them to a top-left origin with
            // non-negative size.
            return new Rectangle(Math.Min(x1, x2), Math.Min(y1, y2), MathAbs(x1 - x2), MathAbs(y1 - y2));
        }

        public static int MathAbs(this int value)
        {
            // Math.Abs throws OverflowException for int.MinValue, so that single value is clamped
            // to int.MaxValue instead.
            if (value == int.MinValue)
            {
                return int.MaxValue;
            }
            return Math.Abs(value);
        }

        public static Point PointRotatedAroundPoint(Point source, TRotationBy90 rotation, Point center)
        {
            var dX = source.X - center.X;
            var dY = source.Y - center.Y;
            var newDX = dX;
            var newDY = dY;
            // Quarter turns swap and negate the offsets from the centre. With eRotate90, source
            // (15,10) around (10,10) has offset (5,0), which becomes (0,5) and ends at (10,15).
            // eRotate0 and unlisted values leave the point unchanged.
            switch (rotation)
            {
                case TRotationBy90.eRotate90:
                    newDX = -dY;
                    newDY = dX;
                    break;
                case TRotationBy90.eRotate180:
                    newDX = -dX;
                    newDY = -dY;
                    break;
                case TRotationBy90.eRotate270:
                    newDX = dY;
                    newDY = -dX;
                    break;
            }

            return new Point(center.X + newDX, center.Y + newDY);
        }

        /// <summary>
        /// Rotates about the origin with the same mapping as PointRotatedAroundPoint; unlisted
        /// values return the point unchanged.
        /// </summary>
        public static Point RotatePointBy90(Point point, TRotationBy90 angle)
        {
            switch (angle)
            {
                case TRotationBy90.eRotate0:
                    return point;
                case TRotationBy90.eRotate90:
                    return new Point(-point.Y, point.X);
                case TRotationBy90.eRotate180:
                    return new Point(-point.X, -point.Y);
                case TRotationBy90.eRotate270:
                    return new Point(point.Y, -point.X);
                default:
                    return point;
            }
        }

        public static void PointListRotate(List<Point> list, int x, int y, TRotationBy90 angle)
        {
            // RotatePointBy90 turns about the origin, so the list is shifted to put the pivot (x,
            // y) at the origin, rotated, and shifted back. Both shifts are skipped when the pivot
            // already is the origin.
            if (x != 0 || y != 0)
            {
                PointListMoveBy(list, -x, -y);
            }

            for (var j = 0; j < list.Count; j++)
            {
                list[j] = RotatePointBy90(list[j], angle);
            }

            if (x != 0 || y != 0)
            {
                PointListMoveBy(list, x, y);
            }
        }

        public static float MiddleAngle(float ang1, float ang2)
        {
            // When ang2 is not greater than ang1, the span is taken to wrap past zero and 180 is
            // added. Angles 300 and 60 give 360, the middle of the arc from 300 through 0 to 60.
            // Equal angles, such as 90 and 90, give 270, the opposite point.
            if (ang2 > ang1)
            {
                return (ang1 + ang2) / 2f;
            }
            return (ang1 + ang2) / 2f + 180f;
        }

        public static int GetDistanceBetweenLocations(this Point p1, Point p2)
        {
            // Euclidean distance rounded to the nearest int: (0,0) to (3,4) gives 5. Because of
            // this rounding, nearby distances can compare equal.
            return (int)Math.Round(
                Math.Sqrt((GeometryUtils.Sqr((float)(p1.X - p2.X)) + GeometryUtils.Sqr((float)(p1.Y - p2.Y))))
            );
        }

        public static Point GetClosestCornerFromPoint(Point point, Rectangle rect)
        {
            // distance of point to rect corners
            var distL0 = GetDistanceBetweenLocations(point, new Point(rect.Left, rect.Bottom));
            var distL1 = GetDistanceBetweenLocations(point, new Point(rect.Left, rect.Top));
            var distL2 = GetDistanceBetweenLocations(point, new Point(rect.Right, rect.Top));
            var distL3 = GetDistanceBetweenLocations(point, new Point(rect.Right, rect.Bottom));

            // Ties resolve in the order left-bottom, left-top, right-top, right-bottom, since the
            // first match below wins.
            var minDist = Math.Min(Math.Min(Math.Min(distL0, distL1), distL2), distL3);

            if (minDist == distL0)
            {
                return new Point(rect.Left, rect.Bottom);
            }
            if (minDist == distL1)
            {
                return new Point(rect.Left, rect.Top);
            }
            if (minDist == distL2)
            {
                return new Point(rect.Right, rect.Top);
            }
            return new Point(rect.Right, rect.Bottom);
        }

        public static void GetClosestCorners(Rectangle rect1, Rectangle rect2, out Point loc1, out Point loc2)
        {
            loc1 = new Point(0, 0);
            loc2 = new Point(0, 0);

            // Each corner of rect1 is paired with its nearest corner of rect2, and the closest
            // pair is chosen. Ties prefer corners in the same order as in
            // GetClosestCornerFromPoint.
            var l = new Point(rect1.Left, rect1.Bottom);
            var r = GetClosestCornerFromPoint(l, rect2);
            var dLocLL = GetDistanceBetweenLocations(r, l);

            l.X = rect1.Left;
            l.Y = rect1.Top;
            var r1 = GetClosestCornerFromPoint(l, rect2);
            var dLocLU = GetDistanceBetweenLocations(r1, l);

            l.X = rect1.Right;
            l.Y = rect1.Top;
            var r2 = GetClosestCornerFromPoint(l, rect2);
            var dLocRU = GetDistanceBetweenLocations(r2, l);

            l.X = rect1.Right;
            l.Y = rect1.Bottom;
            var r3 = GetClosestCornerFromPoint(l, rect2);
            var dLocRL = GetDistanceBetweenLocations(r3, l);

            var minDist = Math.Min(Math.Min(Math.Min(dLocLL, dLocLU), dLocRU), dLocRL);
            if (minDist == dLocLL)
            {
                loc1 = new Point(rect1.Left, rect1.Bottom);
                loc2 = r;
            }
            else if (minDist == dLocLU)
            {
                loc1 = new Point(rect1.Left, rect1.Top);
                loc2 = r1;
            }
            else if (minDist == dLocRU)
            {
                loc1 = new Point(rect1.Right, rect1.Top);
                loc2 = r2;
            }
            else
            {
                loc1 = new Point(rect1.Right, rect1.Bottom);
                loc2 = r3;
            }
        }

        public static bool FloatEqual(float f1, float f2)
        {
            // Uses an absolute tolerance, not one scaled to the size of the values.
            return Math.Abs(f1 - f2) < 0.00001f;
        }

        public static float Degrees(float radians)
        {
            return (float)(radians * 57.29577951308232);
        }

        public static Point GetLocationFromAngle(Point center, int radius, float angle)
        {
            // The angle is in degrees and y grows with the sine, so centre (0,0), radius 10 and
            // angle 90 give (0,10). Coordinates use Math.Round's default half-to-even rounding.
            var ang = GeometryUtils.Radian(angle);
            return new Point
            {
                X = (int)Math.Round(center.X + radius * Math.Cos(ang)),
                Y = (int)Math.Round(center.Y + radius * Math.Sin(ang))
            };
        }

        public static float GetAngleFromLocations(Point center, Point anglePoint)
        {
            float angle = 0;
            // Coinciding points have no direction and return 0.
            if (FloatEqual(center.X, anglePoint.X) && FloatEqual(center.Y, anglePoint.Y))
            {
                return angle;
            }

            // Axis-aligned cases are settled directly, which also keeps the Atan argument below
            // from dividing by zero.
            if (FloatEqual(center.X, anglePoint.X))
            {
                if (anglePoint.Y > center.Y)
                {
                    angle = 90f;
                }
                else
                {
                    angle = 270f;
                }
            }
            else if (FloatEqual(center.Y, anglePoint.Y))
            {
                if (anglePoint.X > center.X)
                {
                    angle = 0f;
                }
                else
                {
                    angle = 180f;
                }
            }
            else
            {
                // Atan only covers -90 to 90 degrees, so the result is shifted by quadrant to land
                // in 0 up to 360. An offset of (1,-1) gives -45 + 360 = 315, (-1,1) gives -45 +
                // 180 = 135, and (-1,-1) gives 45 + 180 = 225.
                var ang = Degrees((float)Math.Atan((double)(anglePoint.Y - center.Y) / (anglePoint.X - center.X)));
                if (anglePoint.X > center.X && anglePoint.Y > center.Y)
                {
                    // nop
                }
                else if (anglePoint.X > center.X && anglePoint.Y < center.Y)
                {
                    ang = 360f + ang;
                }
                else if (anglePoint.X < center.X && anglePoint.Y > center.Y)
                {
                    ang = 180f + ang;
                }
                else if (anglePoint.X < center.X && anglePoint.Y < center.Y)
                {
                    ang = 180f + ang;
                }
                angle = ang;
            }
            return angle;
        }

        public static bool LocationsEqual(this TLocation loc1, TLocation loc2)
        {
            return loc1.X == loc2.X && loc1.Y == loc2.Y;
        }

        public static (Point P1, Point P2) GetPointsMovedByVectorFromCenter(this Point centerPoint, LineEquation lineEquation, int vectorLength)
        {
            var centerX = centerPoint.X;
            var centerY = centerPoint.Y;
            // Returns the two points at vectorLength from centerPoint along the line, one on each
            // side; centerPoint is expected to lie on the line. Horizontal (A = 0) and vertical (B
            // = 0) lines are solved directly.
            if (lineEquation.A == 0)
            {
                return (
                    new Point(centerX - vectorLength, centerY),
                    new Point(centerX + vectorLength, centerY)
                );
            }

            if (lineEquation.B == 0)
            {
                return (
                    new Point(centerX, centerY - vectorLength),
                    new Point(centerX, centerY + vectorLength)
                );
            }

            // The general case substitutes y = A*x + C, which assumes the B = -1 form, into (x -
            // cx)^2 + (y - cy)^2 = L^2 and solves the quadratic. A = 1, C = 0, centre (0,0) and L
            // = 10 give a = 2, b = 0, c = -100 and delta = 800, so x = -7 and 7 and the points are
            // (-7,-7) and (7,7).
            var a = 1 + Math.Pow(lineEquation.A, 2);
            var b = 2 * (lineEquation.A * (lineEquation.C - centerY) - centerX);
            var c = Math.Pow(centerX, 2) + Math.Pow(lineEquation.C - centerY, 2) - Math.Pow(vectorLength, 2);
            var delta = Math.Pow(b, 2) - 4 * a * c;
            var x1 = (int)Math.Round(
                -(b + Math.Sqrt(delta)) / (2 * a),
                MidpointRounding.AwayFromZero
            );
            var x2 = (int)Math.Round(
                -(b - Math.Sqrt(delta)) / (2 * a),
                MidpointRounding.AwayFromZero
            );
            var y1 = (int)Math.Round(
                lineEquation.A * x1 + lineEquation.C,
                MidpointRounding.AwayFromZero
            );
            var y2 = (int)Math.Round(
                lineEquation.A * x2 + lineEquation.C,
                MidpointRounding.AwayFromZero
            );

            return (
                new Point(x1, y1),
                new Point(x2, y2)
            );
        }

        public static double GetArcStartAngle(int vectorX, int vectorY, LineEquation lineEquation)
        {
            // Axis-aligned lines get fixed angles chosen by the sign of one vector component,
            // where zero counts as positive.
            if (lineEquation.A == 0)
            {
                return vectorX >= 0 ? 270 : 90;
            }

            if (lineEquation.B == 0)
            {
                return vectorY >= 0 ? 180 : 0;
            }

            // Otherwise the result is 270 or 90, chosen by the sign of vectorX, minus the line's
            // slope angle in degrees. A = 1 with vectorX >= 0 gives 270 - 45 = 225.
            var arcStartAngle = EDP.Utils.RadiansToDegrees(Math.Atan(lineEquation.A));

            return (vectorX >= 0 ? 270 : 90) - arcStartAngle;
        }

        public static Point[] GetPointsFromArc(
            double centerX,
            double centerY,
            double radiusX,
            double radiusY,
            double startAngle,
            double sweepAngle,
            bool needFirstPoint = true,
            bool needLastPoint = true,
            int udsteps = 72
        )
        {
            // The sweep is split into numLines equal steps, giving numLines + 1 points with the
            // last at startAngle + sweepAngle; angles are in degrees. The 0.0001 added before
            // rounding pushes a value sitting exactly at .5 upward instead of to the even
            // neighbour.
            var numLines = (int)Math.Round(0.0001 + udsteps * sweepAngle * 0.5 / Math.PI) + 1;
            var currentAngle = EDP.Utils.DegreesToRadians(startAngle);
            var deltaAngle = EDP.Utils.DegreesToRadians(sweepAngle / numLines);

            // add little more cells
            var points = new Point[numLines + 1];

            for (var i = 0; i <= numLines; i++)
            {
                // A skipped first or last point still advances the angle. Its slot stays at the
                // default Point (0,0), and the returned array keeps its full length.
                if (i == 0 && !needFirstPoint || i == numLines && !needLastPoint)
                {
                    currentAngle += deltaAngle;
                    continue;
                }

                var x = (int)Math.Round(
                    centerX + Math.Cos(currentAngle) * radiusX,
                    MidpointRounding.AwayFromZero
                );
                // y is the centre minus the sine, the opposite sign to GetLocationFromAngle, so
                // increasing angles move towards smaller y.
                var y = (int)Math.Round(
                    centerY - Math.Sin(currentAngle) * radiusY,
                    MidpointRounding.AwayFromZero
                );
                points[i] = new Point(x, y);
                currentAngle += deltaAngle;
            }

            return points;
        }

        public static int FindIndexOfPointClosestToLine(Point[] points, LineEquation lineEquation)
        {
            var minDistanceIndex = 0;
            // Reads points[0] directly, so the array must not be empty. The strict comparison
            // keeps the earliest index when distances tie.
            var minimalDistance = GetPointDistanceFromLine(points[0], lineEquation);
            for (var i = 1; i < points.Length; i++)
            {
                var distance = GetPointDistanceFromLine(points[i], lineEquation);
                if (!(distance < minimalDistance))
                    continue;

                minDistanceIndex = i;
                minimalDistance = distance;
            }

            return minDistanceIndex;
        }

        private static double GetPointDistanceFromLine(Point point, LineEquation lineEquation)
        {
            // Perpendicular distance |A*x + B*y + C| / sqrt(A^2 + B^2), which holds for any of the
            // LineEquation forms.
            return Math.Abs(lineEquation.A * point.X + lineEquation.B * point.Y + lineEquation.C) / Math.Sqrt(Math.Pow(lineEquation.A, 2) + Math.Pow(lineEquation.B, 2));
        }
    }
}
