/*
 * Formats a mass value in ounces, using a unit fraction when the helper finds one and a plain
 * decimal otherwise.
 */
using System;
using System.Globalization;

using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using Melnotro.Dxp.Classes;
using EDP;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type double representing mass
    /// </summary>
    internal class PcbMassConverter : PcbValueConverter<double>
    {
        /// <inheritdoc/>
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // The helper decides whether the value can be written as 1/denominator, with 100 as
            // its extra argument; on success the text is "1/" plus the denominator plus "oz".
            if (MathHelper.GetDenominatorForMassValue(value, out int denominator, 100))
                return "1/" + denominator.ToString(CultureInfo.InvariantCulture) + "oz";
            // Otherwise the decimal is formatted with the invariant culture, so the text does not
            // vary with the user's locale.
            return value.ToStringNetFx(CultureInfo.InvariantCulture) + "oz";
        }
    }
}
