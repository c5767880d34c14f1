/*
 * Formats a primitive's absolute position as an "x, y" pair relative to the context origin, in the
 * context's length unit.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using TeldeZa.Contracts.Helpers;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// Converter of PCB location of a primitive.
    /// </summary>
    internal class PcbPrimLocationConverter : PcbValueConverter<RT_PCB.IPCB_Primitive>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.IPCB_Primitive prim, IPcbComparisonContext context)
        {
            // The digit count depends only on the unit, so both coordinates share the same
            // precision.
            int decimalDigits = DiffHelper.DecimalDigits(context.LengthUnit);

            // The origin is subtracted before formatting, so a primitive sitting exactly at the
            // origin prints zero offsets. X is written first, then ", ", then Y.
            return MathHelper.CoordToStr(prim.GetAbsX() - context.OriginX, context.LengthUnit, decimalDigits) + ", " +
                   MathHelper.CoordToStr(prim.GetAbsY() - context.OriginY, context.LengthUnit, decimalDigits);
        }
    }
}
