using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts text kind to string.
/// </summary>
internal class PcbTextKindConverter : PcbValueConverter<RT_PCB.TTextKind>
{
    /// <summary>
    /// Labels stroke, TrueType and barcode text; any other value reads "Unknown".
    /// </summary>
    public override string ToString(RT_PCB.TTextKind value, IPcbComparisonContext context)
    {
        return value switch
        {
            RT_PCB.TTextKind.Stroke => "Stroke",
            RT_PCB.TTextKind.TrueType => "True Type",
            RT_PCB.TTextKind.BarCode => "BarCode",
            _ => "Unknown"
        };
    }
}
