using System;
using System.Web;

namespace Melnotro.SupplyChain.Views.Helpers
{
    /// <summary>
    /// Datasheet links: the supplier a link came from (its src-supplier query parameter), and links
    /// read from text.
    /// </summary>
    public static class DatasheetUriHelper
    {
        private const string SourceParam = "src-supplier";

        /// <summary>Null when the query has no src-supplier parameter.</summary>
        public static string GetSupplierSource(Uri uri) => HttpUtility.ParseQueryString(uri.Query).Get(SourceParam);

        /// <summary>Null instead of an exception when the text is no absolute URI.</summary>
        public static Uri ConvertToUri(string url)
        {
            Uri.TryCreate(url, UriKind.Absolute, out Uri uri);
            return uri;
        }
    }
}
