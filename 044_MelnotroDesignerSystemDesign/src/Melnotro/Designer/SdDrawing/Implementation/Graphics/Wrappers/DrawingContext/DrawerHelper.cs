using System.Windows;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext
{
    /// <summary>
    /// Converts between WPF Point, Vector and Size so offset arithmetic can be written with
    /// vectors.
    /// </summary>
    public static class DrawerHelper
    {
        public static Point ToPoint(this Vector vector) => new Point(vector.X, vector.Y);
        public static Vector ToVector(this Point point) => new Vector(point.X, point.Y);
        public static Vector ToVector(this Size size) => new Vector(size.Width, size.Height);
    }
}
