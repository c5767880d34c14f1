/*
 * Formats a plain double through MathHelper.ToStringInvariant, ignoring the context, so no unit or
 * origin is applied.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class DoubleConverter : ValueConverterBase<double>
    {
        public override string ToString(double value, IPcbObjectModelContext context)
        {
            return MathHelper.ToStringInvariant(value);
        }
    }
}
