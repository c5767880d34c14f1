using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts tolerance from mils to a more human readable string.
/// </summary>
internal class PcbToleranceConverter : PcbValueConverter<int>
{
    public override string ToString(int value, IPcbComparisonContext context)
    {
        // int.MaxValue marks an unset tolerance and is shown as "N/A". Other values are printed
        // with no decimals.
        return value == int.MaxValue ?
            "N/A" :
            MathHelper.CoordToStr(value, context.LengthUnit, 0);
    }
}
