/*
 * Two selection indicator shapes; Polyline is value 0.
 */
namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection
{
    public enum SelectionIndicatorPrimitiveType
    {
        Polyline,
        Arc
    }
}
