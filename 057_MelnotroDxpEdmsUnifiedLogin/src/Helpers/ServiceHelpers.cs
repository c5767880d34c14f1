using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Helpers;

/// <summary>
/// String keys naming discovery service kinds.
/// </summary>
internal static class Consts
{
    public static readonly string ServiceKindAuthService = "AuthService";
    public static readonly string ServiceKindActionWait = "ActionWait";
    public static readonly string ServiceKindLogoutService = "LogoutService";
}
internal static class DxpHelper
{
    /// <summary>
    /// Cached on first non-null result; if the factory returns null, the next access calls it
    /// again.
    /// </summary>
    private static Rt_EDMS.IEDMS_DXPServerManager dxpServerManager;
    private static Rt_EDMS.IEDMS_DXPServerManager DxpServerManager => dxpServerManager ??= EDP.Utils.GetDXPServerManager();

    /// <summary>
    /// Returns an empty string, never null, when no manager or name is available.
    /// </summary>
    public static string GetNtlmUserName()
        => DxpServerManager?.GetNtlmUserName() ?? string.Empty;
    /// <summary>
    /// Without a manager this reports failure with its own message, so callers always get an error
    /// text on false.
    /// </summary>
    public static bool ValidateNtlmServerAddress(string serverAddress, out string errorMessage)
    {
        if (DxpServerManager == null)
        {
            errorMessage = "DXP Server Manager is not initialized.";
            return false;
        }

        return DxpServerManager.ValidateNtlmServerAddress(serverAddress, out errorMessage);
    }
    public static void LoginToServerBySessionIDAsync(string serverUrl, string accessToken, string identityToken, string refreshToken,
            bool saveData, bool autoLogin, Rt_EDMS.IEDMS_LoginToServerProgressHandler progressHandler, Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder view)
    {
        DxpServerManager?.LoginToServerBySessionIDAsync(serverUrl, accessToken, identityToken, refreshToken, saveData, autoLogin, progressHandler, view);
    }
    public static void LoginToServerByUserNameAsync(string serverUrl, string username, string password, bool saveData, bool autoLogin, bool ntlm, Rt_EDMS.IEDMS_LoginToServerProgressHandler progressHandler, Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder view)
    {
        DxpServerManager?.LoginToServerByUserNameAsync(serverUrl, username, password, saveData, autoLogin, ntlm, progressHandler, view);
    }
    /// <summary>
    /// Logs out only when a manager exists and reports a live connection; otherwise it does
    /// nothing.
    /// </summary>
    public static void LogoutFromServer()
    {
        if (DxpServerManager?.IsConnected() == true)
        {
            DxpServerManager.LogoutExt(false);
        }
    }

    /// <summary>
    /// Any null along the manager or discovery chain yields an empty string.
    /// </summary>
    public static string GetServiceURL(string serviceKind)
        => DxpServerManager?.GetDiscoveryService()?.GetServiceURL(serviceKind) ?? string.Empty;
    /// <summary>
    /// Lazy iterator, so nothing is read until enumeration; with no manager it yields an empty
    /// sequence.
    /// </summary>
    public static IEnumerable<Model.ServerModel> GetServerList()
    {
        if (DxpServerManager == null)
        {
            yield break;
        }

        // Settings are fetched again on each pass; the count is read once up front.
        var serversCount = DxpServerManager.GetServersSettings().GetServersCount();
        for (int i = 0; i < serversCount; i++)
        {
            var settings = DxpServerManager.GetServersSettings().GetServerByIndex(i);
            // Hosts containing any of the listed fragments are dropped from the list.
            if (IsWorkspaceServerURL(settings.GetHostName()))
            {
                // skip workspace servers
            }
            else
            {
                var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(settings.GetVaultGUID());
                // Falls back to a placeholder name when no installed vault matches the stored
                // GUID.
                var name = vault?.GetHRID() ?? "<Unknown name>";
                yield return new Model.ServerModel(name, settings.GetHostName(), settings.GetUserName(), settings.GetPassword(), settings.GetNtlmLogin(), settings.GetUnifiedLogin());
            }
        }
    }
    private static bool IsWorkspaceServerURL(string url)
    {
        // Lowercased first so the fragment checks are case-insensitive; null or empty input counts
        // as not a workspace host.
        url = url?.ToLower();
        if (string.IsNullOrEmpty(url))
            return false;

        return url.Contains("workspace.example") ||
               url.Contains("parts-app.example") ||
               url.Contains("pcb-cloud.example") ||
               url.Contains("workspace-cn.example");

    }

}
internal static class ErrorMessageHelper
{
    // Messages to display
    private const string InvalidCredentialsMessage = "Invalid UserName/Password combination";
    private const string ServerNotRespondMessage = "There was no endpoint listening";
    private const string ServerNotRespondMessage2 = "connected party did not properly respond";

    /// <summary>
    /// Null or empty input gives an empty string; a credentials match wins over a no-response
    /// match; unmatched text is returned unchanged.
    /// </summary>
    public static string ParseErrorMessage(string errorMessage)
    {
        // Check for general format
        if (string.IsNullOrEmpty(errorMessage))
        {
            return string.Empty;
        }

        if (GuardInvalidCredentials(errorMessage))
        {
            return Properties.Resources.ErrorInvalidCredentials;
        }
        if (GuardServerNotRespond(errorMessage))
        {
            return Properties.Resources.ErrorServerNotRespond;
        }

        return errorMessage;
    }
    private static bool GuardInvalidCredentials(string message)
    {
        return message.ContainsIgnoreCase(InvalidCredentialsMessage);
    }
    private static bool GuardServerNotRespond(string message)
    {
        return message.ContainsAnyIgnoreCase(ServerNotRespondMessage, ServerNotRespondMessage2);
    }
}
internal static class ExtensionsInternal
{
    public static bool SameText(this string s1, string s2)
       => string.Equals(s1, s2, StringComparison.OrdinalIgnoreCase);
    public static string TrimUrl(this string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return string.Empty;
        }

