/*
 * Formats schematic coordinates as text in a chosen length unit. A coordinate is an integer in
 * internal units, cInternalPrecision per mil. CoordUnitToString settles the auto units and picks a
 * per-unit converter that scales and rounds the value. It then formats the value with the decimal
 * count in Digits for its unit system, trims trailing zeros and appends a suffix from Units.
 * Digits is shared static state, which the accuracy overload overrides for one call. Other helpers
 * cover pin package length units, delay text and PCB-to-schematic unit mapping.
 */
using Rt_Schematic;
using System;

namespace Melnotro.WorkspaceManager.Core
{
    public static class RtSchUtils
    {
        /// <summary>
        /// Indexed by the integer value of TUnit, so its order has to follow that enum.
        /// </summary>
        public static readonly string[] Units = new string[] { "mil", "mm", "in", "cm", String.Empty, "m", "AutoImperial", "AutoMetric" };
        /// <summary>
        /// Decimal places per unit system, indexed by the integer value of TUnitSystem. It is
        /// public and writable, so any change affects all later formatting.
        /// </summary>
        public static int[] Digits = { 3, 2 };

        public const int DigitsMetric = 2;

        public const int DigitsImperial = 3;

        public const int cInternalPrecision = 10000; //600,000 = 60mil

        private const int cImperialAccuracy = 1000;

        private const int cMetricAccuracy = 100000;

        private static bool IsImperialUnit(TUnit aUnit)
        {
            switch (aUnit)
            {
                case TUnit.eUnitMIL:
                case TUnit.eUnitIN:
                case TUnit.eUnitMILS:
                case TUnit.eUnitAutoImperial:
                    return true;
                default:
                    return false;
            }
        }

        private static bool IsMetricUnit(TUnit aUnit)
        {
            switch (aUnit)
            {
                case TUnit.eUnitMM:
                case TUnit.eUnitCM:
                case TUnit.eUnitMMS:
                case TUnit.eUnitAutoMetric:
                    return true;
                default:
                    return false;
            }
        }

        public static TUnit PinPackageLength_DefaultUnit(TUnit aUnit)
        {
            if (IsImperialUnit(aUnit))
                return TUnit.eUnitMIL;
            else
                return TUnit.eUnitMM;
        }

        /// <summary>
        /// Only mil and mm have a value, 3 and 5 decimals, and any other unit throws. Pass a unit
        /// from PinPackageLength_DefaultUnit, which returns only those two.
        /// </summary>
        public static int PinPackageLength_Accuracy(TUnit aUnit)
        {
            switch (aUnit)
            {
                case TUnit.eUnitMIL:
                    return RtSchUtils.DigitsImperial;
                case TUnit.eUnitMM:
                    return 5;
                default:
                    throw new Exception("Unknown Unit!");
            }
        }

        /// <summary>
        /// The coordinate is not consulted: an imperial default gives mil, a metric one gives mm,
        /// and anything else comes back unchanged.
        /// </summary>
        private static TUnit DetermineUnitFromCoordRange(int c, TUnit aDefaultUnit)
        {
            if (IsImperialUnit(aDefaultUnit))
                return TUnit.eUnitMIL;
            if (IsMetricUnit(aDefaultUnit))
                return TUnit.eUnitMM;
            return aDefaultUnit;
        }

        /// <summary>
        /// Trims trailing '0's after the decimal point, then a bare trailing point: "1.2500" gives
        /// "1.25" and "60.000" gives "60". Only '.' counts as the point, so text without one is
        /// returned as it is. The Str helpers pass 0 for aMinimumDecimals.
        /// </summary>
        private static string TrimZeroes(string s, int aMinimumDecimals)
        {
            int expectEnd = s.Length;
            int d = s.IndexOf('.');

            if (d < 0)
                return s;

            while (true) { 
                if (expectEnd <= 0)
                    break;
                if ((s[expectEnd - 1] != '0')||(aMinimumDecimals >= 1 && expectEnd <= d + aMinimumDecimals))
                    break;
                expectEnd--;
            }

            if (expectEnd > 0 && s[expectEnd - 1] == '.')
            {
                expectEnd--;
            }
            return s.Substring(0, expectEnd);
        }


