using System;
using System.Globalization;
using Rt_Schematic;

namespace Melnotro.Edp.Classes.Utils
{
    /// <summary>
    /// Harness lengths: internal coordinates (10000 to the mil) as text in a harness document's
    /// length unit and back. Text may carry its own unit (mm, cm, m, in, ft, mil); without one the
    /// document's length unit applies.
    /// </summary>
    public static class HarnessUnitConverter
    {
        private const double CoordsPerMil = 10000.0;
        private const double MilsPerMM = 1 / 0.0254;

        private static readonly string[] UnitSuffixes = { "mm", "cm", "m", "in", "ft" };
        private static readonly double[] MilsPerUnit = { MilsPerMM, 10 * MilsPerMM, 1000 * MilsPerMM, 1000.0, 12000.0 };

        private static double ToUnit(long internalValue, THarnessLengthUnit unit)
            => internalValue / CoordsPerMil / MilsPerUnit[(int)unit];

        /// <summary>
        /// At most three decimals, followed by the unit, for example "25.4mm".
        /// </summary>
        public static string InternalToHarnessUnitString(long internalValue, THarnessLengthUnit unit)
            => ToUnit(internalValue, unit).ToString("0.###", CultureInfo.InvariantCulture) + UnitSuffixes[(int)unit];

        public static string InternalToMilsString(long internalValue)
            => (internalValue / CoordsPerMil).ToString("0.###", CultureInfo.InvariantCulture) + "mil";

        /// <summary>
        /// True when the two lengths differ by no more than the tolerance, counted in the unit.
        /// </summary>
        public static bool CompareLengthValues(long first, long second, THarnessLengthUnit unit, float tolerance)
            => Math.Abs(ToUnit(first, unit) - ToUnit(second, unit)) <= tolerance;

        /// <summary>
        /// False, with 0, when the text is no number; the longest matching unit suffix wins.
        /// </summary>
        public static bool HarnessUnitStringToInternal(string text, THarnessLengthUnit unit, TUnitSystem unitSystem, out long internalValue)
        {
            internalValue = 0;
            string s = (text ?? string.Empty).Trim().ToLowerInvariant();
            double milsPerUnit = MilsPerUnit[(int)unit];
            string[] suffixes = { "mils", "mil", "mm", "cm", "in", "ft", "m" };
            double[] factors = { 1.0, 1.0, MilsPerMM, 10 * MilsPerMM, 1000.0, 12000.0, 1000 * MilsPerMM };
            for (int i = 0; i < suffixes.Length; i++)
            {
                if (s.EndsWith(suffixes[i], StringComparison.Ordinal))
                {
                    s = s.Substring(0, s.Length - suffixes[i].Length).TrimEnd();
                    milsPerUnit = factors[i];
                    break;
                }
            }

            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
            {
                return false;
            }

            internalValue = (long)Math.Round(number * milsPerUnit * CoordsPerMil);
            return true;
        }
    }
}
