/*
 * Expiry status of a license: none, expiring soon or expired.
 */
namespace Melnotro.License.FrameViews.Models.Licenses
{
    public enum LicenseExpireState
    {
        None,
        ExpiresSoon,
        Expired
    }
}
