/*
 * Lists the three brush kinds: solid, linear gradient and pattern.
 */
namespace Melnotro.GeometryMaker
{
    public enum BrushType
    {
        Solid,
        LinearGradient,
        Pattern
    }
}
