/*
 * Formats numbers for SVG text with the invariant culture. A double is narrowed to float first, so
 * both types format the same way.
 */
using System.Globalization;
using Melnotro.Dxp.Classes;

namespace Melnotro.GeometryMaker.SVG
{
    public static class SvgExtensions
    {
        public static string ToInvariantStr(this float value)
        {
            return value.ToStringNetFx(CultureInfo.InvariantCulture);
        }

        public static string ToInvariantStr(this double value)
        {
            return ((float)value).ToInvariantStr();
        }
    }
}
