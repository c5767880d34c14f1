/*
 * Turns a plane connect style into a label; it keeps no state and does not use the context.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TPlaneConnectStyle.
    /// </summary>
    internal class PcbPlaneConnectStyleConverter : PcbValueConverter<RT_PCB.TPlaneConnectStyle>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TPlaneConnectStyle value, IPcbComparisonContext context)
        {
            // The ToPlane ending of two members is dropped, so eReliefConnectToPlane prints
            // "Relief Connect". Any value outside the three arms prints "Unknown".
            return value switch
            {
                RT_PCB.TPlaneConnectStyle.eNoConnect => "No Connect",
                RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane => "Relief Connect",
                RT_PCB.TPlaneConnectStyle.eDirectConnectToPlane => "Direct Connect",
                _ => "Unknown",
            };
        }
    }
}
