/*
 * Maps a rectangle corner mode to a label naming the corner shape.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TPlaceRectangleCornerMode
    /// </summary>
    internal class PcbRectangleCornerModeConverter : PcbValueConverter<RT_PCB.TPlaceRectangleCornerMode>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TPlaceRectangleCornerMode value, IPcbComparisonContext context)
        {
            // The prcm prefix is dropped, so prcmFillet prints "Fillet"; values without an arm
            // print "Unknown" instead of throwing.
            return value switch
            {
                RT_PCB.TPlaceRectangleCornerMode.prcmRectangle => "Rectangle",
                RT_PCB.TPlaceRectangleCornerMode.prcmFillet => "Fillet",
                RT_PCB.TPlaceRectangleCornerMode.prcmChamfer => "Chamfer",
                _ => "Unknown",
            };
        }
    }
}
