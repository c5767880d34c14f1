using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// Converter of PCB values representing percent.
    /// </summary>
    internal class PcbPercentConverter : PcbValueConverter<double>
    {
        /// <inheritdoc/>
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // Formats with the current culture, unlike the invariant formatting used by most
            // numeric converters here, so the decimal separator can vary with locale.
            return $"{value}%";
        }
    }
}
