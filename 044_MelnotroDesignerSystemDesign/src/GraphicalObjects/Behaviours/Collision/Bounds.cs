/*
 * Wraps a WPF Rect in a read-only struct whose corners are normalized, with left and top holding
 * the minimum coordinates whichever corner order the caller passes. Every constructor goes through
 * CreateBounds, and Extend returns a new instance. Intersection uses a small precision margin, and
 * the emptiness and orientation checks compare width and height against tolerances.
 */
using System;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision
{
    /// <summary>
    /// Rectangle wrapper to achieve immutable instance in case of frequent access.
    /// </summary>
    public readonly struct Bounds
    {
        private const double Tolerance = 1e-07;

        private readonly Rect bounds;

        public Bounds(Rect rect)
        {
            bounds = CreateBounds(rect.Left, rect.Right, rect.Top, rect.Bottom);
        }

        public Bounds(Point point1, Point point2)
        {
            bounds = CreateBounds(point1.X, point2.X, point1.Y, point2.Y);
        }

        public Bounds(double x0, double y0, double x1, double y1)
        {
            // Arguments arrive as (x0, y0, x1, y1) but CreateBounds takes (x0, x1, y0, y1), hence
            // the reordering.
            bounds = CreateBounds(x0, x1, y0, y1);
        }

        private Bounds Extend(double extendX, double extendY)
        {
            // Grows each side outward, so Extend(2) on a 10 by 4 box gives 14 by 8; CreateBounds
            // re-normalizes if a negative value makes the sides cross.
            return new Bounds(bounds.Left - extendX, bounds.Top - extendY, bounds.Right + extendX, bounds.Bottom + extendY);
        }

        public Bounds Extend(double value)
        {
            return Extend(value, value);
        }

        /// <summary>
        /// Returns null when the boxes do not touch; otherwise the overlap runs from the larger
        /// left and top edges to the smaller right and bottom edges.
        /// </summary>
        public Bounds? GetIntersection(Bounds bounds)
        {
            if (IsIntersectWith(bounds))
            {
                return new Bounds(new Rect(
                    new Point(Math.Max(bounds.BoundBox.Left, BoundBox.Left), Math.Max(bounds.BoundBox.Top, BoundBox.Top)),
                    new Point(Math.Min(bounds.BoundBox.Right, BoundBox.Right), Math.Min(bounds.BoundBox.Bottom, BoundBox.Bottom))));
            }

            return null;
        }

        private bool IsIntersectWith(Bounds bounds, double precision = 1e-06)
        {
            var argBounds = bounds.BoundBox;
            var ownBounds = BoundBox;
            // Boxes count as apart only when one ends more than precision before the other starts
            // on an axis, so touching edges count as intersecting.
            return !(argBounds.X + argBounds.Width < ownBounds.X - precision) &&
                   !(ownBounds.X + ownBounds.Width < argBounds.X - precision) &&
                   !(argBounds.Y + argBounds.Height < ownBounds.Y - precision) &&
                   !(ownBounds.Y + ownBounds.Height < argBounds.Y - precision);
        }

        private static Rect CreateBounds(double x0, double x1, double y0, double y1)
        {
            // Corners (5, 1) and (2, 8) yield a rect from (2, 1) to (5, 8).
            var xMin = Math.Min(x0, x1);
            var xMax = Math.Max(x0, x1);
            var yMin = Math.Min(y0, y1);
            var yMax = Math.Max(y0, y1);
            return new Rect(new Point(xMin, yMin), new Point(xMax, yMax));
        }


        public bool IsEmpty()
        {
            // Both dimensions must be tiny, so a flat horizontal or vertical segment is not empty.
            return bounds.Width < Tolerance && bounds.Height < Tolerance;
        }

        public bool IsHorizontal(double tolerance)
        {
            return bounds.Width > tolerance && bounds.Height < tolerance;
        }

        public bool IsVertical(double tolerance)
        {
            return bounds.Width < tolerance && bounds.Height > tolerance;
        }

        public Rect BoundBox => bounds;

        public override string ToString()
        {
            return bounds.ToString();
        }
    }
}
