/*
 * Formats an optional number, such as a dielectric constant that only dielectric layers have. A
 * missing value yields null text instead of a number.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class NullableDoubleConverter : ValueConverterBase<double?>
    {
        public override string ToString(double? value, IPcbObjectModelContext context)
        {
            if (value is null)
                return null;

            return MathHelper.ToStringInvariant(value.Value);
        }
    }
}
