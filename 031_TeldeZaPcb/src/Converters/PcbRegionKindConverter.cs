/*
 * Maps a region kind to a label for display.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TRegionKind.
    /// </summary>
    internal class PcbRegionKindConverter : PcbValueConverter<RT_PCB.TRegionKind>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TRegionKind value, IPcbComparisonContext context)
        {
            // eRegionKind_Cutout prints as "Polygon Cutout", which sets it apart in the output
            // from eRegionKind_BoardCutout's "Board Cutout". Unlisted kinds print "Unknown".
            return value switch
            {
                RT_PCB.TRegionKind.eRegionKind_Copper=>"Copper", 
                RT_PCB.TRegionKind.eRegionKind_Cutout=>"Polygon Cutout", 
                RT_PCB.TRegionKind.eRegionKind_NamedRegion=>"Named Region", 
                RT_PCB.TRegionKind.eRegionKind_BoardCutout=>"Board Cutout", 
                RT_PCB.TRegionKind.eRegionKind_Cavity=>"Cavity", 
                _ => "Unknown",
            };
        }
    }
}
