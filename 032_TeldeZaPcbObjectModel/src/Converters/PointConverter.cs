/*
 * Formats a point given in mil as "x, y" relative to the context origin, with each coordinate in
 * the context's unit and digit count.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class PointConverter : ValueConverterBase<TCMP_Point>
    {
        public override string ToString(TCMP_Point value, IPcbObjectModelContext context)
        {
            int digitCount = DiffHelper.DecimalDigits(context.LengthUnit);

            // The origin is subtracted before unit conversion: X 1500 mil with OriginX 500 gives
            // 1000 mil, which is then shown in the display unit.
            return MathHelper.MilToStr(value.X - context.OriginX, context.LengthUnit, digitCount) + ", " +
                MathHelper.MilToStr(value.Y - context.OriginY, context.LengthUnit, digitCount);
        }
    }
}
