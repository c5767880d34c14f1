/*
 * Sorts a column list in place with one comparison: visible columns without a manufacturer index
 * come first, manufacturer-indexed columns follow, grouped by that index, and hidden unindexed
 * columns come after them, with visibility and then a case-insensitive name comparison breaking
 * remaining ties.
 */
using System;
using System.Collections.Generic;
using Melnotro.BOM.Export.JsonCompare.Models;

namespace Melnotro.BOM.Export.JsonCompare.Helpers;

public static class ColumnsSorter
{
    public static void SortColumns(List<Column> columns)
    {
        columns.Sort(
            (x, y) =>
            {
                // A visible column with no manufacturer index goes before any manufacturer-indexed
                // column, so a visible "Comment" precedes a column with ManufacturerIndex 1.
                if (x.DefaultVisibility && !x.ManufacturerIndex.HasValue && y.ManufacturerIndex.HasValue)
                    return -1;
                if (x.ManufacturerIndex.HasValue && y.DefaultVisibility && !y.ManufacturerIndex.HasValue)
                    return 1;

                if (x.ManufacturerIndex.HasValue && !y.DefaultVisibility && !y.ManufacturerIndex.HasValue)
                    return -1;
                if (!x.DefaultVisibility && !x.ManufacturerIndex.HasValue && y.ManufacturerIndex.HasValue)
                    return 1;

                // Supplier-indexed columns likewise go ahead of hidden columns that have no
                // supplier index.
                if (x.SupplierIndex.HasValue && !y.DefaultVisibility && !y.SupplierIndex.HasValue)
                    return -1;
                if (!x.DefaultVisibility && !x.SupplierIndex.HasValue && y.SupplierIndex.HasValue)
                    return 1;

                // Within one manufacturer index, the manufacturer column leads and its supplier
                // columns follow by supplier index, giving manufacturer 1, supplier 1, supplier 2.
                if (x.ManufacturerIndex.HasValue && y.ManufacturerIndex.HasValue)
                {
                    if (x.ManufacturerIndex.Value < y.ManufacturerIndex.Value)
                        return -1;
                    if (x.ManufacturerIndex.Value > y.ManufacturerIndex.Value)
                        return 1;
                    if (x.IsManufacturerColumn && y.IsSupplierColumn)
                        return -1;
                    if (x.IsSupplierColumn && y.IsManufacturerColumn)
                        return 1;
                    if (x.SupplierIndex.HasValue && y.SupplierIndex.HasValue)
                    {
                        if (x.SupplierIndex.Value < y.SupplierIndex.Value)
                            return -1;
                        if (x.SupplierIndex.Value > y.SupplierIndex.Value)
                            return 1;
                    }
                }

                if (x.DefaultVisibility && !y.DefaultVisibility)
                    return -1;
                if (!x.DefaultVisibility && y.DefaultVisibility)
                    return 1;
                // Ignoring case makes "mpn" and "MPN" compare equal.
                return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        );
    }
}
