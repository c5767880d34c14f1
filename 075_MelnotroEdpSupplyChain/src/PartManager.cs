/*
 * Aggregates a set of part providers behind one IPartManager. Each part, search, category,
 * alternative, suggestion and supplier request is sent out to the providers and what comes back is
 * merged. A failing provider does not fail the whole call: its exception is wrapped with the
 * provider's info and returned in PartialExceptions, while cancellation is rethrown on most paths.
 * The provider list follows the server set: OnServerSetUpdatedInternal adds and removes
 * vault-based catalog providers under a semaphore. That semaphore stays held until a background
 * task has reloaded preferences, enabled flags and part sources. Paged searches carry a
 * SearchContext between calls, so CreateRequests and CombineResults can split each page across
 * providers by priority.
 */
namespace Melnotro.Edp.SupplyChain
{
    #region Usings

    using Melnotro.Edp.SupplyChain.MelreRen;
    using Melnotro.Edp.SupplyChain.Contracts;
    using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
    using Melnotro.Edp.SupplyChain.Contracts.Dto;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.Suggestions;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers;
    using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
    using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Feedback;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;
    using Melnotro.Edp.SupplyChain.Dto;
    using Melnotro.Edp.SupplyChain.Helpers;
    using Melnotro.Edp.SupplyChain.PartCatalogPartProvider;
    using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security;
    using System.Threading;
    using System.Threading.Tasks;
    using Afs;

    using BatchGetPartsRequest = Contracts.PartSearch.Dto.Batch.BatchPartsRequest;
    using BatchPartsBySpnResult = Contracts.PartSearch.Dto.Batch.BatchPartsBySpnResult;
    using BatchPartsResult = Contracts.PartSearch.Dto.Batch.BatchPartsResult;
    using BatchSupplierPartsResult = Contracts.PartSearch.Dto.Batch.BatchSupplierPartsResult;
    using BatchSupplierPartsRequest = Contracts.PartSearch.Dto.Batch.BatchSupplierPartsRequest;
    using BatchGetBySpnRequest = Contracts.PartSearch.Dto.Batch.BatchGetBySpnRequest;

    #endregion


    public class PartManager : ManagerBase, IPartManager
    {
        /// <summary>
        /// Added to and removed from only while semaphore is held. GetAvailablePartProvidersList
        /// takes a filtered snapshot under the same semaphore for the methods that query providers
        /// in parallel or in sequence.
        /// </summary>
        public IList<IPartProvider> PartProviders { get; }
        /// <summary>
        /// Filled by RefreshPartSources from the active enterprise vault's catalog client; stays
        /// empty when there is no such client.
        /// </summary>
        public IList<PartSourceInfo> PartSources { get; }

        /// <summary>
        /// The explicit interface implementations expose both lists as IEnumerable, while the class
        /// itself keeps them as mutable IList.
        /// </summary>
        IEnumerable<IPartProvider> IPartManager.PartProviders => PartProviders;

        IEnumerable<PartSourceInfo> IPartManager.PartsSources => PartSources;

        /// <summary>
        /// Read once in the constructor. It changes provider priority only together with the vault
        /// feature checked by IsMergeCustomOffersFeatureSupported.
        /// </summary>
        public bool IsCustomOffersMergeEnabled { get; }

        /// <summary>
        /// Serves as a non-reentrant mutex over PartProviders, with an initial and maximum count of
        /// 1. BeginInitializePartProviders acquires it on one thread and EndInitializePartProviders
        /// releases it on a thread-pool task, which SemaphoreSlim permits because it has no thread
        /// affinity. Code running while it is held must not wait on it again.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        public PartManager()
        {
            PartProviders = new List<IPartProvider>();
            PartSources = new List<PartSourceInfo>();
            // The option counts as on only when it both exists and reads true; a missing option
            // leaves the flag false.
            var internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
            this.IsCustomOffersMergeEnabled = internalOptions.OptionExists("EDMS.CustomOffersMerge") && internalOptions.ReadBoolean("EDMS.CustomOffersMerge");
        }

        public IPartFeedback FeedbackManager { get; set; }

        #region Save/load preferences 

        /// <summary>
        /// Forwards to each registered provider in list order. It is also the first step of
        /// EndInitializePartProviders after the provider set changes, and it does not wait on the
        /// semaphore.
        /// </summary>
        public void LoadPreferences()
        {
            foreach (var partProvider in this.PartProviders)
            {
                partProvider.LoadPreferences();
            }
        }

        /// <summary>
        /// Writes each provider's preferences in list order; unlike LoadPreferences it is not part
        /// of the refresh sequence.
        /// </summary>
        public void SavePreferences()
        {
            foreach (var partProvider in this.PartProviders)
            {
                partProvider.SavePreferences();
            }
        }

        #endregion

        /// <summary>
        /// Blocks on the async path through Task.Result, so an exception that escapes reaches the
        /// caller wrapped in AggregateException. Every synchronous wrapper below follows the same
        /// pattern.
        /// </summary>
        public PartsResult Get(PartsRequest request)
        {
            return GetInternal(request)
                .Result;
        }

        public Task<PartsResult> GetAsync(PartsRequest request)
        {
            return GetInternal(request);
        }

        /// <summary>
        /// Passes CancellationToken.None, so this blocking batch call cannot be cancelled.
        /// </summary>
        public BatchPartsResult Get(BatchGetPartsRequest request)
        {
            return GetInternal(request, CancellationToken.None)
                .Result;
        }

