/*
 * Provides the unit conversions, rounding and angle helpers the importer uses, with mils as the
 * common length unit. Millimeters convert through the 0.0254 mm-per-mil factor, and meters convert
 * through millimeters.
 */
using System;
using System.Runtime.CompilerServices;

namespace Melmedex.PCBObjectModel.Importer.Helpers
{
    internal static class MathHelper
    {
        public const double PI2 = Math.PI * 2;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MilToMillimeters(double v) => v * 0.0254;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MillimetersToMil(double v) => v / 0.0254;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MilToMeters(double v) => MilToMillimeters(v) * 0.001;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MetersToMil(double v) => MillimetersToMil(v * 1000.0);

        /// <summary>
        /// Rounds halves away from zero, so at zero digits 2.5 becomes 3 and -2.5 becomes -3, where
        /// Math.Round's default would give 2 and -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double RoundStd(this double a, int digits)
        {
            return Math.Round(a, digits, MidpointRounding.AwayFromZero);
        }

        public static double ToRadians(double angleDeg) => angleDeg * Math.PI / 180.0;
        public static double ToDegrees(double angleRad) => angleRad * 180.0 / Math.PI;

        /// <summary>
        /// Brings the angle into [0, 2π) by adding or removing one whole turn per loop step, so
        /// -π/2 becomes 3π/2; very large inputs take many steps.
        /// </summary>
        public static double NormalizeAngleRad(double angle)
        {
            while (angle < 0.0)
                angle += PI2;
            while (angle >= PI2)
                angle -= PI2;

            return angle;
        }

        /// <summary>
        /// Works the same way in degrees with the range [0, 360), so -30 becomes 330 and 720
        /// becomes 0.
        /// </summary>
        public static double NormalizeAngleDeg(double angle)
        {
            while (angle < 0.0)
                angle += 360.0;
            while (angle >= 360.0)
                angle -= 360.0;

            return angle;
        }
    }
}
