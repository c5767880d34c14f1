using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TObjectClearanceId
    /// </summary>
    internal class PcbObjectClearanceIdConverter : PcbValueConverter<RT_PCB.TObjectClearanceId>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TObjectClearanceId value, IPcbComparisonContext context)
        {
            // Maps each object kind used in clearance rules to a short label. The labels stay in
            // CamelCase, without spaces, unlike most other converters. Unlisted values show as
            // "Unknown".
            return value switch
            {
                RT_PCB.TObjectClearanceId.eObjectClearance_Arc => "Arc",
                RT_PCB.TObjectClearanceId.eObjectClearance_Track => "Track",
                RT_PCB.TObjectClearanceId.eObjectClearance_SMDPad => "SMDPad",
                RT_PCB.TObjectClearanceId.eObjectClearance_THPad => "THPad",
                RT_PCB.TObjectClearanceId.eObjectClearance_Via => "Via",
                RT_PCB.TObjectClearanceId.eObjectClearance_Fill => "Fill",
                RT_PCB.TObjectClearanceId.eObjectClearance_Poly => "Poly",
                RT_PCB.TObjectClearanceId.eObjectClearance_Region => "Region",
                RT_PCB.TObjectClearanceId.eObjectClearance_Text => "Text",
                RT_PCB.TObjectClearanceId.eObjectClearance_Hole => "Hole",
                RT_PCB.TObjectClearanceId.eObjectClearance_OutlineEdge => "OutlineEdge",
                RT_PCB.TObjectClearanceId.eObjectClearance_CavityEdge => "CavityEdge",
                RT_PCB.TObjectClearanceId.eObjectClearance_CutoutEdge => "CutoutEdge",
                RT_PCB.TObjectClearanceId.eObjectClearance_SplitBarrier => "SplitBarrier",
                RT_PCB.TObjectClearanceId.eObjectClearance_SplitContinuation => "SplitContinuation",
                _ => "Unknown",
            };
        }
    }
}
