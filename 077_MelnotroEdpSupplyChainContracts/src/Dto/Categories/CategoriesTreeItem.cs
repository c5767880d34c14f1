using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;

/// <summary>
/// A part category in the tree: its id, name, parent (null for a root) and sub-categories.
/// </summary>
public class CategoriesTreeItem
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int? ParentItemId { get; set; }

    public List<CategoriesTreeItem> Children { get; set; }

    public CategoriesTreeItem Parent { get; set; }
}
