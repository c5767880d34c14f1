/*
 * Enumerates drill span kinds; Unspecified is zero, so it is the default value.
 */
namespace Melnotro.LayerStackManager
{
    public enum DrillSpanType
    {
        Unspecified,
        BackDrill,
    }
}
