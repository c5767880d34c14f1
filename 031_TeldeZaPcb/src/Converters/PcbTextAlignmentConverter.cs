/*
 * Maps a text alignment to a one-word label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts text alignment to string.
/// </summary>
internal class PcbTextAlignmentConverter : PcbValueConverter<RT_PCB.TTextAlignment>
{
    public override string ToString(RT_PCB.TTextAlignment value, IPcbComparisonContext context)
    {
        // eCentreAlign is shown as "Center". eNoneAlign gives "None", which is distinct from the
        // "Unknown" returned for unlisted values.
        return value switch
        {
            RT_PCB.TTextAlignment.eNoneAlign => "None",
            RT_PCB.TTextAlignment.eCentreAlign => "Center",
            RT_PCB.TTextAlignment.eLeftAlign => "Left",
            RT_PCB.TTextAlignment.eRightAlign => "Right",
            RT_PCB.TTextAlignment.eTopAlign => "Top",
            RT_PCB.TTextAlignment.eBottomAlign => "Bottom",
            _ => "Unknown"
        };
    }
}
