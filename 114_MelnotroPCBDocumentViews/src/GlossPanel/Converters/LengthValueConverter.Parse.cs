using System;
using RT_PCB;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Converters
{
    public partial class LengthValueConverter
    {
        /// <summary>
        /// Splits a length text into its number and its unit suffix ("mm" or "mil", as the
        /// converter names them, in any letter case). False when no suffix is recognised; the unit
        /// and the number text are then left as they were.
        /// </summary>
        protected bool ParseValueFromString(string val, ref TUnit unit, ref string valString)
        {
            string text = val?.Trim() ?? string.Empty;
            foreach (TUnit candidate in new[] { TUnit.eMetric, TUnit.eImperial })
            {
                string suffix = Converter?.GetMeasurementUnitName(candidate);
                if (!string.IsNullOrEmpty(suffix) && text.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    unit = candidate;
                    valString = text.Substring(0, text.Length - suffix.Length).Trim();
                    return true;
                }
            }

            return false;
        }
    }
}
