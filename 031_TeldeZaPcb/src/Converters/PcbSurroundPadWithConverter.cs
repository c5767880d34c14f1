using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts the way a pad is surrounded to string.
/// </summary>
internal class PcbSurroundPadWithConverter : PcbValueConverter<bool>
{
    /// <summary>
    /// True means the pad is surrounded with octagons and false with arcs. There is no third state.
    /// </summary>
    public override string ToString(bool value, IPcbComparisonContext context)
        => value ? "Octagons" : "Arcs";
}
