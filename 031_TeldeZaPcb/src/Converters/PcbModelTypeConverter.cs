/*
 * Maps a 3D model type to one of four shape labels, or "Unknown"; it keeps no state and ignores
 * the context.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type T3DModelType
    /// </summary>
    internal class PcbModelTypeConverter : PcbValueConverter<RT_PCB.T3DModelType>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.T3DModelType value, IPcbComparisonContext context)
        {
            // The order of the arms has no effect because each matches exactly one member; an
            // unlisted value falls to the discard arm.
            return value switch
            {
                RT_PCB.T3DModelType.e3DModelType_Extruded => "Extruded",
                RT_PCB.T3DModelType.e3DModelType_Generic => "Generic",
                RT_PCB.T3DModelType.e3DModelType_Cylinder => "Cylinder",
                RT_PCB.T3DModelType.e3DModelType_Sphere => "Sphere",
                _ => "Unknown",
            };
        }
    }
}
