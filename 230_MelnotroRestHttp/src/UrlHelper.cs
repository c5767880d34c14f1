/*
 * Joins base URLs and endpoints with exactly one slash between them and checks API version
 * strings.
 */
using System;
using System.Linq;

namespace Melnotro.Rest.Http
{
    public static class UrlHelper
    {
        public static string Combine(string rootUrl, string endpoint)
        {
            // An absolute endpoint starting with "http" replaces the root entirely.
            if (endpoint.StartsWith("http") && Uri.TryCreate(endpoint, UriKind.Absolute, out var singleUri))
            {
                return singleUri.AbsoluteUri;
            }

            // "a/" + "/b" drops one slash to give "a/b", "a" + "/b" and "a/" + "b" keep their
            // single slash, and "a" + "b" gets one inserted.
            return rootUrl.EndsWith("/") && endpoint.StartsWith("/")
                ? rootUrl + endpoint.Substring(1)
                : ((rootUrl.EndsWith("/") || endpoint.StartsWith("/")) ? rootUrl + endpoint : rootUrl + "/" + endpoint);
        }

        internal static string BuildVersionedUrl(string rootUrl, string normalizedApiVersion)
            => normalizedApiVersion == RestHttpClient.Unversioned ? rootUrl : Combine(rootUrl, "/v" + normalizedApiVersion);

        public static string NormalizeApiVersion(string value)
        {
            if (value == RestHttpClient.Unversioned || string.IsNullOrEmpty(value))
            {
                return RestHttpClient.Unversioned;
            }

            // Exactly one dot is required because Version.TryParse also accepts three- and
            // four-part versions: "1.2" passes, while "1" and "1.2.3" throw.
            if (!Version.TryParse(value, out _) || value.Count(x => x == '.') != 1)
            {
                throw new Exception("Invalid API version - format must be MAJOR.MINOR");
            }

            return value.Trim();
        }
    }
}
