/*
 * Highlight modes for cross probing: Normal, Mask or Dim, numbered 0 to 2.
 */
namespace Melnotro.ConstraintsManager.Implementation.CrossProbe
{
    public enum CrossProbeHighlightMode
    {
        Normal,
        Mask,
        Dim
    }
}
