/*
 * Lets a hierarchical search walk CategoryViewModel trees. Children come from SubCategories, the
 * flat item list comes from flattening the tree, and matching is a prefix test on the display
 * text.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Edp.Search.Common.View.Behaviors;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters
{
    public class CategoryViewModelSearcher : IHierarchialSearcher
    {
        /// <summary>
        /// A non-category item, or a category whose SubCategories is null, yields an empty
        /// sequence.
        /// </summary>
        public IEnumerable<object> GetChildren(object item) => (item as CategoryViewModel)?.SubCategories ?? Enumerable.Empty<CategoryViewModel>();

        public IEnumerable<object> GetFlatItems(IEnumerable<object> root) => root.OfType<CategoryViewModel>().GetFlatListFromTree(c => c.SubCategories);

        public bool IsMatch(object item, string text)
        {
            // Only the display value is uppercased, so the search text must already be uppercase.
            // "AB" matches "Abc", but "ab" does not.
            return item is CategoryViewModel itemViewModel && itemViewModel.DisplayValue.ToUpper().StartsWith(text);
        }
    }
}
