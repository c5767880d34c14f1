/*
 * Builds and drives the part search filter panel: a category tree loaded from the supply chain
 * part manager, a keyword filter and parameter (attribute) filters, plus the search status
 * properties, the search commands and a two-part compare. InitializeFilters creates one event
 * manager that the factories, panels and keyword filter share, so it must run before anything
 * reads Filters. LoadCategoriesAsync fills the categories panel. Category, parameter and keyword
 * events then lead through Preload or ScheduleFiltersPreload into DoPreloadAsync, which runs
 * DoSearchAsync(false). UpdateAttributeFilters feeds search results back into the parameter
 * filters. The flag isUserInteractionStarted keeps preloads off until a category has been
 * selected, and isCategoriesLoadingInProgress stops the selection side effects while categories
 * load.
 */
using Melnotro.Common;
using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Interfaces.AppSessions;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.AlnevioCategories;
using Melnotro.Edp.PartSearch.Views.PartSearch.Converters;
using Melnotro.Edp.PartSearch.Views.PartSearch.Filters;
using Melnotro.Edp.PartSearch.Views.PartSearch.Identity;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options;
using Melnotro.Edp.PartSearch.Views.PartSearch.SearchBox.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dta;
using Melnotro.Edp.SupplyChain.Contracts.AvailableProductConnectors;
using Melnotro.Edp.SupplyChain.Contracts.Dta.Events;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Utils;
using Melnotro.Edp.Search.Common.View;
using Melnotro.Edp.Search.Common.View.Converters;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using FoundPart1 = Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.FoundPartViewModel;

