/*
 * Turns a bus text style into display text by looking it up in Consts.cBusTextStyleStrings; the
 * context is unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchBusTextStyleConverter : IValueConverter<TBusTextStyle>
    {
        string IValueConverter<TBusTextStyle>.ToString(TBusTextStyle value, IComparisonContext context)
        {
            return Consts.cBusTextStyleStrings[value];
        }
    }
}
