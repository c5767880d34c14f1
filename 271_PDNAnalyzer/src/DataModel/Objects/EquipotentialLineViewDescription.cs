/*
 * Describes one equipotential level by an absolute value and a percent value, with a display mode
 * that picks which one is printed. Equality through IsEqual uses only the absolute value, within a
 * fixed tolerance.
 */
using System;
using System.Globalization;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.DataModel.Objects
{
    public class EquipotentialLineViewDescription : IEquipotentialLineViewDescription
    {
        /// <summary>
        /// Tolerance for IsEqual: 1.00005 and 1.0001 differ by 0.00005, which is under 0.0001, so
        /// they count as equal.
        /// </summary>
        private const double ComparisonEpsilon = 0.0001d;

        public double PercentValue { get; set; }
        public double AbsoluteValue { get; set; }
        public VoltageHeatmapDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Prints AbsoluteValue with a "V" suffix in Absolute mode and PercentValue with a "%" suffix
        /// in Percent mode; any other mode throws.
        /// </summary>
        public override string ToString()
        {
            // Formatting uses the current culture, so the decimal separator depends on the locale;
            // Percent mode replaces this string entirely.
            var result = AbsoluteValue.ToString(CultureInfo.CurrentCulture);
            switch (DisplayMode)
            {
                case VoltageHeatmapDisplayMode.Absolute: result += "V"; break;
                case VoltageHeatmapDisplayMode.Percent: result = PercentValue.ToString(CultureInfo.CurrentCulture) + "%"; break;
                default: throw new ArgumentOutOfRangeException();
            }

            return result;
        }

        public bool IsEqual(IEquipotentialLineViewDescription compareWith)
        {
            // PercentValue and DisplayMode are ignored, so two descriptions with the same absolute
            // level but different modes compare equal.
            return Math.Abs(this.AbsoluteValue - compareWith.AbsoluteValue) < ComparisonEpsilon;
        }
    }
}
