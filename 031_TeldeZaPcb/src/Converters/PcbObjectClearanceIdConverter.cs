/*
 * Names the kind of object a clearance entry applies to by turning each clearance id into a short
 * label. It keeps no state and does not read the comparison context, so the same id always yields
 * the same text.
 */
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
            // Labels are the member names after the eObjectClearanceID_ prefix, kept in camel case
            // without spaces, as in "SMDPad", "THPad" and "SplitContinuation". Most of the other
            // enum converters here space their words instead, so text from this one looks
            // different. Any id not listed returns "Unknown".
            return value switch
            {
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Arc => "Arc",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Track => "Track",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_SMDPad => "SMDPad",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_THPad => "THPad",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Via => "Via",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Fill => "Fill",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Poly => "Poly",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Region => "Region",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Text => "Text",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_Hole => "Hole",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_OutlineEdge => "OutlineEdge",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_CavityEdge => "CavityEdge",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_CutoutEdge => "CutoutEdge",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_SplitBarrier => "SplitBarrier",
                RT_PCB.TObjectClearanceId.eObjectClearanceID_SplitContinuation => "SplitContinuation",
                _ => "Unknown",
            };
        }
    }
}
