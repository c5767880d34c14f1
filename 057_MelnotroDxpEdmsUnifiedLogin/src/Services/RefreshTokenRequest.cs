/*
 * Carries the app id, auth URL, offline flag and refresh token for RefreshToken.
 */
namespace Melnotro.Dxp.Edms.UnifiedLogin.Services
{
    internal record RefreshTokenRequest(
        string ApplicationId,
        string AuthServiceUrl,
        bool OfflineAccess,
        string RefreshToken);
}
