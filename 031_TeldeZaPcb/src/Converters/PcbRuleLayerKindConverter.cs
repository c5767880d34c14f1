/*
 * Maps a rule's layer kind, same layer or adjacent layer, to a display label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts rule layer kind to string.
/// </summary>
internal class PcbRuleLayerKindConverter : PcbValueConverter<RT_PCB.TRuleLayerKind>
{
    public override string ToString(RT_PCB.TRuleLayerKind value, IPcbComparisonContext context)
    {
        // Any value other than the two listed members gives "Unknown". The context is not read.
        return value switch
        {
            RT_PCB.TRuleLayerKind.eRuleLayerKind_SameLayer => "Same Layer",
            RT_PCB.TRuleLayerKind.eRuleLayerKind_AdjacentLayer => "Adjacent Layer",
            _ => "Unknown"
        };
    }
}
