using System;
using System.Text;
using System.Web;

namespace Melnotro.BOM
{
    /// <summary>
    /// Implements method and types for building Octopart URLs.
    /// </summary>
    public static class OctopartApi
    {
        /// <summary>
        /// Click-through base address. Every link gets a fixed country and channel.
        /// </summary>
        private const string OctopartHostUri = "https://octopart-clicks.com/click/melnotro";
        private const string DefaultCountryCode = "US";
        private const string DefaultChannel = "Vault Part Catalog";

        /// <summary>
        /// Constructs a URL to redirect to Octopart.
        /// </summary>
        /// <param name="octoLink">OctoLinkCreateURLResults structure containing the results of Octopart URL request.</param>
        /// <param name="man">Manufacturer name.</param>
        /// <param name="mpn">Manufacturer part number.</param>
        /// <param name="supplier">Supplier name.</param>
        /// <param name="sku">Supplier part number.</param>
        /// <param name="url">URL to redirect with OctoLink.</param>
        /// <param name="reference">Designators of components.</param>
        /// <returns>
        /// 		<c>true</c> if URL built successfully; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        /// URL can be built only if one of next conditions is satisfied:
        ///  - Url or Man OR
        ///  - Mpn and one of: Supplier or Sku OR
        ///  - All of: Supplier and Sku.
        /// </remarks>
        public static bool TryGetOctopartURL(out string octoLink, string man = null, string mpn = null,
            string supplier = null, string sku = null, string url = null, string reference = null)
        {
            // Callers receive an empty string when the inputs are rejected.
            octoLink = string.Empty;
            // Accepted input needs url or man; or mpn plus supplier or sku; or both supplier and
            // sku. For example, mpn alone or sku alone returns false.
            if (string.IsNullOrEmpty(url) && string.IsNullOrEmpty(man))
            {
                if (string.IsNullOrEmpty(mpn))
                {
                    if (string.IsNullOrEmpty(supplier) || string.IsNullOrEmpty(sku))
                    {
                        return false;
                    }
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
            // Skips the input checks and always sends ref=man.
            return GetOctopartUrlInternal(manufacturer, mpn, "", "", "", "man");
        }

        private static string GetOctopartUrlInternal(string man, string mpn, string supplier, string sku, string url, string reference)
        {
            var octoLink = new StringBuilder(OctopartHostUri + "?");
            //Arrow's on the style of Arrow-MfgPN (same as Sku in this case) which prevents adding components from Cart to List.
            //Only append Sku if the end of the string is actually different than Mpn.
            //For reference: For mouser orders we can't add the supplierpartnumber to the cart because it is not accepted by the system (has "-" in the number).
            string localSku = ("Arrow".Equals(supplier, StringComparison.OrdinalIgnoreCase) && sku != null && mpn != null && sku.Length > mpn.Length) ? mpn : sku;

            // Parameters appear in this fixed order, and empty ones are left out. Country and
            // channel are always present, so the link always ends with '&'.
            AddParam(octoLink, "url", url);
            AddParam(octoLink, "manufacturer", man);
            AddParam(octoLink, "mpn", mpn);
            AddParam(octoLink, "seller", supplier);
            AddParam(octoLink, "sku", localSku);
            AddParam(octoLink, "country", DefaultCountryCode);
            AddParam(octoLink, "channel", DefaultChannel);
            AddParam(octoLink, "ref", reference);
            return octoLink.ToString();
        }

        private static void AddParam(StringBuilder link, string paramName, string paramValue)
        {
            if (!string.IsNullOrEmpty(paramValue))
            {
                // UrlEncode sends spaces as '+': the channel becomes Vault+Part+Catalog.
                link.Append($"{paramName}={HttpUtility.UrlEncode(paramValue)}&");
            }
        }
    }
}
