using System.Globalization;

using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type double representing time in picoseconds
    /// </summary>
    internal class PcbPicoSecondsConverter : PcbValueConverter<double>
    {
        /// <inheritdoc/>
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // The incoming value is converted from seconds to picoseconds. It is shown with up to
            // three decimals, and trailing zeros are dropped.
            return MathHelper.SecondsToPicoseconds(value).ToString("0.###", CultureInfo.InvariantCulture) + "ps";
        }
    }
}
