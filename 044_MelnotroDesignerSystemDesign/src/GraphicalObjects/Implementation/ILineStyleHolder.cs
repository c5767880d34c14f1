/*
 * Holds a settable line style for an item.
 */
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface ILineStyleHolder
    {
        LineStyle LineStyle { get; set; }
    }
}
