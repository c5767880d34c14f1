namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// Colours of the vault's life cycle states, which the vault gives as the host's colour
    /// numbers in hex (blue, green, red pairs, optionally led by an alpha pair).
    /// </summary>
    public static class PaintHelper
    {
        /// <summary>"#RRGGBB", or empty without a colour.</summary>
        public static string GetRevisionStateTrueHtmlColor(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            int offset = value.Length == 8 ? 2 : 0;
            return "#" + value.Substring(offset + 4, 2) + value.Substring(offset + 2, 2) + value.Substring(offset, 2);
        }
    }
}
