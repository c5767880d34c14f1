/*
 * Four highlight shapes; Point is value 0 and so the default.
 */
namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting
{
    public enum HighlightingPrimitiveType
    {
        Point,
        Line,
        Rectangle,
        Arc,
    }
}
