/*
 * Static utilities for the clients: PKCE verifier and challenge creation, launching a browser per
 * operating system, joining URL parts, and extension methods that work out the effective scope
 * set. GetScopes merges the configured scopes with a workspace scope built from WorkspaceId.
 * HasScopes looks only at Scopes, so a configuration holding only a workspace id still counts as
 * scope-less and triggers a fetch.
 */
using IdentityModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Melnotro.Identity.Authentication
{
    internal static class Helper
    {
        public static string CreateSha256Challenge(string verifier)
        {
            using (var sha256 = SHA256.Create())
            {
                // Base64Url of SHA-256 over the ASCII verifier matches the S256 method named in
                // the authorization URL; the verifier is itself Base64Url text, so its ASCII
                // encoding loses nothing.
                var challengeBytes = sha256.ComputeHash(Encoding.ASCII.GetBytes(verifier));
                return Base64Url.Encode(challengeBytes);
            }
        }

        public static string CreateVerifier()
        {
            // 54 random bytes encode to exactly 72 Base64Url characters with no padding, within
            // the 43 to 128 characters PKCE allows.
            var bytes = new byte[54];
            using (var randomNumberGenerator = RandomNumberGenerator.Create())
            {
                randomNumberGenerator.GetBytes(bytes);
                return Base64Url.Encode(bytes);
            }
        }

        public static void OpenBrowser(string url, string? browserLocation, string? browserArgs)
        {

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Without a browser path, the URL goes to the shell's default handler; with one,
                // that program is started with the extra arguments.
                if (string.IsNullOrEmpty(browserLocation))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                    return;
                }
                else
                {
                    // For example, args --new-window give "--new-window " followed by the URL;
                    // null args leave a leading space before the URL.
                    var strParameters = (browserArgs ?? string.Empty) + " " + url;
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(browserLocation, strParameters) { CreateNoWindow = true });
                    return;
                }
            }

            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                System.Diagnostics.Process.Start("xdg-open", url);
            }

            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                System.Diagnostics.Process.Start("open", url);
            }
        }

        public static Uri CombineUrl(string rootUrl, string relativeUrl)
        {
            if (string.IsNullOrEmpty(rootUrl))
            {
                throw new ArgumentNullException(nameof(rootUrl));
            }
            if (string.IsNullOrEmpty(relativeUrl))
            {
                throw new ArgumentNullException(nameof(relativeUrl));
            }
            // Keeps exactly one slash at the join, so "root" plus "/await" gives "root/await".
            // Only one leading slash is stripped, and the parts are joined as text, so a path on
            // the root is kept rather than resolved away.
            if (!rootUrl.EndsWith("/"))
            {
                rootUrl += "/";
            }
            if (relativeUrl.StartsWith("/"))
            {
                relativeUrl = relativeUrl.Substring("/".Length);
            }
            return new Uri(rootUrl + relativeUrl);
        }

        private static readonly string workspaceScope = "a365:workspace";

        public static IEnumerable<string> GetScopes(this IAuthenticationClientConfiguration configuration)
        {
            // With null Scopes, the result is just the workspace scope, or an empty array when no
            // workspace id is set.
            if (configuration.Scopes == null)
            {
                if (!string.IsNullOrEmpty(configuration.WorkspaceId))
                {
                    return YieldWorkspaceScope(configuration.WorkspaceId);
                }
            }
            else
            {
                // Configured scopes are de-duplicated with ordinal comparison, and the workspace
                // scope is added when a workspace id is set.
                var scopes = new HashSet<string>(configuration.Scopes, StringComparer.Ordinal);
                if (!string.IsNullOrEmpty(configuration.WorkspaceId))
                {
                    scopes.Add(WorkspaceScope(configuration.WorkspaceId));
                }
                return scopes;
            }
            return Array.Empty<string>();
        }

        public static bool HasScopes(this IAuthenticationClientConfiguration configuration)
        {
            // True only for a non-null, non-empty Scopes.
            return configuration.Scopes?.Any() == true;
        }

        private static IEnumerable<string> YieldWorkspaceScope(string workspaceId)
        {
            yield return WorkspaceScope(workspaceId);
        }

        private static string WorkspaceScope(string workspaceId)
        {
            return workspaceScope + ":" + workspaceId;
        }
    }
}
