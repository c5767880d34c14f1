/*
 * Writes an item's Designator and LogicalDesignator parameters as comma-separated lists taken from
 * its instances, and sets Quantity to the number of instances.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Export.JsonCompare.Models;

namespace Melnotro.BOM.Export.JsonCompare.Helpers;

public static class DesignatorHelper
{
    public static void SetDesignatorsAndQuantityToItem(Item item, IEnumerable<ItemInstance> instances)
    {
        // Materialises the sequence once, so the two joins and the count do not enumerate it
        // again.
        var enumerable = instances as ItemInstance[] ?? instances.ToArray();
        item.Parameters["Designator"] = InstancesToDesignatorString(enumerable);
        item.Parameters["LogicalDesignator"] = InstancesToLogicalDesignatorString(enumerable);
        // The count includes duplicates, so three instances give "3".
        item.Parameters["Quantity"] = enumerable.Length.ToString();
    }

    private static string InstancesToDesignatorString(IEnumerable<ItemInstance> instances)
    {
        return string.Join(", ", instances.Select(x => x.Designator));
    }

    private static string InstancesToLogicalDesignatorString(IEnumerable<ItemInstance> instances)
    {
        return string.Join(", ", instances.Select(x => x.LogicalDesignator));
    }
}
