using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// The categories a user chose lately, known by their unique server ids.
/// </summary>
public interface IRecentCategoriesService
{
    void RegisterCategoryUsage(string uniqueServerId);

    /// <summary>The recently used ones among the given categories, most recent first.</summary>
    IEnumerable<CategoryViewModel> GetRecentCategories(IEnumerable<CategoryViewModel> categories);
}
