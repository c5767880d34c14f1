/*
 * Implements a COM-visible factory that the EDMS host calls for interactive sign-in, logout, token
 * refresh and token exchange. UnifiedLogin copies its ref arguments into a view model, shows a
 * dialog, and on success writes the dialog's values back, emptying the fields that do not apply to
 * the chosen mode. The token methods delegate to TokenManager and turn any exception into a false
 * return with a formatted error message, logged when a logger exists. The Synchronizer methods use
 * their own view model and dialog, and pass a different identifier string to TokenManager.
 */
using System;
using System.Runtime.InteropServices;

using RT_LoggerInterfaces;
using Rt_EDMS;

using Melnotro.Dxp.Edms.UnifiedLogin.Classes;
using Melnotro.Dxp.Edms.UnifiedLogin.Helpers;
using Melnotro.Dxp.Edms.UnifiedLogin.Properties;
using Melnotro.Dxp.Edms.UnifiedLogin.Services;
using Melnotro.Dxp.Edms.UnifiedLogin.ViewModel;
using Melnotro.Dxp.Edms.UnifiedLogin.Views;
using Melnotro.Identity.Authentication;

namespace Melnotro.Dxp.Edms.UnifiedLogin
{
    //EDMS load this to request login
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Factory : IEDMS_UnifiedLoginFactory
    {
        private const string LoggerName = "EDMSUnifiedLogin";
        /// <summary>
        /// Stays null when built with syncMode true, or when the client API or log manager is null,
        /// so every use goes through the null-conditional operator.
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// The parameterless constructor, the one COM can call, runs in non-sync mode and so tries
        /// to create the logger.
        /// </summary>
        public Factory() : this(false) { }

        public Factory(bool syncMode)
        {
            if (!syncMode)
            {
                logger = DXP.GlobalVars.Client.GetClientAPI()?.GetLogManager()?.CreateLogger(LoggerName);
            }
        }

        public bool UnifiedLogin(ref TEDMS_LoginMode argMode, ref string argServer, ref string argUserName, ref string argPassword, ref bool argAutoLogin, ref bool argNtlmAuth, out string argRefreshToken)
        {
            argRefreshToken = string.Empty;

            // In test mode no dialog is shown: false is returned, the refresh token is already
            // empty, and the other ref arguments keep the caller's values.
            if (DXP.GlobalVars.Client.InTestMode())
                return false;

            // Legacy mode is set only when argMode equals the Legacy value; any other mode is
            // treated as secure.
            var vm = new EDMSUnifiedLoginViewModel("<DESKTOP_APP_GUID>", true)
            {
                UseLegacyLoginMode = (argMode == TEDMS_LoginMode.eEDMS_LoginMode_Legacy),
                ServerAddress = argServer,
                Username = argUserName,
                Password = argPassword,
                AutoSignIn = argAutoLogin,
                NtlmSignIn = argNtlmAuth,
            };

            vm.LoadServerList();

            var dlg = new EDMSUnifiedLoginDialog(vm);
            // Use a special dialog method to wait in the correct context
            // for the real close of the dialog
            dlg.ShowDialogWaitRealClose();
            // Result is read only after the dialog has really closed. When it is false, the ref
            // arguments keep their incoming values.
            bool result = vm.Result;
            if (result)
            {
                //out
                argMode = vm.UseLegacyLoginMode ? TEDMS_LoginMode.eEDMS_LoginMode_Legacy : TEDMS_LoginMode.eEDMS_LoginMode_Secure;
                argServer = vm.ServerAddress;
                // A username is returned only in legacy mode; secure mode returns an empty string.
                argUserName = vm.UseLegacyLoginMode ? vm.Username : string.Empty;
                // The password is returned only for legacy auto sign-in without NTLM; for example,
                // legacy mode with NTLM and auto sign-in returns an empty password.
                argPassword = (vm.AutoSignIn && vm.UseLegacyLoginMode && !vm.NtlmSignIn) ? vm.Password : string.Empty;
                argAutoLogin = vm.AutoSignIn;
                argNtlmAuth = vm.UseLegacyLoginMode ? vm.NtlmSignIn : false;
                // A refresh token is returned only in secure mode with auto sign-in; every other
                // combination gets an empty string.
                argRefreshToken = (vm.AutoSignIn && !vm.UseLegacyLoginMode) ? vm.RefreshToken : string.Empty;
            }
            return result;
        }

        public void UnifiedLogout(string argIdentityToken)
        {
            try
            {
                var serviceUrl = DxpHelper.GetServiceURL(Helpers.Consts.ServiceKindLogoutService);
                // When no logout service URL is configured, no call is made. Any failure is logged
                // and not rethrown, so logout never reports an error to the caller.
                if (!string.IsNullOrEmpty(serviceUrl))
                {
                    ApiProxy.Logout(serviceUrl, argIdentityToken);
                }
            }
            catch (Exception ex)
            {
                var errMessage = string.Format(Resources.ErrorLogoutTemplate, ex.Message);
                logger?.Error(errMessage);
            }
        }

        public bool RefreshToken(string argServerAddress, string argRefreshToken, out string argAccessToken, out string argIdentityToken, out string argErrorMessage)
        {
            try
            {
                // If this throws, both tokens come back empty, the error text is built from the
                // resource template, and false is returned.
                var result = TokenManager.RefreshTokenByServerAddress(argServerAddress, argRefreshToken, "<DESKTOP_APP_GUID>");
                argAccessToken = result.AccessToken;
                argIdentityToken = result.IdentityToken;
                argErrorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                argAccessToken = string.Empty;
                argIdentityToken = string.Empty;
                argErrorMessage = string.Format(Resources.ErrorRefreshTokenTemplate, ex.Message);
                logger?.Error(argErrorMessage);
                return false;
            }
        }

        public bool ExchangeToken(string argAuthServiceUrl, string argItarServiceUrl, string argWorkspaceGUID, string argSourceToken, bool argIsSecure, out string argTargetToken, out string argErrorMessage)
        {
            try
            {
                // argIsSecure is passed third, ahead of the workspace GUID, so the order differs
                // from this method's own parameters.
                argTargetToken = TokenManager.ExchangeToken(argAuthServiceUrl, argItarServiceUrl, argIsSecure, argWorkspaceGUID, argSourceToken, "<TEMPORARY_APP_GUID>");

                argErrorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                argTargetToken = string.Empty;
                argErrorMessage = string.Format(Resources.ErrorExchangeTokenTemplate, ex.Message);
                logger?.Error(argErrorMessage);
                return false;
            }
        }

        public bool SynchronizerUnifiedLogin(out string argRefreshToken)
        {
            // Unlike UnifiedLogin, this path has no test-mode check and uses the plain ShowDialog.
            argRefreshToken = string.Empty;

            var vm = new SyncEDMSUnifiedLoginViewModel();
            new SyncEDMSUnifiedLoginDialog(vm).ShowDialog();
            bool result = vm.Result;
            if (result)
            {
                argRefreshToken = vm.RefreshToken;
            }
            return result;
        }

        public bool SynchronizerExchangeRefreshToAccessToken(string argAuthServiceUrl, string argSourceToken, out string argTargetToken, out string argErrorMessage)
        {
            try
            {
                // Only the access token is handed back; the identity token in the result is not
                // used.
                var result = TokenManager.RefreshTokenByAuthServiceUrl(argAuthServiceUrl, argSourceToken, "<SYNCHRONIZER_APP_GUID>");
                argTargetToken = result.AccessToken;
                argErrorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                argTargetToken = string.Empty;
                argErrorMessage = string.Format(Resources.ErrorExchangeSynchronizerTokenTemplate, ex.Message);
                logger?.Error(argErrorMessage);
                return false;
            }
        }
    }
}