        /// <summary>
        /// Rounds only the fraction to 5 places and adds the whole part back, so 1.2345678 gives
        /// 1.23457.
        /// </summary>
        private static double MetricAccuracy(double d)
        {
            double integralPart = Math.Truncate(d);

            return (Math.Round((d - integralPart) * cMetricAccuracy) / cMetricAccuracy + integralPart);
        }

        private static double ImperialAccuracy(double d)
        {
            double integralPart = Math.Truncate(d);

            return (Math.Round((d - integralPart) * cImperialAccuracy) / cImperialAccuracy + integralPart);
        }

        /// <summary>
        /// Converts mils to millimetres: 1,000,000 internal units is 100 mil, which times 0.0254
        /// gives 2.54 mm.
        /// </summary>
        private static double CoordToMMs(int c)
        {
            return MetricAccuracy(c * 0.0254 / cInternalPrecision);
        }

        private static string CoordToMMStrNoUnit(int n, int aMinimumDecimals)
        {
            var sdiv = (CoordToMMs(n).ToString("F" + RtSchUtils.Digits[(int)TUnitSystem.eUnitSystemSI]));
            return RtSchUtils.TrimZeroes(sdiv, aMinimumDecimals);
        }

        private static string CoordToMMStr(int n)
        {
            return CoordToMMStrNoUnit(n, 0) + RtSchUtils.Units[(int)TUnit.eUnitMM];
        }

        /// <summary>
        /// Divides by cInternalPrecision and rounds to 3 decimals; 600,000 gives 60, which formats
        /// and trims to "60" before the suffix is added.
        /// </summary>
        public static double CoordToMils(int c)
        {
            return ImperialAccuracy(c / (double)cInternalPrecision);
        }

        private static string CoordToMilStrNoUnit(int n, int aMinimumDecimals)
        {
            return (RtSchUtils.TrimZeroes((CoordToMils(n).ToString("F" + RtSchUtils.Digits[(int)TUnitSystem.eUnitSystemImperial])), aMinimumDecimals));
        }

        private static string CoordToMilStr(int n)
        {
            return CoordToMilStrNoUnit(n, 0) + RtSchUtils.Units[(int)TUnit.eUnitMIL];
        }

        private static double CoordToCMs(int c)
        {
            return MetricAccuracy(c * 0.0254 / (cInternalPrecision * 10));
        }

        private static string CoordToCMStrNoUnit(int n, int aMinimumDecimals)
        {
            return (RtSchUtils.TrimZeroes((CoordToCMs(n).ToString("F" + RtSchUtils.Digits[(int)TUnitSystem.eUnitSystemSI])), aMinimumDecimals));
        }

        private static string CoordToCMStr(int n)
        {
            return CoordToCMStrNoUnit(n, 0) + RtSchUtils.Units[(int)TUnit.eUnitCM];
        }

        private static double CoordToInches(int c)
        {
            // There are 10,000,000 internal units per inch at 1,000 mil each, so 10,000,000 gives
            // 1.
            return ImperialAccuracy(c / (cInternalPrecision * 1000.0));
        }

        private static string CoordToInchesStrNoUnit(int n, int aMinimumDecimals)
        {
            return (RtSchUtils.TrimZeroes((CoordToInches(n).ToString("F" + RtSchUtils.Digits[(int)TUnitSystem.eUnitSystemImperial])), aMinimumDecimals));
        }

        private static string CoordToInchStr(int n)
        {
            return CoordToInchesStrNoUnit(n, 0) + RtSchUtils.Units[(int)TUnit.eUnitIN];
        }

