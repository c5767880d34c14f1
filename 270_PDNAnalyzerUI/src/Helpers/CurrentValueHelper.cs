/*
 * Formats a current in amperes as a short string with a scale prefix and unit. It picks the
 * largest threshold the magnitude reaches, scales the value into that range, and writes it with at
 * most maxSignificant significant digits in the current culture.
 */
using System;
using System.Globalization;

namespace PDNAnalyzer.UI.Helpers;

public static class CurrentValueHelper
{
    public static string ConvertCurrentToEngineerString(double val, int maxSignificant = 4)
    {
        var tmpFormattedVal = 0.0;
        var abs = Math.Abs(val);
        string unit;

        // Thresholds test the absolute value, so negative currents get the same prefix: -0.0025
        // becomes "-2.5mA".
        if (abs >= 1e9)
        {
            unit = "G";
            tmpFormattedVal = val * 1e-9;
        }
        else if (abs >= 1e6)
        {
            unit = "M";
            tmpFormattedVal = val * 1e-6;
        }
        else if (abs >= 1e3)
        {
            unit = "K";
            tmpFormattedVal = val * 1e-3;
        }
        else if (abs >= 1)
        {
            unit = "A";
            tmpFormattedVal = val;
        }
        else if (abs >= 1e-3)
        {
            unit = "mA";
            tmpFormattedVal = val * 1e3;
        }
        else if (abs >= 1e-6)
        {
            unit = "uA";
            tmpFormattedVal = val * 1e6;
        }
        else if (abs >= 1e-9)
        {
            unit = "nA";
            tmpFormattedVal = val * 1e9;
        }
        else
        {
            // Zero and anything below a nanoampere land here, so 0 prints as "0pA".
            unit = "pA";
            tmpFormattedVal = val * 1e12;
        }

        var formattedVal = tmpFormattedVal.ToString("G" + maxSignificant, CultureInfo.CurrentCulture);

        return string.Format(CultureInfo.CurrentCulture, "{0}{1}", formattedVal, unit);
    }
}
