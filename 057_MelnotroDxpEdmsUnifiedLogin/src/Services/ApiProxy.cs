/*
 * Wraps the identity, discovery and login-probe calls that the unified login flow needs. Each
 * token method builds a new AuthenticationClient from the app id and URLs in its request record,
 * so no client or state is shared between calls. Discovery is fetched on the thread pool, and
 * GetServiceEndpoint narrows the endpoint list to one URL by service kind. TouchLoginService sends
 * a login with empty credentials only to see whether the IDS SOAP service answers.
 */
using System.Linq;
using System.ServiceModel;
using Melnotro.Dxp.Edms.UnifiedLogin.Helpers;
using Melnotro.Identity.Authentication;
using Melnotro.Sdk.DxpAppServer;
using static Melnotro.Sdk.Ids.Contracts.Constants;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Services;

internal static class ApiProxy
{
    private const string IdsServicePath = "/ids/?cls=soap";

    /// <summary>
    /// Authorization gets ten times the wait of refresh or exchange (300000 against 30000), since
    /// it waits on the interactive sign-in.
    /// </summary>
    private const int AuthorizationTimeout = 300000;
    private const int RefreshTokenTimeout = 30000;
    private const int ExchangeTokenTimeout = 30000;

    public static Task<AuthResult> Authorize(AuthRequest request, CancellationToken cancellationToken)
    {
        IAuthenticationClientConfiguration config =
            new AuthenticationClientConfiguration()
            {
                ApplicationId = request.ApplicationId,
                AuthServiceUrl = request.AuthServiceUrl,
                ActionWaitServiceUrl = request.AWaitServiceUrl
            };

        var client = new AuthenticationClient(config);
        return client.AuthorizeAsync(request.OfflineAccess, AuthorizationTimeout, cancellationToken);
    }

    public static Task<List<EndPoint>> GetDiscoveryServiceEndPoints(string serverAddress)
    {
        var discoveryServiceUrl = $"{serverAddress.TrimUrl()}/servicediscovery/servicediscovery.asmx";
        var discoveryClient = new DiscoveryServiceClient(discoveryServiceUrl);

        // The discovery client call is synchronous, so it runs on the thread pool to let callers
        // await it without blocking.
        return Task.Run(() => discoveryClient.GetServicesEndPoints(""));
    }

    public static async Task<string> GetServiceEndpoint(string serverAddress, string serviceName)
    {
        var endPoints = await GetDiscoveryServiceEndPoints(serverAddress);

        // Takes the first endpoint whose ServiceKind matches by SameText; with no match
        // FirstOrDefault gives null and the method returns null.
        var endPoint = endPoints.FirstOrDefault(e => e.ServiceKind.SameText(serviceName));

        return endPoint?.ServiceUrl;
    }

    public static Task<AuthResult> RefreshToken(RefreshTokenRequest request)
    {
        IAuthenticationClientConfiguration config =
            new AuthenticationClientConfiguration()
            {
                ApplicationId = request.ApplicationId,
                AuthServiceUrl = request.AuthServiceUrl
            };

        AuthenticationClient authenticationClient = new AuthenticationClient(config);

        return authenticationClient.RefreshTokenAsync(request.RefreshToken, false, request.OfflineAccess,
            RefreshTokenTimeout);
    }

    public static async Task<string> ExchangeToken(ExchangeTokenRequest request)
    {
        IAuthenticationClientConfiguration config =
            new AuthenticationClientConfiguration()
            {
                ApplicationId = request.ApplicationId,
                AuthServiceUrl = request.AuthServiceUrl,
                ItarServiceUrl = request.ItarServiceUrl,
                // Workspace Id should always be lower case.
                WorkspaceId = request.WorkspaceId?.ToLower()
            };
        AuthenticationClient authenticationClient = new AuthenticationClient(config);

        var result = await authenticationClient.ExchangeTokenAsync(request.AccessToken, request.IsSecure, false,
            ExchangeTokenTimeout);
        // The exchanged token: ExchangeTokenAsync puts a secure one in SecureToken.
        return request.IsSecure ? result.SecureToken : result.AccessToken;
    }

    public static void Logout(string serviceUrl, string identityToken)
    {
        AuthenticationClient.Logout(serviceUrl, identityToken);
    }

    /// <summary>
    /// Returns true when the service either returns a non-null login result or rejects the empty
    /// credentials with one of two known fault codes.
    /// </summary>
    public static bool TouchLoginService(string serverAddress)
    {
        try
        {
            var client = new IDSClient($"{serverAddress.TrimUrl()}{IdsServicePath}");
            return client.Login(string.Empty, string.Empty, false) != null;
        }
        catch (FaultException e)
        {
            // Either fault code still proves the service is there and speaking the expected
            // protocol, so it counts as reachable; any other fault code, or none, gives false.
            return e.Code != null && (e.Code.Name.SameText(Ids.AccessDeniedFromPublicNetwork) ||
                                      e.Code.Name.SameText(Ids.InvalidCredentials));
        }
        catch (Exception)
        {
            // Default flow if protocol content is changed.
            return false;
        }
    }
}
