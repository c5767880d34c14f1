/*
 * Parses strings into absolute Uri objects and reads the supplier-source query parameter from a
 * Uri.
 */
using System;
using System.Web;

namespace Workflow.Util
{
    public static class DatasheetUriHelper
    {
        private const string SourceParam = "src-supplier";

        public static string GetSupplierSource(Uri uri)
        {
            return HttpUtility.ParseQueryString(uri.Query).Get(SourceParam);
        }

        public static Uri ConvertToUri(string url)
        {
            // A failed parse leaves uri null, so relative or malformed input returns null.
            Uri.TryCreate(url, UriKind.Absolute, out Uri uri);
            return uri;
        }
    }
}
