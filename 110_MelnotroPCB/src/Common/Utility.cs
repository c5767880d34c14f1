using System;
using RT_PCB;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// The PCB data model's text helpers: coordinates as text in a unit, text to a coordinate with
    /// its unit, cardinals from text, zeroes trimmed, values equal within a tolerance.
    /// </summary>
    public static class Utility
    {
        public static bool SameValue(double a, double b, double epsilon) => Math.Abs(a - b) <= epsilon;

        public static string CoordToUnitStr(int aCoord, TUnit aUnit) => EDP.Utils.CoordUnitToString(aCoord, aUnit);

        /// <summary>
        /// A coordinate as text in a unit, without trailing zeroes after the point.
        /// </summary>
        public static string CoordToSnapUnitString(TUnit aUnit, int aCoord)
            => aUnit == TUnit.eMetric ? EDP.Utils.CoordToMMStrNoUnit(aCoord) + "mm" : EDP.Utils.CoordToMilStrNoUnit(aCoord) + "mil";

        public static string TrimZeroes(string aText) => EDP.Utils.TrimZeroes(aText);

        /// <summary>
        /// Reads a coordinate from text with or without a unit (the display unit when it has
        /// none); false when the text is no number.
        /// </summary>
        public static bool String2Unit(TUnit aDisplayUnit, string aText, out int aCoord, out TUnit aUnit)
        {
            aUnit = aDisplayUnit;
            aCoord = 0;
            try
            {
                EDP.Utils.StringToCoordUnit(aText ?? string.Empty, out aCoord, ref aUnit);
                return !string.IsNullOrEmpty(aText);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a coordinate from text in mils when it names no unit; a text that is no number
        /// leaves the coordinate as it was.
        /// </summary>
        public static bool String2Unit(string aText, ref int aCoord)
        {
            if (!String2Unit(TUnit.eImperial, aText, out var coord, out _))
                return false;
            aCoord = coord;
            return true;
        }

        /// <summary>
        /// A coordinate (a real number of board units) in millimetres or mils, without the unit.
        /// </summary>
        public static string GetRealUnitStringNoUnits(TUnit aUnit, double aCoord)
            => TrimZeroes((aUnit == TUnit.eMetric ? aCoord * 0.0254 / 10000 : aCoord / 10000).ToString("0.####", System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>
        /// A real number as text with at most three decimals and no trailing zeroes.
        /// </summary>
        public static string GetStringFromReal(float aValue) => aValue.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);

        public static bool Str2Cardinal(string aText, ref uint aValue)
        {
            if (!uint.TryParse(aText?.Trim(), out var value))
                return false;
            aValue = value;
            return true;
        }
    }
}
