/*
 * Converts between length values, mils and PCB integer coordinates at 10000 coordinates per mil,
 * and between Guids and the upper-case, brace-wrapped string form.
 */
using System;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public static class PcbHelper
    {
        public static int ToPCBCoords(this LengthValue lengthValue)
        {
            // Example: 1 mm is about 39.37008 mils, which gives 393700.8 and rounds to 393701.
            // Convert.ToInt32 throws OverflowException above about 214748 mils.
            return Convert.ToInt32(lengthValue.ConvertTo(LengthUnit.Mils).Value.MilsToCoord());
        }

        private static int MilsToCoord(this double argM)
        {
            return Convert.ToInt32(argM.MilsToRealCoord());
        }

        private static double MilsToRealCoord(this double argM)
        {
            const double tenThousands = 10000.0;
            return argM * tenThousands; // Convert MIL to Coords (1/10000th inches)
        }

        public static string ToPCBString(this Guid id)
        {
            return id.ToString("B").ToUpperInvariant();
        }

        public static Guid ToGuid(this string s)
        {
            if (Guid.TryParse(s, out var result) == false)
            {
                // A string that doesn't parse raises a plain Exception that names the input.
                throw new Exception("Invalid GUID string: " + s);
            }

            return result;
        }

        public static double CoordToMils(int argC)
        {
            const double scalar = 10000.0;
            return 1.0 * argC / scalar;
        }
    }
}
