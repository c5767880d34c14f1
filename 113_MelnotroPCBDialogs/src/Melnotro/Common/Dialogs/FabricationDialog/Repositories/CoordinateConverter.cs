/*
 * Turns integer board coordinates, where 10000 units make one mil, into rounded mil or millimetre
 * values and into strings with a unit suffix. CoordToMils and CoordToMMs put the scaled value in
 * the shared static field digit, then MilAccuracy or MMAccuracy read it back and round only its
 * fractional part. Called alone, an Accuracy method rounds whatever digit was last set. The static
 * constructor sets millimetre precision to five decimals.
 */
using System;
using System.Globalization;

using RT_PCB;

namespace Melnotro.Common.Dialogs.FabricationDialog.Repositories
{
    public static class CoordinateConverter
    {
        private const double MilFactor = 1.0; // 0.0001 mil in coords
        private const double MmFactor = 0.0254; //millimeters in a mil

        private static double accuracyInMillimeters;        //Maximum count of decimal digits = 5
        private static double digit = 0.0;
        private static double fraction = 0.0;

        static CoordinateConverter()
        {
            FetchOptions();
        }

        public static string CoordUnitToString(int argC, RT_PCB.TUnit argUnit)
        {
            return argUnit == TUnit.eMetric ? CoordToMMStr(argC) : CoordToMilStr(argC);
        }

        public static string CoordToMMStr(int argN)
        {
            return TrimZeroes(CoordToMMs(argN).ToString(CultureInfo.InvariantCulture)) + "mm";
        }

        public static string CoordToMilStr(int argN)
        {
            return TrimZeroes(CoordToMils(argN).ToString(CultureInfo.InvariantCulture)) + "mil";
        }

        /// <summary>
        /// Example: 123456 gives digit 12.3456, and MilAccuracy rounds the fraction 0.3456 to three
        /// decimals, returning 12.346.
        /// </summary>
        public static double CoordToMils(int argC)
        {
            digit = MilFactor * argC / 10000;
            return MilAccuracy();
        }

        public static double CoordToMMs(int argC)
        {
            digit = MmFactor * argC / 10000;
            return MMAccuracy();
        }

        public static double MMAccuracy()
        {
            // The int cast truncates toward zero, so a negative digit gives a negative fraction
            // and Round takes its negative branch.
            fraction = digit - (int)digit;
            fraction = Round(fraction * accuracyInMillimeters) / accuracyInMillimeters;
            return fraction + (int)digit;
        }

        public static double MilAccuracy()
        {
            fraction = digit - (int)digit;
            fraction = Round(fraction * 1000.0) / 1000.0;
            return fraction + (int)digit;
        }

        public static double Round(double num)
        {
            return num > 0 ? Math.Floor(num + 0.5) : Math.Ceiling(num - 0.5);
        }

        public static string TrimZeroes(string argStr)
        {
            // Strings without a decimal point keep their zeros, so "100" stays as it is, while
            // "2.500" becomes "2.5" and "2.000" becomes "2".
            if (argStr.IndexOf('.') < 0)
            {
                return argStr;
            }

            argStr = argStr.TrimEnd('0');

            if (argStr.Length > 0 &&
                argStr[argStr.Length - 1] == '.')
            {
                argStr = argStr.Remove(argStr.Length - 1);
            }

            return argStr;
        }

        private static void FetchOptions()
        {
            const int maxCountOfDigitsAfterDelimiter = 5;
            accuracyInMillimeters = Math.Pow(10, maxCountOfDigitsAfterDelimiter);
        }
    }
}
