using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts a size from mils to a more human readable string.
/// </summary>
internal class PcbSizeConverter : PcbValueConverter<int>
{
    /// <summary>
    /// The value is in board coordinate units. It is shown in the context's length unit, with that
    /// unit's number of decimal digits.
    /// </summary>
    public override string ToString(int value, IPcbComparisonContext context)
    {
        return MathHelper.CoordToStr(value, context.LengthUnit, DiffHelper.DecimalDigits(context.LengthUnit));
    }
}
