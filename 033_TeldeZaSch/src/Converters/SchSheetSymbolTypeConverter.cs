/*
 * Turns a sheet symbol type into display text via the Consts.cSheetSymbolTypeStrings table; the
 * context is unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchSheetSymbolTypeConverter : IValueConverter<TSheetSymbolType>
    {
        string IValueConverter<TSheetSymbolType>.ToString(TSheetSymbolType value, IComparisonContext context)
        {
            return Consts.cSheetSymbolTypeStrings[value];
        }
    }
}
