/*
 * Exposes a read-only WPF bounding rectangle for the QuadTree namespace.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Implementation.Math.QuadTree
{
    public interface IHasBounds
    {
        Rect Bounds { get; }
    }
}
