using System.Globalization;
using System.Text.RegularExpressions;

namespace Melnotro.Designer.InteractiveProperties.Common.Implementation.Converters
{
    /// <summary>
    /// Rewrites the numbers of an entry that carry a unit (mm, cm, mil, in, um) as numbers in the
    /// measurement system's unit, so that "1in + 2mm" can be worked out in mils or millimetres;
    /// numbers without a unit are taken as in that unit already.
    /// </summary>
    public static class ValueToActualValueMeasurementConverter
    {
        private static readonly Regex NumberWithUnit = new Regex(@"(\d+(?:\.\d+)?)\s*(mm|cm|mil|in|um)\b", RegexOptions.IgnoreCase);

        public static string Convert(string input, MeasurementSystem measurementSystem)
        {
            return NumberWithUnit.Replace(input, match =>
            {
                var number = decimal.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                var mils = ToMils(number, match.Groups[2].Value.ToLowerInvariant());
                var value = measurementSystem == MeasurementSystem.Metric ? mils * 0.0254m : mils;
                return value.ToString(CultureInfo.InvariantCulture);
            });
        }

        private static decimal ToMils(decimal number, string unit)
        {
            switch (unit)
            {
                case "mm": return number / 0.0254m;
                case "cm": return number / 0.00254m;
                case "um": return number / 25.4m;
                case "in": return number * 1000m;
                default: return number;
            }
        }
    }
}
