/*
 * Tells whether a reference points at a net or a net class by mapping the kind to a label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TReferenceNetKind
    /// </summary>
    internal class PcbReferenceNetKindConverter : PcbValueConverter<RT_PCB.TReferenceNetKind>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TReferenceNetKind value, IPcbComparisonContext context)
        {
            // Only two kinds are named; any other value prints "Unknown".
            return value switch
            {
                RT_PCB.TReferenceNetKind.eReferenceNetKind_Net => "Net",
                RT_PCB.TReferenceNetKind.eReferenceNetKind_NetClass => "NetClass",
                _ => "Unknown",
            };
        }
    }
}
