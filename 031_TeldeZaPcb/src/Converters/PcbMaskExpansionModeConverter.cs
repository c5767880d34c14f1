/*
 * Turns a mask expansion mode into the label used when PCB values are shown as text; the
 * comparison context is passed in but never read.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TMaskExpansionMode
    /// </summary>
    internal class PcbMaskExpansionModeConverter : PcbValueConverter<RT_PCB.TMaskExpansionMode>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TMaskExpansionMode value, IPcbComparisonContext context)
        {
            // Three modes get fixed labels; any other value, such as an integer cast that matches
            // no arm, falls to "Unknown" instead of throwing.
            return value switch
            {
                RT_PCB.TMaskExpansionMode.eMaskExpansionMode_NoMask => "No Mask",
                RT_PCB.TMaskExpansionMode.eMaskExpansionMode_Rule => "Rule",
                RT_PCB.TMaskExpansionMode.eMaskExpansionMode_Manual => "Manual",
                _ => "Unknown",
            };
        }
    }
}
