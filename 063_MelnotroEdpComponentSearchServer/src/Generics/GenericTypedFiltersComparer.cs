/*
 * Orders two generic filter values: by dimensional value when both have one, otherwise by natural
 * string comparison.
 */
using Melnotro.Edp.Search.Common.Interfaces.Sorting;
using Melnotro.GenericComponents.Contracts.Filters;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Generics;

public class GenericTypedFiltersComparer : IGenericTypedFiltersComparer
{
    private static readonly NaturalStringComparer naturalComparer = new NaturalStringComparer();

    public int Compare(IGenericTypedFilterValue x, IGenericTypedFilterValue y)
    {
        if (x is GenericTypedFilterValue gtfvX && y is GenericTypedFilterValue gtfvY)
        {
            // Dimensional comparison is used only when both values carry a DimValue; if either
            // lacks one, the string path below applies.
            if (gtfvX.DimValue != null && gtfvY.DimValue != null)
                return gtfvX.DimValue.Value.CompareTo(gtfvY.DimValue.Value);

            // Each side independently uses its TypedValue when HasTypedValue is set, otherwise its
            // raw Value.
            return naturalComparer.Compare(gtfvX.HasTypedValue ? gtfvX.TypedValue : gtfvX.Value, gtfvY.HasTypedValue ? gtfvY.TypedValue : gtfvY.Value);
        }

        // Values that are not both GenericTypedFilterValue are treated as equal.
        return 0;
    }
}
