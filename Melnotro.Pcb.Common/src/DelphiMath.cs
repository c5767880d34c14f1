using System;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// The Delphi runtime's math helpers that the PCB code was written against.
    /// </summary>
    public static class DelphiMath
    {
        public static double DegToRad(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        public static double Sin(double radians)
        {
            return Math.Sin(radians);
        }

        public static double Cos(double radians)
        {
            return Math.Cos(radians);
        }

        /// <summary>
        /// Whether the number is odd (negative odd numbers too).
        /// </summary>
        public static bool Odd(int value)
        {
            return (value & 1) != 0;
        }
    }
}
