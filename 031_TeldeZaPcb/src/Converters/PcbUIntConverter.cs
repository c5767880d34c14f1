using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts uint to string. UInt.Max is converted to "N/A".
/// </summary>
internal class PcbUIntConverter : PcbValueConverter<uint>
{
    /// <summary>
    /// uint.MaxValue marks an unset value and is shown as "N/A"; every other value prints as a
    /// plain number.
    /// </summary>
    public override string ToString(uint value, IPcbComparisonContext context)
    {
        return value == uint.MaxValue
            ? "N/A"
            : value.ToString();
    }
}
