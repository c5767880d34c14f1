/*
 * Supplies the rectangle bounding an item's linked properties.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface ILinkedPropertyBoundsProvider
    {
        Rect GetLinkedPropertyBounds();
    }
}
