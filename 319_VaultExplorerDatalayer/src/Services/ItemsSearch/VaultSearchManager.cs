/*
 * Runs paged vault searches and keeps their results in a shared cache service keyed by each
 * request's CacheToken. LoadData hands off to LoadDataCore, which compares the new request with
 * the cached search context through WorkflowManager and decides whether to cancel, drop the cache,
 * do nothing or start a raw search. ProcessSearchResult turns each result packet into component
 * items and adds them to the cache, then updates the context's offset and total; in AllPages mode
 * it fetches the next page before importing the current one. The StartLoading, PageLoaded,
 * FinishLoading and LoadingError events report this progress to listeners. GetRevisions runs a
 * separate search filtered by item GUIDs and returns the items directly instead of adding them to
 * the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.SDK;
using DXP;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Properties;
using VaultExplorer.Common.Utils;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsCache;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    /// <summary>
    /// NonShared creation gives every import its own instance, and so its own Token, under the
    /// "VaultSearch" contract name.
    /// </summary>
    [Export("VaultSearch", typeof(ISearchService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class VaultSearchManager : ISearchService
    {
        /// <summary>
        /// While false, every Logger.DebugIf call in this class logs nothing.
        /// </summary>
        private const Boolean DeepDiagnosticsOn = false;
        private readonly IFlexibleBrowserCacheService cacheService;

        /// <summary>
        /// Each event starts with an empty delegate, so the class can raise it without a null
        /// check.
        /// </summary>
        public event Action<SearchActionInfo> StartLoading = delegate { };
        public event Action<SearchActionInfo> PageLoaded = delegate { };
        public event Action<SearchActionInfo> FinishLoading = delegate { };
        public event Action<SearchActionInfo> LoadingError = delegate { };


        [ImportingConstructor]
        public VaultSearchManager(IFlexibleBrowserCacheService cacheService)
        {
            this.cacheService = cacheService;
            // Each instance gets a fresh GUID; the finalizer uses it to remove this instance's
            // folder cache state.
            Token = Guid.NewGuid().ToString();
        }


        public void ReInitializeServices() { }

        public String Token { get; }

        public void ClearCache(VaultSearchRequest request)
        {
            // A null request is ignored rather than passed to the cache.
            if (request == null) { return; }

            cacheService.Remove(request.CacheToken);
        }

        public void ClearAllCache()
        {
            cacheService.ClearCache();
        }

        public Task LoadDataAsync(VaultSearchRequest searchRequest)
        {
            return LoadData(searchRequest);
        }

        public IEnumerable<ItemBase> GetItems(VaultSearchRequest request)
        {
            if (request == null)
            {
                // A null request yields an empty sequence without touching the cache.
                return Array.Empty<ItemBase>();
            }

            // The cached sequence is returned as the cache gives it; GetState adds its own null
            // guard around this same call.
            return cacheService.Get(request.CacheToken);
        }

        public IDictionary<String, String> GetCachedParameterTypes(VaultSearchRequest request)
        {
            // This method needs a non-null request, because CacheToken is read without a check.
            return cacheService.GetParameterTypes(request.CacheToken);
        }

        public Int32 GetTotalAmount(VaultSearchRequest request)
        {
            return cacheService.GetItemsTotalAmount(request.CacheToken);
        }

        public Int32 GetPageNumber(VaultSearchRequest request)
        {
            // If no context is cached for the token, the page number is 0.
            return cacheService.GetSearchContext(request.CacheToken)?.PageNumber ?? 0;
        }

        public SearchServiceSearchState GetState(VaultSearchRequest request)
        {
            if (request == null) { return null; }

            // Builds one snapshot from three cache lookups; when no context exists, the total is 0
            // and both flags are false.
            var items = cacheService.Get(request.CacheToken) ?? Array.Empty<ItemBase>();
            var context = cacheService.GetSearchContext(request.CacheToken);
            var parameterTypes = cacheService.GetParameterTypes(request.CacheToken);

            return new SearchServiceSearchState(request, context?.TotalAmount ?? 0)
            {
                Items = items.ToList(),
                IsRetrievingData = context?.IsRetrievingData ?? false,
                LastRequestCancelled = context?.LastRequestCancelled ?? false,
                ParameterTypes = parameterTypes,
            };
        }

        public async Task<List<ItemBase>> GetRevisions(IEnumerable<String> itemsGuids,
                                                       VaultSearchRequest searchRequest)
        {
            // An empty GUID list returns an empty list without running a search.
            if (!itemsGuids.Any()) { return new List<ItemBase>(); }

            // The request is cloned, so the caller's request keeps its own show options and
            // filter; the show options are rebuilt from only AllPages and HiddenItems.
            searchRequest = searchRequest.Clone();
            var showOption = searchRequest.ShowOptions;
            searchRequest.ShowOptions = new FolderItemsShowInfo(showOption.AllPages, showOption.HiddenItems);
            searchRequest.FilterItemGUIDs = itemsGuids.ToList();

            var searchContext = new VaultSearchContext(searchRequest);
            // Registers the context in the cache, so it can be found again by the key that comes
            // back in the search result.
            cacheService.EnsureCached(searchContext);

            searchContext.Request.FillFrom(searchRequest);
            searchContext.LastRequestCancelled = false;
            searchContext.IsRetrievingData = true;

            // The search condition is always rebuilt here, because the GUID filter has changed.
            await searchContext.RebuildSearchCondition();

            searchContext.UpdateOptions();
            var searchResult = await searchContext.DoRawSearch();

            if (searchResult == null || searchResult.GetResult() == null)
            {
                throw new InvalidOperationException(Resources.Message_SearchResultIsEmpty);
            }

            var result = searchResult.GetResult();
            // A failed result whose message is "No results found" counts as an empty success; any
            // other failure throws with the server's message.
            if (!result.GetSuccess() && result.GetMessage() != "No results found")
            {
                throw new InvalidOperationException(result.GetMessage());
            }

            // From here on, the context cached under the result's key replaces the local one.
            searchContext = cacheService.GetSearchContext(VaultSearchContext.ExtractKey(searchResult));
            Int32 resultItemCount = result.GetSearchItemCount();
            searchContext.TotalAmount = result.GetTotalHits();

            Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.RawSearchVault() received result packet ({resultItemCount} items).");

            // A short page means the end of the results: with page size 100, offset 200, 40 items
            // returned and 500 total hits, the total is clamped to 240.
            if (resultItemCount < searchRequest.PageOptions.Size
                && searchContext.TotalAmount > resultItemCount + searchContext.Offset)
            {
                searchContext.TotalAmount = resultItemCount + searchContext.Offset;
            }

            // These items are not added to the cache here, so the offset set below counts only
            // what the cache already holds for the token.
            var newItems = CreateItems(result, searchContext);

            // Once this page reaches the total, the cache sets the total to the number of cached
            // items.
            if (searchContext.Offset + resultItemCount >= searchContext.TotalAmount)
            {
                cacheService.FixTotalAmountByCached(searchRequest.CacheToken);
            }

            searchContext.Offset = cacheService.Get(searchRequest.CacheToken).Count();

            Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.RawSearchVault() processed result packet ({resultItemCount} items).");

            ImportAll(newItems);

            cacheService.UpdateParameterTypesCacheFor(searchRequest.CacheToken, newItems);
            // Ignored parameters are removed after the update, so the update cannot bring them
            // back.
            cacheService.RemoveParameterTypes(searchRequest.CacheToken, searchRequest.IgnoredParameters);

            return newItems.ToList();
        }

        public async Task LoadData(VaultSearchRequest newRequest)
        {
            try
            {
                // The null check throws inside the try, so a null request is reported through
                // LoadingError instead of reaching the caller.
                ContractsHelper.RequiresNotNullArgument(newRequest, nameof(newRequest));
                await LoadDataCore(newRequest);
            }
            catch (Exception ex)
            {
                // An error raised before a result is processed, such as in RebuildSearchCondition
                // or DoRawSearch, ends up here and raises only LoadingError.
                Logger.Debug(ex);
                HandleException(newRequest, ex);
            }
        }

        public void Cancel(VaultSearchRequest request)
        {
            ContractsHelper.RequiresNotNullArgument(request, nameof(request));

            var searchContext = cacheService.GetSearchContext(request.CacheToken);
            if (searchContext != null)
            {
                // The flags are set before Cancel, so GetState already reports a stopped,
                // cancelled search; without a cached context, nothing happens.
                searchContext.IsRetrievingData = false;
                searchContext.LastRequestCancelled = true;

                searchContext.Cancel();
            }
        }

        public Int32 GetLoadedCount(VaultSearchRequest request)
        {
            // Offset is set to the number of cached items after each packet, so it serves as the
            // loaded count; it is 0 when no context exists.
            return cacheService.GetSearchContext(request.CacheToken)?.Offset ?? 0;
        }

        private async Task LoadDataCore(VaultSearchRequest newRequest)
        {
            // StartLoading is raised first, even when the request later turns out to need no work.
            StartLoading(new SearchActionInfo(newRequest));

            SearchState state = SearchState.Unknown;
            SearchAction action = SearchAction.Unknown;

            var searchContext = cacheService.GetSearchContext(newRequest.CacheToken);

            if (searchContext == null)
            {
                // With no cached context, the request is treated as brand new and searched from
                // scratch.
                searchContext = new VaultSearchContext(newRequest);
                state = SearchState.NewRequest;
                action = SearchAction.StartNewRequest;
            }
            else
            {
                var cachedItems = cacheService.Get(newRequest.CacheToken);
                var cachedAmount = 0;
                var totalAmount = 0;
                // Only a non-empty cache resets the offset to the cached count; otherwise both
                // counts stay 0 and the context's offset is kept.
                if (cachedItems != null && cachedItems.Any())
                {
                    cachedAmount = cachedItems.Count();
                    totalAmount = cacheService.GetItemsTotalAmount(newRequest.CacheToken);
                    searchContext.Offset = cachedAmount;
                }

                // The cache counts as complete only when the total is non-zero and fully cached:
                // 120 of 120 is complete, while 0 of 0 is not, so an empty cache is searched
                // again.
                var cacheComplete = cachedAmount == totalAmount && totalAmount > 0;
                var prevRequest = searchContext.Request;
                var isRetrievingData = searchContext.IsRetrievingData;
                Logger.DebugIf(DeepDiagnosticsOn, $"LoadData, Cached:{cachedAmount}/{totalAmount}, IsRetrievingData Flag:{isRetrievingData}");

                state = WorkflowManager.CalculateState(newRequest, prevRequest);
                // None means the request is unchanged; a cancelled earlier search or an incomplete
                // cache turns it into a next-page request.
                if (state == SearchState.None)
                {
                    if (searchContext.LastRequestCancelled || !cacheComplete)
                    {
                        state = SearchState.NextPageRequested;
                    }
                }

                action = WorkflowManager.CalculateAction(state, newRequest, prevRequest, cacheComplete, isRetrievingData);
                Logger.DebugIf(DeepDiagnosticsOn, $"LoadData, State: {state}, Expected action:{action} for folder '{newRequest.FolderHRID}'");

                if (action.HasFlag(SearchAction.CancelOldRequest))
                {
                    // The old search is flagged as cancelled before it is stopped, matching what
                    // Cancel does.
                    searchContext.LastRequestCancelled = true;
                    searchContext.Cancel();
                }

                if (action.HasFlag(SearchAction.DropCache))
                {
                    cacheService.Remove(newRequest.CacheToken);
                    // After the cache is dropped, the offset goes back to 0, so the next search
                    // starts from the first item.
                    searchContext.Offset = 0;
                }

                // When the AllPages switch changed and the action asks for it, the page number is
                // corrected to fit the cache that was kept.
                if (state.HasFlag(SearchState.AllPagesChanged)
                    && action.HasFlag(SearchAction.FixPageNumberAndOffset))
                {
                    if (newRequest.ShowOptions.AllPages)
                    {
                        // With AllPages on, paging restarts from page 0 while the cached offset is
                        // kept.
                        newRequest.SetPageNumber(0);
                        Logger.DebugIf(DeepDiagnosticsOn, $"LoadData, preserve cache, offset: {searchContext.Offset} and set Page:{newRequest.PageOptions.Number} on AllPages=ON");
                    }
                    else
                    {
                        // With AllPages off, the page is derived from how many items are already
                        // cached.
                        newRequest.SetPageNumber(VaultSearchContext.CalculatePageNumber(newRequest, searchContext.Offset));
                        Logger.DebugIf(DeepDiagnosticsOn, $"LoadData, preserve cache, offset: {searchContext.Offset} and set Page:{newRequest.PageOptions.Number} on AllPages=OFF");
                    }
                }
            }

            // The context, new or reused, must be registered before ProcessSearchResult looks it
            // up by the result's key.
            cacheService.EnsureCached(searchContext);

            // The stored request takes the new request's values, and ProcessSearchResult reads
            // them through searchContext.Request.
            searchContext.Request.FillFrom(newRequest);

            // Because && binds tighter than ||, ContinueFixedOrStart stops the load only while a
            // retrieval is already running; FinishLoading is raised to pair with the earlier
            // StartLoading.
            if (action.HasFlag(SearchAction.DoNothing)
               || action.HasFlag(SearchAction.LetFinishOneRequest)
               || action.HasFlag(SearchAction.ContinueFixedOrStart) && searchContext.IsRetrievingData)
            {
                FinishLoading(new SearchActionInfo(newRequest));
                Logger.DebugIf(DeepDiagnosticsOn, "LoadData, Nothing to do!");
                return;
            }

            // Both flags are reset before searching, so the context reports an active, uncancelled
            // retrieval.
            searchContext.LastRequestCancelled = false;
            searchContext.IsRetrievingData = true;

            // A plain next-page request reuses the existing condition; only the options are
            // refreshed below.
            if (!newRequest.JustNextPageRequested)
            {
                await searchContext.RebuildSearchCondition();
            }

            searchContext.UpdateOptions();

            Logger.DebugIf(DeepDiagnosticsOn, "----------------------------------------------");
            Logger.DebugIf(DeepDiagnosticsOn, $"LoadData, State:{state}, Action:{action}");
            Logger.DebugIf(DeepDiagnosticsOn, searchContext.ToString());
            Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.RawSearchVault() launched.");

            var searchResult = await searchContext.DoRawSearch();

            await ProcessSearchResult(searchResult);
        }

        private async Task ProcessSearchResult(IEDM_AsyncRawSearchResult searchResult)
        {
            // This starts as true, so an early return when no context is found leaves it true and
            // the finally block raises no FinishLoading.
            var isRetrievingData = true;
            VaultSearchContext searchContext = null;
            try
            {
                if (searchResult == null || searchResult.GetResult() == null)
                {
                    throw new InvalidOperationException(Resources.Message_SearchResultIsEmpty);
                }

                var result = searchResult.GetResult();
                if (!result.GetSuccess() && result.GetMessage() != "No results found")
                {
                    throw new InvalidOperationException(result.GetMessage());
                }

                // The context is looked up by the key carried in the result; if none is cached
                // under that key, the result is discarded.
                searchContext = cacheService.GetSearchContext(VaultSearchContext.ExtractKey(searchResult));
                if (searchContext == null) { return; }

                var searchRequest = searchContext.Request;
                Int32 resultItemCount = result.GetSearchItemCount();
                searchContext.TotalAmount = result.GetTotalHits();

                Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.RawSearchVault() received result packet ({resultItemCount} items).");

                if (resultItemCount < searchRequest.PageOptions.Size
                    && searchContext.TotalAmount > resultItemCount + searchContext.Offset)
                {
                    searchContext.TotalAmount = resultItemCount + searchContext.Offset;
                }

                var fetchedItems = CreateItems(result, searchContext);

                // The cache's return value replaces the fetched items, and it is what gets
                // imported and used for parameter types.
                fetchedItems = cacheService.Add(searchRequest.CacheToken, fetchedItems, searchContext.TotalAmount);

                if (searchContext.Offset + resultItemCount >= searchContext.TotalAmount)
                {
                    cacheService.FixTotalAmountByCached(searchRequest.CacheToken);
                }

                searchContext.Offset = cacheService.Get(searchRequest.CacheToken).Count();

                Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.RawSearchVault() processed result packet ({resultItemCount} items).");

                var totalAmount = cacheService.GetItemsTotalAmount(searchRequest.CacheToken);
                // Retrieval goes on only in AllPages mode while the cached count is below the
                // total; for example, with a total of 250 and 100 cached, another page is fetched.
                isRetrievingData = searchRequest.ShowOptions.AllPages && searchContext.Offset < totalAmount;
                searchContext.IsRetrievingData = isRetrievingData;

                if (isRetrievingData)
                {
                    Logger.DebugIf(DeepDiagnosticsOn, "----------------------------------------------");
                    Logger.DebugIf(DeepDiagnosticsOn, "LoadData, continue after received part");
                    Logger.DebugIf(DeepDiagnosticsOn, searchContext.ToString());
                    Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.RawSearchVault() launched.");

                    // The next page is fetched and fully processed before this page's items are
                    // imported. The last page raises FinishLoading in its finally block, and each
                    // earlier page then raises PageLoaded as the recursion unwinds.
                    var asyncResults = await searchContext.DoRawSearch();
                    await ProcessSearchResult(asyncResults);
                }

                ImportAll(fetchedItems);

                cacheService.UpdateParameterTypesCacheFor(searchRequest.CacheToken, fetchedItems);
                cacheService.RemoveParameterTypes(searchRequest.CacheToken, searchRequest.IgnoredParameters);

                if (isRetrievingData)
                {
                    // PageLoaded is raised only for a page that was followed by another fetch.
                    PageLoaded(new SearchActionInfo(searchRequest, true));
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
                // Clearing the flag makes the finally block raise FinishLoading; searchContext is
                // still null if the failure happened before the lookup, so the events then carry a
                // null request.
                isRetrievingData = false;
                HandleException(searchContext?.Request, ex);
                HandleAsyncResultError(searchResult, searchContext);
            }
            finally
            {
                if (!isRetrievingData)
                {
                    FinishLoading(new SearchActionInfo(searchContext?.Request, true));
                }
            }
        }

        private void HandleException(VaultSearchRequest request, Exception ex)
        {
            // A SOAP error that carries the server-unable-to-process message raises LoadingError
            // twice: first with that message, then with the generic one below.
            if (ex.Message.Contains("SoapException")
                && ex.Message.Contains(Resources.Message_ServerWasUnableToProcessRequest))
            {
                LoadingError(new SearchActionInfo(request, false, Resources.Message_ServerWasUnableToProcessRequest));
            }

            // Any other SOAP error is reported with the generic message; non-SOAP errors keep
            // their own message.
            String message = ex.Message.Contains("SoapException")
                ? Resources.Message_AnUnexpectedErrorHasOccured
                : ex.Message;

            LoadingError(new SearchActionInfo(request, false, message));

            Logger.DebugIf(DeepDiagnosticsOn, ex.Message);
        }

        private void HandleAsyncResultError(IEDM_AsyncRawSearchResult asyncResult, VaultSearchContext searchContext)
        {
            // Without a context passed in, the context is looked up by the key in the async
            // result.
            if (searchContext == null)
            {
                searchContext = cacheService.GetSearchContext(VaultSearchContext.ExtractKey(asyncResult));
            }

            if (searchContext != null)
            {
                // Only the retrieving flag is cleared, so the cached items stay.
                searchContext.IsRetrievingData = false;
            }
            else
            {
                // With no context found, the cache entry under the result's key is removed.
                cacheService.Remove(VaultSearchContext.ExtractKey(asyncResult));
            }
        }

        private IEnumerable<ItemBase> CreateItems(IEDM_RawSearchResult lastResult, VaultSearchContext context)
        {
            // One folder search manager is created per result packet and shared by every component
            // item built from it.
            var managerRef = context.NewFolderSearchManager();
            var foundItems = new List<ItemBase>();

            for (Int32 i = 0, length = lastResult.GetSearchItemCount(); i < length; i++)
            {
                var item = lastResult.GetSearchItem(i) as IEDM_SearchItem;

                // Only hits whose object class is a component become items; every other class is
                // skipped, so the returned count can be lower than the result count.
                if (item.GetObjectClass() == TEDM_ObjectClass.Type_Component)
                {
                    var cachedItem = context.NewComponent(managerRef);
                    cachedItem.SetItem(item);

                    foundItems.Add(cachedItem);
                }
            }

            return foundItems;
        }

        private void ImportAll(IEnumerable<ItemBase> components)
        {
            Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.ImportAll({components.Count()}) items data started.");

            // One case-insensitive dictionary is shared by every Import call in this batch.
            var files = new Dictionary<String, String>(StringComparer.CurrentCultureIgnoreCase);

            // Every item must be a ComponentWrapper; Cast throws InvalidCastException for any
            // other ItemBase.
            foreach (ComponentWrapper item in components.Cast<ComponentWrapper>())
            {
                item.Import(files);
            }

            Logger.DebugIf(DeepDiagnosticsOn, $"{TimeSpan.FromMilliseconds(Environment.TickCount)}: FlexibleBrowseItems.ImportAll({components.Count()}) items data finished.");
        }

        ~VaultSearchManager()
        {
            // When the instance is garbage collected, the folder cache state stored under this
            // instance's Token is removed.
            Common.Managers.FolderCache.FoldersCacheStateManager.RemoveState(Token);
        }
    }

}
