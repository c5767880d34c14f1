/*
 * Maps a text autoposition setting to a label naming its anchor point.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts text autoposition to string.
/// </summary>
internal class PcbTextAutopositionConverter : PcbValueConverter<RT_PCB.TTextAutoposition>
{
    /// <summary>
    /// The context is accepted to match the base signature but is not read.
    /// </summary>
    public override string ToString(RT_PCB.TTextAutoposition value, IPcbComparisonContext context)
    {
        // Each anchor label gives the vertical position first, then the horizontal one. So
        // eAutoPos_CenterLeft gives "Center Left" and eAutoPos_TopCenter gives "Top Center".
        // eAutoPos_Manual gives "Manual", and unlisted values give "Unknown".
        return value switch
        {
            RT_PCB.TTextAutoposition.eAutoPos_Manual => "Manual",
            RT_PCB.TTextAutoposition.eAutoPos_TopLeft => "Top Left",
            RT_PCB.TTextAutoposition.eAutoPos_CenterLeft => "Center Left",
            RT_PCB.TTextAutoposition.eAutoPos_BottomLeft => "Bottom Left",
            RT_PCB.TTextAutoposition.eAutoPos_TopCenter => "Top Center",
            RT_PCB.TTextAutoposition.eAutoPos_CenterCenter => "Center Center",
            RT_PCB.TTextAutoposition.eAutoPos_BottomCenter => "Bottom Center",
            RT_PCB.TTextAutoposition.eAutoPos_TopRight => "Top Right",
            RT_PCB.TTextAutoposition.eAutoPos_CenterRight => "Center Right",
            RT_PCB.TTextAutoposition.eAutoPos_BottomRight => "Bottom Right",
            _ => "Unknown"
        };
    }
}
