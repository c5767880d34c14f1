/*
 * Turns a vertical text anchor into display text via the Consts.cTextVertAnchorStrings table; the
 * context is unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchTextVertAnchorConverter : IValueConverter<TTextVertAnchor>
    {
        string IValueConverter<TTextVertAnchor>.ToString(TTextVertAnchor value, IComparisonContext context)
        {
            return Consts.cTextVertAnchorStrings[value];
        }
    }
}
