/*
 * Holds conversion factors between the native integer coordinate unit, inch, foot, millimetre,
 * centimetre and metre. Each factor is derived from a few base literals, so each forward factor
 * and its reverse stay reciprocal. To convert, multiply by the factor named source-to-target, and
 * chain factors for other pairs. For example, 1 mm × MillimeterToInch × InchToAltuimUnit = 10000 /
 * 25.4 ≈ 393.7 native units.
 */
namespace Melnotro.Designer.Mechatronic
{
    public static class UnitUtils
    {
        /// <summary>
        /// One Melnotro unit is 0.0001 inch, so 10000 units make one inch and 254000 units make
        /// 25.4 mm.
        /// </summary>
        public const double MelnotroUnitToInchCoefficient   = 0.0001;
        public const double InchToMillimeterCoefficient  = 25.4d;
        /// <summary>
        /// Refers to MillimeterToCentimeterCoefficient declared below, which C# constants allow,
        /// giving 25.4 × 0.1 = 2.54.
        /// </summary>
        public const double InchToCentimeterCoefficient  = 25.4d * MillimeterToCentimeterCoefficient;
        public const double InchToMeterCoefficient        = InchToMillimeterCoefficient * MillimeterToMeterCoefficient;
        public const double InchToAltuimUnitCoefficient   = 1 / MelnotroUnitToInchCoefficient;
        public const double InchToFootCoefficient         = 1 / 12.0d;
        /// <summary>
        /// 1 / (1 / 12) gives 12 inches per foot, within floating-point rounding.
        /// </summary>
        public const double FootToInchCoefficient         = 1.0d / InchToFootCoefficient;
        public const double MillimeterToMeterCoefficient  = 0.001d;
        public const double MillimeterToCentimeterCoefficient  = 0.1;
        public const double MillimeterToInchCoefficient   = 1 / InchToMillimeterCoefficient;
        /// <summary>
        /// 1 / 0.0254 ≈ 39.37 inches per metre.
        /// </summary>
        public const double MeterToInchCoefficient        = 1 / InchToMeterCoefficient;
        public const double MeterToMillimeterCoefficient  = 1 / MillimeterToMeterCoefficient;
        public const double CentimeterToMillimeterCoefficient  = 1 /  MillimeterToCentimeterCoefficient;
        /// <summary>
        /// 0.001 / 0.1 = 0.01 metre per centimetre, within floating-point rounding.
        /// </summary>
        public const double CentimeterToMeterCoefficient       =  MillimeterToMeterCoefficient / MillimeterToCentimeterCoefficient;
        public const double CentimeterToInchCoefficient        = 1 / InchToCentimeterCoefficient;

        public const int MillimeterMaxPrecision 	            = 5;
        public const int CentimeterMaxPrecision 	            = 6;
        public const int MeterMaxPrecision          	        = 8;
    }
}
