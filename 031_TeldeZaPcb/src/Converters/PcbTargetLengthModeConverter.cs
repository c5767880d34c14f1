/*
 * Maps how a target length is set, by hand or taken from a net, rules or differential pairs, to a
 * label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts target length mode to string.
/// </summary>
internal class PcbTargetLengthModeConverter : PcbValueConverter<RT_PCB.TTargetLengthMode>
{
    public override string ToString(RT_PCB.TTargetLengthMode value, IPcbComparisonContext context)
    {
        // eTargetLength_FromDiffPairs keeps "DiffPairs" as one word in "From DiffPairs". Unlisted
        // values give "Unknown".
        return value switch
        {
            RT_PCB.TTargetLengthMode.eTargetLength_Manual => "Manual",
            RT_PCB.TTargetLengthMode.eTargetLength_FromNet => "From Net",
            RT_PCB.TTargetLengthMode.eTargetLength_FromRules => "From Rules",
            RT_PCB.TTargetLengthMode.eTargetLength_FromDiffPairs => "From DiffPairs",
            _ => "Unknown"
        };
    }
}
