/*
 * Extension helpers for TCoordRect: conversions to System.Drawing and SharpDX rectangles with
 * ordered edges, size and inflation, and hit tests of a point or a line segment against the
 * rectangle. The hit tests expect Left <= Right and Bottom <= Top, with Top as the larger y.
 */
using Basic;
using Extensions = Melnotro.Sch.Painter.Extensions;

using SharpDX.Mathematics.Interop;
using System;
using System.Drawing;

namespace Melnotro.Sch.Painter
{
    public static class TCoordRectHelper
    {
        /// <summary>
        /// Uses the smaller of each edge pair as the origin and the absolute difference as the
        /// size, so a rectangle stored with either y order gives a non-negative Rectangle.
        /// </summary>
        public static Rectangle ToRectangle(this TCoordRect rect)
        {
            return new Rectangle
            {
                X = Math.Min(rect.Left, rect.Right),
                Y = Math.Min(rect.Top, rect.Bottom),
                Width = Extensions.Utils.MathAbs(rect.Left - rect.Right),
                Height = Extensions.Utils.MathAbs(rect.Bottom - rect.Top),
            };
        }

        public static RawRectangleF ToRawRectangleF(this TCoordRect rect)
        {
            return new RawRectangleF
            {
                Left = Math.Min(rect.Left, rect.Right),
                Top = Math.Min(rect.Top, rect.Bottom),
                Right = Math.Max(rect.Left, rect.Right),
                Bottom = Math.Max(rect.Top, rect.Bottom),
            };
        }

        public static int Width(this TCoordRect rect)
            => Extensions.Utils.MathAbs(rect.Left - rect.Right);

        public static int Height(this TCoordRect rect)
            => Extensions.Utils.MathAbs(rect.Top - rect.Bottom);

        public static Size Size(this TCoordRect rect)
            => new Size(
                rect.Width(),
                rect.Height());

        /// <summary>
        /// When Top is above Bottom, this grows the rectangle by dx on each horizontal side and dy
        /// on each vertical side; negative values shrink it.
        /// </summary>
        public static TCoordRect InflateRect(this TCoordRect rect, int dx, int dy)
        {
            var result = new TCoordRect();
            result.Left = rect.Left - dx;
            result.Right = rect.Right + dx;
            result.Bottom = rect.Bottom - dy;
            result.Top = rect.Top + dy;
            return result;
        }

        /// <summary>
        /// Returns true if either endpoint lies inside. Otherwise it checks each of the four edge
        /// lines the segment strictly crosses and interpolates where the segment meets that line.
        /// Example: with Left 0, Right 10, Bottom 0, Top 10 and a segment from (-5, 0) to (5, 20),
        /// the Left line is crossed, vDist = 5 / 10 = 0.5 and y = 0 + 20 * 0.5 = 10, which lies in
        /// [0, 10].
        /// </summary>
        public static bool Intersect(this TCoordRect rect, Point point1, Point point2)
        {
            if (rect.Intersect(point1) || rect.Intersect(point2))
            {
                return true;
            }

            double pointsXDistance;
            double pointsYDistance;

            // Local function that assigns the captured distances. Each branch calls it before
            // reading them, which also satisfies definite assignment.
            void CalculatePointsDistances()
            {
                pointsXDistance = Math.Abs(point1.X - point2.X);
                pointsYDistance = Math.Abs(point1.Y - point2.Y);
            }

            if (IsBetweenX(point1, point2, rect.Left))
            {
                // A horizontal segment crossing the Left line meets it at its own y, so only that
                // y needs checking.
                if (point1.Y == point2.Y)
                {
                    if (point1.Y >= rect.Bottom && point1.Y <= rect.Top)
                    {
                        return true;
                    }
                }
                else
                {
                    CalculatePointsDistances();
                    var vDist = (double)Math.Abs(rect.Left - point1.X) / pointsXDistance;
                    // The sign term walks from point1 toward point2 because both distances are
                    // absolute.
                    var y = point1.Y + pointsYDistance * vDist * (point1.Y < point2.Y ? 1 : -1);
                    if (y >= rect.Bottom && y <= rect.Top)
                    {
                        return true;
                    }
                }
            }

            if (IsBetweenX(point1, point2, rect.Right))
            {
                if (point1.Y == point2.Y)
                {
                    if (point1.Y >= rect.Bottom && point1.Y <= rect.Top)
                    {
                        return true;
                    }
                }
                else
                {
                    CalculatePointsDistances();
                    var vDist = (double)Math.Abs(rect.Right - point1.X) / pointsXDistance;
                    var y = point1.Y + pointsYDistance * vDist * (point1.Y < point2.Y ? 1 : -1);
                    if (y >= rect.Bottom && y <= rect.Top)
                    {
                        return true;
                    }
                }
            }

            if (IsBetweenY(point1, point2, rect.Bottom))
            {
                if (point1.X == point2.X)
                {
                    if (point1.X >= rect.Left && point1.X <= rect.Right)
                    {
                        return true;
                    }
                }
                else
                {
                    CalculatePointsDistances();
                    var hDist = (double)Math.Abs(rect.Bottom - point1.Y) / pointsYDistance;
                    var x = point1.X + pointsXDistance * hDist * (point1.X < point2.X ? 1 : -1);
                    if (x >= rect.Left && x <= rect.Right)
                    {
                        return true;
                    }
                }
            }

            if (IsBetweenY(point1, point2, rect.Top))
            {
                if (point1.X == point2.X)
                {
                    if (point1.X >= rect.Left && point1.X <= rect.Right)
                    {
                        return true;
                    }
                }
                else
                {
                    CalculatePointsDistances();
                    var hDist = (double)Math.Abs(rect.Top - point1.Y) / pointsYDistance;
                    var x = point1.X + pointsXDistance * hDist * (point1.X < point2.X ? 1 : -1);
                    if (x >= rect.Left && x <= rect.Right)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Edges are inclusive, so a point on any border counts as inside.
        /// </summary>
        public static bool Intersect(this TCoordRect rect, Point point)
            => rect.Left <= point.X && rect.Right >= point.X
                && rect.Bottom <= point.Y && !(rect.Top < point.Y);

        /// <summary>
        /// Comparisons are strict, so a segment with an endpoint exactly on the edge line does not
        /// count as crossing it; the endpoint test covers such ends when they lie inside.
        /// </summary>
        private static bool IsBetweenX(Point point1, Point point2, int value)
            => (point1.X < value && point2.X > value)
                || (point2.X < value && point1.X > value);

        private static bool IsBetweenY(Point point1, Point point2, int value)
            => (point1.Y < value && point2.Y > value)
                || (point2.Y < value && point1.Y > value);          
    }
}
