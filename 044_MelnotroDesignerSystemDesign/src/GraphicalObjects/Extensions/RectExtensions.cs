using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions
{
    /// <summary>
    /// A box's least and greatest coordinates (its sides, whichever way the page's Y runs), its corners as control
    /// points and back, and distances of points.
    /// </summary>
    public static class RectExtensions
    {
        public static double XMin(this Rect rect) => rect.Left;

        public static double XMax(this Rect rect) => rect.Right;

        public static double YMin(this Rect rect) => rect.Top;

        public static double YMax(this Rect rect) => rect.Bottom;

        /// <summary>
        /// The box spanned by its corners again, its sides in order whichever corner it was made from.
        /// </summary>
        public static Rect CorrectSides(this Rect rect) => rect.IsEmpty ? rect : new Rect(rect.TopLeft, rect.BottomRight);

        /// <summary>
        /// Whether the point lies within the tolerance of one of the box's corners.
        /// </summary>
        public static bool IsVertex(this Rect rect, Point point, double tolerance)
        {
            foreach (Point corner in new[] { rect.TopLeft, rect.TopRight, rect.BottomRight, rect.BottomLeft })
            {
                if (Math.Abs(corner.X - point.X) <= tolerance && Math.Abs(corner.Y - point.Y) <= tolerance)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The box's corners as control points 0 to 3: top left, top right, bottom right, bottom left (0/2 and 1/3 are
        /// the diagonals).
        /// </summary>
        public static ControlPointData[] ToControlPointDatas(this Rect rect)
        {
            return new[]
            {
                new ControlPointData { Index = 0, Location = rect.TopLeft },
                new ControlPointData { Index = 1, Location = rect.TopRight },
                new ControlPointData { Index = 2, Location = rect.BottomRight },
                new ControlPointData { Index = 3, Location = rect.BottomLeft }
            };
        }

        /// <summary>
        /// The box of four corner control points (ToControlPointDatas' order): the diagonal of the active (dragged)
        /// corner, else the diagonal of corners 0 and 2.
        /// </summary>
        public static Rect ToRect(this ControlPointData[] points)
        {
            int active = Array.FindIndex(points, p => p.Active);
            int first = active < 0 ? 0 : active;
            return new Rect(points[first].Location, points[(first + 2) % 4].Location);
        }

        public static double DistanceTo(this Point point, Point other) => (point - other).Length;
    }
}
