/*
 * Static helpers for degree angles, points on circles and ellipses, bounding boxes, point hit
 * tests and quarter-turn image rotation. The point helpers take angles in degrees and convert them
 * with Radian before calling Math.Cos or Math.Sin. IsPointOnEllipse turns an Atan2 result back
 * into degrees with Degree. CalcArcBounds chains the ellipse point helper, IsBetween and
 * CalcPointsBounds, and the polyline test repeats IsPointOnLine, which uses Length. The class
 * keeps no state, so calls may come in any order.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Rt_Schematic;
using SharpDX;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using PointF = System.Drawing.PointF;

namespace Melnotro.GeometryMaker
{
    /// <summary>
    ///     Helper calss for geometry calculating
    /// </summary>
    public static class GeometryUtils
    {
        /// <summary>
        /// Brings the angle into the range 0 to 360 by whole turns. The upper test is strict, so
        /// 360 stays 360 and 720 becomes 360, while -90 becomes 270.
        /// </summary>
        public static float NormalizeAngle(float angle)
        {
            while (angle > 360f)
                angle -= 360f;
            while (angle < 0)
                angle += 360f;
            return angle;
        }

        /// <summary>
        /// Double version of the same wrap, with the same ends: 360 is kept and negative values are
        /// raised by whole turns.
        /// </summary>
        public static double NormalizeAngle(double angle)
        {
            while (angle > 360)
                angle -= 360;
            while (angle < 0)
                angle += 360;
            return angle;
        }

        /// <summary>
        ///     Get point with specified angle from center of ellipse
        /// </summary>
        ///  <param name="x">Center X</param>
        /// <param name="y">Center Y</param>
        /// <param name="radius">Radius</param>
        /// <param name="angle">Angle</param>
        /// <returns></returns>
        public static PointF GetPointFromAngle(float x, float y, float radius, float angle)
        {
            // Circle point at the angle in degrees. For example, centre (10, 10), radius 5 and
            // angle 0 give (15, 10).
            return new PointF
            {
                X = (float)(x + radius * Math.Cos(Radian(angle))),
                Y = (float)(y + radius * Math.Sin(Radian(angle)))
            };
        }

        /// <summary>
        ///     Get point with specified angle from center of ellipse
        /// </summary>
        /// <param name="x">Center X</param>
        /// <param name="y">Center Y</param>
        /// <param name="radius">Radius</param>
        /// <param name="angle">Angle</param>
        /// <returns></returns>
        public static System.Drawing.Point GetPointFromAngle(int x, int y, int radius, float angle)
        {
            // Each coordinate is rounded to the nearest integer rather than truncated.
            return new System.Drawing.Point
            {
                X = (int) Math.Round(x + radius * Math.Cos(Radian(angle))),
                Y = (int) Math.Round(y + radius * Math.Sin(Radian(angle)))
            };
        }

        /// <summary>
        /// Tests whether angle n lies on the arc swept from a to b, all in degrees and with both
        /// ends counted.
        /// </summary>
        private static bool IsBetween(float a, float b, float n)
        {
            // The double modulo also maps negative angles into 0 to 360, so -90 becomes 270.
            n = (360 + n % 360) % 360;
            a = (360 + a % 360) % 360;
            b = (360 + b % 360) % 360;

            if (a < b)
                return a <= n && n <= b;
            // Here the sweep passes through 0. For example, a = 300 and b = 30 accept 350 and 10.
            // When a equals b every angle passes, because n is always either at least a or at most
            // b.
            return a <= n || n <= b;
        }

        /// <summary>
        /// A null or empty array gives an all-zero rectangle. Otherwise the result is the smallest
        /// rectangle around every point.
        /// </summary>
        public static RawRectangleF CalcPointsBounds(RawVector2[] points)
        {
            if (points == null || points.Length == 0)
                return new RawRectangleF();

            var left = points[0].X;
            var top = points[0].Y;
            var right = left;
            var bottom = top;

            for (var i = 1; i < points.Length; i++)
            {
                left = Math.Min(left, points[i].X);
                top = Math.Min(top, points[i].Y);
                right = Math.Max(right, points[i].X);
                bottom = Math.Max(bottom, points[i].Y);
            }

            return new RawRectangleF(left, top, right, bottom);
        }

        /// <summary>
        /// Ellipse point cast to int, which truncates toward zero instead of rounding.
        /// </summary>
        public static System.Drawing.Point GetPointFromAngleForEllipse(float x, float y, float radius, float secondaryRadius, float angle)
        {
            var point = GetRawVector2FromAngleForEllipse(x, y, radius, secondaryRadius, angle);
            return new System.Drawing.Point((int)point.X, (int)point.Y);
        }

        public static float Sqr(float x)
        {
            return x * x;
        }

        /// <summary>
        /// Point where a ray from the centre at the given degree angle meets an ellipse whose
        /// horizontal semi-axis is radius and whose vertical one is secondaryRadius. A zero radius
        /// on either axis returns the centre.
        /// </summary>
        public static RawVector2 GetRawVector2FromAngleForEllipse(float x, float y, float radius, float secondaryRadius, float angle)
        {
            if (radius == 0 || secondaryRadius == 0)
                return new RawVector2(x, y);

            var ang = Radian(angle);
            var cos = (float)Math.Cos(ang);
            var sin = (float)Math.Sin(ang);

            // Polar radius of the ellipse in the ray's direction. For example, radius 2,
            // secondaryRadius 1 and angle 90 give cos near 0 and sin 1, so z is 1 and the point
            // lies 1 unit below or above the centre in y.
            var z = Math.Sqrt(1f / (Sqr(cos / radius) + Sqr(sin / secondaryRadius)));
            return new RawVector2((float)(x + z * cos),
                (float)(y + z * sin));
        }

        public static float Radian(float angle)
        {
            return (float)(angle * Math.PI / 180.0);
        }

        public static double Radian(double angle)
        {
            return angle * Math.PI / 180.0;
        }

        public static double Degree(double angle)
        {
            return angle / Math.PI * 180.0;
        }

        public static float Degree(float angle)
        {
            return (float)(angle / Math.PI * 180.0);
        }

        /// <summary>
        /// width and height are passed as the two semi-axes. The result is the bounding box of the
        /// arc from startAngle to endAngle in degrees.
        /// </summary>
        public static RawRectangleF CalcArcBounds(float x, float y, float width, float height, float startAngle, float endAngle)
        {
            var points = new List<RawVector2>();
            points.Add(GetRawVector2FromAngleForEllipse(x, y, width, height, startAngle));
            points.Add(GetRawVector2FromAngleForEllipse(x, y, width, height, endAngle));

            // Axis directions where the ellipse reaches its extreme x or y. Each one that falls
            // inside the sweep adds a point. For example, an arc from 45 to 135 adds the top or
            // bottom point at 90.
            var areas = new[] { 0.0f, 90.0f, 180.0f, 270.0f };
            foreach (var item in areas)
            {
                if (IsBetween(startAngle, endAngle, item))
                {
                    points.Add(GetRawVector2FromAngleForEllipse(x, y, width, height, item));
                }
            }

            return CalcPointsBounds(points.ToArray());
        }

        /// <summary>
        /// Axis-aligned pairs take the plain difference. Any other pair uses Pythagoras with
        /// doubles.
        /// </summary>
        public static double CalculateDistance(System.Drawing.Point point1, System.Drawing.Point point2)
        {
            if (point1.X == point2.X)
                return Math.Abs(point1.Y - point2.Y);
            if (point1.Y == point2.Y)
                return Math.Abs(point1.X - point2.X);

            double width = point2.X - point1.X;
            double height = point2.Y - point1.Y;

            return Math.Sqrt(width * width + height * height);
        }

        /// <summary>
        /// Midpoint of two integer points. Integer division truncates, so (0, 0) and (3, 5) give
        /// (1, 2).
        /// </summary>
        public static System.Drawing.Point CalculateCenter(System.Drawing.Point point1, System.Drawing.Point point2)
        {
            var result = new System.Drawing.Point();
            if (point1.X == point2.X)
            {
                result.X = point1.X;
                result.Y = Math.Min(point1.Y, point2.Y) + Math.Abs(point1.Y - point2.Y) / 2;
            }
            else if (point1.Y == point2.Y)
            {
                result.X = Math.Min(point1.X, point2.X) + Math.Abs(point1.X - point2.X) / 2;
                result.Y = point1.Y;
            }
            else
            {
                result.X = Math.Min(point1.X, point2.X) + Math.Abs(point1.X - point2.X) / 2;
                result.Y = Math.Min(point1.Y, point2.Y) + Math.Abs(point1.Y - point2.Y) / 2;
            }
            return result;
        }

        /// <summary>
        ///     Check whether point is on ellipse
        /// </summary>
        /// <param name="center">Center of ellipse </param>
        /// <param name="width">Ellipse width</param>
        /// <param name="height">Ellipse height</param>
        /// <param name="point">Test point</param>
        /// <param name="maxDistance">Delta</param>
        /// <returns>Returns true if point is on ellips, otherwise false</returns>
        public static bool IsPointOnEllipse(RawVector2 center, float width, float height, RawVector2 point, float maxDistance)
        {
            // The Atan2 result is converted to degrees for the ellipse helper. The result is a
            // distance check against that computed point.
            var angle = Degree((float)Math.Atan2(point.Y - center.Y, point.X - center.X));
            var currentPoint = GetRawVector2FromAngleForEllipse(center.X, center.Y, width, height, angle);

            // The test is strict, so a point exactly maxDistance away counts as off the ellipse.
            return Length(point, currentPoint) < maxDistance;
        }

        /// <summary>
        /// Calculate a length of a segment
        /// </summary>
        /// <param name="vector1">Segment start point</param>
        /// <param name="vector2">Segment end point</param>
        /// <returns>Length</returns>
        public static float Length(RawVector2 vector1, RawVector2 vector2)
        {
            var dx = vector1.X - vector2.X;
            var dy = vector1.Y - vector2.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        ///     Check whether point is on line
        /// </summary>
        public static bool IsPointOnLine(RawVector2 point, RawVector2 startLine, RawVector2 endLine, float maxDistance)
        {
            // A segment shorter than maxDistance is treated as a single point at startLine. This
            // also keeps the division below from using a zero length.
            var dotLength = Length(startLine, endLine);
            if (dotLength < maxDistance)
                return Length(point, startLine) < maxDistance;

            // Projects the point onto the segment, clamped to its end points, and measures the
            // distance to that projection.
            var t = ((point.X - startLine.X) * (endLine.X - startLine.X) + (point.Y - startLine.Y) * (endLine.Y - startLine.Y)) / (dotLength * dotLength);
            // Clamping makes points beyond either end measure to the nearest end point instead of
            // to the infinite line.
            t = Math.Max(0f, Math.Min(1f, t));
            return Length(point, new RawVector2(startLine.X + t * (endLine.X - startLine.X), startLine.Y + t * (endLine.Y - startLine.Y))) < maxDistance;
        }

        /// <summary>
        /// Tests each consecutive segment in turn and returns at the first hit. An empty or
        /// one-point array gives false.
        /// </summary>
        public static bool IsPointOnLines(RawVector2[] points, RawVector2 testPoint, float maxDistance, bool closed)
        {
            for (var i = 1; i < points.Length; i++)
            {
                if (IsPointOnLine(testPoint, points[i - 1], points[i], maxDistance))
                    return true;
            }
            // The closing edge from last to first is tested only when there are more than two
            // points, because with two it would be the same segment already checked.
            if (closed)
            {
                if (points.Length > 2 && IsPointOnLine(testPoint, points[0], points[points.Length - 1], maxDistance))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Even-odd ray casting: each edge crossed by a ray from (x, y) toward positive x flips the
        /// result.
        /// </summary>
        public static bool IsPointInPolygon(RawVector2[] points, float x, float y)
        {
            var result = false;
            for (var i = 0; i < points.Length; i++)
            {
                int j;
                // j is the previous vertex, and it wraps to the last one so the closing edge is
                // included.
                if (i == 0)
                    j = points.Length - 1;
                else
                    j = i - 1;

                // The first test requires the two end Y values to differ, and && stops before the
                // division otherwise, so a horizontal edge never divides by zero.
                if ((points[i].Y > y) != (points[j].Y > y) && x < (points[j].X - points[i].X) * (y - points[i].Y) / (points[j].Y - points[i].Y) + points[i].X)
                    result = !result;
            }
            return result;
        }

        /// <summary>
        /// Picks the rect corner closest to the point. Squared lengths keep the ordering and avoid
        /// a square root.
        /// </summary>
        public static System.Windows.Point ClosestVertex(System.Windows.Point point, Rect rect)
        {
            var points = new[] { rect.TopLeft, rect.BottomRight, rect.TopRight, rect.BottomLeft };
            var length = (point - points[0]).LengthSquared;
            var result = 0;
            for (var i = 1; i < 4; i++)
            {
                var newLength = (point - points[i]).LengthSquared;
                // The comparison is strict, so on a tie the corner listed earlier wins.
                if (newLength < length)
                {
                    length = newLength;
                    result = i;
                }
            }
            return points[result];
        }

        public static bool IsApproximatelyEqual(float a, float b, float tolerance = 0.0001f)
        {
            return Math.Abs(a - b) < tolerance;
        }

        /// <summary>
        /// Takes a rotation in radians. It accepts only 0, pi/2, pi and -pi/2 within 0.0001. A
        /// value of 3pi/2 throws even though it equals -pi/2 as a direction.
        /// </summary>
        public static TRotationBy90 GetOrthogonalRotation(float rotation) => rotation switch
        {
            var x when IsApproximatelyEqual(x, 0.0f) => TRotationBy90.eRotate0,
            var x when IsApproximatelyEqual(x, (float)Math.PI / 2f) => TRotationBy90.eRotate90,
            var x when IsApproximatelyEqual(x, (float)Math.PI) => TRotationBy90.eRotate180,
            var x when IsApproximatelyEqual(x, (float)Math.PI / -2f) => TRotationBy90.eRotate270,
            _ => throw new ArgumentException("Rotation angle not orthogonal!")
        };

        public struct TransformParameters
        {
            public TRotationBy90 Rotation;
            public float X, Y, Width, Height;
        }

        /// <summary>
        /// Rotates the image in place and returns an object built from an action that applies the
        /// inverse turn.
        /// </summary>
        public static IDisposable RotateImageWithScopedUndo(Image image, TRotationBy90 rotation)
        {
            if (rotation == TRotationBy90.eRotate0)
            {
                // No rotation was applied, so the returned action does nothing.
                return new EventDisposible(() => { });
            }

            switch (rotation)
            {
                case TRotationBy90.eRotate90:
                    image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case TRotationBy90.eRotate180:
                    image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case TRotationBy90.eRotate270:
                    image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                default:
                    break;
            }

            return new EventDisposible(() =>
            {
                switch (rotation)
                {
                    case TRotationBy90.eRotate90:
                        // A 90 turn is undone by a 270 turn, and the reverse holds for 270 below.
                        image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                    case TRotationBy90.eRotate180:
                        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;
                    case TRotationBy90.eRotate270:
                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                    default:
                        break;
                }
            });
        }
    }
}
