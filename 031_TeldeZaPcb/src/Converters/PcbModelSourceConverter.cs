/*
 * Maps a 3D model source value to a short label; the comparison context is not used.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TModelSource
    /// </summary>
    internal class PcbModelSourceConverter : PcbValueConverter<RT_PCB.TModelSource>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TModelSource value, IPcbComparisonContext context)
        {
            // "Undefined" and "Unknown" differ: the first is a listed member, while the second
            // covers any value with no arm.
            return value switch
            {
                RT_PCB.TModelSource.eModelSource_Undefined => "Undefined",
                RT_PCB.TModelSource.eModelSource_File => "File",
                RT_PCB.TModelSource.eModelsource_Vault => "Vault",
                _ => "Unknown",
            };
        }
    }
}
