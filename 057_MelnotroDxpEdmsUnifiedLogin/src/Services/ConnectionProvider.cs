/*
 * Connects the login UI to a DXP server either with a username and password or through unified
 * login. The unified path reads the auth and action-wait URLs from service discovery, runs the
 * interactive authorization, starts a session-based server login with the returned tokens, and
 * reports the refresh token. Failures are turned into LoginResult values instead of exceptions.
 * One cancellation token source is shared between UnifiedLoginAsync and Reset and is replaced on
 * every attempt, so Reset cancels only the newest one.
 */
using System.Linq;
using Melnotro.Dxp.Edms.UnifiedLogin.Helpers;
using Melnotro.Dxp.Edms.UnifiedLogin.Model;
using Melnotro.Dxp.Edms.UnifiedLogin.Properties;
using Melnotro.Identity.Authentication;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Services;

internal class ConnectionProvider : IConnectionProvider
{
    private readonly string applicationId;
    private readonly bool offlineAccess;

    /// <summary>
    /// Created at construction so that Reset is safe to call before any login has started.
    /// </summary>
    private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

    public ConnectionProvider(string applicationId, bool offlineAccess)
    {
        this.applicationId = applicationId;
        this.offlineAccess = offlineAccess;
    }

    public void LegacyConnectToServer(
        LoginModel loginModel,
        Rt_EDMS.IEDMS_LoginToServerProgressHandler progressHandler,
        Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder view)
    {
        // The last positional flag is true only in LegacyNtlm mode.
        DxpHelper.LoginToServerByUserNameAsync(
            loginModel.ServerUrl,
            loginModel.Username,
            loginModel.Password,
            false,
            loginModel.AutoLogin,
            loginModel.Mode == LoginMode.LegacyNtlm,
            progressHandler: progressHandler,
            view: view);

        // Async method. Result does not and should not be returned here.
    }

    public async Task<LoginResult> UnifiedLoginAsync(
        LoginModel loginModel,
        Rt_EDMS.IEDMS_LoginToServerProgressHandler progressHandler,
        Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder view)
    {
        var serverUrl = loginModel.ServerUrl;

        try
        {
            AuthRequest request = await CreateUnifiedLoginRequest(serverUrl);

            // A server with no auth service endpoint does not offer unified login, so this is
            // Unsupported rather than an error.
            if (string.IsNullOrEmpty(request.AuthServiceUrl))
            {
                return LoginResult.Unsupported;
            }

            if (string.IsNullOrEmpty(request.AWaitServiceUrl))
            {
                return LoginResult.Error(Resources.ErrorActionWaitServiceIsEmpty);
            }

            progressHandler?.HandleProgress(Rt_EDMS.TDXPServerLoginEventType.edprLoggingIn, string.Empty);

            // A new source for each attempt, so a Reset that cancelled an earlier attempt does not
            // cancel this one.
            cancellationTokenSource = new CancellationTokenSource();

            AuthResult result = await ApiProxy.Authorize(request, cancellationTokenSource.Token);

            // Not awaited: Success carries only the refresh token from authorization, not the
            // outcome of this server login.
            DxpHelper.LoginToServerBySessionIDAsync(
                serverUrl,
                result.AccessToken,
                result.IdentityToken,
                result.RefreshToken,
                false,
                loginModel.AutoLogin,
                progressHandler: progressHandler,
                view: view);

            return LoginResult.Success(result.RefreshToken);
        }
        catch (TimeoutException)
        {
            return LoginResult.Error(Resources.ErrorLoginTimeout);
        }
        catch (AggregateException ae)
        {
            // Cancellation from Reset comes first and gives Cancelled, whatever the inner
            // exception is.
            if (cancellationTokenSource.IsCancellationRequested)
            {
                return LoginResult.Cancelled;
            }

            // An inner AuthenticationCanceledException gives the localized cancel text; otherwise
            // the inner message is used, or the outer one when there is no inner exception.
            var message = ae.InnerException is AuthenticationCanceledException
                ? Resources.AuthenticationCanceled
                : ae.InnerException?.Message ?? ae.Message;

            return LoginResult.Error(message);
        }
        catch (Exception e)
        {
            // Any other exception message goes through ErrorMessageHelper before it is reported.
            var errorMessage = ErrorMessageHelper.ParseErrorMessage(e.Message);
            return LoginResult.Error(errorMessage);
        }
    }

    public void Reset()
    {
        // A token from a CancellationTokenSource can always be canceled, so this cancels whenever
        // the field is non-null.
        if (cancellationTokenSource?.Token.CanBeCanceled == true)
        {
            cancellationTokenSource.Cancel();
        }
    }

    public bool TouchLoginService(string serverAddress)
    {
        return ApiProxy.TouchLoginService(serverAddress);
    }

    /// <summary>
    /// Either URL is null when discovery lists no endpoint of that kind; UnifiedLoginAsync checks
    /// both.
    /// </summary>
    private async Task<AuthRequest> CreateUnifiedLoginRequest(string serverUrl)
    {
        var endPoints = await ApiProxy.GetDiscoveryServiceEndPoints(serverUrl);

        var authServiceUrl = endPoints
            .FirstOrDefault(e => e.ServiceKind.SameText(Consts.ServiceKindAuthService))
            ?.ServiceUrl;

        var aWaitServiceUrl = endPoints
            .FirstOrDefault(e => e.ServiceKind.SameText(Consts.ServiceKindActionWait))
            ?.ServiceUrl;

        return new AuthRequest(applicationId, authServiceUrl, aWaitServiceUrl, offlineAccess);
    }
}
