/*
 * Formats a length stored in mil in the context's length unit, using the decimal digit count that
 * DiffHelper.DecimalDigits gives for that unit.
 */
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.Helpers;
using TeldeZa.Contracts;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class LengthConverter : ValueConverterBase<double>
    {
        public override string ToString(double value, IPcbObjectModelContext context)
        {
            return MathHelper.MilToStr(value, context.LengthUnit, DiffHelper.DecimalDigits(context.LengthUnit));
        }
    }
}
