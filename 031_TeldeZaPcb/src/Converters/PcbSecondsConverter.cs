/*
 * Formats a duration given in seconds using the largest unit, from seconds down to femtoseconds,
 * in which the value still shows as at least 1 after rounding to three decimals.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using System.Globalization;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts a time in seconds to a human-readable string.
/// </summary>
internal class PcbSecondsConverter : PcbValueConverter<double>
{
    public override string ToString(double value, IPcbComparisonContext context)
    {
        string suffix = string.Empty;

        // Each threshold is 0.9995 of its unit, the point at which "0.###" rounds up to 1. So
        // 0.9996 stays in seconds and prints "1s" rather than "999.6ms".
        if (value >= 0.9995)
        {
            suffix = "s";
        }
        else if (value >= 9.995 * 1e-4)
        {
            value = MathHelper.SecondsToMilliseconds(value);
            suffix = "ms";
        }
        else if (value >= 9.995 * 1e-7)
        {
            value = MathHelper.SecondsToMicroseconds(value);
            suffix = "us";
        }
        else if (value >= 9.995 * 1e-10)
        {
            value = MathHelper.SecondsToNanoseconds(value);
            suffix = "ns";
        }
        else if (value >= 9.995 * 1e-13)
        {
            value = MathHelper.SecondsToPicoseconds(value);
            suffix = "ps";
        }
        else if (value >= 9.995 * 1e-16)
        {
            value = MathHelper.SecondsToFemtoseconds(value);
            suffix = "fs";
        }

        // Zero, negative values and anything below 9.995e-16 match no branch. They keep their
        // value in seconds and get no suffix, so 0 prints "0".
        return value.ToString("0.###", CultureInfo.InvariantCulture) + suffix;
    }
}
