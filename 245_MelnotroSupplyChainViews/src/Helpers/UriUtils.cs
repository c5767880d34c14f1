using System;
using System.Diagnostics;
using System.Web;

namespace Melnotro.SupplyChain.Views.Helpers
{
    /// <summary>
    /// Links of the supply-chain views: query parameters added to a URL, and a URL opened in the
    /// system's browser.
    /// </summary>
    public static class UriUtils
    {
        /// <summary>
        /// Appends name=value (the value URL-encoded) with '?' or, when the URL has a query
        /// already, '&amp;'. A null or empty value leaves the URL as it is.
        /// </summary>
        public static void AddParameter(ref string url, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            url += (url.Contains("?") ? "&" : "?") + name + "=" + HttpUtility.UrlEncode(value);
        }

        public static void NavigateUri(Uri uri)
        {
            if (uri != null)
            {
                NavigateUrl(uri.AbsoluteUri);
            }
        }

        public static void NavigateUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
        }
    }
}
