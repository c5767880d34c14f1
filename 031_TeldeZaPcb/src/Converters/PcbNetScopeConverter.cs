/*
 * Turns a net scope value into a label, one per listed scope member, and leaves the comparison
 * context unused.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TNetScope
    /// </summary>
    internal class PcbNetScopeConverter : PcbValueConverter<RT_PCB.TNetScope>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TNetScope value, IPcbComparisonContext context)
        {
            // Labels spell out the member names with spaces and keep "Diff" short, e.g.
            // eNetScope_SameDiffPairOnly becomes "Same Diff Pair Only"; any other value yields
            // "Unknown".
            return value switch
            {
                RT_PCB.TNetScope.eNetScope_DifferentNetsOnly => "Different Nets Only",
                RT_PCB.TNetScope.eNetScope_SameNetOnly => "Same Net Only",
                RT_PCB.TNetScope.eNetScope_AnyNet => "Any Net",
                RT_PCB.TNetScope.eNetScope_DifferentDiffPairsOnly => "Different Diff Pairs Only",
                RT_PCB.TNetScope.eNetScope_SameDiffPairOnly => "Same Diff Pair Only",
                _ => "Unknown",
            };
        }
    }
}
