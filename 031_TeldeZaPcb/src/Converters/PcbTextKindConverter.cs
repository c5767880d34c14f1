/*
 * Maps a text kind (stroke, TrueType or barcode) to a label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts text kind to string.
/// </summary>
internal class PcbTextKindConverter : PcbValueConverter<RT_PCB.TTextKind>
{
    public override string ToString(RT_PCB.TTextKind value, IPcbComparisonContext context)
    {
        // eText_TrueTypeFont gives "True Type" with a space, while eText_BarCode gives "BarCode"
        // without one. Others give "Unknown".
        return value switch
        {
            RT_PCB.TTextKind.eText_StrokeFont => "Stroke",
            RT_PCB.TTextKind.eText_TrueTypeFont => "True Type",
            RT_PCB.TTextKind.eText_BarCode => "BarCode",
            _ => "Unknown"
        };
    }
}
