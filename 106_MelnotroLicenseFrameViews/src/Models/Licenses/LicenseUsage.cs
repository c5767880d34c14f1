/*
 * Usage state of a license: none, available, in use or roaming.
 */
namespace Melnotro.License.FrameViews.Models.Licenses
{
    public enum LicenseUsage
    {
        None,
        Available,
        InUse,
        Roaming
    }
}
