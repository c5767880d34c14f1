/*
 * Compile-time constant for the server name, set to LicenseManager.
 */
namespace Melnotro.License.FrameViews.Models
{
    internal class Consts
    {
        public const string ServerName = "LicenseManager";
    }
}
