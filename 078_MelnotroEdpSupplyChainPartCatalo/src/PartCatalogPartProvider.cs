/*
 * Answers part lookups, keyword searches, supplier-part queries and category requests for one
 * vault by turning each request into a part catalog search and mapping the responses into
 * manufacturer parts. Single lookups by manufacturer part number, by part id and by supplier part
 * number all build an option set, search with a fixed page size and go through one shared response
 * parser. Keyword search uses the platform API client instead when that client exists and the
 * custom offers merge option was on when the provider was built. Batch calls either run lookups in
 * parallel on a static scheduler shared by every instance or loop over the descriptors one at a
 * time. The category tree is a single fixed node, built lazily on first request.
 */
namespace Melnotro.Edp.SupplyChain.PartCatalogPartProvider
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using DXP;

    using RT_ClientServerInterface;

    using AfsInteraction = Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

    using Melnotro.Dxp.Interfaces;
    using Melnotro.Dxp.Classes;
    using Melnotro.Edp.SupplyChain.Afs;
    using Melnotro.Edp.SupplyChain.Common;
    using Melnotro.Edp.SupplyChain.Contracts.Dto;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers;
    using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;
    using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
    using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
    using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;

    using LimitedConcurrencyLevelTaskScheduler = Melnotro.Dxp.Edms.InUseManager.Threading.LimitedConcurrencyLevelTaskScheduler;
    using FilterPartItem = Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch.PartItemFilter;

    public class PartCatalogPartProvider : IPartProvider, IPartSearch, ISupplierPartManager, IHasPartCategories, IHasVaultId, IPartProviderOptions
    {
        /// <summary>
        /// Used as the provider name in GetProviderInfo, so it becomes part of the ProviderInfo
        /// that request checks compare against.
        /// </summary>
        protected const string PartSourceName = "ODBC";

        /// <summary>
        /// Sent to the part catalog as the option "PartSourceType=2", which
        /// GetPartCatalogSearchOptions adds to every search.
        /// </summary>
        protected const int OdbcPartSourceType = 2;

        /// <summary>
        /// Page size for lookups by manufacturer or supplier part number; keyword search uses the
        /// request's own size instead.
        /// </summary>
        protected const int DefaultPageSize = 10;
        /// <summary>
        /// Id of the provider's only category; SearchInternal returns nothing when the request
        /// names categories and this id is not among them.
        /// </summary>
        protected const int PartCatalogCategoryId = 5000000;

        protected const string PartCatalogCategoryName = "Custom Parts Provider";

        protected const int MaxParallelTasks = 4;

        /// <summary>
        /// Static, so the concurrency limit built from MaxParallelTasks applies across all provider
        /// instances, not per instance.
        /// </summary>
        protected static readonly LimitedConcurrencyLevelTaskScheduler TaskScheduler = new LimitedConcurrencyLevelTaskScheduler(MaxParallelTasks);

        /// <summary>
        /// Built on first access through BuildCategoriesTree; the same tree object is then handed
        /// to every caller.
        /// </summary>
        private readonly Lazy<CategoriesTree> categoriesTree;
        private readonly bool isCustomOffersMergeEnabled;

        public PartCatalogPartProvider(AfsInteraction.VaultId vaultId)
        {
            this.VaultId = vaultId;
            this.categoriesTree = new Lazy<CategoriesTree>(BuildCategoriesTree);
            this.ProviderInfo = GetProviderInfo(vaultId.VaultGuid);
            this.Enabled = true;
            // Read once here, so changing the option later has no effect on an existing instance.
            this.isCustomOffersMergeEnabled = IsCustomOffersMergeEnabled();
        }

        public static PartProviderInfo GetProviderInfo(string vaultGuid) => new(PartSourceName, vaultGuid, PartProviderType.PartCatalog);

        #region IPartProvider

        public PartProviderInfo ProviderInfo { get; }

        public PartSourceType PartSourceType => PartSourceType.ODBC;

        public bool Enabled { get; set; }

        public AfsInteraction.VaultId VaultId { get; }

        /// <summary>
        /// Resolved through Config.Vaults on every access rather than cached, so each use of Vault
        /// does a fresh lookup.
        /// </summary>
        protected IVaultItem Vault => Config.Vaults.GetVault(this.VaultId);

        /// <summary>
        /// False when the provider is disabled or the vault id no longer resolves to a vault.
        /// </summary>
        public bool IsAvailable() => this.Enabled && this.Vault != null;

        private static bool IsCustomOffersMergeEnabled()
        {
            var options = GlobalVars.Client.GetInternalOptions();
            // A missing option counts as disabled; the value is only read after OptionExists
            // confirms it.
            return options.OptionExists("EDMS.CustomOffersMerge") && options.ReadBoolean("EDMS.CustomOffersMerge");
        }

        /// <summary>
        /// Preferences are not stored, so both load and save do nothing.
        /// </summary>
        public void LoadPreferences()
        {
        }

        public void SavePreferences()
        {
        }

        /// <summary>
        /// Builds a new page and form on every call.
        /// </summary>
        public IOptionsPage GetOptionsPage() => new OptionsPage(new OptionsForm());

        /// <summary>
        /// The part catalog lists no manufacturers of its own.
        /// </summary>
        public IReadOnlyList<ManufacturerInfo> GetAllManufactures() => new List<ManufacturerInfo>();

        #endregion

        #region IPartSearch

        /// <summary>
        /// A request without ProviderInfo passes a null guid and type, which turns off both the
        /// source check in GetInternal and the source filtering in the parser.
        /// </summary>
        public PartsResult Get(PartsRequest request)
            => this.GetInternal(request.Descriptor, request.ProviderInfo?.Guid, request.ProviderInfo?.SourceType, request.InStock, request.Options);

        /// <summary>
        /// Runs on the ambient current scheduler, not the limited static scheduler used by the
        /// batch path.
        /// </summary>
        public Task<PartsResult> GetAsync(PartsRequest request)
            => Task.Factory.StartNew(() => this.GetInternal(request.Descriptor, request.ProviderInfo?.Guid, request.ProviderInfo?.SourceType, request.InStock, request.Options));

        /// <summary>
        /// Blocks on the async batch call, so a failure surfaces as an AggregateException from
        /// Result.
        /// </summary>
        public BatchPartsResult Get(BatchPartsRequest request)
            => this.GetAsync(request, CancellationToken.None).Result;

        public async Task<BatchPartsResult> GetAsync(BatchPartsRequest request, CancellationToken cancellationToken)
        {
            // Distinct is needed because ToDictionary below throws on duplicate keys; duplicate
            // descriptors share one lookup and one result.
            var descriptors = request.Descriptors.Distinct().ToList();

            var results = await Task.WhenAll(
                    descriptors.Select(item => this.GetInternalAsync(item, request.ProviderInfo?.Guid, request.ProviderInfo?.SourceType, request.InStock, request.Options, cancellationToken)))
                .ConfigureAwait(false);

            // Task.WhenAll keeps input order, so results[i] belongs to descriptors[i].
            var mappedResults = Enumerable.Range(0, descriptors.Count)
                .ToDictionary(i => descriptors[i], i => results[i]);

            return new BatchPartsResult { Results = mappedResults };
        }

        protected virtual Task<PartsResult> GetInternalAsync(PartDescriptor descriptor, string partSourceGuid, PartProviderType? partProviderType, bool inStock, IEnumerable<string> requestOptions, CancellationToken cancellationToken)
        {
            // Queued on the static scheduler, so a large batch runs at most MaxParallelTasks
            // lookups at a time; a cancelled token stops tasks that have not started yet.
            return Task.Factory.StartNew(
                    () => this.GetInternal(descriptor, partSourceGuid, partProviderType, inStock, requestOptions),
                    cancellationToken,
                    TaskCreationOptions.None,
                    TaskScheduler);
        }

        /// <summary>
        /// Resolves one descriptor to manufacturer parts through a search by manufacturer part
        /// number, after getting the manufacturer and number from a part choice when the descriptor
        /// lacks them.
        /// </summary>
        protected virtual PartsResult GetInternal(PartDescriptor descriptor, string partSourceGuid, PartProviderType? partProviderType, bool inStock, IEnumerable<string> requestOptions)
        {
            // Compared ordinally and case-sensitively here, while the response parser compares
            // source guids ignoring case.
            if (!string.IsNullOrEmpty(partSourceGuid) && !string.Equals(partSourceGuid, this.ProviderInfo.Guid))
            {
                return PartsResult.CreateEmpty();
            }

            var manufacturerName = descriptor.Manufacturer;
            var partNumber = descriptor.PartNumber;
            var partId = descriptor.Id;
            
            // If either manufacturer or part number is missing, both are replaced from the part
            // choice, so a descriptor must then carry an id and the request a source guid.
            if (string.IsNullOrEmpty(manufacturerName) || string.IsNullOrEmpty(partNumber))
            {
                if (string.IsNullOrEmpty(partId) || string.IsNullOrEmpty(partSourceGuid))
                {
                    return PartsResult.CreateEmpty();
                }

                var partChoices = Vault.PartCatalogClient.GetPartChoicesInfo(new PartIdentifier
                {
                    PartId = partId,
                    PartSourceGuid = partSourceGuid
                });
                // Only the first choice is used; for example a descriptor with only Id set takes
                // that choice's ManufacturerName and Mpn as the search terms.
                var partChoice = partChoices?.FirstOrDefault();
                if (partChoice == null)
                {
                    return PartsResult.CreateEmpty();
                }

                manufacturerName = partChoice.ManufacturerName;
                partNumber = partChoice.Mpn;
            }

            var options = GetPartCatalogSearchOptions(requestOptions);
            // Restricts the number search to one manufacturer, e.g. the option
            // "ManufacturerName=X" when the manufacturer is X.
            options.Add($"{nameof(PartChoice.ManufacturerName)}={manufacturerName}");

            var partCatalogSearchRequest = new PartSearchRequest
            {
                Offset = 0,
                PageSize = DefaultPageSize,
                SearchValue = partNumber,
                Filter = GetFilterPartItem(inStock),
                Options = options.ToArray()
            };

            var partCatalogSearchResponse = this.Vault.PartCatalogClient.SearchPartByManufacturerPartNumber(partCatalogSearchRequest);
            ParsePartCatalogSearchResponse(partCatalogSearchResponse, partSourceGuid, partProviderType, out var totalFound, out var parts, out var exceptions);
            // Narrows the results to the part with the requested id, using a case-sensitive
            // ordinal comparison; TotalFound still reports the unfiltered count.
            if (!string.IsNullOrWhiteSpace(partId))
            {
                parts = parts.Where(p => p.Id == partId).ToList();
            }

            return new PartsResult
            {
                TotalFound = totalFound,
                PartialExceptions = exceptions,
                ManufacturerParts = parts
            };
        }

        public SearchResult Search(SearchRequest request) => this.SearchInternal(request, CancellationToken.None);

        public Task<SearchResult> SearchAsync(SearchRequest request) => Task.Factory.StartNew(() => this.SearchInternal(request, CancellationToken.None));

        /// <summary>
        /// The token is checked by the search itself and also keeps the task from starting if it is
        /// already cancelled.
        /// </summary>
        public Task<SearchResult> SearchAsync(SearchRequest request, CancellationToken cancellationToken) => Task.Factory.StartNew(() => this.SearchInternal(request, cancellationToken), cancellationToken);

        protected virtual SearchResult SearchInternal(SearchRequest request, CancellationToken cancellationToken)
        {
            // A null or empty category list means no category filter.
            if (request.Categories != null && request.Categories.Any() && !request.Categories.Contains(PartCatalogCategoryId))
            {
                return SearchResult.CreateEmpty();
            }

            // A zero page size short-circuits before any remote call.
            if (request.Size == 0)
            {
                return SearchResult.CreateEmpty();
            }

            cancellationToken.ThrowIfCancellationRequested();

            // Needs both a platform API client on the vault and the option read in the
            // constructor; otherwise the part catalog keyword search below is used.
            if (this.Vault.PlatformAPIClient != null && this.isCustomOffersMergeEnabled)
            {
                // The offset is passed as a string, e.g. offset 20 becomes "20".
                var searchPartsTask = this.Vault.PlatformAPIClient.SearchPartsAsync(
                    request.SearchData,
                    request.Size,
                    request.Offset.ToString());
                // Blocks this thread until the platform API search finishes.
                ParsePlatformApiClientResponse(
                    Melnotro.Dxp.Classes.AsyncHelper.RunSync(() => searchPartsTask),
                    out var totalFound,
                    out var parts,
                    out var exceptions);
                return new SearchResult
                {
                    TotalFound = totalFound,
                    PartialExceptions = exceptions,
                    ManufacturerParts = parts
                };
            }

            // Page offset, size, filters and options come from the request, unlike the number
            // lookups, which always start at offset 0 with DefaultPageSize.
            var jocaSearchRequest = new PartSearchRequest
            {
                Offset = request.Offset,
                PageSize = request.Size,
                SearchValue = request.SearchData,
                Filter = GetFilterPartItem(request.Filters),
                Options = GetPartCatalogSearchOptions(request).ToList()
            };

            var response = Vault.PartCatalogClient.SearchPartByKeyword(jocaSearchRequest);
            // Parsed without a source guid, so responses from every part source are kept.
            ParsePartCatalogSearchResponse(response, out var totalFound2, out var parts2, out var exceptions2);
            return new SearchResult
            {
                PartialExceptions = exceptions2,
                TotalFound = totalFound2,
                ManufacturerParts = parts2
            };
        }

        #endregion

        #region ISupplierPartManager

        /// <summary>
        /// Both return null rather than an empty list, so callers must handle null.
        /// </summary>
        public IList<Supplier> GetAllSuppliers() => null;
        public IList<Supplier> GetSelectedSuppliers() => null;

        #endregion

        #region ISupplierPartProvider

        public SupplierPartsResult GetSupplierParts(SupplierPartsRequest request) => this.GetSupplierPartsInternal(request);

        public Task<SupplierPartsResult> GetSupplierPartsAsync(SupplierPartsRequest request) => Task.Factory.StartNew(() => this.GetSupplierPartsInternal(request));

        public BatchSupplierPartsResult GetSupplierParts(BatchSupplierPartsRequest request) => this.BatchGetSupplierPartsInternal(request, CancellationToken.None);

        public Task<BatchSupplierPartsResult> GetSupplierPartsAsync(BatchSupplierPartsRequest request, CancellationToken cancellationToken) => Task.Factory.StartNew(() => this.BatchGetSupplierPartsInternal(request, cancellationToken), cancellationToken);

        /// <summary>
        /// Looks up supplier parts for each descriptor in turn on the calling thread, with
        /// cancellation checked before each one.
        /// </summary>
        protected virtual BatchSupplierPartsResult BatchGetSupplierPartsInternal(BatchSupplierPartsRequest request, CancellationToken cancellationToken)
        {
            // Unlike the single part lookup, a null ProviderInfo here does not match and gives an
            // empty result.
            if (!this.ProviderInfo.Equals(request.ProviderInfo))
            {
                return BatchSupplierPartsResult.Empty;
            }

            cancellationToken.ThrowIfCancellationRequested();

            var result = new BatchSupplierPartsResult { SupplierParts = new Dictionary<PartDescriptor, IList<SupplierPart>>() };

            // One request object is reused, with only its descriptor swapped on each pass; this
            // works because GetSupplierPartsInternal reads it synchronously and does not keep it.
            var singleRequest = new SupplierPartsRequest
            {
                ProviderInfo = request.ProviderInfo,
                Options = request.Options,
                InStock = request.InStock,
            };

            foreach (var descriptor in request.PartsDescriptors)
            {
                cancellationToken.ThrowIfCancellationRequested();

                singleRequest.ProviderInfo = this.ProviderInfo;
                singleRequest.PartDescriptor = descriptor;

                var singleResult = this.GetSupplierPartsInternal(singleRequest);
                // A descriptor listed twice is searched twice and the later result overwrites the
                // earlier one.
                result.SupplierParts[descriptor] = singleResult.SupplierParts;
            }

            return result;
        }

        /// <summary>
        /// Finds the manufacturer part for the descriptor and returns its supplier links.
        /// </summary>
        protected virtual SupplierPartsResult GetSupplierPartsInternal(SupplierPartsRequest request)
        {
            if (!this.ProviderInfo.Equals(request.ProviderInfo))
            {
                return SupplierPartsResult.Empty;
            }

            var options = GetPartCatalogSearchOptions(request);
            options.Add($"{nameof(PartChoice.ManufacturerName)}={request.PartDescriptor.Manufacturer}");

            var searchRequest = new PartSearchRequest
            {
                Offset = 0,
                PageSize = DefaultPageSize,
                SearchValue = request.PartDescriptor.PartNumber,
                Filter = FilterPartItem.None,
                Options = options.ToArray()
            };

            var partCatalogSearchResponse = this.Vault.PartCatalogClient.SearchPartByManufacturerPartNumber(searchRequest);
            ParsePartCatalogSearchResponse(partCatalogSearchResponse, out _, out var parts, out var exceptions);

            // Only the first manufacturer part's supplier links are returned; when no part is
            // found, Empty is returned and any partial exceptions are dropped.
            var firstManufacturerPart = parts.FirstOrDefault();
            if (firstManufacturerPart == null)
            {
                return SupplierPartsResult.Empty;
            }

            return new SupplierPartsResult
            {
                SupplierParts = firstManufacturerPart.SupplierLinks.ToList(),
                PartialExceptions = exceptions
            };
        }

        #endregion

        #region IPartSearch2

        /// <summary>
        /// Lookups by supplier part number search every source; no source guid check is made.
        /// </summary>
        public PartsResult Get(GetBySpnRequest request) => this.GetInternal(request.Descriptor, request.InStock, request.Options);

        public Task<PartsResult> GetAsync(GetBySpnRequest request) => Task.Factory.StartNew(() => this.GetInternal(request.Descriptor, request.InStock, request.Options));

        /// <summary>
        /// Runs the lookups one after another on the calling thread; a repeated descriptor is
        /// searched again and its later result is kept.
        /// </summary>
        public BatchPartsBySpnResult Get(BatchGetBySpnRequest request)
        {
            var results = new Dictionary<SupplierPartDescriptor, PartsResult>();

            foreach (var descriptor in request.Descriptors)
            {
                var result = this.GetInternal(descriptor, request.InStock, request.Options);

                results[descriptor] = result;
            }

            return new BatchPartsBySpnResult
            {
                Results = results
            };
        }

        public async Task<BatchPartsBySpnResult> GetAsync(BatchGetBySpnRequest request, CancellationToken cancellationToken)
        {
            // Distinct keeps ToDictionary from throwing on duplicate keys, and WhenAll's ordered
            // results line up with the descriptor indexes.
            var descriptors = request.Descriptors.Distinct().ToList();

            var results = await Task.WhenAll(
                    descriptors.Select(item => this.GetInternalAsync(item, request.InStock, request.Options, cancellationToken)))
                .ConfigureAwait(false);

            var mappedResults = Enumerable.Range(0, descriptors.Count)
                .ToDictionary(i => descriptors[i], i => results[i]);

            return new BatchPartsBySpnResult { Results = mappedResults };
        }

        protected virtual Task<PartsResult> GetInternalAsync(SupplierPartDescriptor descriptor, bool inStock, IEnumerable<string> requestOptions, CancellationToken cancellationToken)
        {
            // Queued on the shared limited scheduler; the caller's token is not passed to the
            // task.
            return Task.Factory.StartNew(
                () => this.GetInternal(descriptor, inStock, requestOptions),
                CancellationToken.None,
                TaskCreationOptions.None,
                TaskScheduler);
        }

        protected virtual PartsResult GetInternal(SupplierPartDescriptor descriptor, bool inStock, IEnumerable<string> requestOptions)
        {
            var options = GetPartCatalogSearchOptions(requestOptions);
            // Restricts the search to one supplier, e.g. "SupplierName=Y" when the descriptor's
            // supplier is Y.
            options.Add($"SupplierName={descriptor.SupplierName}");

            var searchRequest = new PartSearchRequest
            {
                Offset = 0,
                PageSize = DefaultPageSize,
                SearchValue = descriptor.SupplierPartNumber,
                Filter = GetFilterPartItem(inStock),
                Options = options.ToArray()
            };

            var partCatalogSearchResponse = this.Vault.PartCatalogClient.SearchPartBySupplierPartNumber(searchRequest);
            ParsePartCatalogSearchResponse(partCatalogSearchResponse, out var totalFound, out var parts, out var exceptions);

            return new PartsResult
            {
                TotalFound = totalFound,
                PartialExceptions = exceptions,
                ManufacturerParts = parts
            };
        }

        #endregion

        #region IHasPartCategories

        public CategoriesTree GetCategories() => this.GetCategoriesInternal();
        
        /// <summary>
        /// Wraps the same lazy tree in a task; the first caller on either path builds it.
        /// </summary>
        public Task<CategoriesTree> GetCategoriesAsync() => Task.Factory.StartNew(this.GetCategoriesInternal);
        
        protected virtual CategoriesTree GetCategoriesInternal() => this.categoriesTree.Value;

        #endregion

        /// <summary>
        /// Parses without source filtering by passing a null guid and type.
        /// </summary>
        private static void ParsePartCatalogSearchResponse(
            IReadOnlyCollection<PartSearchResponse> response,
            out int totalFound,
            out List<ManufacturerPart> manufacturerParts,
            out List<Exception> partialExceptions)
        {
            ParsePartCatalogSearchResponse(response, null, null, out totalFound, out manufacturerParts, out partialExceptions);
        }

        /// <summary>
        /// Merges every source response into one part list, one total and one error list,
        /// optionally keeping only the responses of one source.
        /// </summary>
        private static void ParsePartCatalogSearchResponse(
            IReadOnlyCollection<PartSearchResponse> response,
            string partSourceGuid,
            PartProviderType? partProviderType,
            out int totalFound,
            out List<ManufacturerPart> manufacturerParts,
            out List<Exception> partialExceptions)
        {
            // Built from all responses before the source filter below, so failures from skipped
            // sources are still reported.
            partialExceptions = response.Where(r => !r.IsSuccess).Select(r => new Exception(r.ErrorMessage)).ToList();

            manufacturerParts = new List<ManufacturerPart>();
            totalFound = 0;

            foreach (var source in response)
            {
                // Filtering needs a guid and a known, non-Unknown provider type; for example
                // sources with totals 3 and 5, with the guid matching the first, give totalFound
                // 3.
                if (!string.IsNullOrEmpty(partSourceGuid)
                    && partProviderType.HasValue
                    && partProviderType != PartProviderType.Unknown
                    && !string.Equals(partSourceGuid, source.PartSourceGuid, StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                // Convert.ToInt32 throws if a source total is out of the Int32 range.
                totalFound += Convert.ToInt32(source.TotalNumber);
                if (source.ManufacturerParts != null)
                {
                    // Each part is mapped with the guid of the source that returned it.
                    manufacturerParts.AddRange(source.ManufacturerParts.Select(item => item.FromDto(source.PartSourceGuid, false)));
                }
            }
        }

        /// <summary>
        /// Maps a platform API search result into the same three outputs as the part catalog
        /// parser, so both search paths build the same SearchResult.
        /// </summary>
        private static void ParsePlatformApiClientResponse(
            StrawberryShake.IOperationResult<Melnotro.PlatformAPIClient.IDesPartSearchResult> response,
            out int totalFound,
            out List<ManufacturerPart> manufacturerParts,
            out List<Exception> partialExceptions)
        {
            // Missing data gives no parts and a zero total. The list of GraphQL errors and the
            // parts are both taken from the same result.
            partialExceptions = response.Errors.Select(e => new Exception(e.Message)).ToList();
            manufacturerParts = response.Data?.DesPartSearch?.Nodes.Select(DesPartSearchHelper.ToManufacturerPart).ToList() ?? new List<ManufacturerPart>();
            totalFound = response.Data?.DesPartSearch?.TotalCount ?? 0;
        }

        /// <summary>
        /// Makes a one-node tree: the root is the provider's only category, has no children and is
        /// also the only entry in the id lookup.
        /// </summary>
        private static CategoriesTree BuildCategoriesTree()
        {
            var rootCategoryTreeItem = new CategoriesTreeItem
            {
                Id = PartCatalogCategoryId,
                Name = PartCatalogCategoryName,
                Children = new List<CategoriesTreeItem>(0),
            };

            return new CategoriesTree
            {
                RootItems = new List<CategoriesTreeItem> { rootCategoryTreeItem },
                Items = new Dictionary<int, CategoriesTreeItem>
                {
                    { PartCatalogCategoryId, rootCategoryTreeItem }
                }
            };
        }

        private static ISet<string> GetPartCatalogSearchOptions(RequestBase request) => GetPartCatalogSearchOptions(request.Options);

        /// <summary>
        /// Joins the default options, the request options (null counts as none) and the part source
        /// type into one set, so repeated entries collapse; callers then add their own
        /// ManufacturerName or SupplierName entry.
        /// </summary>
        private static ISet<string> GetPartCatalogSearchOptions(IEnumerable<string> requestOptions) =>
            new HashSet<string>(PartCatalogOptions.Default.Concat(requestOptions ?? Enumerable.Empty<string>()))
            {
                $"{nameof(PartChoice.PartSourceType)}={OdbcPartSourceType}"
            };

        /// <summary>
        /// Combines the request's flags, so in stock plus RoHS compliant gives InStock | RoHS, and
        /// neither gives None.
        /// </summary>
        private static FilterPartItem GetFilterPartItem(SearchFilters requestFilters)
        {
            var filter = FilterPartItem.None;
            if (requestFilters.InStock)
            {
                filter |= FilterPartItem.InStock;
            }

            if (requestFilters.RoHSCompliant)
            {
                filter |= FilterPartItem.RoHS;
            }

            return filter;
        }

        /// <summary>
        /// Only the in-stock flag is available on the part lookups, so RoHS filtering is never
        /// applied here.
        /// </summary>
        private static FilterPartItem GetFilterPartItem(bool inStock)
        {
            var filter = FilterPartItem.None;
            if (inStock)
            {
                filter |= FilterPartItem.InStock;
            }

            return filter;
        }
    }
}
