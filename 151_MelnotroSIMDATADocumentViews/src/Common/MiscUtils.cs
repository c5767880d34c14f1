using System;
using System.Collections.Generic;
using System.Globalization;

namespace Melnotro.SimData.DocumentViews.Common;

/// <summary>
/// The number texts and axis conversions of the sim data views (written from their callers; the
/// waveform viewer's own helpers, part 313, have the same rules under other names).
/// </summary>
public static class MiscUtils
{
    /// <summary>The text of a value that is not there.</summary>
    public const string NoValue = "-";

    private static readonly double[] OrderVal = { 1e12, 1e9, 1e6, 1e3, 1, 1e-3, 1e-6, 1e-9, 1e-12, 1e-15 };
    private static readonly string[] OrderStr = { "T", "G", "M", "k", "", "m", "u", "n", "p", "f" };

    /// <summary>The names of the measurements between the cursors.</summary>
    public static IReadOnlyDictionary<BasicTypes.TDeltaType, string> DeltaTypeStrings => BasicTypes.Consts.cDeltaTypeStrings;

    public static string ValueToText(double value) => ValueToTextWithPrecision(value, 3);

    /// <summary>
    /// Engineering text: the value scaled to its unit prefix (k, m, u ...) with as many decimals as
    /// keep about <paramref name="precision"/> digits, e.g. 0.0012345 at 3 gives "1.235m".
    /// </summary>
    public static string ValueToTextWithPrecision(double value, int precision)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
            return value.ToString(CultureInfo.InvariantCulture);
        var sign = value < 0 ? "-" : string.Empty;
        value = Math.Abs(value);
        if (value >= OrderVal[0] * 1000)
            return sign + value.ToString("0.0000e0", CultureInfo.InvariantCulture);
        var suffix = string.Empty;
        for (int i = 0; i < OrderVal.Length && value != 0; i++)
        {
            if (value >= OrderVal[i] || i == OrderVal.Length - 1)
            {
                value /= OrderVal[i];
                suffix = OrderStr[i];
                break;
            }
        }
        int decimals = Math.Max(value >= 100 ? precision - 2 : value >= 10 ? precision - 1 : precision, 0);
        return sign + value.ToString("0." + new string('0', decimals), CultureInfo.InvariantCulture) + suffix;
    }

    /// <summary>
    /// Reads a number typed with an optional unit prefix (T, G, M/meg, k, m, u, n, p, f), e.g.
    /// "2.5m" gives 0.0025. False when the text is no number.
    /// </summary>
    public static bool TryConvertTextToValue(string text, ref double value)
    {
        if (string.IsNullOrWhiteSpace(text))
            return false;
        text = text.Trim();
        double unit = 1;
        var last = text[text.Length - 1];
        if (char.IsLetter(last))
        {
            switch (last)
            {
                case 'T': case 't': unit = 1e12; break;
                case 'G': case 'g': unit = 1e9; break;
                case 'M': unit = 1e6; break;
                case 'K': case 'k': unit = 1e3; break;
                case 'm': unit = 1e-3; break;
                case 'U': case 'u': unit = 1e-6; break;
                case 'N': case 'n': unit = 1e-9; break;
                case 'P': case 'p': unit = 1e-12; break;
                case 'F': case 'f': unit = 1e-15; break;
                default: return false;
            }
            text = text.Substring(0, text.Length - 1);
        }
        if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed))
            return false;
        value = parsed * unit;
        return true;
    }

    /// <summary>A value in axis units (an exponent on a log axis) as a real value.</summary>
    public static double GetAxisValue(double value, BasicTypes.TScaleMode scaleMode, int logBase)
    {
        switch (scaleMode)
        {
            case BasicTypes.TScaleMode.eLinear:
                return value;
            case BasicTypes.TScaleMode.eLog:
                return Math.Pow(logBase, Math.Min(value, 200));
            default:
                return 0;
        }
    }

    /// <summary>A real value in axis units: its logarithm on a log axis.</summary>
    public static double ToAxisValue(double value, BasicTypes.TScaleMode scaleMode, int logBase)
    {
        return scaleMode == BasicTypes.TScaleMode.eLog ? Math.Log(value, logBase) : value;
    }

    public static bool IsBetween(double value, double bound1, double bound2)
    {
        return value >= Math.Min(bound1, bound2) && value <= Math.Max(bound1, bound2);
    }

    /// <summary>The area under the straight segment from (x1, y1) to (x2, y2).</summary>
    public static double IntegrationSegmentArea(double x1, double y1, double x2, double y2)
    {
        return (x2 - x1) * (y1 + y2) / 2;
    }
}
