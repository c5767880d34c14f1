/*
 * Four snap geometry kinds; Point is value 0 and so the default.
 */
namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps
{
    public enum DrawingSnapType
    {
        Point,
        Rectangle,
        Line,
        Arc
    }
}
