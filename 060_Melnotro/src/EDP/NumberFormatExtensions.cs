using System;
using System.Globalization;

namespace EDP
{
    /// <summary>
    /// Numbers written as the .NET Framework writes them: the shortest of 15 significant digits
    /// (double.ToString with the "G" format), not the round-trip form of newer runtimes.
    /// </summary>
    public static class NumberFormatExtensions
    {
        public static string ToStringNetFx(this double value, IFormatProvider provider)
        {
            return value.ToString("G15", provider);
        }
    }
}
