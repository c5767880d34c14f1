using System.Globalization;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    public static class NumericParser
    {
        /// <summary>A number written in the invariant culture (a point as decimal separator, an exponent allowed).</summary>
        public static bool TryParseToDoubleInvariant(string text, out double value) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
