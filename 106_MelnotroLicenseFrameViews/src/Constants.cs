/*
 * Holds the license card width limits and fetches the product name from the client on every
 * access.
 */
using DXP;

namespace Melnotro.License.FrameViews
{
    class Constants
    {
        public static string ProductName => GlobalVars.Client.GetProductName();

        public const double MinWidthOfLicenseCard = 880d;
        public const double MaxWidthOfLicenseCard = 1280d;
    }
}
