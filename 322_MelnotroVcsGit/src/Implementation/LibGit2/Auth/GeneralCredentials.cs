/*
 * Answers LibGit2Sharp credential requests from saved per-URL settings. GetAuthSettings first
 * looks up settings for the URL. It falls back to a parent URL's saved settings and then to a new
 * Forward setting. Forward is turned into Basic and, for servers IsMelnotroGitServer accepts,
 * filled from the current session. ProviderInternal then returns username/password or default
 * credentials. It keeps the last Basic settings it returned in a field, so a second identical
 * request, which follows a rejected login, ends the attempt instead of repeating it.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Models;
using DXP;
using LibGit2Sharp;
using LibGit2Sharp.Handlers;

namespace Melnotro.Vcs.Git.Implementation.LibGit2.Auth;

internal class GeneralCredentials : CredentialsBase
{
    /// <summary>
    /// Basic settings returned by the previous call on this instance, compared against the next
    /// request's settings to detect that the server rejected them.
    /// </summary>
    private BasicAuthSettings basicSettings;

    public GeneralCredentials(ICredentialsProvider provider, IVcsProject vcsProject, AuthOptions authOptions) : base(provider,
        vcsProject, authOptions)
    {
    }

    public override CredentialsHandler GetCredentialsHandler()
    {
        return ProviderInternal;
    }

    private Credentials ProviderInternal(string url, string usernameFromUrl, SupportedCredentialTypes types)
    {
        AuthSettings auth = GetAuthSettings(url);
        Logger.Debug($"Auth method: {auth?.Method}");

        if (types.HasFlag(SupportedCredentialTypes.UsernamePassword) && auth != null && auth.Method == AuthMethod.Basic)
        {
            Logger.Debug($"Previous credentials: {basicSettings}");
            Logger.Debug($"Current credentials: {auth.BasicSettings}");

            // userNameEmpty is true when a user name is present; the check below uses its
            // negation, so the option stops requests whose settings carry no user name.
            bool userNameEmpty = !string.IsNullOrEmpty(auth.BasicSettings?.UserName);
            bool equalAuth = basicSettings?.Equals(auth.BasicSettings) ?? false;
            // Returning null ends authentication. Equality is decided by BasicAuthSettings.Equals.
            // When the same settings come back a second time, the saved entry for this URL is also
            // cleared so it is not offered again.
            if ((AuthOptions.FailOnRepeatedBasicAuthRequest && !userNameEmpty) || equalAuth)
            {
                // Credentials are incorrect, break the request
                Logger.Debug("Break auth to avoid repetitive requests");
                if (equalAuth)
                {
                    Provider.CredentialsService.ClearSavedAuth(url);
                }

                return null;
            }

            // Remembered before returning, so the next call for this instance can compare against
            // it.
            basicSettings = auth.BasicSettings;
            if (basicSettings != null)
            {
                return new SecureUsernamePasswordCredentials
                {
                    Username = basicSettings.UserName, Password = basicSettings.Password
                };
            }
        }

        // Reached when username/password is not offered, when the method is not Basic, or when the
        // Basic settings are null.
        if (types.HasFlag(SupportedCredentialTypes.Default))
        {
            return new DefaultCredentials();
        }

        return null;
    }

    /// <summary>
    /// Returns true when it cannot decide: an empty URL, or no vault URL or vault host. It also
    /// returns true for hosts accepted by IsA365Host and for the vault's own host. The last case is
    /// a final path segment that parses as a GUID once its extension is removed, such as a URL
    /// ending in a GUID followed by .git.
    /// </summary>
    private bool IsMelnotroGitServer(string url)
    {
        Logger.Debug("Check if it's Melnotro git server: " + url);

        if (string.IsNullOrEmpty(url))
        {
            return true;
        }

        string vaultUrl = DxpServerManager?.GetEnterpriseVault()?.GetServiceURL();
        Logger.Debug("Vault server: " + vaultUrl);

        if (string.IsNullOrEmpty(vaultUrl))
        {
            return true;
        }

        var vaultUri = new Uri(vaultUrl);
        if (string.IsNullOrEmpty(vaultUri?.Host))
        {
            return true;
        }

        var fileUri = new Uri(url);
        if (Melnotro.Dxp.Classes.Hosts.IsA365Host(fileUri.Host))
        {
            return true;
        }

        if (vaultUri.Host.Equals(fileUri.Host, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        string servicecode = Path.ChangeExtension(fileUri.Segments.LastOrDefault(), null);
        if (Guid.TryParse(servicecode, out _))
        {
            return true;
        }

        Logger.Debug("It's external git server: " + url);
        return false;
    }

    private AuthSettings GetAuthSettings(string uri)
    {
        Logger.Debug("Get auth settings for " + uri);

        // Lookup order is settings saved for this exact URL, then those of its parent URL, then a
        // fresh Forward setting when the options ask for Forward.
        AuthSettings auth = Provider.CredentialsService.GetAuth(uri) ?? TryRestoreAuthSettigs(uri) ?? TryNewAuthSettings();

        // Forward is always changed to Basic; only recognised servers get session-based
        // credentials, others keep whatever BasicSettings the object already had.
        if (auth != null && auth.Method == AuthMethod.Forward)
        {
            auth.Method = AuthMethod.Basic;
            if (IsMelnotroGitServer(uri))
            {
                auth.BasicSettings = CreateAuthOnSession();
            }
        }

        return auth;
    }

    private AuthSettings TryRestoreAuthSettigs(string uriString)
    {
        if (!Uri.IsWellFormedUriString(uriString, UriKind.Absolute))
        {
            return null;
        }

        var uri = new Uri(uriString);
        var segments = uri.Segments.Take(uri.Segments.Length - 1);
        var uriBuilder = new UriBuilder(uri) { Path = string.Concat(segments).TrimEnd('/') };
        AuthSettings parentAuth = Provider.CredentialsService.GetAuth(uriBuilder.Uri.ToString());
        if (parentAuth != null)
        {
            Provider.CredentialsService.SaveAuth(uriString, parentAuth);
            return parentAuth;
        }

        return null;
    }

    private AuthSettings TryNewAuthSettings()
    {
        if (AuthOptions?.AuthMethod != AuthMethod.Forward)
        {
            return null;
        }

        return new AuthSettings { Method = AuthMethod.Forward };
    }

    /// <summary>
    /// Uses the signed-in user's name with the session ID as password; returns null when there is
    /// no session.
    /// </summary>
    private BasicAuthSettings CreateAuthOnSession()
    {
        string sessionId = DxpServerManager?.GetSessionID();
        if (sessionId == null)
        {
            return null;
        }

        IEDMS_DXPServerUserInfo userInfo = DxpServerManager.GetUserInfo();
        return new BasicAuthSettings
        {
            UserName = userInfo.GetUserName(), Password = Provider.CredentialsService.CreateSecureString(sessionId)
        };
    }
}
