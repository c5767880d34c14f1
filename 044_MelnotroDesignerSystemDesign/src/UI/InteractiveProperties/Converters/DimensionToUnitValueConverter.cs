/*
 * Turns a length held in points into text in millimetres or mils, and parses such text back into
 * points. Both directions go through PointsToLengthConverter. The parser strips unit letters, so
 * it accepts text with or without the suffix that ConvertTo appends.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    public static class DimensionToUnitValueConverter
    {
        public static string ConvertTo(double length, MeasurementSystem measurementSystem, 
            int? precision)
        {
            double dValue = PointsToLengthConverter.ConvertTo(length, measurementSystem, precision);
            // The "##.0000" pattern prints no leading zero for values below 1, so 0.5 in metric
            // gives ".5000mm".
            return $"{dValue:##.0000}{GetUnitNameByMeasurementSystem(measurementSystem)}";
        }

        private static string GetUnitNameByMeasurementSystem(MeasurementSystem measurementSystem)
        {
            // Imperial gets "mil"; any other measurement system gets "mm".
            return measurementSystem == MeasurementSystem.Imperial ? "mil" : "mm";
        }

        public static double ConvertFrom(string value, MeasurementSystem measurementSystem)
        {
            // Unit letters and slashes are removed, so "12,5mm" becomes "12,5" and then "12.5"
            // below.
            var regex = new Regex(@"[a-zA-Z/]");
            string numberText = regex.Replace(value, "");
            numberText = numberText.Trim(' ');

            if (string.IsNullOrEmpty(numberText) || string.IsNullOrWhiteSpace(numberText))
            {
                return 0;
            }
            else
            {
                numberText = numberText.Replace(",", ".");
                if (double.TryParse(numberText, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
                {
                    // Only successfully parsed text is converted back to points; empty or
                    // unparseable text returns 0 without conversion.
                    return PointsToLengthConverter.ConvertFrom(result, measurementSystem);
                }
            }

            return 0;
        }
    }
}
