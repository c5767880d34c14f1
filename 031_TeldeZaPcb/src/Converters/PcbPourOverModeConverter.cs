/*
 * Maps a polygon pour over setting to a phrase saying which same net objects the pour covers.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TPolygonPourOver.
    /// </summary>
    internal class PcbPourOverModeConverter : PcbValueConverter<RT_PCB.TPolygonPourOver>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TPolygonPourOver value, IPcbComparisonContext context)
        {
            // The None member prints the full phrase "Don't Pour Over Same Net Objects" rather
            // than "None". Any value with no arm returns "Unknown".
            return value switch
            {
                RT_PCB.TPolygonPourOver.ePolygonPourOver_None => "Don't Pour Over Same Net Objects",
                RT_PCB.TPolygonPourOver.ePolygonPourOver_SameNet => "Pour Over All Same Net Objects",
                RT_PCB.TPolygonPourOver.ePolygonPourOver_SameNetPolygons => "Pour Over Same Net Polygons Only",
                _ => "Unknown",
            };
        }
    }
}
