/*
 * Carries the inputs for ExchangeToken; IsSecure selects which returned token is used.
 */
namespace Melnotro.Dxp.Edms.UnifiedLogin.Services
{
    internal record ExchangeTokenRequest(
        string ApplicationId,
        string AuthServiceUrl,
        string ItarServiceUrl,
        bool IsSecure,
        string AccessToken,
        string WorkspaceId);
}
