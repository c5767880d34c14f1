using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using DXP;
using VaultExplorer.Common.Managers.FolderCache;
using VaultExplorer.Common.Services;
using VaultExplorer.Datalayer.Entities;

using Resources = VaultExplorer.Common.Properties.Resources;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    [Export(typeof(ISearchService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SearchServiceVaultManager : ISearchService
    {
        #region Consts

        private const string SearchServiceKind = "SEARCHBASE";
        private const int MinimumSearchTimeMs = 400;
        private SearchRestClientSM searchClient;
        private ISearchServiceRequestBuilder requestBuilder;
        private ISearchServiceModelBuilder modelBuilder;
        private ISearchServiceStateManager stateManager;
        private bool isInitialized;
        private Stopwatch searchMetrics;

        #endregion

        #region Constructors

        [ImportingConstructor]
        public SearchServiceVaultManager(ISearchServiceStateManager stateManager)
        {
            this.stateManager = stateManager;
            // Each non-shared instance gets its own Token to key its folder-cache state.
            Token = Guid.NewGuid().ToString();
        }

        private void Initialize()
        {
            requestBuilder = new SearchServiceRequestBuilder();
            modelBuilder = new SearchServiceModelBuilder();
            isInitialized = true;
        }

        // Should be called in each public(!) method to make ioc works
        private void EnsureInitialized()
        {
            if (!isInitialized)
            {
                Initialize();
            }
        }

        private void PrepareSearchClient(IEDMS_Vault vault)
        {
            EnsureInitialized();
            var searchApiUrl = vault.GetSearchServiceUrl();
            if (string.IsNullOrEmpty(searchApiUrl))
            {
                throw new Exception("Empty search service URL");
            }

            // The client is rebuilt only when the URL changes, so the vault's search endpoint can
            // switch between calls.
            if (searchClient == null || searchApiUrl != searchClient.ServiceUrl)
            {
                searchClient = new SearchRestClientSM(searchApiUrl, "1.0");
            }
        }

        #endregion

        #region Interface ISearchService

        /// <summary>
        /// Gets token identifies concrete instance of an SearchService.
        /// </summary>
        /// <remarks>
        /// It's a workaround to get rid off singleton pattern
        /// for _searchService exported into IModelSearchManager.
        /// </remarks>
        public string Token { get; }

        /// <summary>
        /// It's used when wizard is closing.
        /// </summary>
        /// <param name="searchRequest">Just current search state should be cleared</param>
        public void ClearCache(VaultSearchRequest searchRequest)
        {
            EnsureInitialized();
            // Cancel is called without an argument here, so no request token is actually
            // cancelled; only the state is removed.
            Cancel();
            if (searchRequest != null)
            {
                stateManager.Remove(searchRequest.CacheToken);
            }
        }

        public void ClearAllCache()
        {
            EnsureInitialized();
            Cancel();
            stateManager.ClearStates();
        }

        /// <summary>
        /// 1. Prepares search request using searchRequest data - depending on the state of the data can
        /// make an request for remainder items (continuing of paging) or for filling of an empty folder.
        /// Or do nothing if the folder is already filled up with all data.
        /// 2. Updates SearchState (items + totalAmount) after each executed request.
        /// 3. Invokes events StartLoading, PageLoaded, etc for updates.
        /// </summary>
        public async Task LoadDataAsync(VaultSearchRequest searchRequest)
        {
            EnsureInitialized();
            OnStartLoading(searchRequest);
            searchMetrics = Stopwatch.StartNew();
            try
            {
                var cancelToken = searchRequest.Cancellation.Token;
                var response = await LoadDataImpl(searchRequest);
                // No more items requested - just exit
                if (response == emptyResponse || cancelToken.IsCancellationRequested)
                {
                    return;
                }

                if (response == null)
                {
                    throw new InvalidOperationException(Resources.Message_SearchResultIsEmpty);
                }

                // A failed reply with the error text "No results found" is treated as an empty
                // result rather than as an error, so conversion still runs and the state records a
                // zero total.
                if (!response.Success && response.Error != "No results found")
                {
                    throw new InvalidOperationException(response.Error);
                }

                ConvertResults(searchRequest, response);
            }
            catch (Exception e)
            {
                OnLoadingError(searchRequest, e.Message);
                OnFinishLoading(searchRequest, true);
            }
        }

        /// <summary>
        /// 1. Converts result of the remote call to model items.
        /// 2. Adds them into SeachState: call will do nothing if the item already is in the state.
        /// 3. Invokes OnFinishLoadEvent, PageLoaded events.
        /// </summary>
        private void ConvertResults(VaultSearchRequest request, SearchResponse response)
        {
            string GetUniqueKey(ItemBase item)
            {
                // A key built from GUID and release date text. Items with the same GUID but
                // different release dates both survive the duplicate check.
                return item.GUID + item.ReleaseDateText;
            }

            var metrics = Stopwatch.StartNew();
            bool needPageLoadedEvent = true;
            try
            {
                if (response == null)
                {
                    throw new InvalidOperationException(Resources.Message_SearchResultIsEmpty);
                }

                var cachedState = stateManager.Get(request.CacheToken);
                if (cachedState != null)
                {
                    // Handle the situation when the user pressed "Refresh" on the tab
                    stateManager.Remove(request.CacheToken);
                    // The cached state is always removed and then added again, so it picks up the
                    // new request and total. Items and revisions are carried over only when the
                    // cached request is equal to the new one under these comparison flags;
                    // otherwise the new state starts empty.
                    if (cachedState.Request.EqualTo(request, true, true, false, true, true))
                    {
                        // The cached items are copied into a new list, so the new state does not
                        // share its list with the removed one.
                        stateManager.Add(request, new List<ItemBase>(cachedState.Items), response.Total);
                        stateManager.Get(request.CacheToken).UpdateRevisions(cachedState.Revisions);
                    }
                    else
                    {
                        stateManager.Add(request, new List<ItemBase>(), response.Total);
                    }
                }
                else
                {
                    stateManager.Add(request, new List<ItemBase>(), response.Total);
                }

                var state = stateManager.Get(request.CacheToken);
                // Some products have same revision number but guid is different
                var existingItems = new HashSet<string>(state.Items.Select(GetUniqueKey));
                var newParameterNameCache = new Dictionary<string, string>();
                // If Documents is null - than an error has occurred
                foreach (var document in response.Documents ?? new DtoScoredDocument[0])
                {
                    var item = modelBuilder.Build(request.Vault, document, request.IgnoredParameters ?? new List<string>(), newParameterNameCache);
                    // Some documents does not have attributes - seems like an error in the do
                    if (item == null || existingItems.Contains(GetUniqueKey(item)))
                    {
                        continue;
                    }
                    state.Items.Add(item);
                }

                // Finally assign new cache as a whole (without deadlock risk)
                state.FullParameterNamesCache = newParameterNameCache;

                AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.Search.SearchResultsConverted", metrics.ElapsedMilliseconds);
                // IsRetrievingData stays true only while AllPages is set and fewer items are
                // loaded than the server total. For example, 150 loaded of 400 with AllPages keeps
                // it true, so PageLoaded fires instead of FinishLoading.
                needPageLoadedEvent = state.IsRetrievingData = request.ShowOptions.AllPages && state.LoadedCount < state.TotalAmount;
                searchMetrics.Stop();
                // Measurement makes sense only after first page downloaded
                if (searchMetrics.ElapsedMilliseconds > MinimumSearchTimeMs)
                {
                    AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.Search", searchMetrics.ElapsedMilliseconds);
                }
                state.UpdateParameterTypes();
                if (needPageLoadedEvent)
                {
                    OnPageLoaded(request, true);
                }
            }
            catch (Exception ex)
            {
                needPageLoadedEvent = false;
                OnLoadingError(request, ex.Message);
            }
            finally
            {
                // Runs on success and on failure. While more pages are still being fetched,
                // PageLoaded was raised instead and FinishLoading waits for the last page; after
                // an error or the last page, FinishLoading always fires.
                if (!needPageLoadedEvent)
                {
                    OnFinishLoading(request, true);
                }
            }
        }

        private static readonly SearchResponse emptyResponse = new SearchResponse
        {
            Success = true,
        };

        /// <summary>
        /// 1. Prepares search request (using _model).
        /// 2. Calls "DXP" get search method with search request parameter.
        /// 3. Returns SearchResponse.
        /// </summary>
        private async Task<SearchResponse> LoadDataImpl(VaultSearchRequest searchRequest)
        {
            PrepareSearchClient(searchRequest.Vault);
            searchClient.SessionId = searchRequest.SessionId;
            SearchRequest request;
            // For *first* page - do not want to use present state - it could conflict with pagination
            if (!stateManager.ContainsKey(searchRequest.CacheToken))
            {
                request = await requestBuilder.Build(searchRequest, null);
                stateManager.Add(searchRequest, new List<ItemBase>(), 0);
            }
            else // For second and next pages we want to use state containing total amount and state of cached request
            {
                var state = stateManager.Get(searchRequest.CacheToken);
                var loadedCount = 0;
                var totalAmount = 0;
                if (state.LoadedCount > 0)
                {
                    // The number of items we already know about
                    loadedCount = state.LoadedCount;
                    // The number of items what we have in cache
                    totalAmount = stateManager.GetTotalAmount(searchRequest.CacheToken);
                }
                // If we still do not know total amount (do not know all items even exists or not)
                // We should use cached values for "first request" request
                bool isCacheExhausted = loadedCount == totalAmount && totalAmount > 0;

                var cachedRequest = state.Request;
                var retrievingData = state.IsRetrievingData;
                var searchState = WorkflowManager.CalculateState(searchRequest, cachedRequest);
                // Handle the case when the user shows all pages requesting new page
                if (searchState == SearchState.UserAction)
                {
                    // A user action is treated as a next-page request when the previous request
                    // was cancelled, or when only the next page was asked for and items remain on
                    // the server.
                    if (state.LastRequestCancelled || (searchRequest.JustNextPageRequested && !isCacheExhausted))
                    {
                        searchState = SearchState.NextPageRequested;
                    }
                }
                var action = WorkflowManager.CalculateAction(searchState, searchRequest, cachedRequest, isCacheExhausted, retrievingData);
                if (action.HasFlag(SearchAction.CancelOldRequest))
                {
                    state.LastRequestCancelled = true;
                    // The old request's token is cancelled, so its LoadDataAsync sees the
                    // cancellation and exits without converting its results.
                    Cancel(cachedRequest);
                }

                if (action.HasFlag(SearchAction.DropCache))
                {
                    // Have to remove state because we should start from zero at all other cases
                    stateManager.Remove(searchRequest.CacheToken);
                    // The state is removed before its items are cleared, so anyone still holding
                    // that state object sees an empty list.
                    state.Items?.Clear();
                    // Invokes data grid (Folders) search view update, but with model items empty collection
                    if (searchRequest.PageOptions.Number > 0)
                    {
                        searchRequest.SetPageNumber(0);
                    }
                }

                // Workflow showed that paging info have to be updated because AllPages == false
                if (searchState.HasFlag(SearchState.AllPagesChanged) && action.HasFlag(SearchAction.FixPageNumberAndOffset))
                {
                    var allPages = searchRequest.ShowOptions.AllPages;
                    searchRequest.SetPageNumber(allPages ? 0 : VaultSearchContext.CalculatePageNumber(searchRequest, state.LoadedCount));
                }

                // In these cases no server call is made. FinishLoading is raised with no new data,
                // and the shared empty response makes the caller return early.
                if (action.HasFlag(SearchAction.DoNothing) || action.HasFlag(SearchAction.LetFinishOneRequest) || (action.HasFlag(SearchAction.ContinueFixedOrStart) && state.IsRetrievingData))
                {
                    OnFinishLoading(searchRequest, false);
                    return emptyResponse;
                }
                // New request continues writing into the same cache
                state.LastRequestCancelled = false;
                state.IsRetrievingData = true;

                request = await requestBuilder.Build(searchRequest, state);
            }

            var stopWatch = Stopwatch.StartNew();
            var result = await searchClient.SearchAsync(request, searchRequest.Cancellation.Token);
            AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.Search.RequestExecution", stopWatch.ElapsedMilliseconds);
            return result;
        }

        public IEnumerable<ItemBase> GetItems(VaultSearchRequest request)
        {
            EnsureInitialized();
            var items = request == null ? new List<ItemBase>() : stateManager.Get(request.CacheToken)?.Items;
            return items ?? new List<ItemBase>();
        }

        public SearchServiceSearchState GetState(VaultSearchRequest request)
        {
            EnsureInitialized();
            return request == null ? null : stateManager.Get(request.CacheToken);
        }

        /// <summary>
        /// Executes remote service revision query, parses the result returning all items of the the remote result.
        /// </summary>
        public async Task<List<ItemBase>> GetRevisions(IEnumerable<string> itemsGuids, VaultSearchRequest request)
        {
            // When there are no GUIDs, the method returns before any client setup or server call.
            if (!itemsGuids.Any())
            {
                return new List<ItemBase>();
            }

            PrepareSearchClient(request.Vault);
            var requestMessage = await requestBuilder.BuildRevisionsQuery(itemsGuids, request);
            var response = await searchClient.SearchAsync(requestMessage);

            // This parameter map is local to the call and discarded afterwards; revisions do not
            // update the search state's name cache.
            IDictionary<string, string> currentParameterTypes = new ConcurrentDictionary<string, string>();
            var revisions = new List<ItemBase>();
            foreach (var document in response.Documents ?? new DtoScoredDocument[0])
            {
                var item = modelBuilder.Build(request.Vault, document, request.IgnoredParameters ?? new List<string>(), currentParameterTypes);
                if(item != null)
                {
                    revisions.Add(item);
                }
            }

            return revisions;
        }

        public IDictionary<string, string> GetCachedParameterTypes(VaultSearchRequest request)
        {
            EnsureInitialized();
            return stateManager.GetParameterTypes(request.CacheToken);
        }

        /// <summary>
        /// Documented on ISearchService
        /// </summary>
        public int GetTotalAmount(VaultSearchRequest request)
        {
            EnsureInitialized();
            return stateManager.GetTotalAmount(request.CacheToken);
        }

        public int GetPageNumber(VaultSearchRequest request)
        {
            EnsureInitialized();
            var state = stateManager.Get(request.CacheToken);

            // Request is running for the first time
            if (state == null)
            {
                return 0;
            }

            // Integer division gives the number of full pages loaded. For example, 250 items with
            // a page size of 100 gives page 2. A page size of 0 would throw.
            return state.LoadedCount / request.PageOptions.Size;
        }

        public int GetLoadedCount(VaultSearchRequest request)
        {
            EnsureInitialized();
            var state = stateManager.Get(request.CacheToken);

            // Request is running for the first time
            if (state == null)
            {
                return 0;
            }

            return state.LoadedCount;
        }

        public void Cancel(VaultSearchRequest request = null)
        {
            EnsureInitialized();
            request?.Cancellation.Cancel();
        }

        #endregion

        #region Implementation of events

        public event Action<SearchActionInfo> StartLoading;
        public event Action<SearchActionInfo> FinishLoading;
        public event Action<SearchActionInfo> LoadingError;
        public event Action<SearchActionInfo> PageLoaded;

        protected virtual void OnStartLoading(VaultSearchRequest searchRequest)
        {
            StartLoading?.Invoke(new SearchActionInfo(searchRequest, false, null));
        }

        protected virtual void OnFinishLoading(VaultSearchRequest searchRequest, bool addedNewData)
        {
            FinishLoading?.Invoke(new SearchActionInfo(searchRequest, addedNewData, null));
        }

        protected virtual void OnLoadingError(VaultSearchRequest searchRequest, string message)
        {
            LoadingError?.Invoke(new SearchActionInfo(searchRequest, false, message));
        }

        protected virtual void OnPageLoaded(VaultSearchRequest searchRequest, bool addedNewData)
        {
            PageLoaded?.Invoke(new SearchActionInfo(searchRequest, addedNewData, null));
        }

        #endregion

        ~SearchServiceVaultManager()
        {
            // Removes this instance's folder-cache state, which is keyed by the per-instance
            // Token, once the instance is finalized.
            FoldersCacheStateManager.RemoveState(Token);
        }
    }
}
