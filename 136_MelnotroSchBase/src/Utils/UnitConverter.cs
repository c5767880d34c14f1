/*
 * Converts between schematic coordinates and text. Output goes through the host's converter with a
 * metric or imperial unit. Parsing strips an optional unit suffix, reads the number, scales it by
 * mils per unit and coordinates per mil, and rounds to whole coordinates.
 */
using System;
using System.Globalization;
using Rt_Schematic;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Schematic coordinates (10000 internal units to the mil) as text in a document's unit
    /// system and back. Text may carry its own unit (mil, mm, cm, in, m, dxp); without one the
    /// document's unit system applies.
    /// </summary>
    public static class UnitConverter
    {
        private const double CoordsPerMil = 10000.0;
        /// <summary>
        /// One mm is 1/0.0254 mils, about 39.37.
        /// </summary>
        private const double MilsPerMM = 1 / 0.0254;

        public static string CoordUnitToString(long coord, TUnitSystem unitSystem)
        {
            return EDP.RtSchUtils.CoordUnitToString((int)coord, unitSystem == TUnitSystem.eMetric ? TUnit.eMetric : TUnit.eImperial);
        }

        public static bool StringToCoordUnit(string text, TUnitSystem unitSystem, out int coord)
        {
            coord = 0;
            // Text whose coordinate falls outside the int range fails, leaving coord at 0.
            if (!StringToCoordUnitLong(text, unitSystem, out long value) || value < int.MinValue || value > int.MaxValue)
            {
                return false;
            }

            coord = (int)value;
            return true;
        }

        public static bool StringToCoordUnitLong(string text, TUnitSystem unitSystem, out long coord)
        {
            coord = 0;
            string s = (text ?? string.Empty).Trim().ToLowerInvariant();
            double milsPerUnit = unitSystem == TUnitSystem.eMetric ? MilsPerMM : 1.0;
            // The first suffix the text ends with wins, so "mm" and "cm" must come before "m";
            // factors[i] is the mils per unit for suffixes[i].
            string[] suffixes = { "mils", "mil", "mm", "cm", "in", "dxp", "m" };
            double[] factors = { 1.0, 1.0, MilsPerMM, 10 * MilsPerMM, 1000.0, 10.0, 1000 * MilsPerMM };
            for (int i = 0; i < suffixes.Length; i++)
            {
                if (s.EndsWith(suffixes[i], StringComparison.Ordinal))
                {
                    s = s.Substring(0, s.Length - suffixes[i].Length).TrimEnd();
                    milsPerUnit = factors[i];
                    break;
                }
            }

            // Invariant culture is tried first, so "1.5" always reads as 1.5; the current culture
            // then accepts its own decimal separator. Empty text fails both.
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)
                && !double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
            {
                return false;
            }

            // Example: "2.5mm" gives 2.5 × 39.370… × 10000 = 984251.97, rounded to 984252.
            double value = Math.Round(number * milsPerUnit * CoordsPerMil);
            if (value < long.MinValue || value > long.MaxValue)
            {
                return false;
            }

            coord = (long)value;
            return true;
        }
    }
}
