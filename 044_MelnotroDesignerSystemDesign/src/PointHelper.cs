using System;
using System.Windows;

namespace Melnotro.Designer.SystemDesign
{
    /// <summary>
    /// Points compared within a tolerance, as the wires and their paths compare them (on the page,
    /// in points). Declared at the system designer's root so every part of it finds them; called
    /// both as extensions and as PointHelper.IsNearby(a, b, tolerance).
    /// </summary>
    public static class PointHelper
    {
        /// <summary>
        /// True when the points are no further apart than the tolerance.
        /// </summary>
        public static bool IsNearby(this Point point, Point other, double tolerance)
        {
            return (point - other).Length <= tolerance;
        }

        /// <summary>
        /// True when the points are further apart than the tolerance (by default, when they differ
        /// at all beyond rounding).
        /// </summary>
        public static bool HasDistance(this Point point, Point other, double tolerance = 1e-8)
        {
            return (point - other).Length > tolerance;
        }

        /// <summary>
        /// True when the points lie on one horizontal line (their heights within the tolerance).
        /// </summary>
        public static bool IsOnHorizonalLine(this Point point, Point other, double tolerance)
        {
            return Math.Abs(point.Y - other.Y) <= tolerance;
        }

        /// <summary>
        /// True when the points lie on one vertical line (their X within the tolerance).
        /// </summary>
        public static bool IsOnVerticalLine(this Point point, Point other, double tolerance)
        {
            return Math.Abs(point.X - other.X) <= tolerance;
        }

        /// <summary>
        /// True when the points lie on one horizontal or one vertical line.
        /// </summary>
        public static bool IsOnOrthogonalLine(this Point point, Point other, double tolerance)
        {
            return point.IsOnHorizonalLine(other, tolerance) || point.IsOnVerticalLine(other, tolerance);
        }

        public static double SquareDistanceTo(this Point point, Point other)
        {
            return (point - other).LengthSquared;
        }

        public static Point MiddlePoint(Point first, Point second)
        {
            return new Point((first.X + second.X) / 2, (first.Y + second.Y) / 2);
        }
    }

    /// <summary>
    /// Directions told apart within a tolerance.
    /// </summary>
    public static class VectorExtensions
    {
        /// <summary>
        /// True when both parts are within the tolerance of 0 (by default, exactly 0).
        /// </summary>
        public static bool IsZero(this Vector vector, double tolerance = 0)
        {
            return Math.Abs(vector.X) <= tolerance && Math.Abs(vector.Y) <= tolerance;
        }

        /// <summary>
        /// True for a direction along X: its Y within the tolerance, its X beyond it.
        /// </summary>
        public static bool IsHorizontal(this Vector vector, double tolerance)
        {
            return Math.Abs(vector.Y) <= tolerance && Math.Abs(vector.X) > tolerance;
        }

        /// <summary>
        /// True for a direction along Y: its X within the tolerance, its Y beyond it.
        /// </summary>
        public static bool IsVertical(this Vector vector, double tolerance)
        {
            return Math.Abs(vector.X) <= tolerance && Math.Abs(vector.Y) > tolerance;
        }
    }

    /// <summary>
    /// Boxes told apart as lines: as the collision bounds do, a horizontal one is wider than the
    /// tolerance and thinner than it, a vertical one the other way round.
    /// </summary>
    public static class RectLineExtensions
    {
        public static bool IsHorizontal(this Rect rect, double tolerance)
        {
            return !rect.IsEmpty && rect.Width > tolerance && rect.Height < tolerance;
        }

        public static bool IsVertical(this Rect rect, double tolerance)
        {
            return !rect.IsEmpty && rect.Width < tolerance && rect.Height > tolerance;
        }
    }
}
