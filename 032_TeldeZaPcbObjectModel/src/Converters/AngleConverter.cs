/*
 * Formats an angle given in radians as degrees rounded to one decimal place, so π/2 radians is
 * shown as ninety degrees.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class AngleConverter : ValueConverterBase<double>
    {
        public override string ToString(double value, IPcbObjectModelContext context)
        {
            return MathHelper.ToStringRounded(MathHelper.ToDegrees(value), 1);
        }
    }
}
