using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts unit to string.
/// </summary>
internal class PcbUnitConverter : PcbValueConverter<RT_PCB.TUnit>
{
    /// <summary>
    /// Labels the metric and imperial unit systems; any other value reads "Unknown".
    /// </summary>
    public override string ToString(RT_PCB.TUnit value, IPcbComparisonContext context)
    {
        return value switch
        {
            RT_PCB.TUnit.eMetric => "Metric",
            RT_PCB.TUnit.eImperial => "Imperial",
            _ => "Unknown"
        };
    }
}
