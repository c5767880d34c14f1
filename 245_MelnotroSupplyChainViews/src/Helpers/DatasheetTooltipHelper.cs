using System;

namespace Melnotro.SupplyChain.Views.Helpers
{
    /// <summary>
    /// How datasheets are named and described: numbered in the order shown, with the supplier or
    /// data provider they came from.
    /// </summary>
    public static class DatasheetTooltipHelper
    {
        /// <summary>"Datasheet 2 (Supplier)"; index 0 is the manufacturer's datasheet, shown unnumbered.</summary>
        public static string GetDatasheetDisplayName(int index, string source)
        {
            var name = index > 0 ? "Datasheet " + index : "Datasheet";
            return string.IsNullOrEmpty(source) ? name : $"{name} ({source})";
        }

        /// <summary>The supplier a link came from, else the link itself; null without a link.</summary>
        public static string GetTooltip(Uri uri) =>
            uri == null ? null : GetTooltipBySource(DatasheetUriHelper.GetSupplierSource(uri)) ?? uri.ToString();

        public static string GetTooltip(string url) => GetTooltip(DatasheetUriHelper.ConvertToUri(url));

        /// <summary>"Provided by Source"; null without a source.</summary>
        public static string GetTooltipBySource(string source) => string.IsNullOrEmpty(source) ? null : "Provided by " + source;
    }
}
