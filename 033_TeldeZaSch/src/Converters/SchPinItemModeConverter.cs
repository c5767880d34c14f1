/*
 * Turns a pin item mode into display text via the Consts.PinItemModeStrings table; the context is
 * unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchPinItemModeConverter : IValueConverter<TPinItemMode>
    {
        string IValueConverter<TPinItemMode>.ToString(TPinItemMode value, IComparisonContext context)
        {
            return Consts.PinItemModeStrings[value];
        }
    }
}
