/*
 * Exposes a settable logical object for the implementing graphical object.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces
{
    public interface ILogicalDataHolder
    {
        BaseLogicalObject LogicalObject { get; set; }
    }
}
