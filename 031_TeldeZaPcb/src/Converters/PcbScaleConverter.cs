using TeldeZa.Pcb.Context;
using System.Globalization;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts a scale from double to string.
/// </summary>
internal class PcbScaleConverter : PcbValueConverter<double>
{
    /// <summary>
    /// Prints up to three decimals with the invariant culture so the text never depends on the
    /// machine locale, for example 1.25 gives "1.25" and 2.0 gives "2".
    /// </summary>
    public override string ToString(double value, IPcbComparisonContext context)
    {
        return value.ToString("0.###", CultureInfo.InvariantCulture) ?? "";
    }
}
