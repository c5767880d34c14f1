/*
 * Converts millimetres to schematic internal units by dividing by 0.0254; IntFromMm rounds half
 * away from zero, so 1 mm gives 39.
 */
using System;

namespace KiCadLib.SCH
{
    class KiInternalUnit
    {
        private const double SchIuPerMm = 0.0254;

        public static int IntFromMm(double value)
        {
            return Convert.ToInt32(KiRound(value / SchIuPerMm));
        }

        public static double DblFromMm(double value)
        {
            return value / SchIuPerMm;
        }

        private static double KiRound(double num)
        {
            return num > 0.0 ? Math.Floor(num + 0.5) :
                Math.Ceiling(num - 0.5);
        }
    }
}
