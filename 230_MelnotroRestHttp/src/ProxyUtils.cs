/*
 * Decides whether an HTTP client should reach a service URL through a proxy, and builds that
 * proxy. GetClientWebProxy asks GetClientProxyConfiguration for a mode, address and credentials,
 * and returns null for NoProxy. The configuration maps ws/wss to http/https, then skips loopback
 * hosts and hosts the proxy bypasses. It uses the given override, or else the system proxy.
 * Credentials are sought only for the system proxy: first its own credentials, then the credential
 * store.
 */
namespace Melnotro.Rest.Http;

using System;
using System.Net;

using CredentialManagement;

public static class ProxyUtils
{
    private enum WebProxyMode
    {
        NoProxy,
        ProxyNoAuth,
        ProxyWithAuth
    }

    public static IWebProxy GetClientWebProxy(Uri serviceUrl, IWebProxy proxyOverride)
    {
        var mode = GetClientProxyConfiguration(
            serviceUrl,
            proxyOverride,
            out var proxyUrl,
            out var proxyUser,
            out var proxyPass);

        if (mode == WebProxyMode.NoProxy)
        {
            return null;
        }

        // Starts with default credentials so ProxyNoAuth authenticates as the current user.
        // ProxyWithAuth then swaps these for the found user name and password.
        var proxy = new WebProxy
        {
            Address = proxyUrl,
            UseDefaultCredentials = true,
        };

        if (mode == WebProxyMode.ProxyWithAuth)
        {
            proxy.UseDefaultCredentials = false;
            proxy.Credentials = new NetworkCredential(proxyUser, proxyPass);
        }

        return proxy;
    }

    private static WebProxyMode GetClientProxyConfiguration(
        Uri serviceUrl,
        IWebProxy proxyOverride,
        out Uri proxyUrl,
        out string proxyUser,
        out string proxyPass)
    {
        proxyUrl = null;
        proxyUser = string.Empty;
        proxyPass = string.Empty;

        serviceUrl = FixSchemeToGetProxyInfoIfNeeded(serviceUrl);
        if (serviceUrl.IsLoopback)
        {
            return WebProxyMode.NoProxy;
        }

        var proxy = proxyOverride ?? WebRequest.GetSystemWebProxy();
        if (proxy.IsBypassed(serviceUrl))
        {
            return WebProxyMode.NoProxy;
        }

        proxyUrl = proxy.GetProxy(serviceUrl);

        // explicit override    
        if (proxyOverride != null)
        {
            // With an override the mode is always ProxyNoAuth. The built proxy then uses default
            // credentials rather than any set on the override.
            return WebProxyMode.ProxyNoAuth;
        }

        // A credential counts only if it has a user name. An empty name falls through to an
        // unauthenticated proxy.
        var cred = FindCred(proxy, serviceUrl.AbsoluteUri);
        if (cred != null && !string.IsNullOrEmpty(cred.Username))
        {
            proxyUser = cred.Username;
            proxyPass = cred.Password;
            return WebProxyMode.ProxyWithAuth;
        }

        return WebProxyMode.ProxyNoAuth;
    }

    private static Uri FixSchemeToGetProxyInfoIfNeeded(Uri serviceUrl)
    {
        Uri ReplaceSchemeWith(
            Uri uri,
            string newScheme)
        {
            var uriBuilder = new UriBuilder(uri)
            {
                Scheme = newScheme
            };

            return uriBuilder.Uri;
        }

        if (string.IsNullOrEmpty(serviceUrl.Scheme))
        {
            return serviceUrl;
        }

        if (serviceUrl.Scheme.Equals("ws", StringComparison.OrdinalIgnoreCase))
        {
            return ReplaceSchemeWith(serviceUrl, Uri.UriSchemeHttp);
        }

        if (serviceUrl.Scheme.Equals("wss", StringComparison.OrdinalIgnoreCase))
        {
            return ReplaceSchemeWith(serviceUrl, Uri.UriSchemeHttps);
        }

        return serviceUrl;
    }

    private static Credential FindCred(IWebProxy proxy, string targetUrl)
    {
        if (proxy == null) return null;

        // Credentials are looked up for the proxy address serving this target, not for the target
        // itself.
        var proxyUri = proxy.GetProxy(new Uri(targetUrl));
        if (proxyUri == null) return null;

        // try and load up any explicit credentials
        var netCred = proxy.Credentials?.GetCredential(proxyUri, string.Empty);
        if (netCred != null)
        {
            return new Credential(netCred.UserName, netCred.Password);
        }

        // Store targets go from most to least specific: authority, which keeps a non-default port
        // (proxy:8080), then the DNS-safe host, then the bare host.
        if (TryLoadCredential(proxyUri.Authority, out var cred)) return cred;
        if (TryLoadCredential(proxyUri.DnsSafeHost, out var cred2)) return cred2;
        if (TryLoadCredential(proxyUri.Host, out var cred3)) return cred3;
        
        // exhausted options => no creds found
        return null;
    }

    private static bool TryLoadCredential(string credentialTarget, out Credential credential)
    {
        // Load is attempted only when Exists reports the target is present.
        credential = new Credential { Target = credentialTarget };
        return credential.Exists() && credential.Load();
    }
}
