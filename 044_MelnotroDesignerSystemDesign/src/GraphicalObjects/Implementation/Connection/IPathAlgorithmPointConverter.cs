using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    /// <typeparam name="T">The point or vector type that is supported by PathFinder.</typeparam>
    public interface IPathAlgorithmPointConverter<T>
    {
        /// <summary>
        /// Maps page coordinates into the path finder's own point type.
        /// </summary>
        T ConvertTo(Point point);

        (T topLeft, T bottomRight) ConvertRectTo(Point topLeft, Point bottomRight, Point? origin);

        /// <summary>
        /// Reverses ConvertTo so found paths come back in page coordinates.
        /// </summary>
        Point ConvertBack(T point);
    }
}