        public Task<BatchPartsResult> GetAsync(BatchGetPartsRequest request, CancellationToken cancellationToken)
        {
            return GetInternal(request, cancellationToken);
        }

        /// <summary>
        /// Takes the semaphore, so it waits while a refresh started by BeginInitializePartProviders
        /// is still running. Matching uses PartProviderInfo.Equals, and null is returned when no
        /// provider matches.
        /// </summary>
        public IPartProvider GetPartProvider(PartProviderInfo partProviderInfo)
        {
            semaphore.Wait();

            try
            {
                return PartProviders.FirstOrDefault(provider => provider.ProviderInfo.Equals(partProviderInfo));
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// GUIDs compare case-insensitively under the invariant culture, so upper- and lower-case
        /// forms of the same GUID match.
        /// </summary>
        public IPartProvider GetPartProviderByGuid(string guid)
        {
            semaphore.Wait();

            try
            {
                return PartProviders.FirstOrDefault(provider => provider.ProviderInfo.Guid.Equals(guid, StringComparison.InvariantCultureIgnoreCase));
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// Names compare ordinally while ignoring case; the first match in list order wins.
        /// </summary>
        public IPartProvider GetPartProviderByName(string name)
        {
            semaphore.Wait();

            try
            {
                return PartProviders.FirstOrDefault(provider => provider.ProviderInfo.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// A provider the list already contains, as judged by Contains, is not added again, so
        /// adding the same provider twice leaves one entry.
        /// </summary>
        public void AddProvider(IPartProvider partProvider)
        {
            semaphore.Wait();

            try
            {
                if (!PartProviders.Contains(partProvider))
                {
                    PartProviders.Add(partProvider);
                }
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// Replaces any previous feedback manager. Passing null turns SendReport into a no-op and
        /// makes IsFeedBackSystemAvailable false.
        /// </summary>
        public void AddFeedBackManager(IPartFeedback feedbackManager)
        {
            this.FeedbackManager = feedbackManager;
        }

        /// <summary>
        /// Null or empty input returns null without consulting any provider.
        /// </summary>
        public PartProviderInfo GetPartProviderInfoByGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                return null;
            }

            // The Alnevio provider info is matched directly. Any other GUID is resolved through
            // the part catalog provider.
            if (guid.Equals(AlnevioPartProvider.ProviderInfo.Guid, StringComparison.InvariantCultureIgnoreCase))
            {
                return AlnevioPartProvider.ProviderInfo;
            }

            return PartCatalogPartProvider.PartCatalogPartProvider.GetProviderInfo(guid);
        }

        #region Internals

        /// <summary>
        /// Queries the available providers one after another, not in parallel, appending their
        /// parts in list order. TotalFound is the number of parts gathered here, not a sum of
        /// provider totals.
        /// </summary>
        protected virtual async Task<PartsResult> GetInternal(PartsRequest request)
        {
            var results = new List<ManufacturerPart>();
            List<Exception> partialExceptions = null;

            foreach (var partProvider in GetAvailablePartProvidersList())
            {
                try
                {
                    var response = await partProvider.GetAsync(request).ConfigureAwait(false);
                    results.AddRange(response.ManufacturerParts);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown so it ends the whole call instead of being recorded
                    // as one provider's failure.
                    throw;
                }
                catch (Exception ex)
                {
                    // Created lazily, so PartialExceptions stays null unless at least one provider
                    // fails.
                    partialExceptions = partialExceptions ?? new List<Exception>();
                    ex = Wrap(partProvider.ProviderInfo, ex);
                    partialExceptions.Add(ex);
                }
            }

            return new PartsResult
            {
                ManufacturerParts = results,
                PartialExceptions = partialExceptions,
                TotalFound = results.Count,
            };
        }

        /// <summary>
        /// Runs the providers that pass ProviderFilter in parallel, with a null filter admitting
        /// all, and merges their results per PartDescriptor. Task.WhenAll returns results in
        /// provider list order, so merging follows that order. HandleGetItemAsync turns each
        /// provider failure into an empty result carrying one exception, so such a failure does not
        /// fault the WhenAll; a cancellation does.
        /// </summary>
        protected virtual async Task<BatchPartsResult> GetInternal(BatchGetPartsRequest request, CancellationToken cancellationToken)
        {
            var results = new Dictionary<PartDescriptor, PartsResult>();
            List<Exception> partialExceptions = null;

            foreach (var result in await Task.WhenAll(GetAvailablePartProvidersList()
                .Where(partProvider => request.ProviderFilter == null || request.ProviderFilter(partProvider))
                .Select(partProvider => HandleGetItemAsync(partProvider, request, cancellationToken)).ToList()).ConfigureAwait(false))
            {
                foreach (var resultPair in result.Results)
                {
                    // A descriptor answered by several providers is combined with
                    // PartsResult.Merge instead of being replaced by the later answer.
                    if (results.ContainsKey(resultPair.Key))
                    {
                        results[resultPair.Key].Merge(resultPair.Value);
                    }
                    else
                    {
                        results[resultPair.Key] = resultPair.Value;
                    }
                }

                if (result.PartialExceptions != null)
                {
                    partialExceptions = partialExceptions ?? new List<Exception>();
                    partialExceptions.AddRange(result.PartialExceptions);
                }
            }

            return new BatchPartsResult
            {
                Results = results,
                PartialExceptions = partialExceptions,
            };
        }

        /// <summary>
        /// Does nothing while no feedback manager is set.
        /// </summary>
        public void SendReport(PartFeedbackReportRequest request)
        {
            this.FeedbackManager?.SendReport(request);
        }

        public bool IsFeedBackSystemAvailable => this.FeedbackManager != null;   
        
        /// <summary>
        /// Checks cancellation before starting the provider call. A failure other than cancellation
        /// becomes an empty BatchPartsResult holding just the wrapped exception, so the other
        /// providers' results can still be merged.
        /// </summary>
        private static async Task<BatchPartsResult> HandleGetItemAsync(IPartProvider partProvider, BatchGetPartsRequest request, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await partProvider.GetAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ex = Wrap(partProvider.ProviderInfo, ex);
                var result = BatchPartsResult.CreateEmpty();
                result.PartialExceptions = new List<Exception> { ex };
                return result;
            }
        }

        /// <summary>
        /// Override of the ManagerBase hook. It only starts the refresh, which finishes on a
        /// background task after this method returns.
        /// </summary>
        protected override void OnServerSetUpdatedInternal(ISet<VaultId> oldServersSet, ISet<VaultId> newServersSet, bool forceRefresh)
        {
            BeginInitializePartProviders(oldServersSet, newServersSet, forceRefresh);
        }

        /// <summary>
        /// Returns early, without taking the semaphore, when the sets are equal and no refresh is
        /// forced. Otherwise the semaphore stays held from here until EndInitializePartProviders
        /// finishes, so lookups and queries across providers wait for the whole refresh. Example:
        /// going from servers {A, B} to {B, C} removes the providers tied to A and adds a catalog
        /// provider for C if IsPartCatalogPartProviderAllowed accepts it. B's provider is left as
        /// it is.
        /// </summary>
        private void BeginInitializePartProviders(ISet<VaultId> oldServersSet, ISet<VaultId> newServersSet, bool forceRefresh)
        {
            if (!forceRefresh && oldServersSet.SetEquals(newServersSet))
            {
                return;
            }

            semaphore.Wait();

            try
            {
                var deletedServers = new HashSet<VaultId>(oldServersSet.Except(newServersSet));
                // Only providers implementing IHasVaultId can be removed here. The ToList snapshot
                // lets the loop remove items from PartProviders while iterating.
                foreach (var partProvider in PartProviders.Where(item => item is IHasVaultId && deletedServers.Contains(((IHasVaultId)item).VaultId)).ToList())
                {
                    this.PartProviders.Remove(partProvider);
                }

                // Catalog providers are created only for vaults that are new in this update, so a
                // forced refresh with unchanged sets adds none.
                foreach (var vaultId in newServersSet.Except(oldServersSet))
                {
                    if (IsPartCatalogPartProviderAllowed(vaultId))
                    {
                        this.PartProviders.Add(new PartCatalogPartProvider.PartCatalogPartProvider(vaultId));
                    }
                }

                // The supplier options cache is reset when servers were removed or a refresh is
                // forced; adding servers alone keeps it.
                if (forceRefresh || deletedServers.Any())
                {
                    VaultSupplierOptionsManager.ResetCache();
                }

                // Ownership of the held semaphore passes to this task, which releases it in its
                // finally block.
                Task.Run(EndInitializePartProviders);
            }
            catch (Exception)
            {
                // If the work above throws before the task is started, the semaphore is released
                // here, since otherwise nothing would release it.
                semaphore.Release();
            }
        }

        /// <summary>
        /// Order matters: preferences are loaded first, then Enabled flags are set from the
        /// catalog's active suppliers, then the part source list is rebuilt. The finally releases
        /// the semaphore taken by BeginInitializePartProviders even if a step throws. None of these
        /// steps waits on the semaphore, which would block forever because it is already held.
        /// </summary>
        private void EndInitializePartProviders()
        {
            try
            {
                LoadPreferences();
                RefreshEnabledPartProviders();
                RefreshPartSources();
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// An unchanged session id is ignored. Otherwise the new id is passed on only when
        /// GetMelreRen returns an AlnevioPartProvider; any other result is skipped.
        /// </summary>
        internal void OnLiveSessionUpdated(string oldLiveSessionId, string newLifeSessionId)
        {
            if (newLifeSessionId == oldLiveSessionId)
            {
                return;
            }

            var alnevioProvider = this.GetMelreRen() as AlnevioPartProvider;
            alnevioProvider?.SetLiveSession(newLifeSessionId);
        }

        /// <summary>
        /// Builds the per-provider requests for one page of a search. On the first page, with no
        /// SearchContext of this type on the request, a new context is created and every manager is
        /// asked for the full page size at offset 0. CombineResults then fills the page by priority
        /// and records each provider's total. On later pages the managers must match the set
        /// recorded in the context, or PartProvidersChangedException is thrown.
        /// </summary>
        protected IDictionary<TPartSearch, SearchRequest> CreateRequests<TPartSearch>(
            IList<TPartSearch> searchManagers,
            SearchRequest request,
            out SearchContext<TPartSearch> searchContext)
        {
            var remainingSize = request.Size;

            // First time; looking up
            searchContext = request.SearchContext as SearchContext<TPartSearch>;
            if (searchContext == null)
            {
                searchContext = new SearchContext<TPartSearch>(searchManagers, request.Size);
                return searchManagers.ToDictionary(item => item, item => CreateSearchRequest(request, 0, remainingSize));
            }
            else
            {
                ValidateSearchContextConsistency(searchContext, searchManagers);
            }

            // Later pages split the page size by priority: each manager continues from the parts
            // already taken and gets at most what it has left. Example: with Size 20, a catalog
            // provider at Taken 15 of Total 18 and Alnevio at 5 of 100, without merging, give the
            // catalog offset 15 size 3 and Alnevio offset 5 size 17. Managers with nothing left,
            // or reached after the page is full, get no request.
            var result = new Dictionary<TPartSearch, SearchRequest>();
            var mergeOffers = IsMergeCustomOffersFeatureSupported() && this.IsCustomOffersMergeEnabled;
            var orderedAttrsSearchManagers = searchManagers.OrderBy(sm => GetPriority(sm, mergeOffers));

            foreach (var searchManager in orderedAttrsSearchManagers)
            {
                var offset = searchContext.Taken[searchManager];
                var total = searchContext.Total[searchManager];

                if (offset < total)
                {
                    var currentRequstSize = Math.Min(total - offset, remainingSize);
                    result[searchManager] = CreateSearchRequest(request, offset, currentRequstSize);
                    remainingSize -= currentRequstSize;
                }

                if (remainingSize == 0)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Needs the enterprise vault GUID from the server manager. A null server manager or vault,
        /// an empty GUID, or a vault that cannot be found means the feature is treated as
        /// unsupported.
        /// </summary>
        private static bool IsMergeCustomOffersFeatureSupported()
        {
            var vaultGuid = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            return Melnotro.Edp.Classes.Vault.VaultUtils.TryGetVaultByGuid(vaultGuid, out var vault, out _)
                   && vault != null && vault.IsFeatureSupported("MergeCustomOffersSupport");
        }

        /// <summary>
        /// Merges one page of results in priority order and updates the search context for the next
        /// page. Attribute filters are appended, category counts are summed per key, and parameter
        /// group values are concatenated per key. Parts are taken from each provider only until
        /// searchContext.Size parts are collected. The surplus is not lost, because Taken advances
        /// only by what was used and CreateRequests asks again from that offset.
        /// </summary>
        protected FacetedSearchResult CombineResults<TPartSearch, TSearchResult>(
            IDictionary<TPartSearch, TSearchResult> results,
            SearchContext<TPartSearch> searchContext)
            where TSearchResult : SearchResult
        {
            var mergeOffers = IsMergeCustomOffersFeatureSupported() && this.IsCustomOffersMergeEnabled;
            var priorityOrdered = results.Keys
                .OrderBy(sm => GetPriority(sm, mergeOffers))
                .ToList();
            var attributeFilters = new List<AttributeFilter>();
            var categoriesCounts = new Dictionary<string, int>();
            var manufacturerParts = new List<ManufacturerPart>();
            var parameterGroups = new Dictionary<string, IList<string>>();
            var totalFound = 0;
            var remainingSize = searchContext.Size;

            foreach (var searchManager in priorityOrdered)
            {
                var result = results[searchManager];

                if (result is FacetedSearchResult facetedSearchResult)
                {
                    if (facetedSearchResult.AttributeFilters is not null)
                    {
                        attributeFilters.AddRange(facetedSearchResult.AttributeFilters);
                    }

                    if (facetedSearchResult.CategoriesCounts is not null)
                    {
                        foreach (var categoryCount in facetedSearchResult.CategoriesCounts)
                        {
                            if (categoriesCounts.ContainsKey(categoryCount.Key))
                            {
                                categoriesCounts[categoryCount.Key] += categoryCount.Value;
                            }
                            else
                            {
                                categoriesCounts[categoryCount.Key] = categoryCount.Value;
                            }
                        }
                    }
                }

                if (result.ParameterGroups != null)
                {
                    foreach (var pair in result.ParameterGroups)
                    {
                        // Lists are created here as List<string>, which is what lets the cast
                        // below succeed.
                        if (!parameterGroups.ContainsKey(pair.Key))
                        {
                            parameterGroups[pair.Key] = new List<string>();
                        }

                        ((List<string>)parameterGroups[pair.Key]).AddRange(pair.Value);
                    }
                }

                // Example: with Size 20, a first provider returning 12 parts contributes all 12
                // and a second returning 20 contributes 8, giving Taken values of 12 and 8. Once
                // the page is full, takenCount is 0 and nothing more is added.
                var takenCount = Math.Min(result.ManufacturerParts.Count, remainingSize - manufacturerParts.Count);
                if (takenCount > 0)
                {
                    manufacturerParts.AddRange(result.ManufacturerParts.Take(takenCount));
                }

                // Adds every provider's own total, so the combined total can exceed what paging
                // will show from any one provider, e.g. 12 + 100 = 112.
                totalFound += result.TotalFound;

                // Only providers present in results are updated. A provider that failed or got no
                // request keeps its previous Taken and Total.
                searchContext.Taken[searchManager] += takenCount;
                searchContext.Total[searchManager] = result.TotalFound;
            }

            return new FacetedSearchResult
            {
                AttributeFilters = attributeFilters,
                CategoriesCounts = categoriesCounts,
                ManufacturerParts = manufacturerParts,
                TotalFound = totalFound,
                SearchContext = searchContext,
                ParameterGroups = parameterGroups
            };
        }

        /// <summary>
        /// A lower value is ordered first. With offer merging active, the Alnevio provider (1)
        /// comes before the part catalog providers (2). Otherwise the part catalog providers (1)
        /// come first and Alnevio is second (2). All other providers share 1000, so among
        /// themselves they keep the OrderBy stable order.
        /// </summary>
        protected int GetPriority<TPartSearch>(TPartSearch searchManager, bool mergeOffers)
        {
            // Matching is by runtime type, so TPartSearch can be any interface the providers are
            // seen through.
            if (searchManager is PartCatalogPartProvider.PartCatalogPartProvider)
            {
                if (!mergeOffers)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }

            if (searchManager is AlnevioPartProvider)
            {
                if (!mergeOffers)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
            return 1000;
        }

        /// <summary>
        /// Compares the providers recorded as the context's Taken keys with the current ones using
        /// ScrambledEquals. A mismatch throws PartProvidersChangedException, so stored offsets are
        /// never applied to a different provider set.
        /// </summary>
        private static void ValidateSearchContextConsistency<TPartSearch>(
            SearchContext<TPartSearch> searchContext,
            IEnumerable<TPartSearch> searchManagers)
        {
            if (!searchContext.Taken.Keys.ScrambledEquals(searchManagers))
            {
                throw new PartProvidersChangedException();
            }
        }

        /// <summary>
        /// Copies the query for one provider with that provider's own offset and size. A
        /// FacetedSearchRequest keeps its options, facet mode and attribute filters; a plain
        /// SearchRequest keeps only search data, categories and filters. SearchContext is not set
        /// on the copies.
        /// </summary>
        private static SearchRequest CreateSearchRequest(SearchRequest request, int offset, int size)
        {
            if (request is FacetedSearchRequest facetedSearchRequest)
            {
                return new FacetedSearchRequest
                {
                    SearchData = facetedSearchRequest.SearchData,
                    Offset = offset,
                    Options = facetedSearchRequest.Options,
                    Size = size,
                    Categories = facetedSearchRequest.Categories,
                    Filters = facetedSearchRequest.Filters,
                    FacetsSearchMode = facetedSearchRequest.FacetsSearchMode,
                    AttributeFilters = facetedSearchRequest.AttributeFilters,
                };
            }
            else
            {
                return new SearchRequest
                {
                    SearchData = request.SearchData,
                    Offset = offset,
                    Size = size,
                    Categories = request.Categories,
                    Filters = request.Filters
                };
            }
        }

        /// <summary>
        /// Rejects content vaults, vaults not found in the configuration, and vaults whose features
        /// include disableCC. Only the remaining vaults get a PartCatalogPartProvider.
        /// </summary>
        private static bool IsPartCatalogPartProviderAllowed(VaultId vaultId)
        {
            if (vaultId.IsContentVault)
            {
                return false;
            }

            var vault = Afs.Config.Vaults.GetVault(vaultId);
            if (vault == null)
            {
                return false;
            }

            return !vault.Features.Contains(VaultFeature.disableCC);
        }

        /// <summary>
        /// Attaches the failing provider's info to the exception that is collected in
        /// PartialExceptions.
        /// </summary>
        private static PartProviderOperationException Wrap(PartProviderInfo providerInfo, Exception ex)
        {
            return new PartProviderOperationException(providerInfo, ex);
        }

        /// <summary>
        /// With a catalog client on the active enterprise vault, a provider is enabled only if its
        /// ProviderInfo.Name is among the active supplier names. The HashSet's default comparer
        /// makes that an exact, case-sensitive match. Without a client, every provider is enabled.
        /// Works on a copy of the list.
        /// </summary>
        private void RefreshEnabledPartProviders()
        {
            var providers = PartProviders.ToList();
            var client = Afs.Config.Vaults.GetActiveEnterpriseVault()?.PartCatalogClient;
            if (client != null)
            {
                var activePartSources = new HashSet<string>(client.GetActiveSuppliers().Select(item => item.Name));
                providers.ForEach(provider => provider.Enabled = activePartSources.Contains(provider.ProviderInfo.Name));
            }
            else
            {
                providers.ForEach(provider => provider.Enabled = true);
            }
        }

        /// <summary>
        /// Clears the list first, so it ends up empty when there is no catalog client. The client's
        /// cache is reset before GetPartSources is read. Each source's type is cast to the
        /// contracts' PartSourceType.
        /// </summary>
        public void RefreshPartSources()
        {
            var client = Afs.Config.Vaults.GetActiveEnterpriseVault()?.PartCatalogClient;
            PartSources.Clear();
            if(client != null)
            {
                client.ResetCache();
                var sources = client.GetPartSources().Select(item => new PartSourceInfo(item.Name, item.Guid, (Contracts.PartProviders.PartSourceType)item.PartSourceType, item.IsActive));
                PartSources.AddRange(sources);
            }
        }

        /// <summary>
        /// Returns a snapshot taken under the semaphore that holds only providers whose IsAvailable
        /// is true. Callers iterate the copy, so later changes to PartProviders do not affect a
        /// call in progress. Waits while a provider refresh is still running.
        /// </summary>
        private IList<IPartProvider> GetAvailablePartProvidersList()
        {
            semaphore.Wait();

            try
            {
                return PartProviders.Where(provider => provider.IsAvailable()).ToList();
            }
            finally
            {
                semaphore.Release();
            }
        }

        public SearchResult Search(SearchRequest request)
        {
            return SearchInternal(request, null, CancellationToken.None).Result;
        }

        public Task<SearchResult> SearchAsync(SearchRequest request)
        {
            return SearchInternal(request, null, CancellationToken.None);
        }

        public Task<SearchResult> SearchAsync(SearchRequest request, CancellationToken cancellationToken)
        {
            return SearchInternal(request, null, cancellationToken);
        }

        /// <summary>
        /// partSearchFilter narrows the providers searched; null searches all available ones.
        /// </summary>
        public Task<SearchResult> SearchAsync(SearchRequest request, Func<IPartProvider, bool> partSearchFilter, CancellationToken cancellationToken)
        {
            return SearchInternal(request, partSearchFilter, cancellationToken);
        }

        /// <summary>
        /// Only available providers that pass the filter and implement IPartSearch take part.
        /// Requests run in parallel, and each outcome becomes a SearchItemResult that may hold a
        /// result, an exception, or both. Results that arrived are combined by priority in
        /// CombineResults. A PartProvidersChangedException from CreateRequests is not caught and
        /// ends the search.
        /// </summary>
        protected virtual async Task<SearchResult> SearchInternal(SearchRequest request, Func<IPartProvider, bool> partSearchFilter, CancellationToken cancellationToken)
        {
            var searchManagers = GetAvailablePartProvidersList()
                .Where(partProvider => partSearchFilter == null || partSearchFilter(partProvider))
                .OfType<IPartSearch>().ToList();

            var requests = CreateRequests(searchManagers, request, out var searchContext);

            var results = new Dictionary<IPartSearch, SearchResult>();
            List<Exception> partialExceptions = null;

            var safeResults = await Task.WhenAll(requests
                    .Select(item => HandleSearchItemAsync(item.Key, item.Value, cancellationToken))
                    .ToList())
                .ConfigureAwait(false);

            foreach (var safeResult in safeResults)
            {
                // A result that carries the provider's own partial exceptions is kept here and
                // also recorded as an exception below.
                if (safeResult.HasResult)
                {
                    results.Add(safeResult.SearchManager, safeResult.SearchResult);
                }

                if (safeResult.HasException)
                {
                    partialExceptions = partialExceptions ?? new List<Exception>();
                    partialExceptions.Add(safeResult.Exception);
                }
            }

            var combinedResult = this.CombineResults(results, searchContext);
            combinedResult.PartialExceptions = partialExceptions;
            return combinedResult;
        }

        /// <summary>
        /// Holds one provider's search outcome. HasResult and HasException are independent: the
        /// second constructor can keep a result together with an exception built from that result's
        /// partial exceptions.
        /// </summary>
        protected struct SearchItemResult<TPartSearch, TSearchResult>
            where TSearchResult : class
        {
            private readonly TPartSearch searchManager;
            private readonly TSearchResult searchResult;
            private readonly Exception exception;

            public bool HasResult => this.SearchResult != null;
            public bool HasException => this.Exception != null;
            public readonly TPartSearch SearchManager => searchManager;
            public readonly TSearchResult SearchResult => searchResult;
            public readonly Exception Exception => exception;

            public SearchItemResult(TPartSearch searchManager, TSearchResult searchResult)
            {
                this.searchManager = searchManager;
                this.searchResult = searchResult;
                this.exception = null;
            }

            /// <summary>
            /// Several partial exceptions are folded into one Exception whose message joins theirs
            /// with newlines and whose inner exception is the first. For example, messages
            /// "timeout" and "bad token" give "timeout", a newline, then "bad token".
            /// </summary>
            public SearchItemResult(TPartSearch searchManager, TSearchResult searchResult, IReadOnlyCollection<Exception> exceptions)
                : this(searchManager, searchResult)
            {
                // Check that we have exceptions to add
                if (exceptions == null || exceptions.Count == 0)
                {
                    return;
                }
                var combinedMessage = string.Join(Environment.NewLine, exceptions.Select(ex => ex.Message));
                this.exception = new Exception(combinedMessage, exceptions.First());
            }

            /// <summary>
            /// Failure outcome: searchResult is left at default, which is null under the class
            /// constraint, so HasResult is false.
            /// </summary>
            public SearchItemResult(TPartSearch searchManager, Exception exception)
            {
                this.searchManager = searchManager;
                this.searchResult = default;
                this.exception = exception;
            }
        }

        /// <summary>
        /// Checks cancellation before calling the provider and rethrows cancellation coming from
        /// it. Any other failure becomes a failure outcome. The exception is wrapped only when the
        /// searcher is an IPartProvider with a non-null ProviderInfo; otherwise it is returned as
        /// is.
        /// </summary>
        private static async Task<SearchItemResult<IPartSearch, SearchResult>> HandleSearchItemAsync(IPartSearch partSearch, SearchRequest request, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                var result = await partSearch.SearchAsync(request, cancellationToken).ConfigureAwait(false);
                return new SearchItemResult<IPartSearch, SearchResult>(partSearch, result, result.PartialExceptions?.ToList());
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if ((partSearch as IPartProvider)?.ProviderInfo is PartProviderInfo providerInfo)
                {
                    ex = Wrap(providerInfo, ex);
                }
                return new SearchItemResult<IPartSearch, SearchResult>(partSearch, ex);
            }
        }

        public CategoriesTree GetCategories()
        {
            return GetCategoriesInternal().Result;
        }

        public Task<CategoriesTree> GetCategoriesAsync()
        {
            return GetCategoriesInternal();
        }

        /// <summary>
        /// Queries each registered provider implementing IHasPartCategories in turn and folds its
        /// tree into one result. It applies neither the availability filter nor the semaphore.
        /// There is no catch, so one provider's failure fails the whole call.
        /// </summary>
        protected virtual async Task<CategoriesTree> GetCategoriesInternal()
        {
            var result = new CategoriesTree();

            foreach (var partProvider in PartProviders.ToList())
            {
                if (partProvider is IHasPartCategories categoriesManager)
                {
                    var categories = await categoriesManager.GetCategoriesAsync().ConfigureAwait(false);
                    MergeCategoriesTrees(result, categories);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds only what is not present yet. A root item already contained, or an item key already
        /// present, keeps the earlier entry, so the first provider in list order wins on
        /// duplicates.
        /// </summary>
        private static void MergeCategoriesTrees(CategoriesTree source, CategoriesTree addition)
        {
            foreach (var rootItem in addition.RootItems)
            {
                if (!source.RootItems.Contains(rootItem))
                {
                    source.RootItems.Add(rootItem);
                }
            }

            foreach (var item in addition.Items)
            {
                if (!source.Items.ContainsKey(item.Key))
                {
                    source.Items.Add(item.Key, item.Value);
                }
            }
        }

        public AlternativesResult GetAlternatives(AlternativesRequest request)
        {
            return GetAlternativesInternal(request).Result;
        }

        public Task<AlternativesResult> GetAlternativesAsync(AlternativesRequest request)
        {
            return GetAlternativesInternal(request);
        }

        /// <summary>
        /// Asks only the first provider that implements IAlternativesSearch and whose ProviderInfo
        /// equals the request's. With no match, AlternativesResult.Empty is returned. Availability
        /// is not checked here.
        /// </summary>
        protected virtual async Task<AlternativesResult> GetAlternativesInternal(AlternativesRequest request)
        {
            foreach (var partProvider in this.PartProviders.ToList())
            {
                if (partProvider is IAlternativesSearch alternativesSearch && partProvider.ProviderInfo.Equals(request.ProviderInfo))
                {
                    return await alternativesSearch.GetAlternativesAsync(request).ConfigureAwait(false);
                }
            }

            return AlternativesResult.Empty;
        }

        public SuggestionsResult GetSuggestions(SuggestionsRequest request)
        {
            return GetSuggestionsInternal(request).Result;
        }

        public Task<SuggestionsResult> GetSuggestionsAsync(SuggestionsRequest request)
        {
            return GetSuggestionsInternal(request);
        }

        /// <summary>
        /// Collects suggestions from each provider implementing ISuggestionsSearch, one after
        /// another in list order. A null result or null list is skipped, while an exception is not
        /// caught.
        /// </summary>
        protected virtual async Task<SuggestionsResult> GetSuggestionsInternal(SuggestionsRequest request)
        {
            var results = new List<Suggestion>();

            foreach (var partProvider in this.PartProviders.ToList())
            {
                if (partProvider is ISuggestionsSearch suggestionsSearch)
                {
                    var result = await suggestionsSearch.GetSuggestionsAsync(request).ConfigureAwait(false);
                    if (result?.Suggestions != null)
                    {
                        results.AddRange(result.Suggestions);
                    }
                }
            }

            return new SuggestionsResult
            {
                Suggestions = results,
            };
        }

        /// <summary>
        /// Only available providers implementing ISupplierPartManager are asked. Null lists are
        /// skipped and the rest are concatenated in provider order without deduplication, so a
        /// supplier reported by two providers appears twice.
        /// </summary>
        public IList<Supplier> GetAllSuppliers()
        {
            var result = new List<Supplier>();
            foreach (var supplierPartManager in PartProviders.Where(provider => provider.IsAvailable()).OfType<ISupplierPartManager>())
            {
                var suppliers = supplierPartManager.GetAllSuppliers();
                if (suppliers != null)
                {
                    result.AddRange(suppliers);
                }
            }
            return result;
        }

        /// <summary>
        /// Same filtering and concatenation as GetAllSuppliers, but for each provider's selected
        /// suppliers.
        /// </summary>
        public IList<Supplier> GetSelectedSuppliers()
        {
            var result = new List<Supplier>();
            foreach (var supplierPartManager in PartProviders.Where(provider => provider.IsAvailable()).OfType<ISupplierPartManager>())
            {
                var suppliers = supplierPartManager.GetSelectedSuppliers();
                if (suppliers != null)
                {
                    result.AddRange(suppliers);
                }
            }
            return result;
        }

        public SupplierPartsResult GetSupplierParts(SupplierPartsRequest request)
        {
            return GetSupplierPartsInternal(request).Result;
        }

        public Task<SupplierPartsResult> GetSupplierPartsAsync(SupplierPartsRequest request)
        {
            return GetSupplierPartsInternal(request);
        }

        public BatchSupplierPartsResult GetSupplierParts(BatchSupplierPartsRequest request)
        {
            return GetBatchSupplierPartsInternal(request, CancellationToken.None)
                .Result;
        }

        public Task<BatchSupplierPartsResult> GetSupplierPartsAsync(BatchSupplierPartsRequest request, CancellationToken cancellationToken)
        {
            return GetBatchSupplierPartsInternal(request, cancellationToken);
        }

        /// <summary>
        /// Finds the provider by the request's ProviderInfo through GetPartProvider, so it may wait
        /// on the semaphore. If none matches or it does not implement ISupplierPartManager, a
        /// completed task with SupplierPartsResult.Empty is returned.
        /// </summary>
        protected virtual Task<SupplierPartsResult> GetSupplierPartsInternal(SupplierPartsRequest request)
        {
            var supplierPartManager = this.GetPartProvider(request.ProviderInfo) as ISupplierPartManager;
            if (supplierPartManager == null)
            {
                return Task.FromResult(SupplierPartsResult.Empty);
            }

            return supplierPartManager.GetSupplierPartsAsync(request);
        }

        /// <summary>
        /// Same lookup as GetSupplierPartsInternal, for the batch request; the cancellation token
        /// is passed on only to the provider call.
        /// </summary>
        protected virtual Task<BatchSupplierPartsResult> GetBatchSupplierPartsInternal(BatchSupplierPartsRequest request, CancellationToken cancellationToken)
        {
            var supplierPartManager = this.GetPartProvider(request.ProviderInfo) as ISupplierPartManager;
            if (supplierPartManager == null)
            {
                return Task.FromResult(BatchSupplierPartsResult.Empty);
            }

            return supplierPartManager.GetSupplierPartsAsync(request, cancellationToken);
        }

        public PartsResult Get(GetBySpnRequest request)
        {
            return SupplierSearchInternal(request)
                .Result;
        }

        public Task<PartsResult> GetAsync(GetBySpnRequest request)
        {
            return SupplierSearchInternal(request);
        }

        public BatchPartsBySpnResult Get(BatchGetBySpnRequest request)
        {
            return SupplierSearchInternal(request, CancellationToken.None)
                .Result;
        }

        public Task<BatchPartsBySpnResult> GetAsync(BatchGetBySpnRequest request, CancellationToken cancellationToken)
        {
            return SupplierSearchInternal(request, cancellationToken);
        }

        /// <summary>
        /// Asks available ISupplierPartManager providers one at a time, appending their parts in
        /// list order. This catch has no separate OperationCanceledException clause, so a
        /// cancellation thrown by a provider is recorded as a partial exception like any other
        /// failure. TotalFound is the number of parts collected.
        /// </summary>
        protected virtual async Task<PartsResult> SupplierSearchInternal(GetBySpnRequest request)
        {
            var results = new List<ManufacturerPart>();
            List<Exception> partialExceptions = null;

            foreach (var partProvider in GetAvailablePartProvidersList())
            {
                if (partProvider is ISupplierPartManager supplierPartManager)
                {
                    try
                    {
                        var response = await supplierPartManager.GetAsync(request).ConfigureAwait(false);
                        results.AddRange(response.ManufacturerParts);
                    }
                    catch (Exception ex)
                    {
                        partialExceptions = partialExceptions ?? new List<Exception>();
                        ex = Wrap(partProvider.ProviderInfo, ex);
                        partialExceptions.Add(ex);
                    }
                }
            }

            return new PartsResult
            {
                ManufacturerParts = results,
                PartialExceptions = partialExceptions,
                TotalFound = results.Count,
            };
        }

        /// <summary>
        /// Batch counterpart that runs together the providers implementing ISupplierPartManager and
        /// passing PartManagerFilter, with a null filter admitting all. Results for the same
        /// SupplierPartDescriptor are merged in provider order, as in the batch GetInternal.
        /// </summary>
        protected virtual async Task<BatchPartsBySpnResult> SupplierSearchInternal(BatchGetBySpnRequest request, CancellationToken cancellationToken)
        {
            var results = new Dictionary<SupplierPartDescriptor, PartsResult>();
            List<Exception> partialExceptions = null;

            foreach (var result in await Task.WhenAll(GetAvailablePartProvidersList()
                    .OfType<ISupplierPartManager>()
                    .Where(partManager => request.PartManagerFilter == null || request.PartManagerFilter(partManager))
                    .Select(manager => HandleSupplierSearchItemAsync(manager, request, cancellationToken)).ToList())
                .ConfigureAwait(false))
            {
                foreach (var resultPair in result.Results)
                {
                    if (results.ContainsKey(resultPair.Key))
                    {
                        results[resultPair.Key].Merge(resultPair.Value);
                    }
                    else
                    {
                        results[resultPair.Key] = resultPair.Value;
                    }
                }

                if (result.PartialExceptions != null)
                {
                    partialExceptions = partialExceptions ?? new List<Exception>();
                    partialExceptions.AddRange(result.PartialExceptions);
                }
            }

            return new BatchPartsBySpnResult
            {
                Results = results,
                PartialExceptions = partialExceptions,
            };
        }

        /// <summary>
        /// Mirrors HandleGetItemAsync, except the exception is wrapped only when the manager is
        /// also an IPartProvider with a non-null ProviderInfo.
        /// </summary>
        private static async Task<BatchPartsBySpnResult> HandleSupplierSearchItemAsync(ISupplierPartManager supplierPartManager, BatchGetBySpnRequest request, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await supplierPartManager.GetAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if ((supplierPartManager as IPartProvider)?.ProviderInfo is PartProviderInfo providerInfo)
                {
                    ex = Wrap(providerInfo, ex);
                }

                var result = BatchPartsBySpnResult.CreateEmpty();
                result.PartialExceptions = new List<Exception> { ex };
                return result;
            }
        }

        #endregion
    }
}
