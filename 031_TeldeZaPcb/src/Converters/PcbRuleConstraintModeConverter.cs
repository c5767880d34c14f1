/*
 * Maps a clearance constraint mode to a label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TClearanceConstraintMode.
    /// </summary>
    internal class PcbRuleConstraintModeConverter : PcbValueConverter<RT_PCB.TClearanceConstraintMode>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TClearanceConstraintMode value, IPcbComparisonContext context)
        {
            // Single and objects clearance each get a spaced label; any other value, including an
            // integer cast that matches no member, prints "Unknown".
            return value switch
            {
                RT_PCB.TClearanceConstraintMode.eClearanceConstraintMode_SingleClearance => "Single Clearance",
                RT_PCB.TClearanceConstraintMode.eClearanceConstraintMode_ObjectsClearance => "Objects Clearance",
                _ => "Unknown",
            };
        }
    }
}
