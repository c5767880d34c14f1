/*
 * Small numeric helpers: squares, the signed fractional part, and rounded integer scaling.
 */
using System;

namespace Melnotro.Importers.Common.Utils
{
    public static class MathExt
    {
        public static double Sqr(double v)
        {
            return v * v;
        }

        public static float Sqr(float v)
        {
            return v * v;
        }

        public static double Frac(double value)
        {
            return value - Math.Truncate(value);
        }

        /// <summary>
        /// Multiplies in 64 bits and adds half the denominator to round, e.g. MulDiv(5, 3, 2) = (15
        /// + 1) / 2 = 8.
        /// </summary>
        public static int MulDiv(int number, int numerator, int denominator)
        {
            return (int)((((long)number * numerator + (denominator >> 1)) / denominator));
        }
    }
}
