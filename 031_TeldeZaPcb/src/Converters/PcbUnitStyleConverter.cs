using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts unit style to string.
/// </summary>
internal class PcbUnitStyleConverter : PcbValueConverter<RT_PCB.TUnitStyle>
{
    /// <summary>
    /// Labels how units are printed in dimensions; any other value reads "Unknown".
    /// </summary>
    public override string ToString(RT_PCB.TUnitStyle value, IPcbComparisonContext context)
    {
        return value switch
        {
            RT_PCB.TUnitStyle.eNoUnits => "No Units",
            RT_PCB.TUnitStyle.eYesUnits => "Yes Units",
            RT_PCB.TUnitStyle.eParenthUnits => "Parenth Units",
            _ => "Unknown"
        };
    }
}