using ServiceContracts = Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    public partial class PartSearchViewModel
        : NotifyPropertyChangedBase, IBusyIndicator, DevExpress.Mvvm.ISupportServices, ISearchPanelViewModel
    {
        /// <summary>
        /// BuildPartSearchCategoryTree takes the category with this id out of the synthetic "All"
        /// root and yields it as a top-level entry of its own.
        /// </summary>
        private const int ElectromechanicalCategoryId = 5000000;

        /// <summary>
        /// Resolved on every access; SearchManager below reads the same
        /// SupplyChainEntry.Instance.PartManager object through a different interface.
        /// </summary>
        private static IHasPartCategories CategoriesManager => SupplyChainEntry.Instance.PartManager;
        /// <summary>
        /// Search Parameter Filters.
        /// </summary>
        public FiltersViewModel Filters { get;  private set; }

        /// <summary>
        /// Available categories, which can be selected by a user on the start page.
        /// </summary>
        public IReadOnlyCollection<CategoryViewModel> StartupCategories => AlnevioCategoryKind.GetStartupCategories(Filters.CategoriesPanel.CategoriesCollection.RootScopeCategories);

        /// <summary>
        /// Recursive: the level grows by one per depth, so a root is 0, its children 1 and their
        /// children 2. Children are a lazy Select, so descendants are converted only when the
        /// sub-values are enumerated. The string id is the numeric id's ToString and the result
        /// count is left null.
        /// </summary>
        private static CategoryValue Convert(CategoriesTreeItem item, int level)
        {
            var children = item.Children.Select(i => Convert(i, level + 1));
            return new CategoryValue(item.Id, item.Id.ToString(), level, item.Name, children, null);
        }
        /// <summary>
        /// An iterator, so nothing runs until the caller enumerates it. Example: available
        /// categories A(100), ElectromechanicalCategoryId and B(200) yield "All" with sub-values A
        /// and B at level 0, then the ElectromechanicalCategoryId category alone.
        /// </summary>
        private static IEnumerable<CategoryValue> BuildPartSearchCategoryTree(CategoriesTree categories)
        {
            // for now we need to show only available categories
            var alnevioCategoryTree = AlnevioCategoryKind.GetAvailableCategories(categories)
                .Select(i => Convert(i, level: 0));

            // The root sits at level -1, above the converted roots at level 0. It is marked as
            // search-ignoring, so GetSelectedCategories drops it and selecting "All" sends no
            // category id.
            yield return new CategoryValue(
                id: 99999, uniqueServerId: "99999", level: -1, value: "All",
                subValues: alnevioCategoryTree.Where(c => (int)c.Id != ElectromechanicalCategoryId),
                resultCount: null,
                isSearchIgnoring: true);

            // alnevioCategoryTree is a lazy query, so this lookup and the filter above each re-run
            // GetAvailableCategories and Convert, producing separate CategoryValue instances.
            var electromechanical = alnevioCategoryTree.FirstOrDefault(c => (int)c.Id == ElectromechanicalCategoryId);
            // When that category is not among the available ones, only the "All" root is yielded.
            if (electromechanical != null)
            {
                yield return electromechanical;
            }
        }

        /// <summary>
        /// The TryFinally sets isCategoriesLoadingInProgress for the whole load and clears it even
        /// if GetCategoriesAsync throws. If the panel raises CategorySelected during
        /// SetRootCategories or SelectFirstRootCategory, OnCategorySelected sees the flag and skips
        /// clearing the keyword, the preload and the category stopwatch.
        /// </summary>
        private async Task LoadCategoriesAsync()
        {
            using (var trySetBusy = new TryFinally(() => isCategoriesLoadingInProgress = true, () => isCategoriesLoadingInProgress = false))
            {
                // ConfigureAwait(true) resumes on the captured context, so the panel is updated
                // from the context the load started on. The tree is passed as a lazy sequence for
                // the panel to enumerate.
                var alnevioCategoryTree = BuildPartSearchCategoryTree(await CategoriesManager.GetCategoriesAsync().ConfigureAwait(true));

                Filters.CategoriesPanel.SetRootCategories(alnevioCategoryTree);
                Filters.CategoriesPanel.SelectFirstRootCategory();

                // StartupCategories is computed from the panel's root categories, so it is raised
                // only after they are set.
                RaisePropertyChanged(nameof(StartupCategories));
            }
        }
        private IReadOnlyCollection<int> GetSelectedCategories()
        {
            // The result is materialized so that callers can use Count. Example: only "All"
            // selected gives an empty list, and one selected category with id 200 gives [200].
            return Filters.CategoriesPanel.GetSelected()
                .Where(category => !category.IsSearchIgnoring)
                .Select(c => (int)c.Id)
                .ToList();
        }
        /// <summary>
        /// Returns the panel's selected filters followed by one filter for each InitialFiltersSet
        /// entry. An entry's value is split on '|' into checked values: key "X" with value "a|b"
        /// becomes filter X with checked values a and b. The entries are appended on every call,
        /// whatever is selected in the panel.
        /// </summary>
        private IReadOnlyCollection<SelectedAttributeFilter> GetAttributeFilters()
        {
            var searchFilters = Filters.ParameterFilters.GetSelected()
                .Select(AttributeFilterConverter.ConvertBackSelected)
                .ToList();
            if (InitialFiltersSet is not null)
            {
                foreach (var (key, value) in InitialFiltersSet)
                {
                    var id = key;
                    var values = value.Split('|');
                    searchFilters.Add(new SelectedAttributeFilter
                    {
                        Id = id,
                        ValuesSet = new AttributeFilterValuesSet
                        {
                            CheckedValues = values.Select(value => new AttributeFilterValue { Id = value }).ToList()
                        }
                    });
                }
            }

            return searchFilters;
        }
        private void UpdateAttributeFilters(FacetedSearchResult result)
        {
            // Wraps the filter update in a performance benchmark scope, which the using block
            // disposes.
            using (CreatePerformanceBenchmark("MPS.ApplyFilter"))
            {
                var notSelectedFilters = AttributeFilterConverter.ConvertAll(result);
                // isFilterInitialized becomes true only when a result carries any unselected
                // filters. Until then every result rebuilds the list through Set, so an empty
                // first result does not block a later full build.
                if (!isFilterInitialized)
                {
                    isFilterInitialized = notSelectedFilters.Any();
                    Filters.ParameterFilters.Set(filterFactory, notSelectedFilters.Values);
                }
                else
                {
                    // After initialization the selected state is synced first, then the unselected
                    // groups are replaced and updated, so the list keeps its groups instead of
                    // being rebuilt.
                    Filters.ParameterFilters.SetSelected(AttributeFilterConverter.ConvertSelected(result));
                    Filters.ParameterFilters.ReplaceNotSelected(filterFactory, notSelectedFilters);                    
                    Filters.ParameterFilters.Update(filterFactory, notSelectedFilters.Values);
                }
            }
        }

        private void LoadFavoriteFiltersSettings()
        {
            // The key is remembered so that SaveFavoriteFiltersSettings later stores the favorites
            // under the category they were loaded for.
            lastSelectedCategoryFavoriteFiltersKey = GetFavoriteFiltersOptionsKey();
            // Uses null as the default when nothing is stored for this key.
            var settings = optionsManager.Load(nameof(FavoriteFiltersSettings), lastSelectedCategoryFavoriteFiltersKey, (FavoriteFiltersSettings)null);

            ((PartSearchParameterFiltersViewModel)Filters.ParameterFilters).SetIsFavoriteSettings(settings);
        }

        /// <summary>
        /// Passed as a callback to PartSearchParameterFiltersViewModel. It saves under the
        /// previously remembered key, then remembers the current category's key. When no key is
        /// remembered (zero or several categories were selected), nothing is saved and only the
        /// current key is recorded.
        /// </summary>
        private void SaveFavoriteFiltersSettings()
        {
            if (string.IsNullOrEmpty(lastSelectedCategoryFavoriteFiltersKey))
            {
                lastSelectedCategoryFavoriteFiltersKey = GetFavoriteFiltersOptionsKey();
                return;
            }

            var settings = new FavoriteFiltersSettings(((PartSearchParameterFiltersViewModel)Filters.ParameterFilters).GetIsFavoriteSettings());
            optionsManager.Save(nameof(FavoriteFiltersSettings), lastSelectedCategoryFavoriteFiltersKey, settings);
            lastSelectedCategoryFavoriteFiltersKey = GetFavoriteFiltersOptionsKey();
        }

        /// <summary>
        /// Example: selected [200] gives "200", and both [] and [100, 200] give an empty string.
        /// "All" alone gives an empty string, because GetSelectedCategories leaves it out.
        /// </summary>
        private string GetFavoriteFiltersOptionsKey()
        {
            var selectedCategories = GetSelectedCategories();

            if (selectedCategories.Count != 1)
                return string.Empty;

            return selectedCategories.FirstOrDefault().ToString();
        }

        private void UpdateCategoriesCounts(FacetedSearchResult result)
        {
        }
        private void InitializeFilters()
        {
            // All three handlers below are bound to the same eventManager that the factories, the
            // categories panel, the keyword filter and FiltersViewModel receive, so events from
            // any of them reach this class.
            var textToIconConverter = new PartSearchTextToIconConverter();
            eventManager = new Melnotro.Edp.Search.Common.View.Services.EventManager();
            eventManager.RegisterEventHandler(StandardEventTypes.KeywordFilterChanged, OnKeywordFilterChanged);
            eventManager.RegisterEventHandler(StandardEventTypes.CategorySelected, OnCategorySelected);
            eventManager.RegisterEventHandler(StandardEventTypes.ParameterFiltersChanged, OnParametersFiltersChanged);
             
            var parameterFilters = new PartSearchParameterFiltersViewModel(SaveFavoriteFiltersSettings);
            parameterFilters.SearchPanelViewModel = this;

            // LimitRangeExtremums is switched on for every filter group this factory creates.
            var filterFactoryConfig = new FilterGroupViewModelFactoryConfig
            {
                LimitRangeExtremums = true
            };
            filterFactory = new FilterGroupViewModelFactory(eventManager, parameterFilters, filterFactoryConfig);
            categoryFactory = new CategoryViewModelFactory(eventManager, textToIconConverter);

            // Single-select mode, which GetFavoriteFiltersOptionsKey and OnCategorySelected rely
            // on when they look for exactly one selected category.
            var categoriesCollection = new CategoriesCollectionViewModel { IsMultiSelectMode = false };
            var categoriesPanel = new CategoriesPanelViewModel(categoriesCollection, categoryFactory, eventManager);
            // The keyword filter starts with the search box's current text and raises
            // KeywordFilterChanged.
            var keywordFilter = new TextValueFilterViewModel(eventManager, new ParameterFilterValue("", SearchBox.Text, (long?)null), StandardEventTypes.KeywordFilterChanged);
            keywordFilter.BreadCrumpClicked += TextValueFilter_BreadCrumpClicked;
            Filters = new FiltersViewModel(categoriesPanel, parameterFilters, keywordFilter, eventManager);
            Filters.CategoriesPanel.SetRecentCategoryService(new RecentCategoriesService(settingsManager, MostPopularCategories));
        }

        /// <summary>
        /// A breadcrumb click puts its keyword back into the search box and focuses it, so the user
        /// can edit it.
        /// </summary>
        private void TextValueFilter_BreadCrumpClicked(string keyword)
        {
            SearchBox.SetTextProgrammatically(keyword);
            SearchBox.Focus();
        }

        private Task OnCategorySelected()
        {
            var selectedCategories = GetSelectedCategories();
            // A well-known category is found only when exactly one category is selected and its id
            // matches a startup category.
            var selectedWellKnownCategory = selectedCategories.Count != 1
                ? null
                : StartupCategories.FirstOrDefault(c => (int)c.Id == selectedCategories.First());

            // The category stopwatch starts once, for a non-root startup category picked while
            // categories are not loading, and isMpsSelectionCategoryStarted keeps later selections
            // from restarting it.
            if (selectedWellKnownCategory is not null
                && !selectedWellKnownCategory.IsRoot
                && !isMpsSelectionCategoryStarted
                && !isCategoriesLoadingInProgress)
            {
                categoryStopwatch = Stopwatch.StartNew();
                isMpsSelectionCategoryStarted = true;
            }
            // The first non-empty selection turns on isUserInteractionStarted, which Preload and
            // ScheduleFiltersPreload require before they search.
            if (!isUserInteractionStarted && selectedCategories.Count > 0)
                isUserInteractionStarted = true;

            // Parameter filters belong to the previous category, so they are reset, with events
            // frozen so the reset itself does not raise filter-change events.
            Filters.ParameterFilters.Reset(freezeEvents: true);

            if (!isCategoriesLoadingInProgress)
            {
                // Clearing the keyword while its selection events are frozen keeps it from
                // triggering a second search; the finally unfreezes even if the setter throws.
                Filters.SearchKeywordFilter.FreezeSelectionChangedEvents();
                try
                {
                    Filters.SearchKeywordFilter.Text = string.Empty;
                }
                finally
                {
                    Filters.SearchKeywordFilter.UnFreezeSelectionChangedEvents();
                }

                SearchBox.SetTextProgrammatically(string.Empty);
                Preload();
            }

            Filters.CategoriesPanel.UpdateRecentCategoriesChange();
            // Returns an already completed task because the registered handler has to return a
            // Task.
            return Task.FromResult(false);
        }

        private Task OnParametersFiltersChanged()
        {
            // Parameter changes go through preloaderRunner instead of starting a search directly.
            return ScheduleFiltersPreload();
        }

        private Task OnKeywordFilterChanged()
        {
            // Only a cleared keyword triggers a preload here; a non-empty keyword does not.
            if (string.IsNullOrEmpty(Filters.SearchKeywordText))
                return Preload();

            return Task.FromResult(false);
        }

        /// <summary>
        /// In compact mode the filters open as a popup, otherwise the inline panel is expanded.
        /// </summary>
        public void ExpandFiltersPanel()
        {
            if (IsCompactMode)
            {
                IsFiltersPopupOpen = true;
            }
            else
            {
                FiltersExpanded = true;
            }
        }

        public bool FiltersExpanded
        {
            get => filtersExpanded;
            set => Set(ref filtersExpanded, value);
        }

        public bool IsFiltersPopupOpen
        {
            get => isFiltersPopupOpen;
            set => Set(ref isFiltersPopupOpen, value);
        }

        private Task Preload()
        {
            // A completed task is returned until the first category selection has turned on
            // isUserInteractionStarted.
            if (!isUserInteractionStarted)
                return Task.FromResult(false);

            return DoPreloadAsync();
        }

        private Task ScheduleFiltersPreload()
        {
            if (!isUserInteractionStarted)
                return Task.FromResult(false);

            // Same gate as Preload, but the work is handed to preloaderRunner.
            return preloaderRunner.ExecuteAsync();
        }

        private Task DoFiltersPreloadAsync()
        {
            // Starts a fresh filterStopwatch, then runs the same preload as Preload.
            filterStopwatch = Stopwatch.StartNew();
            return DoPreloadAsync();
        }

        private async Task DoPreloadAsync()
        {
            // Waits for the previous preload, ignoring its errors, so preloads run one after
            // another. preloaderTask is assigned before it is awaited, so the next call waits on
            // this one.
            await preloaderTask.IgnoreAllExceptions().ConfigureAwait(true);
            try
            {
                Filters.ParameterFilters.IsLoading = true;
                Filters.ParameterFilters.ErrorText = null;
                preloaderTask = DoSearchAsync(false);
                await preloaderTask.ConfigureAwait(true);
            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception e)
            {
                // Cancellation leaves no error text, while any other failure shows its message on
                // the parameter filters. The finally clears IsLoading in every case.
                Filters.ParameterFilters.ErrorText = e.Message;
            }
            finally
            {
                Filters.ParameterFilters.IsLoading = false;
            }
        }

        #region Search Service
        private static IMultiSourcePartSearch SearchManager => SupplyChainEntry.Instance.PartManager;
        private IPartExtraDataManager PartExtraDataManager => SupplyChainEntry.Instance.PartExtraDataManager;
        #endregion

        /// <summary>
        /// Looked up on each access, preferring a locally registered service.
        /// </summary>
        private IHighlightService HighlightService => ServiceContainer.GetService<IHighlightService>(DevExpress.Mvvm.ServiceSearchMode.PreferLocal);


        public AsyncCommand SearchCommand { get; }

        public AsyncCommand SearchMoreCommand { get; }

        public ICommand OpenNetworkActivitySettingsCommand { get; }


        public event EventHandler<WorkingStateChangedEventArgs> WorkingStateChanged;

        public ParameterGrouping ParameterGrouping
        {
            get => parameterGrouping;
            private set => Set(ref parameterGrouping, value);
        }

        public SearchBoxViewModel SearchBox { get; }

        public SearchFilters SearchFilter { get; }

        private string SearchString
        {
            get => Filters.SearchKeywordText;
            set => Filters.SearchKeywordText = value;
        }

        public bool MoreResultsAvailable
        {
            get => moreResultsAvailable;
            // Refreshes SearchMoreCommand's can-execute state whenever the flag changes.
            set => SetAndRun(ref moreResultsAvailable, value, SearchMoreCommand.RaiseCanExecuteChanged);
        }

        public bool NotFound
        {
            get => notFound;

            set => Set(ref notFound, value);
        }

        public int TotalResults
        {
            get => totalResults;
            set
            {
                Set(ref totalResults, value);

                // Any assignment, even with the same value, makes the total visible; Compare
                // relies on this when it sets 0.
                TotalResultsVisible = true;
            }
        }

        public bool TotalResultsVisible
        {
            get => totalResultsVisible;
            set => Set(ref totalResultsVisible, value);
        }

        public string ErrorText
        {
            get => errorText;
            set => Set(ref errorText, value);
        }
        public long? ServerSearchTimeElapsed
        {
            get => serverSearchTimeElapsed;
            // Also notifies ServerTotalTimeElapsed, which only mirrors this field.
            set => SetAndNotifyChangedProperties(ref serverSearchTimeElapsed, value, nameof(ServerSearchTimeElapsed), nameof(ServerTotalTimeElapsed));
        }

        /// <summary>
        /// Lifted arithmetic: total 1200 and server 800 give 400, and a null in either gives null.
        /// </summary>
        public long? UiUpdateTimeElapsed => TotalSearchTimeElapsed - ServerTotalTimeElapsed;
        public long? ServerTotalTimeElapsed => serverSearchTimeElapsed;

        public long? TotalSearchTimeElapsed
        {
            get => totalSearchTimeElapsed;
            set => SetAndNotifyChangedProperties(ref totalSearchTimeElapsed, value, nameof(TotalSearchTimeElapsed), nameof(UiUpdateTimeElapsed));
        }

        public bool IsLoadingNextPage
        {
            get => isLoadingNextPage;
            // Also notifies IsBusy, which depends on this flag.
            private set => SetAndNotifyChangedProperties(ref isLoadingNextPage, value, nameof(IsLoadingNextPage), nameof(IsBusy));
        }

        public bool IsStartupViewVisible
        {
            get => isStartupViewVisible;
            set => SetAndRun(ref isStartupViewVisible, value, () =>
            {
                // Showing the startup view turns details off, while hiding it leaves
                // IsDetailsAvailable unchanged.
                if (isStartupViewVisible)
                    IsDetailsAvailable = false;
            }, nameof(IsStartupViewVisible));
        }

        public bool IsNetworkActivityDisabled
        {
            get => isNetworkActivityDisabled;
            set => Set(ref isNetworkActivityDisabled, value);
        }

        public ReportIssueLinkViewModel ReportIssueLinkViewModel { get; }
        #region Search Command
        private Task SearchCommandExecuteAsync()
        {
            // Moves the search box text into the keyword filter and clears the box. If the box is
            // empty, the current keyword is searched again.
            if (!string.IsNullOrEmpty(SearchBox.Text))
            {
                SearchString = SearchBox.Text;
                SearchBox.Text = string.Empty;
            }

            return DoSearchAsync(false).IgnoreCancellation();
        }
        #endregion

        #region Search more Command
        private async Task SearchMoreCommandExecuteAsync()
        {
            try
            {
                // While isNextPageLoadInvocationBlocked is set, the command does nothing.
                if (!isNextPageLoadInvocationBlocked)
                {
                    await DoSearchAsync(true).IgnoreCancellation().ConfigureAwait(false);
                }
            }
            catch(PartProvidersChangedException)
            {
                // When the provider set changed between pages, the user can start a new first-page
                // search instead.
                if (Melnotro.Controls.Wpf.MessageBox.ConfirmNoYes("Part Providers set was changed, do you want to start a new search?", "Confirm"))
                {
                    await SearchCommandExecuteAsync().ConfigureAwait(false);
                }
            }
        }       
        #endregion

        public void Search(string keyword, bool resetFilters = false)
        {
            // With resetFilters set, all filters are reset and the first root category is
            // reselected before the keyword is applied.
            if (resetFilters)
            {
                Filters.ResetCommand.Execute(null);
                Filters.CategoriesPanel.SelectFirstRootCategory();
            }
            SearchString = keyword;
            SearchCommandExecuteAsync();
        }

        /// <summary>
        /// Reads the first two lines as "MPN Manufacturer words". For "ABC1 Foo Bar\nXYZ9 Baz", the
        /// old part is MPN ABC1 from "Foo Bar" and the new part is XYZ9 from "Baz". It returns
        /// unchanged if there are fewer than two lines or a line has no space. Later lines are
        /// ignored.
        /// </summary>
        public async Task Compare(string parts)
        {
            List<string> keywords = parts.Split('\n').ToList();
            if (keywords.Count < 2) return;

            string[] splits1 = keywords[0].Split(' ');
            string[] splits2 = keywords[1].Split(' ');

            if (splits1.Length  < 2 || splits2.Length < 2) return;

            FoundPart1 oldPart = null;
            FoundPart1 newPart = null;

            try
            {
                string oldMpn = splits1[0];
                string oldManufacturer = string.Join(" ", splits1.Skip(1));
                string newMpn = splits2[0];
                string newManufacturer = string.Join(" ", splits2.Skip(1));

                // The grid is emptied, TotalResults is set to 0 (which makes the total visible)
                // and the busy flag is raised before the parts are created.
                FoundParts.Clear();
                GridItemsSource.Clear();
                GridColumns.Clear();
                TotalResults = 0;
                IsLoadingNextPage = true;
           
                oldPart = await Application.Current.Dispatcher.Invoke(() =>
                {
                   // Each part gets a fresh GUID id and blank attributes.
                   return Task.FromResult(FoundPart1.CreateWithBlankAttributes(new GuidId(Guid.NewGuid().ToString()),
                       oldManufacturer, oldMpn, ""));
                }).ConfigureAwait(false);

                newPart = await Application.Current.Dispatcher.Invoke(() =>
                {
                    return Task.FromResult(FoundPart1.CreateWithBlankAttributes(new GuidId(Guid.NewGuid().ToString()),
                        newManufacturer, newMpn, ""));
                }).ConfigureAwait(false);
            }
            finally
            {
                // The finally runs on the dispatcher, so the grid is filled only when both parts
                // exist, while IsLoadingNextPage is cleared even if creating a part failed.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (oldPart != null && newPart != null)
                    {
                        // Each part points at the other so that they can be compared.
                        oldPart.ComparedPart = newPart;
                        newPart.ComparedPart = oldPart;

                        GridItemsSource.Add(oldPart);
                        GridItemsSource.Add(newPart);

                        ParameterGrouping = ParameterGrouping.CreateEmpty();
                        int count = GridItemsSource.Count;
                        GridColumns.Add(new PartInformationColumnViewModel(1, settingsManager, HighlightService, PartExtraDataManager,
                            SearchCommand.ExecuteAsync, ismps: false, ParameterGrouping));
                        TotalResults = count;
                        // Column 1 is added before the loop and the loop adds 2 through count, so
                        // two parts give columns 1 and 2.
                        for (int i = 2; i <= count; ++i)
                        {
                            GridColumns.Add(new PartInformationColumnViewModel(i, settingsManager, HighlightService, PartExtraDataManager,
                                SearchCommand.ExecuteAsync, ismps: false, ParameterGrouping));
                        }

                        // Every added column counts as visible.
                        ParameterGrouping.VisibleColumnCount = GridColumns.Count;
                    }

                    IsLoadingNextPage = false;
                });
            }        
        }
    }
}