        return url.Trim().TrimEnd('/');
    }
    /// <summary>
    /// A null s1 makes the lifted comparison false rather than throwing.
    /// </summary>
    public static bool ContainsIgnoreCase(this string s1, string s2)
        => s1?.IndexOf(s2, StringComparison.OrdinalIgnoreCase) >= 0;
    public static bool ContainsAnyIgnoreCase(this string s1, params string[] values)
    {
        if (string.IsNullOrEmpty(s1))
        {
            return false;
        }
        if ((values == null) || (values.Length == 0))
        {
            return false;
        }
        // Empty values are skipped because IndexOf of an empty string returns 0 and would always
        // match.
        return values.Any(val => !string.IsNullOrEmpty(val) && ContainsIgnoreCase(s1, val));
    }
}
public class ServerAddressHelper
{
    /// <summary>
    /// Optional scheme before "://", a host up to the first '/' or ':', then an optional numeric
    /// port; any path is ignored.
    /// </summary>
    private static readonly string urlRxPattern = @"^(?:(?<scheme>\w+)://)?(?<host>[^/:]+)(?::(?<port>\d+)?)?";
    private static readonly Regex UrlRegex = new Regex(urlRxPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);

    private const string rxGroupScheme = "scheme";
    private const string rxGroupHost = "host";
    private const string rxGroupPort = "port";
    public const int VaultHttpDefaultPort = 9780;
    public const int VaultHttpsDefaultPort = 9785;
    public const int HttpDefaultPort = 80;
    public const int HttpsDefaultPort = 443;

    /// <summary>
    /// Returns null for null, empty or hostless input; otherwise a normalized URL with trailing
    /// slashes removed.
    /// </summary>
    public static string FixSchemeAndPort(string serverAddress, Func<string, bool> servicePingFunc = null)
    {
        if (string.IsNullOrEmpty(serverAddress))
        {
            return null;
        }
        var match = UrlRegex.Match(serverAddress);

        // If the pattern does not match, the host group value is empty and the method returns
        // null.
        if (!(match.Groups[rxGroupHost] is var hostnameGroup) || string.IsNullOrEmpty(hostnameGroup.Value))
        {
            return null;
        }
        int portValue = -1;
        UriBuilder uriBd = new UriBuilder
        {
            Host = hostnameGroup.Value,
        };
        var hasScheme = (match.Groups[rxGroupScheme] is var schemeGroup) && !string.IsNullOrEmpty(schemeGroup.Value);
        // A colon with no digits, or digits that do not parse, leaves hasPort false.
        var hasPort = (match.Groups[rxGroupPort] is var portGroup) && int.TryParse(portGroup.Value, out portValue);

        if (hasScheme && hasPort)
        {
            uriBd.Scheme = schemeGroup.Value;
            uriBd.Port = portValue;
        }
        else if (hasScheme)
        {
            uriBd.Scheme = schemeGroup.Value;
            uriBd.Port = GetPortForScheme(uriBd.Scheme);
        }
        else if (hasPort)
        {
            uriBd.Port = portValue;
            uriBd.Scheme = GetSchemeForPort(portValue);
        }
        else
        {
            // Bare hosts default to https on 443.
            uriBd.Scheme = Uri.UriSchemeHttps;
            uriBd.Port = HttpsDefaultPort;
        }

        // The ping runs only when the caller gave no port, so an explicit port is never replaced;
        // e.g. https on 443 failing the ping moves to 9785.
        if (!hasPort && servicePingFunc != null && !servicePingFunc(uriBd.Uri.OriginalString))
        {
            uriBd.Port = GetAlternativePort(uriBd.Port);
        }

        return uriBd.Uri.OriginalString.TrimUrl();
    }

    /// <summary>
    /// Only 80 and 9780 map to http; every other port, including 9785, maps to https.
    /// </summary>
    private static string GetSchemeForPort(int port)
    {
        string scheme;
        if (port == HttpDefaultPort || port == VaultHttpDefaultPort)
        {
            scheme = Uri.UriSchemeHttp;
        }
        else
        {
            scheme = Uri.UriSchemeHttps;
        }
        return scheme;
    }
    private static int GetPortForScheme(string scheme)
    {
        int port;
        switch (scheme.ToLower())
        {
            case "http":
                port = HttpDefaultPort;
                break;
            case "https":
                port = HttpsDefaultPort;
                break;
            // Unknown schemes get -1, meaning UriBuilder emits no explicit port.
            default:
                port = -1;
                break;
        }

        return port;
    }
    /// <summary>
    /// Swaps each standard port with its vault counterpart in both directions (80/9780, 443/9785);
    /// any other port is returned as is.
    /// </summary>
    private static int GetAlternativePort(int port)
    {
        int newport;
        switch (port)
        {
            case HttpDefaultPort:
                newport = VaultHttpDefaultPort;
                break;
            case VaultHttpDefaultPort:
                newport = HttpDefaultPort;
                break;
            case HttpsDefaultPort:
                newport = VaultHttpsDefaultPort;
                break;
            case VaultHttpsDefaultPort:
                newport = HttpsDefaultPort;
                break;
            default:
                newport = port;
                break;
        }
        return newport;
    }
}
