using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;

namespace Melnotro.Edp.PartSearch.Views.Common.AlnevioCategories
{
    /// <summary>
    /// The part catalog's categories as the part search shows them: the server tree's root
    /// categories, the startup page's choice, and the key of the custom database parts category.
    /// </summary>
    public static class AlnevioCategoryKind
    {
        /// <summary>Id of the category that holds the custom (ODBC) database parts.</summary>
        public const string CustomDatabaseParts = "CustomDatabaseParts";

        /// <summary>Id of the "All" category the part search puts above the catalog's categories.</summary>
        public const int All = 99999;

        /// <summary>The catalog's top categories (an empty tree gives none).</summary>
        public static IEnumerable<CategoriesTreeItem> GetAvailableCategories(CategoriesTree categories) =>
            categories?.RootItems ?? Enumerable.Empty<CategoriesTreeItem>();

        /// <summary>
        /// The categories offered on the startup page: the sub-categories of "All" and the other
        /// top categories beside it.
        /// </summary>
        public static IReadOnlyCollection<CategoryViewModel> GetStartupCategories(IEnumerable<CategoryViewModel> rootCategories) =>
            (rootCategories ?? Enumerable.Empty<CategoryViewModel>())
                .SelectMany(category => Equals(category.Id, All) ? category.SubCategories.AsEnumerable() : new[] { category })
                .ToList();
    }
}
