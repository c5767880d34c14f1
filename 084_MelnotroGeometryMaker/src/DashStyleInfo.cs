/*
 * Lists stroke dash styles, from solid lines to a custom pattern.
 */
namespace Melnotro.GeometryMaker
{
    public enum DashStyleInfo
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Custom
    }
}
