/*
 * Runs part searches and turns their results into found-part view models. DoSearchAsync drives the
 * grid search: InitializeSearch builds or pages searchRequest and facetsRequest,
 * GetSearchResultAsync is awaited with a cancellation token, and ProcessSearchResult fills the
 * grid and then loads extra data and merged offers in the background. GetPartsForCompare follows
 * the same steps but returns the view models instead of showing them, and GetSpecificPart looks up
 * a single part by id. Each search first calls CancelPreviousSearchAndInitNext, and
 * isNextPageLoadInvocationBlocked stays set until the dispatcher runs the cleanup queued in
 * finally. When custom-offer merging is enabled, duplicate parts are filtered out and matching
 * offers are merged after loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Melnotro.Common.Wpf.Commands;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.Helpers;
using Melnotro.Edp.PartSearch.Engine.Interfaces.Dto;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.Infrastructure;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.SearchBox.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.SupplyData;
using Melnotro.Edp.Search.Common.View;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.EffectiveCaching;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.UI;
using Melnotro.Edp.UI.Services;
using DevExpress.Mvvm;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.ViewModels.Search;
using Action = System.Action;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;

public partial class PartSearchViewModel : NotifyPropertyChangedBase, IBusyIndicator, ISupportServices, ISearchPanelViewModel
{
    /// <summary>
    /// Returns the part whose part number and manufacturer both equal mpn and manufacturer,
    /// ignoring case, so "abc" matches "ABC". If no part matches, it returns the first part. It
    /// returns null when the list is empty, or when GetPartsForCompare returned null because the
    /// view is in startup mode.
    /// </summary>
    private async Task<FoundPartViewModel> SearchPartForCompare(string keyword, string mpn, string manufacturer)
    {
        var parts = await GetPartsForCompare(keyword).ConfigureAwait(false);
        if (parts == null)
        {
            return null;
        }

        return parts.FirstOrDefault(part =>
                       string.Equals(part.Data.PartNumber, mpn, StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(part.Data.Manufacturer, manufacturer, StringComparison.OrdinalIgnoreCase)) ??
               parts.FirstOrDefault();
    }

    private async Task<List<FoundPartViewModel>> GetPartsForCompare(string keyword)
    {
        // Filters are reset and the first root category is selected so that only the keyword
        // drives this search. Text still typed in SearchBox replaces the keyword and is then
        // cleared.
        Filters.ResetCommand.Execute(default);
        Filters.CategoriesPanel.SelectFirstRootCategory();

        SearchString = keyword;
        if (!string.IsNullOrEmpty(SearchBox.Text))
        {
            SearchString = SearchBox.Text;
            SearchBox.Text = string.Empty;
        }

        if (this.CheckIsStartupMode())
        {
            // Startup mode means there are no keywords, no counted category and no parameters, so
            // nothing is searched and callers receive null.
            return default;
        }

        // Blocks next-page loads while this search runs. The flag is cleared in finally through a
        // Normal-priority dispatcher call, so it clears only after UI work already queued at that
        // priority or higher.
        isNextPageLoadInvocationBlocked = true;
        IList<Exception> exceptions = default;
        var parts = new List<FoundPartViewModel>();
        try
        {
            // The token is checked here and again after the server call, so a newer search that
            // cancels this one stops it with OperationCanceledException.
            var cancellationToken = CancelPreviousSearchAndInitNext();
            cancellationToken.ThrowIfCancellationRequested();

            this.InitializeSearch(false);
            // InitializeSearch(false) marks parameter filters as loading for a facet update, but
            // the compare path requests no facets, so the flag is cleared again at once.
            Filters.ParameterFilters.IsLoading = false;

            SearchHistoryService.GetSearchHistoryService(SearchModuleType.PartSearch).AddSearchStringToTheHistory(SearchString);

            var serverStopwatch = Stopwatch.StartNew();
            var result = await GetSearchResultAsync(cancellationToken).ConfigureAwait(true);
            // PartialExceptions is handed to FinalizeSearch. If the server call throws, exceptions
            // stays null.
            exceptions = result.PartialExceptions;
            serverStopwatch.Stop();
            ServerSearchTimeElapsed = serverStopwatch.ElapsedMilliseconds;

            cancellationToken.ThrowIfCancellationRequested();
            parts = await ProcessSearchResultForCompare(result, GetCategoryIdForSettings())
                .ConfigureAwait(false);
        }
        catch (PartProvidersChangedException)
        {
            // Provider changes and cancellations go to the caller. Any other exception is shown to
            // the user and an empty list is returned, not null.
            throw;
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception e)
        {
            this.ErrorText = e.Message;
            ExceptionHelper.ShowException(e);
        }
        finally
        {
            this.FinalizeSearch(false, exceptions);
            CheckIsStartupMode();

            await dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                         new Action(() => { isNextPageLoadInvocationBlocked = false; }));
        }

        return parts;
    }

    /// <summary>
    /// Builds view models and columns without adding the parts to FoundParts or the grid, then
    /// loads supplier links for every part at once. Task.Run unwraps the Task.WhenAll it returns,
    /// so the await lasts until all loads finish.
    /// </summary>
    private async Task<List<FoundPartViewModel>> ProcessSearchResultForCompare(SearchResult result,
                                                                               string categoryId)
    {
        this.GroupParameters(result, false);

        var parts = this.CreateFoundPartViewModels(result.ManufacturerParts);

        SetupColumns(false, categoryId);
        
        CallbackSynchronizer synchronizer = new CallbackSynchronizer(dispatcher);
        await Task.Run(() => 
                 {
                     var loads = new List<Task>();
                     foreach (var part in parts)
                     {
                         loads.Add(part.LoadSupplierLinks(synchronizer));
                     }
                     return Task.WhenAll(loads);
                 })
                 .ConfigureAwait(false);

        return parts;
    }

    /// <summary>
    /// Adds a part to the found list, the grid source and the selection together. A null part is
    /// ignored.
    /// </summary>
    private void AddFoundPart(FoundPartViewModel part)
    {
        if (part != null)
        {
            FoundParts.Add(part);
            GridItemsSource.Add(part);
            SelectedParts.Add(part);
        }
    }

    /// <summary>
    /// Initializes every found part's ExtraDataHandler either way. With a manager present, the
    /// manager is initialized first and extra parameters are then fetched for all FoundParts.
    /// </summary>
    private async Task InitPartExtraDataManagerAndExtraDataAsync()
    {
        if (this.PartExtraDataManager == null)
        {
            this.FoundParts.ForEach(part =>
            {
                part.ExtraDataHandler.Initialize();
            });
        }
        else
        {
            await this.PartExtraDataManager.InitializeAsync().ConfigureAwait(false);

            this.FoundParts.ForEach(part =>
            {
                part.ExtraDataHandler.Initialize();
            });

            await TryGetExtraParameters(FoundParts).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// searchMore false starts a new search, and true appends the next page. The using block ends
    /// TrackSearch when the search finishes or throws.
    /// </summary>
    private async Task DoSearchAsync(bool searchMore)
    {
        if (this.CheckIsStartupMode())
        {
            return;
        }

        using (TrackSearch(searchMore))
        {
            isNextPageLoadInvocationBlocked = true;

            isSearchTimerStarted = true;
            searchStopwatch = Stopwatch.StartNew();

            IList<Exception> exceptions = default;

            // IsLoadingNextPage is set for both kinds of search and cleared in finally.
            IsLoadingNextPage = true;
            try
            {
                var cancellationToken = CancelPreviousSearchAndInitNext();
                cancellationToken.ThrowIfCancellationRequested();

                this.InitializeSearch(searchMore);

                SearchHistoryService.GetSearchHistoryService(SearchModuleType.PartSearch).AddSearchStringToTheHistory(SearchString);

                var serverStopwatch = Stopwatch.StartNew();
                var result = await GetSearchResultAsync(cancellationToken).ConfigureAwait(true);
                exceptions = result.PartialExceptions;
                serverStopwatch.Stop();
                ServerSearchTimeElapsed = serverStopwatch.ElapsedMilliseconds;

                cancellationToken.ThrowIfCancellationRequested();
                // Facets are requested only for a new search. A page load keeps the existing
                // facets, so the task is null.
                Task<SearchResult> updFacetsTask =
                    searchMore ? null : SearchManager.SearchAsync(facetsRequest, cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();
                // ProcessSearchResult returns after filling the grid. Its background work is not
                // awaited here.
                ProcessSearchResult(result, updFacetsTask, searchMore, GetCategoryIdForSettings());
            }
            catch (PartProvidersChangedException)
            {
                throw;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                this.ErrorText = e.Message;
                ExceptionHelper.ShowException(e);
                // A failed new search clears parts, grid rows and columns, while a failed page
                // load keeps the rows already shown. Both reset the totals, so no further page is
                // offered.
                if (!searchMore)
                {
                    this.FoundParts.Clear();
                    this.GridItemsSource.Clear();
                    this.GridColumns.Clear();
                }
                TotalResults = 0;
                MoreResultsAvailable = false;
            }
            finally
            {
                this.FinalizeSearch(searchMore, exceptions);
                this.IsLoadingNextPage = false;
                this.CheckIsStartupMode();

                // Time tracking stops and page loads are unblocked on the dispatcher after the
                // search has been finalized.
                await dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                             new Action(() =>
                                             {
                                                 StopCategoryTimeTracking();
                                                 StopSearchTimeTracking();
                                                 isNextPageLoadInvocationBlocked = false;
                                             }));
            }
        }
    }


    /// <summary>
    /// Looks up the part id from the provider whose guid is partProviderId, and wraps only the
    /// first returned part. After its supplier links load, the working state is set to finished. It
    /// returns null when there is no result or TotalFound is zero.
    /// </summary>
    public async Task<FoundPartViewModel> GetSpecificPart(string partId, string partProviderId)
    {
        var partManager = SupplyChainEntry.Instance.PartManager;
        var request = PartsRequest.CreateFromId(partManager.GetPartProviderInfoByGuid(partProviderId),
                                                partId);
        PartsResult result = await partManager.GetAsync(request);

        if (result != null && result.TotalFound > 0)
        {
            FoundPartViewModel partModel = this.CreateFoundPartViewModels(result.ManufacturerParts).FirstOrDefault();
            CallbackSynchronizer synchronizer = new CallbackSynchronizer(dispatcher);

            // ContinueWith without options runs even if the load faulted, and awaiting the
            // continuation does not rethrow that fault.
            await partModel.LoadSupplierLinks(synchronizer).ContinueWith(_ =>
            {
                SetWorkingState(WorkingState.FinishLoadSupplierLinks);
            });

            return partModel;
        }

        return null;
    }

    #region UI state

    /// <summary>
    /// A selected category counts only if it is not a root, or if it is the root
    /// SchematicComponents category. InitialFiltersSet counts as selected parameters. A null
    /// Filters or panel counts as nothing selected. The result also sets IsStartupViewVisible, and
    /// callers skip the search when it is true.
    /// </summary>
    private bool CheckIsStartupMode()
    {
        var hasKeywords = !string.IsNullOrEmpty(Filters?.SearchKeywordText);
        var hasSelectedCategory = Filters?.CategoriesPanel?.CategoriesCollection?.SelectedFilterValue is { } category && (!category.IsRoot || Equals(category.Id, EReCategories.SchematicComponents));
        var hasSelectedParameters = Filters?.ParameterFilters?.HasSelected == true || InitialFiltersSet != null;
        IsStartupViewVisible = !(hasKeywords || hasSelectedCategory || hasSelectedParameters);

        return IsStartupViewVisible;
    }

    #endregion

    private void InitializeSearch(bool searchMore)
    {
        isUserInteractionStarted = true;

        SetWorkingState(WorkingState.StartLoadParts);
        ErrorText = null;
        MoreResultsAvailable = false;
        SearchBox.IsSuggestionsShown = false;

        // The page size comes from the grid's current page size, or from NumPartsOnSearchDefault
        // when there is no grid or the size is zero.
        var gridPageSize = GridView?.GetCurrentPageSize() ?? 0;
        var numPartsOnSearch = gridPageSize > 0 ? gridPageSize : NumPartsOnSearchDefault;
        if (!searchMore)
        {
            TotalResultsVisible = false;
            // A new search builds fresh search and facet requests and clears highlights. A page
            // load reuses searchRequest and changes only its size and offset.
            CreateSearchRequests(numPartsOnSearch, out searchRequest, out facetsRequest);
            HighlightService?.Clear();
            Filters.ParameterFilters.IsLoading = true;
        }
        else
        {
            searchRequest.Size = numPartsOnSearch;
        }

        // The offset is the count already loaded, so a second page of 50 after 50 shown asks from
        // offset 50; a new search starts from offset 0.
        searchRequest.Offset = searchMore ? FoundParts.Count : 0;
    }

    /// <summary>
    /// A new search replaces parts and grid rows and clears the selection, while a page load
    /// appends rows. The collections use the suppress-change-event methods.
    /// </summary>
    private void ProcessSearchResult(SearchResult result,
                                     Task<SearchResult> updateFacetsTask,
                                     bool searchMore,
                                     string categoryId)
    {
        this.GroupParameters(result, searchMore);

        List<ManufacturerPart> manufacturerParts = GetPreProcessedManufacturerParts(result, searchMore);

        var parts = this.CreateFoundPartViewModels(manufacturerParts);

        if (!searchMore)
        {
            this.FoundParts.ReplaceAllSuppressChangeEvents(parts);
            this.GridItemsSource.ReplaceAllSuppressChangeEvents(parts);
            SelectedParts.Clear();
        }
        else
        {
            this.FoundParts.AddRangeSuppressChangeEvents(parts);
            this.GridItemsSource.AddRangeSuppressChangeEvents(parts);
        }

        SetupColumns(searchMore, categoryId);
        
        SetSelectedPart();

        CallbackSynchronizer synchronizer = new CallbackSynchronizer(dispatcher);
        if (updateFacetsTask != null)
        {
            Task.Run(() => this.UpdateFacets(updateFacetsTask));
        }

        this.TotalResults = result.TotalFound;
        // For example, 50 loaded of 120 found leaves more results available. Once 120 are loaded
        // it becomes false.
        this.MoreResultsAvailable = this.FoundParts.Count < result.TotalFound;

        AddOrRemoveSpecialLastRow();

        // Runs in the background without being awaited. It initializes extra data, and when BOM
        // calculation is possible it fetches extra parameters for only the new page, or for all
        // parts on a new search. It then returns to the dispatcher through the synchronizer to set
        // the working state and merge offers.
        Task.Run(async () =>
        {
            await InitPartExtraDataManagerAndExtraDataAsync().ConfigureAwait(false);

            if (CanCalculateBom)
            {
                if (searchMore)
                {
                    await TryGetExtraParameters(parts, true).ConfigureAwait(false);
                }
                else
                {
                    await TryGetExtraParameters(FoundParts, true).ConfigureAwait(false);
                }
            }

            synchronizer.SyncAndInvokeCallback(async dispatcherObj =>
            {
                SetWorkingState(WorkingState.FinishLoadSupplierLinks);

                await dispatcherObj.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    // Only this batch's parts are merged, using result.PartsData. Parts whose key
                    // is in the merged list keep their undefined merged-data state.
                    var mergedOffersKeys = MergeOffers(parts, result.PartsData);
                    SetLoadingMergeOffersStatus(parts, mergedOffersKeys, false);
                }));
            });

        }).ConfigureAwait(false);
    }

    /// <summary>
    /// When merging is enabled, a part is dropped if an earlier kept part has the same key and
    /// either one is custom while the other is not, the kept one is managed, or their managed flags
    /// differ. For example, a custom part and a plain part sharing a key keep only the first, while
    /// two unmanaged plain parts with that key are both kept. Page loads also apply the same check
    /// against parts already in FoundParts.
    /// </summary>
    private List<ManufacturerPart> GetPreProcessedManufacturerParts(SearchResult result, bool searchMore)
    {
        var manufacturerParts = new List<ManufacturerPart>();
        if (Utils.IsMergeCustomOffersFeatureSupported() && SupplyChainEntry.Instance.PartManager.IsCustomOffersMergeEnabled)
        {
            foreach (ManufacturerPart manufacturerPart in result.ManufacturerParts)
            {
                // The cast to object makes the key comparison use the key type's Equals(object)
                // override.
                if (!manufacturerParts.Any(manPart => ((object)manPart.GetPartKey()).Equals(manufacturerPart.GetPartKey()) && ((manPart is CustomPart) != (manufacturerPart is CustomPart) || manPart.IsManaged || manPart.IsManaged != manufacturerPart.IsManaged)))
                {
                    if (!searchMore || !FoundParts.Any(foundPart => ((object)GetKey(foundPart)).Equals(manufacturerPart.GetPartKey()) && (foundPart.IsCustomPart != manufacturerPart is CustomPart || foundPart.Data.IsManaged || foundPart.Data.IsManaged != manufacturerPart.IsManaged)))
                    {
                        manufacturerParts.Add(manufacturerPart);
                    }
                }
            }
        }
        else
        {
            manufacturerParts.AddRange(result.ManufacturerParts);
        }

        return manufacturerParts;
    }

    /// <summary>
    /// Does nothing while merging is off. isLoading true marks every unmanaged part's merged
    /// supplier data as undefined. false clears that mark on parts whose key is not in
    /// partsWithSelfSwitchOffStatus, and leaves listed parts as they are.
    /// </summary>
    private void SetLoadingMergeOffersStatus(IEnumerable<FoundPartViewModel> foundParts, List<ManufacturerPartKey> partsWithSelfSwitchOffStatus, bool isLoading)
    {
        if (!Utils.IsMergeCustomOffersFeatureSupported() || !SupplyChainEntry.Instance.PartManager.IsCustomOffersMergeEnabled)
        {
            return;
        }

        if (isLoading)
        {
            foundParts.ToList().ForEach(part =>
            {
                if (!part.Data.IsManaged)
                {
                    part.SupplyInfo.SetIsMergedSupplierDataUndefined(true);
                }
            });
        }
        else
        {
            foundParts.ToList().ForEach(part =>
            {
                if (!partsWithSelfSwitchOffStatus.Any(GetKey(part).Equals))
                {
                    part.SupplyInfo.SetIsMergedSupplierDataUndefined(false);
                }
            });
        }
    }

    /// <summary>
    /// Returns an empty list when partsData is null or merging is off. For each unmanaged part with
    /// an entry, a custom part takes AlnevioPartsWithSupplierLinks and any other part takes
    /// CustomPartsWithSupplierLinks. The key is recorded only when that list is non-empty.
    /// </summary>
    private List<ManufacturerPartKey> MergeOffers(IEnumerable<FoundPartViewModel> sourceFoundParts, Dictionary<ManufacturerPartKey, PartData> partsData)
    {
        var result = new List<ManufacturerPartKey>();
        if (partsData == null || !Utils.IsMergeCustomOffersFeatureSupported() || !SupplyChainEntry.Instance.PartManager.IsCustomOffersMergeEnabled)
        {
            return result;
        }

        foreach (var part in sourceFoundParts)
        {
            if (!part.Data.IsManaged && partsData.TryGetValue(GetKey(part), out var data))
            {
                var partsWithSupplierLinks = part.IsCustomPart ? data.AlnevioPartsWithSupplierLinks : data.CustomPartsWithSupplierLinks;
                if (partsWithSupplierLinks.Count > 0)
                {
                    part.TryAddMergedSupplierData(partsWithSupplierLinks, Settings, !part.IsCustomPart);
                    result.Add(GetKey(part));
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Keeps the first occurrence of each key in input order, comparing each key against every key
    /// already kept.
    /// </summary>
    private List<ManufacturerPartKey> GetPartKeysDistinct(IEnumerable<FoundPartViewModel> foundParts)
    {
        var result = new List<ManufacturerPartKey>();
        foreach(var part in foundParts)
        {
            var key = GetKey(part);
            if (!result.Any(key.Equals))
            {
                result.Add(key);
            }
        }

        return result;
    }

    private ManufacturerPartKey GetKey(FoundPartViewModel part)
    {
        return part.Data.GetPartKey();
    }

    /// <summary>
    /// A new search has just cleared the selection, so its first part becomes selected. A page load
    /// keeps the existing selection.
    /// </summary>
    private void SetSelectedPart()
    {
        if (this.FoundParts.Count > 0 && SelectedParts.Count == 0)
        {
            SelectedParts.Add(this.FoundParts.FirstOrDefault());
        }
    }

    private void SetupColumns(bool searchMore, string categoryId)
    {
        // Columns are rebuilt when there are none, or on a new search whose category differs from
        // the first column's category. Page loads keep the current columns.
        if (!GridColumns.Any() || !searchMore && !string.Equals(GridColumns[0].CategoryId, categoryId))
        {          
            availableColumnsForCurrentCategory = columnSetManager.BuildGridColumns(categoryId, GridColumns, FoundParts, ParameterGrouping)
                .ToList();
            SetVisibleColumns(availableColumnsForCurrentCategory.Where(c => c.IsVisible).ToList());
        }
    }
}
