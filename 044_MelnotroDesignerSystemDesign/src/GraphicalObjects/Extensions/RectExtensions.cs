using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions
{
    /// <summary>
    /// A box's least and greatest coordinates (its sides, whichever way the page's Y runs).
    /// </summary>
    public static class RectExtensions
    {
        public static double XMin(this Rect rect) => rect.Left;

        public static double XMax(this Rect rect) => rect.Right;

        public static double YMin(this Rect rect) => rect.Top;

        public static double YMax(this Rect rect) => rect.Bottom;
    }
}
