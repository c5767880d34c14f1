/*
 * Helpers that map ISO currency codes to display symbols and read an HTTP response body as text.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Melnotro.Alnevio.System
{
    public static class Utils
    {
        /// <summary>
        /// CHF and INR symbols include a trailing space, and CNY and JPY share one symbol, so the
        /// map cannot be reversed.
        /// </summary>
        private static readonly Dictionary<string, string> CurrencySymbols = new Dictionary<string, string>
        {
            { "USD", "$" },
            { "EUR", "€" },
            { "GBP", "£" },
            { "CHF", "SFr " },
            { "CNY", "¥" },
            { "SGD", "S$" },
            { "JPY", "¥" },
            { "INR", "₹ " },
            { "HKD", "HK$" },
            { "KRW", "₩" },
        };

        public static bool TryGetCurrencySymbol(string isoCurrencySymbol, out string symbol)
        {
            symbol = null;
            // Lookup is case-sensitive, so lower-case codes are not found; a null code throws
            // ArgumentNullException from the dictionary.
            return CurrencySymbols.TryGetValue(isoCurrencySymbol, out symbol);
        }

        public static string GetCurrencySymbolOrIsoCode(string isoCurrencySymbol)
        {
            string symbol;

            // An unknown code falls back to the code itself, e.g. "SEK" returns "SEK".
            if (TryGetCurrencySymbol(isoCurrencySymbol, out symbol))
            {
                return symbol;
            }

            symbol = isoCurrencySymbol;
            return symbol;
        }

        public static string ReadResponseAsString(this HttpWebResponse response)
        {
            // Decodes with the charset the server declared, else UTF-8; an unrecognized charset
            // name makes Encoding.GetEncoding throw.
            var encoding = !string.IsNullOrEmpty(response.CharacterSet) ? Encoding.GetEncoding(response.CharacterSet) : Encoding.UTF8;

            using (var stream = response.GetResponseStream())
            {
                if (stream == null) return null;

                using (var streamReader = new StreamReader(stream, encoding))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }
    }
}
