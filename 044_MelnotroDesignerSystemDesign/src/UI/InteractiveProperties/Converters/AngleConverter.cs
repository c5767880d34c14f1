/*
 * Formats angles as invariant-culture text and parses such text back into a double. Formatting
 * rounds to four decimals and appends a degree sign, and zero formats as an empty string. Parsing
 * strips letters, slashes and the sign, and returns 0 for empty or unparseable text, so both
 * directions treat zero the same way.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    public static class AngleConverter
    {
        private const int Precision = 4;
        private const string DegreeSuffix = "°";

        public static string ConvertFrom(double value)
        {
            double v = value;

            // Zero maps to an empty string rather than "0.0000°", which ConvertTo turns back into
            // 0.
            if (v == 0)
            {
                return string.Empty;
            }
            // Rounding and the "F4" format share Precision, so 12.345678 becomes "12.3457°".
            double dValue = Math.Round(v, Precision);
            return DoubleToString(dValue, Precision) + DegreeSuffix;
        }

        public static double ConvertTo(string value)
        {
            // Removes any unit letters or slashes the user typed, leaving digits, signs,
            // separators and the degree sign.
            var regex = new Regex("[a-zA-Z/]");
            string numberText = regex.Replace(value, "");

            if (numberText.EndsWith(DegreeSuffix, StringComparison.OrdinalIgnoreCase))
            {
                numberText = numberText.Replace(DegreeSuffix, "");
            }

            numberText = numberText.Trim(' ');

            if (string.IsNullOrEmpty(numberText) || string.IsNullOrWhiteSpace(numberText))
            {
                return 0;
            }
            else
            {
                // A comma decimal separator becomes a dot so that the invariant culture parses
                // "12,5" as 12.5.
                numberText = numberText.Replace(",", ".");
                if (double.TryParse(numberText, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
                {
                    return result;
                }
            }

            return 0;
        }

        private static string DoubleToString(double value, int precision)
        {
            string strFmt = $"F{precision}";
            return value.ToString(strFmt, CultureInfo.InvariantCulture);
        }
    }
}
