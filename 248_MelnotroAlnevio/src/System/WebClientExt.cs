/*
 * WebClient subclass that keeps session cookies and applies per-request HTTP options.
 * GetWebRequest gives each request the shared CookieContainer, the ServicePointManager certificate
 * callback, optional gzip/deflate decompression and optional ServicePoint settings. Both
 * GetWebResponse overloads pass the response through ReadCookies, so returned cookies land back in
 * the same container. The constructors set the base address and container, then SetupProxy chooses
 * the system proxy for that address. It uses credentials found by FindCred, falling back to
 * default credentials.
 */
using System;
using System.Net;

namespace Melnotro.Alnevio.System
{
    class WebClientExt : WebClient
    {
        [Obsolete]
        public WebClientExt(Uri address)
        {
            if (address == null) throw new ArgumentNullException("address");

            BaseAddress = address.ToString();
            // A new empty container, so this client starts with no session cookies.
            CookieContainer = new CookieContainer();

            SetupProxy();
        }

        [Obsolete]
        public WebClientExt(Uri address, CookieContainer container)
        {
            if (address == null) throw new ArgumentNullException("address");
            if (container == null) throw new ArgumentNullException("container");

            BaseAddress = address.ToString();
            CookieContainer = container;

            SetupProxy();
        }

        /// <summary>
        /// Must stay non-null after construction: ReadCookies adds to it without a check.
        /// </summary>
        public CookieContainer CookieContainer { get; set; }
        public bool EnableAutomaticDecompression { get; set; }
        public bool DisableExpect100Continue { get; set; }
        /// <summary>
        /// When set, replaces the connection limit on the ServicePoint for the request's host.
        /// </summary>
        public int? OverrideConnectionLimit { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var r = base.GetWebRequest(address);
            var request = r as HttpWebRequest;

            if (request != null)
            {
                request.ServerCertificateValidationCallback = ServicePointManager.ServerCertificateValidationCallback;

                if (EnableAutomaticDecompression)
                {
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }

                if (CookieContainer != null)
                {
                    request.CookieContainer = CookieContainer;
                }

                if (DisableExpect100Continue)
                {
                    // ServicePoint is shared per host, so this also affects other requests to the
                    // same host.
                    request.ServicePoint.Expect100Continue = false;
                }

                if (OverrideConnectionLimit != null)
                {
                    request.ServicePoint.ConnectionLimit = (int)OverrideConnectionLimit;
                }
            }

            return r;
        }


        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            var response = base.GetWebResponse(request, result);
            // Both overloads collect cookies, so the container stays current whether WebClient
            // runs synchronously or asynchronously.
            ReadCookies(response);
            return response;
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            var response = base.GetWebResponse(request);
            ReadCookies(response);
            return response;
        }

        private void ReadCookies(WebResponse r)
        {
            var response = r as HttpWebResponse;

            if (response != null)
            {
                var cookies = response.Cookies;
                CookieContainer.Add(cookies);
            }
        }

        private void SetupProxy()
        {
            var systemProxy = WebRequest.GetSystemWebProxy();
            var url = new Uri(BaseAddress);

            // When the system bypasses the proxy for this address, Proxy keeps its default.
            if (systemProxy.IsBypassed(url)) return;

            var proxyUri = systemProxy.GetProxy(url);
            if (proxyUri == null) return;

            var webProxy = new WebProxy(proxyUri);

            string userName;
            string password;

            // The same address is resolved again inside FindCred to pick the stored-credential
            // target.
            if (FindCred(systemProxy, url.AbsoluteUri, out userName, out password))
            {
                webProxy.UseDefaultCredentials = false;
                webProxy.Credentials = new NetworkCredential(userName, password);
                webProxy.BypassProxyOnLocal = false;
            }
            else
            {
                // Without stored credentials, the proxy uses the logged-on user's default
                // credentials.
                webProxy.UseDefaultCredentials = true;
            }

            Proxy = webProxy;
        }

        /// <summary>
        /// Tries three CredentialManagement targets in order: authority, then DNS-safe host, then
        /// host. It returns the first entry that exists and loads. For a proxy host h on port 8080
        /// the targets are "h:8080", then "h" twice. DnsSafeHost and Host differ only for IPv6
        /// addresses, where brackets are removed.
        /// </summary>
        public static bool FindCred(IWebProxy proxy, string targetUrl, out string userName, out string password)
        {
            userName = null;
            password = null;

            if (proxy == null)
            {
                return false;
            }

            // new Uri throws UriFormatException when targetUrl is not an absolute URI.
            var proxyUri = proxy.GetProxy(new Uri(targetUrl));
            if (proxyUri == null)
            {
                return false;
            }

            {
                // Authority includes the port only when it is not the scheme's default.
                var cred = new CredentialManagement.Credential {Target = proxyUri.Authority};
                if (cred.Exists() && cred.Load())
                {
                    userName = cred.Username;
                    password = cred.Password;
                    return true;
                }
            }

            {
                var cred = new CredentialManagement.Credential {Target = proxyUri.DnsSafeHost};
                if (cred.Exists() && cred.Load())
                {
                    userName = cred.Username;
                    password = cred.Password;
                    return true;
                }
            }

            {
                var cred = new CredentialManagement.Credential {Target = proxyUri.Host};
                if (cred.Exists() && cred.Load())
                {
                    userName = cred.Username;
                    password = cred.Password;
                    return true;
                }
            }

            // No stored entry matched any of the three targets.
            return false;
        }
    }
}
