// ReSharper disable LocalizableElement

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Interfaces;
using Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using CategoriesPanelViewModel = Melnotro.Edp.Search.Common.View.ViewModels.CategoriesPanelViewModel;
using CategoryViewModel = Melnotro.Edp.Search.Common.View.ViewModels.CategoryViewModel;
using CategoryViewModelFactory = Melnotro.Edp.Search.Common.View.ViewModels.CategoryViewModelFactory;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
	/// <summary>
	/// A view model that ties one category node to its search context. It builds the parameter
	/// filters from the search result key and fetches the available filters from the search source.
	/// It loads and saves filter, favorite-filter and grid settings under keys built from the
	/// source, the category and the panel state, and it updates the category's result counts.
	/// GetCurrentSearchSourceKey feeds both LoadFilterSettings and GetFavoriteFiltersOptionsKey.
	/// FreezeContextUpdate and UnfreezeContextUpdate forward to the context's begin and end update
	/// calls, so callers pair them.
	/// </summary>
	public class CategoryContextViewModel : NotifyPropertyChangedBase, ICategoryContextViewModel
	{
		public CategoryViewModel CategoryViewModel { get; }

		public ComponentSearchParameterFiltersViewModel ParameterFilters { get; }
		public SearchContextViewModel SearchContextViewModel { get; }
		public SearchRequestParameters SearchRequestParameters { get; }
		public void FreezeContextUpdate()
		{
			SearchContextViewModel.BeginContextUpdate();
		}

		public void UnfreezeContextUpdate()
		{
			SearchContextViewModel.EndContextUpdate();
        }

        /// <summary>
        /// Sets a flag that only LoadFilterSettings reads. While it is set, saved search request
        /// parameters are not applied, but favorite filter settings still are.
        /// </summary>
        public void SuppressFiltersChange()
        {
            filtersChangeSuppressed = true;
        }

        public void UnSuppressFiltersChange()
        {
            filtersChangeSuppressed = false;
        }
        public ISearchSource SearchSource { get; }

		private readonly IEventManager eventManager;
        private bool filtersChangeSuppressed = false;

		protected readonly CategoryViewModelFactory Factory;
		protected readonly FilterGroupViewModelFactory FiltersFactory;
		protected readonly CategoriesPanelViewModel CategoriesPanel;
		protected IUiDispatcher Dispatcher { get; }
		protected readonly IComponentSearchOptionsManager OptionsManager;

		public CategoryContextViewModel(
			IUiDispatcher dispatcher,
			ISearchSource searchSource,
			IEventManager eventManager,
			CategoryViewModelFactory factory,
			FilterGroupViewModelFactory filtersFactory,
			CategoryViewModel categoryViewModel,
			SearchContextViewModel contextSearchViewModel,
			CategoriesPanelViewModel categoriesPanel,
			IComponentSearchOptionsManager optionsManager)
		{
			SearchContextViewModel = contextSearchViewModel;

			// The filters come from a factory keyed by the search result key.
			// SearchRequestParameters is then taken from these filters' RequestParameters, so both
			// properties refer to the same object.
			ParameterFilters = ParameterFiltersModelsFactory.GetFiltersViewModel(contextSearchViewModel.SearchResultViewModel.SearchResultKey);
			CategoryViewModel = categoryViewModel;
			this.eventManager = eventManager;
			FiltersFactory = filtersFactory;
			Factory = factory;
			CategoriesPanel = categoriesPanel;
			Dispatcher = dispatcher;
			SearchSource = searchSource;
			OptionsManager = optionsManager;

			SearchRequestParameters = ParameterFilters.RequestParameters;
			ParameterFilters.SetSearchSourceType(searchSource.Type);
		}

		/// <summary>
		/// Only the User source type counts here. GetFiltersAsync uses the separate IsManaged()
		/// extension on the type instead.
		/// </summary>
		public bool IsManaged => SearchSource.Type == SearchSourceType.User;

		/// <summary>
		/// This is false for sources that are not server sources and for server sources that report
		/// being offline. In the first case null is compared to false.
		/// </summary>
		public bool IsOnline => (SearchSource as IServerSearchSource)?.IsOffline == false;

		/// <summary>
		/// Keys get "|Dialog" appended in dialog mode. For example, a local library with Path
		/// "lib/" and Name "Parts" gives "lib/Parts|Dialog". FSC is checked before local libraries,
		/// and any other source joins the server id and category id with no separator.
		/// </summary>
		public string GetCurrentSearchSourceKey()
		{
			var specialState = string.Empty;
			if (SearchContextViewModel.ComponentSearchViewModel.DialogMode)
			{
				specialState = "|Dialog";
            }
			if (SearchSource.Type == SearchSourceType.Fsc)
			{
				return GetFscSearchSourceKey() + specialState;
			}

			if (SearchSource is ILocalLibrarySearchSource localLibrarySearchSource)
			{
				return localLibrarySearchSource.Path + localLibrarySearchSource.Name + specialState;
			}

			return $"{CategoryViewModel.UniqueServerId}{CategoryViewModel.Id}" + specialState;
		}

		private string GetFscSearchSourceKey()
		{
			// The key depends on the last FSC category held by the component search view model,
			// not on this context's category.
			var key = SearchContextViewModel.ComponentSearchViewModel.LastFscComponentCategory;
            return "FSC_" + key;
		}

		public async Task<SearchSourceFilters> GetFiltersAsync()
		{
			// Unmanaged sources are never queried. Non-SIS sources get fake filters when adoption
			// logic is on, and every other unmanaged case gets SearchSourceFilters.Empty.
			if (!SearchSource.Type.IsManaged())
			{
                if (SearchSource.Type != SearchSourceType.Sis && SearchContextViewModel.ComponentSearchViewModel.UseComponentsAdoptionLogic)
                {
                    return UnmanagedCategoryFakeFiltersFactory.GetFakeUnmanagedFilters();
                }

                return SearchSourceFilters.Empty;
            }

			try
			{
				// The loading flag is set through the dispatcher. The finally block clears it the
				// same way even if the fetch throws, and ConfigureAwait(false) means that code may
				// run off the UI thread.
				Dispatcher.Invoke(() => ParameterFilters.IsLoading = true);
				// The root category passes null instead of a one-element category array.
				var selectedCategories = CategoryViewModel.IsRoot
					? null
					: new[] { (CategoryValue)CategoryViewModel.Value };
				var filters = await (SearchSource as IFiltersProvider).GetAvailableFiltersByCategoriesAsync(selectedCategories).ConfigureAwait(false);

				return filters;
			}
			finally
			{
				Dispatcher.Invoke(() => ParameterFilters.IsLoading = false);
			}
		}

		/// <summary>
		/// FSC sources first restore hidden filters from find-similar. Their saved request
		/// parameters are then skipped, while favorite filters are applied for every source type.
		/// </summary>
		public void LoadFilterSettings()
		{
			if (SearchSource.Type == SearchSourceType.Fsc)
			{
				RestoreSimilarSearchFilters();
			}

			var key = GetCurrentSearchSourceKey();

			var filterSettings = OptionsManager.LoadFiltersSettings(key);

			if (filterSettings != null && SearchSource.Type != SearchSourceType.Fsc && !filtersChangeSuppressed)
			{
				SearchRequestParameters.Set(filterSettings.SearchRequestParameters);
			}

			var favoriteFiltersKey = GetFavoriteFiltersOptionsKey();

            var favoriteFiltersSettings = OptionsManager.LoadFavoriteFiltersSettings(favoriteFiltersKey);
            if (favoriteFiltersSettings != null)
			{
				ParameterFilters.SetSettings(favoriteFiltersSettings);
			}
		}

		public void LoadAndApplyFilterSettings()
		{
			LoadFilterSettings();
            SearchContextViewModel.ApplyFiltersAsync();
		}

		private void RestoreSimilarSearchFilters()
		{
			// With no find-similar view model there is nothing to restore. Otherwise its applied
			// filters become hidden filters and its component is recorded as the origin.
			var similarSearchVm = SearchContextViewModel.ComponentSearchViewModel.CurrentFindSimilarViewModel;

			if (similarSearchVm == null)
				return;

			var attributeFilters = similarSearchVm.GetAppliedFilters();

			SearchContextViewModel.SetHiddenFilters(attributeFilters);

			SearchContextViewModel.ComponentSearchViewModel.SimilarSearchOriginComponent = similarSearchVm.ComponentViewModel;
		}

		private bool IsSameCategory(CategoryValue first, CategoryValue second)
		{
			var firstId = first.Id;
			var secondId = second.Id;
			// Ids are compared by lowercased string form, so "ABC" and "abc" count as the same
			// category.
			return firstId.ToString().ToLower() == secondId.ToString().ToLower();
		}

		public void UpdateResultCount(IEnumerable<CategoryValue> categories)
		{
			// The category tree is flattened and the first match is used. If there is no match,
			// the count becomes 0.
			var category = categories.GetFlatListFromTree(c => c.SubValues)
				.FirstOrDefault(c => IsSameCategory((CategoryValue)CategoryViewModel.Value, c));

			CategoryViewModel.ResultsCount = category?.ResultsCount ?? 0;
		}

		public void UpdateResultsCountWithSubcategoriesRecursive()
		{
			CategoryViewModel.NotifyResultsCountWithSubcategoriesRecursiveChanged();
		}

		public async Task RefreshContext()
		{
			// For User sources, cached filters and the context are reset before results are
			// refreshed.
			if (IsManaged)
			{
				ResetSearchSourceFilterCache();
				SearchContextViewModel.Reset();
			}

			await SearchContextViewModel.RefreshResults().ConfigureAwait(false);
		}

		private void ResetSearchSourceFilterCache()
		{
			// Only the cache wrapper has anything to reset, and only its filter part is cleared.
			if (SearchSource is ServerSearchSourceCacheWrapper wrapper)
			{
				wrapper.Reset(ServerSearchSourceCacheWrapper.ResetMode.Filters);
			}
		}

		public void RaiseActiveDocumentTypeChanged()
		{
			eventManager.RaiseEvent("ActiveDocumentTypeChanged");
		}

		public void SaveGridAreaSettingsForCurrentContext(bool forceInheritColumnSettings = false)
		{
			// Result settings are saved for every source. They are passed on to subcategories only
			// for User sources whose root context is found.
			SearchContextViewModel.SearchResultViewModel.SaveSettings();

			if (!IsManaged)
				return;

			var searchResultsSettings = SearchContextViewModel.SearchResultViewModel.GetCurrentSearchResultSettings();
			var rootCategory = SearchContextViewModel.ComponentSearchViewModel.SearchSourcesViewModel.GetCategoryContextBySourceGuid(SearchSource.Guid);
			if (rootCategory == null)
				return;

			// Ids come from this category's subtree, not counting the category itself. They are
			// compared as strings against each sub-context's category Id.
			var categoryIdsList = CategoryViewModel.SubCategories.GetFlatListFromTree(c => c.SubCategories).Select(c => (object)c.Id).ToList();

			// ToArray takes a snapshot of the sub-contexts before they are looped over.
			foreach (var category in rootCategory.SubCategoriesContext.Values.ToArray().Where(c => categoryIdsList.Any(id => id.ToString().Equals(c.CategoryViewModel.Id))))
			{
				category.SearchContextViewModel.SearchResultViewModel.InheritColumnsOptions(searchResultsSettings, category, forceInheritColumnSettings);
			}
		}

		public string GetFavoriteFiltersOptionsKey()
		{
			var key = GetCurrentSearchSourceKey();
			var mode = SearchContextViewModel.ComponentSearchViewModel.Mode;
			// A non-Normal mode named M with source key K gives "M:K". Normal mode keeps K
			// unchanged, so favorites are stored separately for each mode.
			if (mode != ComponentsPanelMode.Normal)
			{
				key = $"{mode}:{key}";
			}
			return key;
		}
	}
}
