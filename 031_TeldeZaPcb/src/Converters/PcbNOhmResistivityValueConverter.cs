using System.Globalization;

using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type double representing resistivity in nOhm/square
    /// </summary>
    internal class PcbNOhmResistivityValueConverter : PcbValueConverter<double>
    {
        /// <inheritdoc/>
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // Uses invariant culture so the decimal separator does not depend on locale. The value
            // is written unrounded, in full precision.
            return value.ToString(CultureInfo.InvariantCulture) + "nOhm";
        }
    }
}
