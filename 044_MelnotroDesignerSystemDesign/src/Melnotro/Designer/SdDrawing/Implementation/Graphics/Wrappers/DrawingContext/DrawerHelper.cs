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

        // Rounds both components to whole numbers (its caller, the document control, wrote it beside ToVector).
        public static Vector ToRound(this Vector vector) => new Vector(System.Math.Round(vector.X), System.Math.Round(vector.Y));
    }
}
