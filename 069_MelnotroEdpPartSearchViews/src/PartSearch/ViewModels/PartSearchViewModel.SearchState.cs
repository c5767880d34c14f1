/*
 * Carries one part search from request to finished grid. CreateSearchRequests builds a paged main
 * request and a separate zero-size facets request from the same inputs. GetSearchResultAsync runs
 * the search against a filtered set of providers and keeps the returned search context. The result
 * parts become row view models that share one batched supplier-link load. Facets finish later on
 * the dispatcher through UpdateFacets, while the stopwatch fields, IsBusy and the search
 * cancellation source are shared state that must be stopped, reset or replaced in step with each
 * search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.Controls;
using Melnotro.Edp.PartSearch.Views.Common.Infrastructure;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.Interfaces.Benchmark;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using DevExpress.Mvvm;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;

public partial class PartSearchViewModel : NotifyPropertyChangedBase, IBusyIndicator, ISupportServices, ISearchPanelViewModel
{
    /// <summary>
    /// Reconciles the grid with newColumns by Id, using invariant-culture comparison, so columns
    /// that stay keep their existing instances. For example, with A,B,C shown and B,C,D requested,
    /// A is removed and D appended; B and C then take sort index, sort order, category and width
    /// from the new list. Display order therefore comes from SortIndex, not from the collection
    /// position.
    /// </summary>
    private void SetVisibleColumns(List<ColumnViewModel> newColumns)
    {
        var existingColIds = GridColumns.Select(c => c.Id).ToList();
        var newColIds = newColumns.Select(c => c.Id).ToList();

        var colsToRemove = GridColumns.Where(c => !newColIds.Contains(c.Id, StringComparer.InvariantCulture)).ToList();
        var colsToAdd = newColumns.Where(c => !existingColIds.Contains(c.Id, StringComparer.InvariantCulture)).ToList();
        // Except is deferred, so this is evaluated in the loop below, against GridColumns after
        // the removals and additions; an added column then finds itself in newColumns.
        var colsToKeep = GridColumns.Except(colsToRemove);

        // Change events are suppressed and the grid update is bracketed, so the grid sees the
        // removals, additions and property copies as one batch.
        using (GridColumns.DeclareSuppressChangeEventsBlock())
        {
            GridView?.BeginGridUpdate();

            if (colsToRemove.Any() || colsToAdd.Any())
            {
                foreach (var col in colsToRemove)
                {
                    GridColumns.Remove(col);
                }

                foreach (var col in colsToAdd)
                {
                    GridColumns.Add(col);
                }
            }

            foreach (var existingCol in colsToKeep)
            {
                ColumnViewModel? newCol = newColumns.FirstOrDefault(c => string.Equals(c.Id, existingCol.Id, StringComparison.InvariantCulture));

                if (newCol == null)
                {
                    continue;
                }

                existingCol.SortIndex = newCol.SortIndex;
                existingCol.SortOrder = newCol.SortOrder;
                existingCol.UpdateCategoryId(newCol.CategoryId);
                existingCol.Width = newCol.Width;
            }

            GridView?.EndGridUpdate();
        }
    }

    /// <summary>
    /// On load-more, groups from the new page are merged into the current grouping. A fresh search
    /// replaces it, and so does a load-more whose result has no groups, which yields an empty
    /// grouping.
    /// </summary>
    private void GroupParameters(SearchResult result, bool searchMore)
    {
        if (searchMore && result.ParameterGroups != null)
        {
            ParameterGrouping.Merge(result.ParameterGroups);
        }
        else
        {
            ParameterGrouping = GetParameterGrouping(result);
        }
    }

    /// <summary>
    /// Exceptions are swallowed here. Whatever the outcome, including a result that is not faceted
    /// or is null, the finally block still clears the parameter filters' loading flag.
    /// </summary>
    private void FinishUpdateFacets(SearchResult result)
    {
        using (CreatePerformanceBenchmark("MPS.OpenFilters"))
        {
            try
            {
                if (result is not FacetedSearchResult facetedResult)
                {
                    return;
                }

                UpdateAttributeFilters(facetedResult);
                UpdateCategoriesCounts(facetedResult);
                LoadFavoriteFiltersSettings();
            }
            catch (Exception)
            {
            }
            finally
            {
                Filters.ParameterFilters.IsLoading = false;
            }
        }
    }

    /// <summary>
    /// Reports the larger of the client stopwatch and the filter-response stopwatch. For example, a
    /// client time of 850 ms and a filter time of 1200 ms report 1200; with no filter stopwatch,
    /// its value is 0 and the client time is used. Both stopwatches and the flag are reset, so a
    /// second call does nothing until a new search starts timing.
    /// </summary>
    private void StopSearchTimeTracking()
    {
        if (isSearchTimerStarted && searchStopwatch != null)
        {
            int filterServerResponseInMilli = 0;

            if (filterStopwatch != null)
            {
                filterStopwatch.Stop();
                filterServerResponseInMilli = (int)filterStopwatch.ElapsedMilliseconds;
                filterStopwatch = null;
            }

            searchStopwatch.Stop();
            long clientSearchDuration = searchStopwatch.ElapsedMilliseconds;

            long totalSearchDuration = new[] { clientSearchDuration, filterServerResponseInMilli }.Max();

            PartSearchAnalytics.TrackPerformanceFeatureValue("MPS.Search", (int)totalSearchDuration);

            TotalSearchTimeElapsed = totalSearchDuration;
            searchStopwatch = null;
            isSearchTimerStarted = false;
        }
    }

    /// <summary>
    /// The flag is cleared first, which makes repeat calls no-ops. The category duration also
    /// overwrites TotalSearchTimeElapsed.
    /// </summary>
    private void StopCategoryTimeTracking()
    {
        if (isMpsSelectionCategoryStarted && categoryStopwatch != null)
        {
            isMpsSelectionCategoryStarted = false;
            categoryStopwatch.Stop();
            long categorySearchDuration = categoryStopwatch.ElapsedMilliseconds;

            PartSearchAnalytics.TrackPerformanceFeatureValue("MPS.SelectCategory", (int)categorySearchDuration);

            TotalSearchTimeElapsed = categorySearchDuration;
            categoryStopwatch = null;
        }
    }

    /// <summary>
    /// The callback count is incremented before awaiting, so the synchronizer accounts for this
    /// pending callback. A failed task is swallowed and leaves result null. Because the
    /// continuation may run off the UI thread, the work is queued through the synchronizer, and
    /// FinishUpdateFacets then takes its non-faceted path.
    /// </summary>
    private async void UpdateFacets(Task<SearchResult> facetsLoadTask, CallbackSynchronizer? synchronizer = null)
    {
        synchronizer ??= new CallbackSynchronizer(dispatcher);

        SearchResult? result = null;

        synchronizer.IncrementCallbacksCount();
        try
        {
            result = await facetsLoadTask.ConfigureAwait(continueOnCapturedContext: false);
        }
        catch (Exception)
        {
        }

        synchronizer.EnqueueCallbackExecution(() =>
        {
            FinishUpdateFacets(result);
        });
    }

    /// <summary>
    /// NotFound is recomputed only for a fresh search; on load-more it keeps its previous value.
    /// Busy state is released before any collected exceptions are shown.
    /// </summary>
    private void FinalizeSearch(bool searchMore, IEnumerable<Exception>? exceptions)
    {
        if (!searchMore)
        {
            NotFound = FoundParts.Count == 0;
        }

        SetWorkingState(WorkingState.FinishLoadParts);

        if (exceptions != null)
        {
            ExceptionHelper.ShowExceptions(exceptions.ToList());
        }
    }

    /// <summary>
    /// Which load clears IsBusy depends on the mode. In supplier-link selection mode, finishing the
    /// parts keeps the indicator on and finishing the supplier links clears it; otherwise the
    /// reverse holds. The event is raised for every state, including those not handled in the
    /// switch.
    /// </summary>
    private void SetWorkingState(WorkingState state)
    {
        switch (state)
        {
            case WorkingState.StartLoadParts:
                IsBusy = true;
                break;
            case WorkingState.FinishLoadParts:
                if (!IsSupplierLinkSelectionMode)
                {
                    IsBusy = false;
                }

                break;
            case WorkingState.FinishLoadSupplierLinks:
                if (IsSupplierLinkSelectionMode)
                {
                    IsBusy = false;
                }

                break;
        }

        WorkingStateChanged?.Invoke(this, new WorkingStateChangedEventArgs(state));
    }

    /// <summary>
    /// The main request disables facets and carries the page size. The facets request is built from
    /// the same search string, categories, attribute filters and search filter, but asks for zero
    /// items.
    /// </summary>
    private void CreateSearchRequests(int pageSize, out FacetedSearchRequest mainRequest, out FacetedSearchRequest facetsRequest)
    {
        IReadOnlyCollection<int> categories = GetSelectedCategories();
        IReadOnlyCollection<SelectedAttributeFilter> attributeFilters = GetAttributeFilters();
        string? searchString = SearchString;

        var filters = SearchFilter;

        mainRequest = new FacetedSearchRequest
        {
            FacetsSearchMode = FacetsSearchMode.None,
            Size = pageSize,
            SearchData = searchString,
            Categories = categories,
            AttributeFilters = attributeFilters,
            Filters = filters,
        };

        if (IsEDMSQualifiedModelsEnabled)
        {
            mainRequest.Options.Add("IncludeModels");
        }

        facetsRequest = CreateFacetsRequest();
    }

    /// <summary>
    /// Reads the current filter state again, so it can be called on its own to rebuild facets. Its
    /// facets mode comes from facetsRequestMode.
    /// </summary>
    private FacetedSearchRequest CreateFacetsRequest()
    {
        var request = new FacetedSearchRequest
        {
            FacetsSearchMode = facetsRequestMode,
            Size = 0,
            SearchData = SearchString,
            Categories = GetSelectedCategories(),
            AttributeFilters = GetAttributeFilters(),
            Filters = SearchFilter
        };

        if (IsEDMSQualifiedModelsEnabled)
        {
            request.Options.Add("IncludeModels");
        }

        return request;
    }

    /// <summary>
    /// Cancellation is checked before and after the await, so a result that arrives after a newer
    /// search has cancelled this one is dropped with OperationCanceledException. The search context
    /// returned is stored on the shared searchRequest for the next request.
    /// </summary>
    private async Task<SearchResult> GetSearchResultAsync(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // The null-conditional chain yields null when no server manager or enterprise vault is
        // available.
        string? activeVaultGuid = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID();

        // Internal providers are always searched. Any other provider is searched only when its
        // Guid equals the active vault's Guid, compared ordinally and case-sensitively; with no
        // vault, only internal providers remain.
        SearchResult result = await SearchManager.SearchAsync(searchRequest, partProvider => 
        {
            if (partProvider.PartSourceType == PartSourceType.Internal)
            {
                return true;
            }

            return !string.IsNullOrEmpty(activeVaultGuid) && string.Equals(activeVaultGuid, partProvider.ProviderInfo.Guid);
        }, cancellationToken).ConfigureAwait(false);

        searchRequest.SearchContext = result.SearchContext;

        cancellationToken.ThrowIfCancellationRequested();

        return result;
    }

    /// <summary>
    /// Builds a new context from current values on each call, so rows created later see the
    /// grouping and settings current at that time.
    /// </summary>
    private PartSearchInteractionContext GetInteractionContext()
    {
        return new PartSearchInteractionContext(
            textToHighlight: SearchString,
            busyIndicator: this,
            dragDropManager: DragDropManager,
            isSupplierLinksSelectable: CanSelectSupplyItem,
            isEmbeddedMode: DialogMode,
            mvvmMessenger: MvvmMessenger,
            parameterGrouping: ParameterGrouping,
            downloadCommand: DownloadCommand,
            exportOperations: exportOperations,
            commandFactory: commandFactory,
            dispatcher: dispatcher,
            a365ExposureViewModel: A365ExposurePanel,
            internalOptions: internalOptions);
    }

    /// <summary>
    /// BatchGetSupplierLinksAsync is called once for the whole page, and its task is shared by
    /// every row's loader instead of one request per part.
    /// </summary>
    private List<FoundPartViewModel> CreateFoundPartViewModels(IList<ManufacturerPart> parts)
    {
        var context = GetInteractionContext();

        var batchTask = BatchGetSupplierLinksAsync(parts);

        return parts
            .Select(item => CreateFoundPart(item, context, part => GetPartSupplierLinksFromBatchAsync(batchTask, part)))
            .ToList();
    }

    private FoundPartViewModel CreateFoundPart(ManufacturerPart part, PartSearchInteractionContext context, Func<ManufacturerPart, Task<IList<SupplierPart>>> supplierLinksLoader)
    {
        // Presentation is deferred: the part is presented through supplierLinksLoader only when
        // the row invokes it. Qualified-model support is read at that moment, not at creation.
        var found = new FoundPartViewModel(part, context, () => PresentPartAsync(part, supplierLinksLoader), () => IsQualifiedModelsEnabledSupported);
        GridView?.Subscribe(found);

        return found;
    }

    private ParameterGrouping GetParameterGrouping(SearchResult result)
    {
        if (result.ParameterGroups == null)
        {
            return ParameterGrouping.CreateEmpty();
        }

        var grouping = new ParameterGrouping
        {
            Groups = result.ParameterGroups,
        };

        return grouping;
    }

    /// <summary>
    /// args only gates on null; the chosen item is taken from the suggestions view's current item.
    /// Items that cannot be selected are ignored, and any exception from the search is swallowed.
    /// </summary>
    private async void SelectSuggestionExecute(object args)
    {
        if (args == null)
        {
            return;
        }

        try
        {
            if (CollectionViewSource.GetDefaultView(SearchBox.Suggestions).CurrentItem is not ISuggestionItem selectedItem || !selectedItem.CanSelect)
            {
                return;
            }

            SearchBox.IsSuggestionsShown = false;
            SearchBox.SetTextProgrammatically(selectedItem.ToString());
            await SearchCommandExecuteAsync().ConfigureAwait(continueOnCapturedContext: false);
        }
        catch (Exception)
        {
        }
    }

    private void ToggleSearchFiltersShownExecute()
    {
        SearchBox.IsSearchFiltersShown = !SearchBox.IsSearchFiltersShown;
    }

    /// <summary>
    /// Lists visible columns by SortIndex, followed by columns available for the current category
    /// that are not shown. If the dialog is not accepted, nothing changes. On accept, the column
    /// set is saved for the category and the visible entries get SortIndex in dialog order; for
    /// example, C then A gives C 0 and A 1.
    /// </summary>
    private void ShowGridColumnsSelector()
    {
        List<ColumnDisplayViewModel> columnsToShow = new List<ColumnDisplayViewModel>();
        List<string> visibleColumnIds = GridColumns.Select(c => c.Id).ToList();
        foreach (var col in GridColumns.OrderBy(c => c.SortIndex).Concat(availableColumnsForCurrentCategory.Where(c => !visibleColumnIds.Contains(c.Id))))
        {
            columnsToShow.Add(new ColumnDisplayViewModel
            {
                DisplayName = col.DisplayName,
                IsVisible = col.IsVisible,
                Origin = col
            });
        }

        SelectColumnsViewModel newVM = new SelectColumnsViewModel(columnsToShow);
        newVM.IsReorderAllowed = true;

        if (!SelectColumns.ShowDialog(newVM, decorateWindow: new HelpWindowDecorator("PartSearch"), applyDialogAction: true))
        {
            return;
        }

        columnSetManager.UpdateColumns(GetCategoryIdForSettings(), newVM.ColumnsSource);

        List<ColumnViewModel> updatedColumns = newVM.ColumnsSource.Where(c => c.IsVisible).Select(c => c.Origin).OfType<ColumnViewModel>().ToList();

        foreach (var col in updatedColumns)
        {
            col.SortIndex = updatedColumns.IndexOf(col);
            col.IsVisible = true;
        }

        SetVisibleColumns(updatedColumns);
    }

    /// <summary>
    /// Under the lock, the previous source is cancelled and replaced atomically, so an earlier
    /// search in flight observes cancellation while only the newest search holds a live token.
    /// </summary>
    private CancellationToken CancelPreviousSearchAndInitNext()
    {
        lock (searchCancellationLockObj)
        {
            searchCancellation?.Cancel();
            searchCancellation = new CancellationTokenSource();
            return searchCancellation.Token;
        }
    }

    private Benchmark CreateUxBenchmark(string description, Action<long> postAction)
    {
        return new Benchmark(benchmarkLogger, uiDispatcher, description + " UX Operation", postAction);
    }

    /// <summary>
    /// Runs a fresh search rather than a load-more.
    /// </summary>
    private Task RefreshExecute()
    {
        return DoSearchAsync(searchMore: false).IgnoreCancellation();
    }

    /// <summary>
    /// When every result is loaded (FoundParts.Count equals totalResults), a single last-row marker
    /// is ensured and the report-issue link is built lazily and shown. For example, with 120 total
    /// and 100 loaded the marker is removed, and once 120 are loaded it is added. With zero results
    /// and zero rows, the counts are equal, so the marker is also added.
    /// </summary>
    private void AddOrRemoveSpecialLastRow()
    {
        if (IsStartupViewVisible)
        {
            return;
        }

        if (FoundParts.Count == totalResults)
        {
            if (GridItemsSource.LastOrDefault(i => i.IsLastRow) == null)
            {
                GridItemsSource.Add(new LastRowViewModel(this));
            }

            if (ReportIssueLinkViewModel == null)
            {
                BuildReportIssueLink();
            }

            ReportIssueLinkViewModel!.IsVisible = true;
        }
        else
        {
            RemovePartSearchLastRow();
        }
    }

    /// <summary>
    /// Removes only the last marker row found; nothing happens when there is none.
    /// </summary>
    private void RemovePartSearchLastRow()
    {
        var lastRow = GridItemsSource.LastOrDefault(i => i.IsLastRow);
        if (lastRow != null)
        {
            GridItemsSource.Remove(lastRow);
        }
    }

    public bool IsComponentDetailsExpanded
    {
        get => isComponentDetailsExpanded;
        set => Set(ref isComponentDetailsExpanded, value);
    }

    /// <summary>
    /// A get-only auto-property, so it can be assigned only during construction.
    /// </summary>
    public PartSearchSettingsViewModel Settings { get; }
}
