/*
 * Distinguishes normal DPI from a scale factor of two.
 */
namespace Melnotro.VersionControl.Contracts.Models
{
    public enum DpiScaling
    {
        DpiNormal,
        DpiScale2
    }
}
