/*
 * Builds a CategoriesTree from a flat list of categories in two passes. The first pass creates one
 * item per category, stores it under its id and adds items without a parent to the roots. The
 * second pass links each item to its parent. Running the linking only after every item exists
 * means a parent listed after its child is still found.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;

namespace Melnotro.Edp.PartSource.Melnotro.SearchManager
{
    internal static class CategoriesFactory
    {
        public static CategoriesTree CreateCategoriesTree(IEnumerable<ComponentCategory> categories)
        {
            var categoriesTree = new CategoriesTree();

            foreach (var c in categories)
            {
                var ci = CreateCategoriesTreeItem(c);
                categoriesTree.Items[c.CategoryId] = ci;
                if (!ci.ParentItemId.HasValue)
                {
                    categoriesTree.RootItems.Add(ci);
                }
            }

            // Only items with a parent id are visited here, so root items keep a null Parent and
            // appear only in RootItems.
            foreach (var ci in categoriesTree.Items.Values.Where(c => c.ParentItemId.HasValue))
            {
                ci.Parent = categoriesTree.Items[ci.ParentItemId.Value];
                categoriesTree.Items[ci.ParentItemId.Value].Children.Add(ci);
            }
            return categoriesTree;
        }

        private static CategoriesTreeItem CreateCategoriesTreeItem(ComponentCategory category)
        {
            return new CategoriesTreeItem
            {
                Id = category.CategoryId,
                Name = category.CategoryName,
                ParentItemId = category.ParentCategoryId,
                Children = new List<CategoriesTreeItem>()
            };
        }
    }
}
