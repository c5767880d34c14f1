/*
 * Turns a horizontal text anchor into display text via the Consts.cTextHorzAnchorStrings table;
 * the context is unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchTextHorzAnchorConverter : IValueConverter<TTextHorzAnchor>
    {
        string IValueConverter<TTextHorzAnchor>.ToString(TTextHorzAnchor value, IComparisonContext context)
        {
            return Consts.cTextHorzAnchorStrings[value];
        }
    }
}
