/*
 * Builds click-tracking links to Octopart from part identifiers, and can append UTM query
 * parameters to any URL. TryGetOctopartURL first checks that enough identifiers are present, then
 * uses the same builder as GetOctopartUrl. The builder writes only non-empty, URL-encoded
 * parameters and adds a fixed country and channel.
 */
using System;
using System.Text;
using System.Web;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.SupplyChain.Views
{
    public static class OctopartApi
    {
		private const string OctopartHostUri= "https://octopart-clicks.com/click/melnotro";
        private const string DefaultCountryCode = "US";
        private const string DefaultChannel = "Vault Part Catalog";

        private const string c_utm_source = "utm_source";
        private const string c_utm_content = "utm_content";
        public const string c_melnotro_designer = "melnotro_designer";

        public static string AddUtmParameters(string url, string source, string content)
        {
            // A null or empty URL is returned unchanged.
            if (!string.IsNullOrEmpty(url))
            {
                UriUtils.AddParameter(ref url, c_utm_source, source);
                UriUtils.AddParameter(ref url, c_utm_content, content);
            }

            return url;
        }

        public static bool TryGetOctopartURL(out string octoLink, 
            string man = null, 
            string mpn = null, 
            string supplier = null, 
            string sku = null, 
            string url = null,
            string reference = null)
        {
            octoLink = string.Empty;
            // A URL or manufacturer is always enough. Otherwise an MPN needs a supplier or SKU,
            // and without an MPN both supplier and SKU are needed. For example, an MPN alone
            // fails, while a supplier plus a SKU succeeds.
            if (string.IsNullOrEmpty(url) && string.IsNullOrEmpty(man))
            {
                if (string.IsNullOrEmpty(mpn))
                {
                    if (string.IsNullOrEmpty(supplier) || string.IsNullOrEmpty(sku))
                        return false;                  
                }
                else if (string.IsNullOrEmpty(supplier) && string.IsNullOrEmpty(sku))
                {
                    return false;
                }
            }


            octoLink = GetOctopartUrlInternal(man, mpn, supplier, sku, url, reference);
            return true;
        }

        public static string GetOctopartUrl(string manufacturer, string mpn)
        {
            // The empty supplier, SKU and URL are skipped, so the link carries only manufacturer,
            // MPN, the fixed fields and ref "man".
            return GetOctopartUrlInternal(manufacturer, mpn, "","","","man");
        }

        private static string GetOctopartUrlInternal(string man, string mpn, string supplier, string sku, string url, string reference)
        {
            StringBuilder urlBuilder = new StringBuilder("https://octopart-clicks.com/click/melnotro?");
            // For the supplier "Arrow", compared case-insensitively, a SKU longer than the MPN is
            // replaced by the MPN. So SKU "ABC123-X" with MPN "ABC123" sends sku=ABC123.
            string code = ("Arrow".Equals(supplier, StringComparison.OrdinalIgnoreCase) && sku != null && mpn != null && sku.Length > mpn.Length) ? mpn : sku;            

            AddParam(urlBuilder, "url", url);
            AddParam(urlBuilder, "manufacturer", man);
            AddParam(urlBuilder, "mpn", mpn);
            AddParam(urlBuilder, "seller", supplier);
            AddParam(urlBuilder, "sku", code);
            AddParam(urlBuilder, "country", DefaultCountryCode);
            AddParam(urlBuilder, "channel", DefaultChannel);
            AddParam(urlBuilder, "ref", reference);


            return urlBuilder.ToString();

        }

        /// <summary>
        /// Each pair ends with '&amp;', so the link keeps a trailing '&amp;'. UrlEncode turns
        /// spaces into '+'.
        /// </summary>
        private static void AddParam(StringBuilder link, string paramName, string paramValue)
        {
            if (!string.IsNullOrEmpty(paramValue))
            {
                var encodedValue = HttpUtility.UrlEncode(paramValue);
                link.Append($"{paramName}={encodedValue}&");
            }
        }

    }
}
