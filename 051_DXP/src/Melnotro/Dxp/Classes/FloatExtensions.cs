using System.Globalization;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Number text as the .NET Framework writes it.
    /// </summary>
    public static class FloatExtensions
    {
        /// <summary>
        /// The shortest text that reads back as the same float (the .NET Framework's round-trip
        /// format "R"), in the invariant culture.
        /// </summary>
        public static string ToStringNetFxRoundTrip(this float value) => value.ToString("R", CultureInfo.InvariantCulture);
    }
}
