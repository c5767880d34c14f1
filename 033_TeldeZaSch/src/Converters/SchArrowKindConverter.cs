/*
 * Turns an arrow kind into its display text by indexing the Consts.cArrowKindStrings table with
 * that kind.
 */
using Rt_Schematic;
using TeldeZa.Contracts;
#nullable enable

namespace TeldeZa.Sch.Converters
{
    class SchArrowKindConverter : IValueConverter<TArrowKind>
    {
        string IValueConverter<TArrowKind>.ToString(TArrowKind value, IComparisonContext context)
        {
            return Consts.cArrowKindStrings[value];
        }
    }
}
