/*
 * Maps a room's confinement style to the wording of the keep-inside or keep-outside choice.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts rule room kind to string.
/// </summary>
internal class PcbRuleRoomKindConverter : PcbValueConverter<RT_PCB.TConfinementStyle>
{
    public override string ToString(RT_PCB.TConfinementStyle value, IPcbComparisonContext context)
    {
        // eConfineIn reads as "Keep Objects Inside" and eConfineOut as "Keep Objects Outside".
        // Other values give "Unknown".
        return value switch
        {
            RT_PCB.TConfinementStyle.eConfineIn => "Keep Objects Inside",
            RT_PCB.TConfinementStyle.eConfineOut => "Keep Objects Outside",
            _ => "Unknown"
        };
    }
}
