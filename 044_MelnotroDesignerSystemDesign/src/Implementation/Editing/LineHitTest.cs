/*
 * Tests whether a point lies within a tolerance of a line segment. The gap is measured along one
 * axis, not perpendicular to the line.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using System;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing
{
    using Math = System.Math;
    public sealed class LineHitTest : IHitTestable
    {
        private readonly double tolerance;
        private Point point1;
        private Point point2;

        public LineHitTest(Point point1, Point point2, double tolerance = 1)
        {
            this.point1 = point1;
            this.point2 = point2;
            this.tolerance = tolerance;
        }

        /// <summary>
        /// A segment wider than the tolerance and at least as wide as tall compares the point's Y
        /// with the line's Y at that X, when the point lies strictly between the end X values.
        /// Example: for (0,0)-(10,5), tolerance 1 and point (4,2.5), the line's Y at 4 is 2, the
        /// gap is 0.5, so it is a hit. Failing that, a segment taller than the tolerance compares X
        /// at the point's Y. Otherwise the result comes from PointHelper.IsNearby with either
        /// endpoint.
        /// </summary>
        public bool HitTest(Point point)
        {
            double xMin = Math.Min(point1.X, point2.X);
            double yMin = Math.Min(point1.Y, point2.Y);
            double xMax = Math.Max(point1.X, point2.X);
            double yMax = Math.Max(point1.Y, point2.Y);
            double width = point2.X - point1.X;
            double height = point2.Y - point1.Y;
            if (Math.Abs(width) > this.tolerance && Math.Abs(width) >= Math.Abs(height) && point.X > xMin && point.X < xMax)
            {
                return Math.Abs(point1.Y + ((height / width) * (point.X - point1.X)) - point.Y) < this.tolerance;
            }

            if (Math.Abs(height) > this.tolerance && point.Y > yMin && point.Y < yMax)
            {
                return Math.Abs(point1.X + ((width / height) * (point.Y - point1.Y)) - point.X) < this.tolerance;
            }

            return PointHelper.IsNearby(point1, point, tolerance) || PointHelper.IsNearby(point2, point, tolerance);
        }
    }
}
