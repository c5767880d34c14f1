/*
 * Supplies username/password credentials built from a share-manager token. The subject comes from
 * AuthOptions.SubjectId or, when that is empty, is looked up from the managed project GUID. The
 * token is then requested for that subject, server and access right. It is returned as the
 * password, together with the portal's signed-in user name. Missing sessions and lookup or token
 * errors are thrown rather than returned.
 */
using System;
using DXP;
using LibGit2Sharp.Handlers;

namespace Melnotro.Vcs.Git.Implementation.LibGit2.Auth;

internal class WipShareCredentials : CredentialsBase
{
    public WipShareCredentials(ICredentialsProvider provider, IVcsProject vcsProject, AuthOptions authOptions) :
        base(provider, vcsProject, authOptions)
    {
    }

    public override CredentialsHandler GetCredentialsHandler()
    {
        return CredentialsHandler;
    }

    private LibGit2Sharp.Credentials CredentialsHandler(string url, string usernameFromUrl,
        LibGit2Sharp.SupportedCredentialTypes types)
    {
        // Requests for any other credential type get null.
        if (types.HasFlag(LibGit2Sharp.SupportedCredentialTypes.UsernamePassword))
        {
            IEDM_ShareManager shareManager = DxpServerManager.GetShareManager();
            IDXPPortal portal = GlobalVars.Client.GetDXPPortal();
            string sessionSid = portal.PortalSessionHandle();
            if (string.IsNullOrEmpty(sessionSid))
            {
                throw new Exception(Properties.Resources.GIT_UserIsNotSignedIn);
            }

            string loggedInUserName = portal.UserName();
            string vaultUserName = AuthOptions.SubjectId;
            string errorCode = null;
            string errorMessage = null;
            if (string.IsNullOrEmpty(vaultUserName))
            {
                vaultUserName = shareManager.GetSubjectGUIDByOriginalGUIDWithError(
                    sessionSid,
                    AuthOptions.ManagedProjectGUID,
                    out errorCode,
                    out errorMessage);
            }

            // When the lookup returns no subject but also no message, the token request still goes
            // ahead with the empty subject.
            if (string.IsNullOrEmpty(vaultUserName) && !string.IsNullOrEmpty(errorMessage))
            {
                RaiseException(errorCode, errorMessage);
            }

            string token = shareManager.GetTokenByAccessLevelWithError(
                sessionSid,
                AuthOptions.ServerId,
                vaultUserName,
                (int)AuthOptions.AccessRight,
                out errorCode,
                out errorMessage);

            if (!string.IsNullOrEmpty(token))
            {
                return new LibGit2Sharp.SecureUsernamePasswordCredentials
                {
                    Username = loggedInUserName, Password = Provider.CredentialsService.CreateSecureString(token)
                };
            }

            // RaiseException always throws, so this path never reaches the final return.
            RaiseException(errorCode, errorMessage);
        }

        return null;
    }

    /// <summary>
    /// The message reads code:message, or just the message when there is no code.
    /// </summary>
    private void RaiseException(string errorCode, string errorMessage)
    {
        if (string.IsNullOrEmpty(errorCode))
        {
            throw new Exception(errorMessage);
        }
        throw new Exception(errorCode + ":" + errorMessage);
    }
}
