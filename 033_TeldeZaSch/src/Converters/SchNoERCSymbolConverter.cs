using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a no-ERC symbol to report text through the shared string table.
    /// </summary>
    internal class SchNoERCSymbolConverter : IValueConverter<TNoERCSymbol>
    {
        string IValueConverter<TNoERCSymbol>.ToString(TNoERCSymbol value, IComparisonContext context)
        {
            return Consts.cNoERCSymbolStrings[value];
        }
    }
}
