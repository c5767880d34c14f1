using System.Globalization;

using TeldeZa.Contracts.Helpers;
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// Converter of PCB rotation of a primitive.
    /// </summary>
    internal class PcbPrimRotationConverter : PcbValueConverter<RT_PCB.IPCB_Primitive>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.IPCB_Primitive prim, IPcbComparisonContext context)
        {
            // Shows the rotation with up to two decimals and invariant culture, so the same
            // rotation gives the same text everywhere.
            return prim.GetAbsRotation().ToString("0.##", CultureInfo.InvariantCulture) + "deg";
        }
    }
}
