/*
 * Category tree with an int-keyed lookup of all items and a list of the root items. Both start
 * empty.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;

public class CategoriesTree
{
    public Dictionary<int, CategoriesTreeItem> Items { get; set; } = new Dictionary<int, CategoriesTreeItem>();

    public List<CategoriesTreeItem> RootItems { get; set; } = new List<CategoriesTreeItem>();
}
