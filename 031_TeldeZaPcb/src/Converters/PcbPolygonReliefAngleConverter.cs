/*
 * Converts a polygon relief angle to a degree label such as "45deg".
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TPolygonReliefAngle.
    /// </summary>
    internal class PcbPolygonReliefAngleConverter : PcbValueConverter<RT_PCB.TPolygonReliefAngle>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TPolygonReliefAngle value, IPcbComparisonContext context)
        {
            // The arms are not in numeric order, but each matches one member, so the order has no
            // effect. Each label is the angle from the member name plus "deg", and unlisted values
            // print "Unknown".
            return value switch
            {
                RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_45 => "45deg",
                RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_90 => "90deg",
                RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_0 => "0deg",
                RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_135 => "135deg",
                _ => "Unknown",
            };
        }
    }
}
