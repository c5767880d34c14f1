/*
 * Reads typed lengths and angles into points and degrees, and formats them back as text. A
 * length's trailing unit is stripped, and that unit picks both the reported system and the scale
 * to points. A number without a unit is read in the default system. Reading accepts a comma or a
 * point as the decimal separator. Writing rounds the number, drops trailing zeros and puts in the
 * requested separator, or the document's.
 */
using System;
using System.Globalization;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Units;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
    /// <summary>
    /// Lengths and angles as the user reads and types them: a length in millimetres (metric) or
    /// mils (imperial), with its unit ("mm", "cm", "m", "mil", "in" or the inch mark) or in the
    /// system given; an angle in degrees, with or without the degree mark. Either decimal separator
    /// is read; a number is written with the document's (or the given) separator.
    /// </summary>
    public static partial class MeasurementUnitsHelper
    {
        private const string MetricUnit = "mm";
        private const string ImperialUnit = "mil";
        private const string DegreeMark = "°";

        /// <summary>
        /// Throws FormatException wherever TryParseLength returns false.
        /// </summary>
        public static double ParseLength(string str, MeasurementSystem defaultSystem, out MeasurementSystem system)
        {
            if (!TryParseLength(str, defaultSystem, out var value, out system))
                throw new FormatException($"'{str}' is not a length.");

            return value;
        }

        /// <summary>
        /// The length in points; the system is the one of the unit typed, or the default one.
        /// </summary>
        public static bool TryParseLength(string str, MeasurementSystem defaultSystem, out double value, out MeasurementSystem system)
        {
            value = 0;
            system = defaultSystem;
            // On blank or null input, the value stays 0 and the system stays the default.
            if (string.IsNullOrWhiteSpace(str))
                return false;

            // Lowercasing lets "MM" or "In" match the lowercase suffixes.
            var text = str.Trim().ToLowerInvariant();
            // A bare number is read as millimetres in the metric system and as mils otherwise.
            Func<double, double> toPoints = defaultSystem == MeasurementSystem.Metric ? MmsToPoints : MilsToPoints;

            // The order matters: "mils" is tried before "mil", and "m" is tried last. Otherwise
            // "5mm" would lose only one "m" and leave "5m", which does not parse.
            if (TryStripUnit(ref text, "mils") || TryStripUnit(ref text, "mil"))
            {
                system = MeasurementSystem.Imperial;
                toPoints = MilsToPoints;
            }
            else if (TryStripUnit(ref text, "mm"))
            {
                system = MeasurementSystem.Metric;
                toPoints = MmsToPoints;
            }
            else if (TryStripUnit(ref text, "cm"))
            {
                system = MeasurementSystem.Metric;
                // Centimetres are scaled to millimetres first. For example, "2cm" is 20 mm, which
                // is 20 / 25.4 × 96 ≈ 75.59 points.
                toPoints = cms => MmsToPoints(cms * 10);
            }
            else if (TryStripUnit(ref text, "in") || TryStripUnit(ref text, "\""))
            {
                system = MeasurementSystem.Imperial;
                // For example, "1in" is 1000 mils, which is 96 points.
                toPoints = inches => MilsToPoints(inches * MilsInInch);
            }
            else if (TryStripUnit(ref text, "m"))
            {
                system = MeasurementSystem.Metric;
                toPoints = metres => MmsToPoints(metres * 1000);
            }

            if (!TryParseNumber(text, out var number))
            {
                // If the number fails to parse, a unit that was already stripped does not change
                // the reported system.
                system = defaultSystem;
                return false;
            }

            value = toPoints(number);
            return true;
        }

        public static string ToLengthString(double points, MeasurementSystem system, string decimalSeparator = null, int precision = 4, bool showUnits = true)
        {
            // For example, 96 points are written as "25.4mm" in metric and "1000mil" in imperial.
            var length = system == MeasurementSystem.Metric ? PointsToMms(points) : PointsToMils(points);
            var text = FormatNumber(length, precision, decimalSeparator);
            return showUnits ? text + (system == MeasurementSystem.Metric ? MetricUnit : ImperialUnit) : text;
        }

        /// <summary>
        /// With a document, its precision of the given kind and its decimal separator (unless one is
        /// given) are used.
        /// </summary>
        public static string ToLengthString(double points, MeasurementSystem system, DrawingDocument document, DocumentPrecisionType documentPrecisionType,
            string decimalSeparator = null, int precision = 4, bool showUnits = true)
        {
            // The document may replace the precision and the separator before the shared overload
            // formats the value.
            ApplyDocument(document, documentPrecisionType, ref decimalSeparator, ref precision);
            return ToLengthString(points, system, decimalSeparator, precision, showUnits);
        }

        public static string ToAngleString(double degrees, int precision, bool showUnits, string decimalSeparator = null,
            DrawingDocument document = null, DocumentPrecisionType documentPrecisionType = DocumentPrecisionType.PrimaryNominal)
        {
            ApplyDocument(document, documentPrecisionType, ref decimalSeparator, ref precision);
            var text = FormatNumber(degrees, precision, decimalSeparator);
            return showUnits ? text + DegreeMark : text;
        }

        public static bool TryParseAngle(string str, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(str))
                return false;

            var text = str.Trim().ToLowerInvariant();
            // Only one mark is stripped: "°" if the text ends with it, otherwise "deg".
            if (!TryStripUnit(ref text, DegreeMark))
                TryStripUnit(ref text, "deg");

            return TryParseNumber(text, out value);
        }

        public static double ParseAngle(string str)
        {
            if (!TryParseAngle(str, out var value))
                throw new FormatException($"'{str}' is not an angle.");

            return value;
        }

        private static void ApplyDocument(DrawingDocument document, DocumentPrecisionType documentPrecisionType, ref string decimalSeparator, ref int precision)
        {
            // Without a document or its options, the arguments stay as they were.
            var options = document?.DocumentOptions;
            if (options == null)
                return;

            // Only the PrimaryNominal kind takes the document's precision; other kinds keep the
            // precision argument.
            if (documentPrecisionType == DocumentPrecisionType.PrimaryNominal)
                precision = options.PrimaryNominalPrecision;
            // A separator passed by the caller takes priority over the document's.
            decimalSeparator ??= options.DecimalSeparator;
        }

        private static bool TryStripUnit(ref string text, string unit)
        {
            if (!text.EndsWith(unit, StringComparison.Ordinal))
                return false;

            // TrimEnd lets "5 mm" parse the same way as "5mm".
            text = text.Substring(0, text.Length - unit.Length).TrimEnd();
            return true;
        }

        /// <summary>
        /// A number with a point or a comma as its decimal separator (no group separators).
        /// </summary>
        private static bool TryParseNumber(string text, out double number)
        {
            // Commas become points, so "1,5" reads as 1.5, but "1,000.5" becomes "1.000.5" and
            // fails. NaN and infinities are rejected.
            return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                   && !double.IsNaN(number) && !double.IsInfinity(number);
        }

        private static string FormatNumber(double value, int precision, string decimalSeparator)
        {
            // The precision is clamped to 0 through 15, the range Math.Round accepts for digits.
            var digits = Math.Max(0, Math.Min(15, precision));
            // Midpoints round away from zero, so 2.5 becomes 3 at 0 digits rather than 2.
            var rounded = Math.Round(value, digits, MidpointRounding.AwayFromZero);
            // The '#' placeholders drop trailing zeros, so 1.5 at precision 4 is written as "1.5".
            var text = rounded.ToString(digits == 0 ? "0" : "0." + new string('#', digits), CultureInfo.InvariantCulture);
            // The invariant format writes '.', and that is replaced by the chosen separator when
            // one is set.
            return string.IsNullOrEmpty(decimalSeparator) ? text : text.Replace(".", decimalSeparator);
        }
    }
}
