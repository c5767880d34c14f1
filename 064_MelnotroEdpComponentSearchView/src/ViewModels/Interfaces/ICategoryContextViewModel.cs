/*
 * Describes one category context in component search. It exposes the category, whether the context
 * is managed or online, the parameter filters, the owning search context, the request parameters
 * and the search source. Its operations freeze and unfreeze context updates, load and apply filter
 * settings, fetch filters asynchronously, refresh the context, and save grid settings. They also
 * update result counts, including recursively through subcategories.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Interfaces
{
    public interface ICategoryContextViewModel
    {
        CategoryViewModel CategoryViewModel { get; }

        bool IsManaged { get; }

        bool IsOnline { get; }

        ComponentSearchParameterFiltersViewModel ParameterFilters { get; }

        SearchContextViewModel SearchContextViewModel { get; }

        SearchRequestParameters SearchRequestParameters { get; }

        ISearchSource SearchSource { get; }

        void FreezeContextUpdate();

        string GetCurrentSearchSourceKey();

        void LoadAndApplyFilterSettings();

        Task<SearchSourceFilters> GetFiltersAsync();

        void LoadFilterSettings();

        void RaiseActiveDocumentTypeChanged();

        Task RefreshContext();

        void SaveGridAreaSettingsForCurrentContext(bool forceInheritColumnSettings = false);

        void UnfreezeContextUpdate();

        void UpdateResultCount(IEnumerable<CategoryValue> categories);

        void UpdateResultsCountWithSubcategoriesRecursive();

        /// <summary>
        /// Gets key that would be used to save/load filter options by <see cref="ISearchSource"/>
        /// </summary>
        string GetFavoriteFiltersOptionsKey();
    }
}
