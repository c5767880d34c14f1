/*
 * Maps a net topology value to a readable label; the switch is the whole conversion and the
 * context is ignored.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TNetTopology
    /// </summary>
    internal class PcbNetTopologyConverter : PcbValueConverter<RT_PCB.TNetTopology>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TNetTopology value, IPcbComparisonContext context)
        {
            // The three daisy chain variants keep "DaisyChain" as one word and differ only in the
            // second word, as in "DaisyChain MidDriven". Values with no arm give "Unknown" rather
            // than an exception.
            return value switch
            {
                RT_PCB.TNetTopology.eNetTopology_Shortest => "Shortest",
                RT_PCB.TNetTopology.eNetTopology_Horizontal => "Horizontal",
                RT_PCB.TNetTopology.eNetTopology_Vertical => "Vertical",
                RT_PCB.TNetTopology.eNetTopology_DaisyChain_Simple => "DaisyChain Simple",
                RT_PCB.TNetTopology.eNetTopology_DaisyChain_MidDriven => "DaisyChain MidDriven",
                RT_PCB.TNetTopology.eNetTopology_DaisyChain_Balanced => "DaisyChain Balanced",
                RT_PCB.TNetTopology.eNetTopology_Starburst => "Starburst",
                _ => "Unknown",
            };
        }
    }
}
