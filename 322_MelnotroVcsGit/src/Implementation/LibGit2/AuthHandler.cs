/*
 * Decides how to recover from an authentication failure against a Git remote and whether the
 * caller should retry. For a WipShare remote on the first attempt it renews the server session.
 * Otherwise it opens a server connection dialog for internal repositories, or prompts for new
 * credentials and saves them. A true result allows a retry, and canceledByUser separates a user's
 * refusal from other failures.
 */
using System.Threading;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Services;
using DXP;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Implementation.LibGit2
{
    internal class AuthHandler
    {
        private readonly IUIFactory uiFactory;
        private readonly ICredentialsService credentialsService;
        private readonly IEDMS_DXPServerManager dxpServerManager;

        public AuthHandler(IUIFactory uiFactory, ICredentialsService credentialsService)
        {
            this.uiFactory = uiFactory;
            this.credentialsService = credentialsService;
            dxpServerManager = EDP.Utils.GetDXPServerManager();
        }

        public bool HandleAuthError(IVcsProject vcsProject, string serverName, string remoteAddress, ref int retryCounter,
            out AuthMethod? authMethod, out bool canceledByUser)
        {
            canceledByUser = false;
            bool result;

            var auth = credentialsService.GetAuth(remoteAddress);
            authMethod = auth?.Method;

            // Only the first attempt (retryCounter 0) for a WipShare remote renews the session.
            // Later attempts, and any other method, fall through to the dialog or credential
            // prompt below.
            if (auth is { Method: AuthMethod.WipShare } && retryCounter == 0)
            {
                var oldSessionId = dxpServerManager.GetSessionID();
                RefreshSession();

                // Success is judged by whether a session ID exists afterwards, not by
                // RefreshSession's return value. Still having no session counts as a user cancel.
                if (string.IsNullOrEmpty(dxpServerManager.GetSessionID()))
                {
                    canceledByUser = true;
                    return false;
                }

                // With no session before the refresh, this was a fresh login, so the caller's
                // counter goes from 0 to -1 through the ref parameter.
                if (string.IsNullOrEmpty(oldSessionId))
                {
                    Interlocked.Decrement(ref retryCounter);
                }

                return true;
            }

            if (GitUtils.IsInternalRepository(vcsProject, remoteAddress))
            {
                result = SelectWorkspace(out canceledByUser);
            }
            else
            {
                result = AskNewCredentials(serverName, remoteAddress, auth, out canceledByUser);
            }            

            return result;
        }

        private bool SelectWorkspace(out bool canceledByUser)
        {
            canceledByUser = false;

            var projectDialogsFactory = EDP.Utils.GetProjectDialogsFactory();
            var serverConnectionDialog = projectDialogsFactory?.CreateServerConnectionDialog();
            if (serverConnectionDialog == null)
            {
                return false;
            }

            // A null dialog returns false without marking a cancel, while Run returning false
            // counts as the user canceling.
            canceledByUser = !serverConnectionDialog.Run();
            return !canceledByUser;
        }
        
        private bool AskNewCredentials(string serverName, string remoteAddress, AuthSettings auth, out bool canceledByUser)
        {
            canceledByUser = false;

            var newAuth = uiFactory.AskNewCredentials(serverName, remoteAddress, auth);

            if (newAuth == null)
            {
                canceledByUser = true;
                return false;
            }

            credentialsService.SaveAuth(remoteAddress, newAuth);

            return true;
        }

        /// <summary>
        /// Logs in with an empty workspace name when no session exists, and otherwise refreshes the
        /// current one.
        /// </summary>
        private bool RefreshSession()
        {
            if (string.IsNullOrEmpty(dxpServerManager.GetSessionID()))
            {
                return dxpServerManager.LoginWithWorkspace(string.Empty);
            }

            return dxpServerManager.RefreshSession();
        }
    }
}
