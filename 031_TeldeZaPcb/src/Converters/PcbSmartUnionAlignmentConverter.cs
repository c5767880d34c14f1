/*
 * Maps a smart union alignment, top or bottom, to a label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts smart union alignment to string.
/// </summary>
internal class PcbSmartUnionAlignmentConverter : PcbValueConverter<RT_PCB.TSmartUnionAlignmentType>
{
    public override string ToString(RT_PCB.TSmartUnionAlignmentType value, IPcbComparisonContext context)
    {
        // Values other than eTop and eBottom give "Unknown". The context is not read.
        return value switch
        {
            RT_PCB.TSmartUnionAlignmentType.eBottom => "Bottom",
            RT_PCB.TSmartUnionAlignmentType.eTop => "Top",
            _ => "Unknown"
        };
    }
}
