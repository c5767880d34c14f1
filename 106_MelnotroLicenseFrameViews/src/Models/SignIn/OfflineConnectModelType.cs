/*
 * The two offline ways to connect: a private server or a license file.
 */
namespace Melnotro.License.FrameViews.Models.SignIn
{
    public enum OfflineConnectModelType
    {
         PrivateServer,
         LicenseFile
    }
}
