/*
 * Carries the app id, service URLs and offline-access flag for Authorize.
 */
namespace Melnotro.Dxp.Edms.UnifiedLogin.Services
{
    internal record AuthRequest(
        string ApplicationId,
        string AuthServiceUrl,
        string AWaitServiceUrl,
        bool OfflineAccess
        );
}
