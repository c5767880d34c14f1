using System.Windows;

namespace Melnotro.Designer.SdDrawing.Implementation.Extensions
{
    // Centres of boxes and segments, which no file of the tree held: written from their callers (a comment's mark
    // placed at its area's centre, a region's control point between two of its points).
    public static class PointRectExtensions
    {
        public static Point GetCenter(this Rect rect) => new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

        public static Point GetMiddlePoint(this Point point, Point other) => new Point((point.X + other.X) / 2, (point.Y + other.Y) / 2);
    }
}