        private static double CoordToDxps(int c)
        {
            return ImperialAccuracy(c / (cInternalPrecision * 10.0));
        }

        private static string CoordToDxpsStrNoUnit(int n, int aMinimumDecimals)
        {
            return (RtSchUtils.TrimZeroes((CoordToDxps(n).ToString("F" + RtSchUtils.Digits[(int)TUnitSystem.eUnitSystemImperial])), aMinimumDecimals));
        }

        private static string CoordToDxpStr(int n)
        {
            return CoordToDxpsStrNoUnit(n, 0) + RtSchUtils.Units[(int)TUnit.eUnitMILS];
        }

        private static double CoordToMs(int c)
        {
            return MetricAccuracy(c * 0.0254 / (cInternalPrecision * 1000.0));
        }

        private static string CoordToMStrNoUnit(int n, int aMinimumDecimals)
        {
            return (RtSchUtils.TrimZeroes((CoordToMs(n).ToString("F" + RtSchUtils.Digits[(int)TUnitSystem.eUnitSystemSI])), aMinimumDecimals));
        }

        private static string CoordToMStr(int n)
        {
            return CoordToMStrNoUnit(n, 0) + RtSchUtils.Units[(int)TUnit.eUnitMMS];
        }

        public static string CoordUnitToString(int c, TUnit u)
        {
            switch (u)
            {
                // Auto units settle to mil or mm here, since DetermineUnitFromCoordRange returns
                // the same unit for any coordinate.
                case TUnit.eUnitAutoImperial:
                    u = DetermineUnitFromCoordRange(c, TUnit.eUnitMIL);
                    break;
                case TUnit.eUnitAutoMetric:
                    u = DetermineUnitFromCoordRange(c, TUnit.eUnitMM);
                    break;
            }

            switch (u)
            {
                case TUnit.eUnitMM:
                    return CoordToMMStr(c);
                case TUnit.eUnitMIL:
                    return CoordToMilStr(c);
                case TUnit.eUnitCM:
                    return CoordToCMStr(c);
                case TUnit.eUnitIN:
                    return CoordToInchStr(c);
                case TUnit.eUnitMILS:
                    return CoordToDxpStr(c);
                case TUnit.eUnitMMS:
                    return CoordToMStr(c);
                default:
                    return CoordToMilStr(c);
            }
        }

        public static string CoordUnitToString(this int c, TUnit u, int accuracy)
        {
            // Picks which Digits entry to override: imperial units take the imperial entry, and
            // every other unit takes the SI one.
            var lUnitSystem = IsImperialUnit(u) ? TUnitSystem.eUnitSystemImperial : TUnitSystem.eUnitSystemSI;
            var digitsOld = RtSchUtils.Digits[(int)lUnitSystem];
            try
            {
                RtSchUtils.Digits[(int)lUnitSystem] = accuracy;
                return CoordUnitToString(c, u);
            }
            finally
            {
                // Restored in finally, so the override lasts only for this call even if formatting
                // throws.
                RtSchUtils.Digits[(int)lUnitSystem] = digitsOld;
            }
        }

        public static string DelayToString(this double aValue)
        {
            // Dividing by PicoSecondFactor turns a value in seconds into picoseconds, so 1.5e-9
            // gives "1500ps". The "0.###" format keeps at most three decimals and drops trailing
            // zeros.
            return ((aValue / RtSchUtils.PicoSecondFactor).ToString("0.###") + "ps");
        }

        public const double PicoSecondFactor = 1e-12;

        public static TUnit PcbUnitToSchUnit(this RT_PCB.TUnit aPcbUnit)
        {
            // Metric maps to AutoMetric, and every other PCB unit becomes AutoImperial.
            if (aPcbUnit == RT_PCB.TUnit.eUnitMetric)
                return TUnit.eUnitAutoMetric;

            return TUnit.eUnitAutoImperial;
            
        }
    }
}
