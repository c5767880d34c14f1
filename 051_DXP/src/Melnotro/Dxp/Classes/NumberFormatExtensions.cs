using System;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Single-precision numbers written as the .NET Framework writes them: the shortest of 7
    /// significant digits (float.ToString with the "G" format), not the round-trip form of newer
    /// runtimes.
    /// </summary>
    public static class NumberFormatExtensions
    {
        public static string ToStringNetFx(this float value, IFormatProvider provider)
        {
            return value.ToString("G7", provider);
        }
    }
}
