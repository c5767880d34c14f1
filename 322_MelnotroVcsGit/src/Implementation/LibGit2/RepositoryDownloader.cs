/*
 * WebClient for downloading a repository with a two-hour request timeout, the process-wide
 * certificate validation callback, and a proxy taken from system settings. The constructor picks
 * the proxy for the base address. Credentials for that proxy are looked up in the system
 * credential store, with default credentials used when none are found.
 */
using System;
using System.Net;
using CredentialManagement;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

[Obsolete("WebRequest, HttpWebRequest, ServicePoint, and WebClient are obsolete. Use HttpClient instead.")]
public class RepositoryDownloader : WebClient
{
    private const int DownloadTimeoutMinutes = 120;

    public RepositoryDownloader(string baseAddress)
    {
        SetupProxy(baseAddress);
    }

    protected override WebRequest GetWebRequest(Uri uri)
    {
        WebRequest wr = base.GetWebRequest(uri);
        // 120 minutes is 7,200,000 ms, well within Int32.
        wr.Timeout = Convert.ToInt32(TimeSpan.FromMinutes(DownloadTimeoutMinutes).TotalMilliseconds);
        if (wr is HttpWebRequest hwr)
        {
            // Copies the global callback onto each HTTP request.
            hwr.ServerCertificateValidationCallback = ServicePointManager.ServerCertificateValidationCallback;
        }

        return wr;
    }

    private void SetupProxy(string baseAddress)
    {
        IWebProxy proxy = WebRequest.GetSystemWebProxy();
        var baseUri = new Uri(baseAddress);
        // Bypassed addresses keep the WebClient's default proxy.
        if (proxy.IsBypassed(baseUri))
        {
            return;
        }

        // get proxy server adress from system settings
        Uri addressUri = proxy.GetProxy(baseUri);
        if (addressUri == null)
        {
            return;
        }

        var webProxy = new WebProxy(addressUri);
        if (FindCred(proxy, baseUri.AbsoluteUri, out var userName, out var password))
        {
            webProxy.UseDefaultCredentials = false;
            webProxy.Credentials = new NetworkCredential(userName, password);
            webProxy.BypassProxyOnLocal = false;
        }
        else
        {
            webProxy.UseDefaultCredentials = true;
        }

        Proxy = webProxy;
    }

    /// <summary>
    /// Tries the proxy's authority (host and port), then its DNS-safe host, then its host, and
    /// returns the first stored credential that loads; e.g. proxy:8080 is tried before proxy.
    /// </summary>
    private bool FindCred(IWebProxy proxy, string targetUrl, out string userName, out string password)
    {
        userName = null;
        password = null;
        if (proxy == null)
        {
            return false;
        }

        Uri serverUri = proxy.GetProxy(new Uri(targetUrl));
        if (serverUri == null)
        {
            return false;
        }

        var cred = new Credential { Target = serverUri.Authority };
        if (cred.Exists() && cred.Load())
        {
            userName = cred.Username;
            password = cred.Password;
            return true;
        }

        cred = new Credential { Target = serverUri.DnsSafeHost };
        if (cred.Exists() && cred.Load())
        {
            userName = cred.Username;
            password = cred.Password;
            return true;
        }

        cred = new Credential { Target = serverUri.Host };
        if (cred.Exists() && cred.Load())
        {
            userName = cred.Username;
            password = cred.Password;
            return true;
        }

        return false;
    }
}
