/*
 * Maps a polygon hatch style to a short label for display.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TPolyHatchStyle.
    /// </summary>
    internal class PcbPolyHatchStyleConverter : PcbValueConverter<RT_PCB.TPolyHatchStyle>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TPolyHatchStyle value, IPcbComparisonContext context)
        {
            // Angle styles print as degrees without a space, e.g. ePolyHatch45 gives "45deg". The
            // V and H styles expand to "Vertical" and "Horizontal", and anything unlisted gives
            // "Unknown".
            return value switch
            {
                RT_PCB.TPolyHatchStyle.ePolyNoHatch => "No Hatch",
                RT_PCB.TPolyHatchStyle.ePolyHatch90 => "90deg",
                RT_PCB.TPolyHatchStyle.ePolyHatch45 => "45deg",
                RT_PCB.TPolyHatchStyle.ePolyVHatch => "Vertical",
                RT_PCB.TPolyHatchStyle.ePolyHHatch => "Horizontal",
                RT_PCB.TPolyHatchStyle.ePolySolid => "Solid",
                _ => "Unknown",
            };
        }
    }
}
