using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace Workflow.Util {
    public static class UriHelper
    {
        /// <summary>
        /// Extracts parameters from a Uri query string.
        /// </summary>
        /// <param name="uri">Target Uri</param>
        /// <returns>Query string parameters</returns>
        public static Dictionary<string, string> DecodeQueryParameters(Uri uri)
        {
            if (uri == null) { throw new ArgumentNullException("uri"); }
            if (uri.Query.Length == 0) { return new Dictionary<string, string>(); }

            var pairs = uri.Query.TrimStart('?')
                .Split(new[] { '&', ';' }, StringSplitOptions.RemoveEmptyEntries) // split by each parameter
                .Select(parameter => parameter.Split(new char[] { '=' }, StringSplitOptions.None))// split parameter to key-value pair
                .GroupBy(parts => parts[0], parts => parts.Length > 2 ? string.Join("=", parts, 1, parts.Length - 1)// base64 include '=' sign, join them 
                                                : (parts.Length > 1 ? parts[1] : "")); // if there is no value, return emply string

            // Concatenate duplicate parameters using commas to store in dictionary.
            return pairs.ToDictionary(grouping => grouping.Key, grouping => string.Join(",", grouping));
        }

        /// <summary>
        /// Creates HTTP param string from key - value pairs.
        /// </summary>
        /// <param name="args"> Array of parameter keys and values where each key is followed by value. (For example: "foo", "bar", "john", "doe"). </param>
        /// <returns> Encoded HTTP post data string (for example "foo=bar&john=doe"). </returns>
        public static string CreateUrlParams(params string[] args)
        {
            // Keys and values must come in pairs; an odd count has no value for its last key.
            if (args.Length %2 != 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            var urlEncodedParams = new StringBuilder();
            for (var i = 0; i < args.Length; i += 2)
            {
                if (urlEncodedParams.Length > 0)
                {
                    urlEncodedParams.Append("&");
                }

                // UrlEncode writes spaces as '+'.
                urlEncodedParams.AppendFormat("{0}={1}",
                    HttpUtility.UrlEncode(args[i]),
                    HttpUtility.UrlEncode(args[i + 1]));
            }

            return urlEncodedParams.ToString();
        }

        public static string PreparePathForUrl(string path)
        {
            return path.Replace('\\', '/');
        }

        /// <summary>
        /// Checks only the scheme prefix, case-insensitively; the rest of the URL is not validated.
        /// </summary>
        public static bool IsValidUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            string normalizedUrl = url.ToLowerInvariant();
            return normalizedUrl.StartsWith("http://") || normalizedUrl.StartsWith("https://");
        }

        public static string CreateAttachmentName(string url, string supplierName)
        {
            if (string.IsNullOrEmpty(url) || url.LastOrDefault() == '/')
            {
                return null;
            }

            var fileName = GetLastUrlPart(url);
            fileName = RemoveUrlParams(fileName);
            if (!string.IsNullOrEmpty(supplierName))
            {
                fileName = AddTextToFileName(fileName, " (" + supplierName + ")");
            }
            return fileName.Replace("=", "");
        }

        public static string GetLastUrlPart(string url)
        {
            url = url.TrimEnd('/');
            var index = url.LastIndexOf('/');
            // index > 0 keeps a string whose only slash is the first character, such as "/a",
            // unchanged.
            if (index > 0 && index+1 < url.Length)
            {
                return url.Substring(index + 1);
            }
            return url;
        }

        public static string RemoveUrlParams(string url)
        {
            var splitIndex = url.IndexOf("?", StringComparison.Ordinal);
            // A string starting with '?' is returned whole.
            if (splitIndex > 0)
            { 
                return url.Substring(0, splitIndex);
            }
            return url;
        }
        public static string AddTextToFileName(string fileName, string name)
        {
            // Text goes before the last dot, so "a.tar.gz" becomes "a.tar (X).gz"; with no dot or
            // only a leading dot it is appended.
            var splitIndex = fileName.LastIndexOf(".", StringComparison.Ordinal);
            if (splitIndex > 0)
            {
                return fileName.Substring(0, splitIndex) + name + fileName.Substring(splitIndex);
            }
            return fileName + name;
        }
    }
}
