/*
 * Searches one local component library in memory: the first search reads every component through
 * the library reader, converts each to component info and keeps the list as a cache, unless the
 * cache was filled earlier by walking a library that is not installed. Each later search runs over
 * that cached list. A keyword step scores and orders the components, a parameter-filter step drops
 * those failing any filter group, and sort descriptions then add secondary ordering. Searches run
 * on the thread pool and are wrapped in a paging result enumerator. Clearing the cache makes the
 * next search read the library again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.Classes.ProductManagement;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Wrappers;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using RT_Interfaces;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.SearchSource
{
    /// <summary>
    /// Serves three source interfaces from one cached component list, so a cache filled by either
    /// loading path is used by the same search code.
    /// </summary>
    internal class BaseLocalLibrarySearchSource : ICacheableSearchSource, INotInstalledLibrarySearchSource, Interfaces.SearchSources.ILocalLibrarySearchSource
    {
        /// <summary>
        /// Bundles the library identity, service and placer so every created component info carries
        /// them.
        /// </summary>
        private readonly LibraryRelatedDetails libraryRelatedDetails;
        private readonly ISdkRequestExecutor executor;
        protected readonly ILibraryDataReader Reader;
        protected readonly ComponentService Service;
        protected readonly IComponentPlacer<LocalLibraryPlacementInfo> Placer;

        /// <summary>
        /// Null means not loaded yet; GetSearchResponse fills it on first use, and ClearCache
        /// resets it to null.
        /// </summary>
        protected List<IComponentInfo> Cache { get; set; }
        private readonly object locker = new();
        /// <summary>
        /// Score for a keyword match that does not start at position 0 of a value.
        /// </summary>
        private const double BasicScore = 1;

        /// <summary>
        /// Doubles any score earned on the component Name, so a Name hit always outranks the same
        /// hit found only in Description or parameters.
        /// </summary>
        private const double PrioritizedFieldMultiplier = 2;

        /// <summary>
        /// Score for a match at position 0 of a value, making "begins with" rank above "contains".
        /// </summary>
        private const double BeginsFromKeywordMultiplier = 2;

        public BaseLocalLibrarySearchSource(string guid, string name, string path, SearchSourceType type, ISdkRequestExecutor executor, ILibraryDataReader reader, ComponentService service, IComponentPlacer<LocalLibraryPlacementInfo> placer)
        {
            libraryRelatedDetails = new LibraryRelatedDetails(guid, name, path, type, service, placer);
            this.executor = executor;
            this.Reader = reader;
            this.Service = service;
            this.Placer = placer;
            this.Type = type;
            Guid = guid;
            Name = name;
            Path = path;
        }

        /// <summary>
        /// Concatenates Guid, Name and Type with no separator, so two sources with the same Guid
        /// and Name but different types still get distinct ids.
        /// </summary>
        public string UniqueId => $"{Guid}{Name}{Type}";
        public string Guid { get; }
        public string Name { get; }
        public string Path { get; }
        public SearchSourceType Type { get; }

        /// <summary>A library file keeps no key fields here: components are keyed by their design item id.</summary>
        public List<string> KeyFields { get; } = new List<string>();

        public bool IsFacetCountSupported => false;

        /// <summary>
        /// True for both plain and embedded simulation source types.
        /// </summary>
        public bool IsSimulationLibrarySource => Type == SearchSourceType.Simulation || Type == SearchSourceType.EmbeddedSimulation;

        public List<string> DefaultFields { get; } = new List<string> { "Name", "Description" };

        /// <summary>
        /// Overwritten by every call to GetSearchResponse, so it holds the latest request, not a
        /// per-call value.
        /// </summary>
        public SearchRequest Request { get; protected set; }

        /// <summary>
        /// Runs the synchronous in-memory search on a thread-pool thread so the caller is not
        /// blocked while the library is first read.
        /// </summary>
        public virtual async Task<ISearchResultEnumerator> SearchAsync(SearchRequest request)
        {
            var searchResponse = await Task.Run(() =>
            {
                return GetSearchResponse(request);

            }).ConfigureAwait(false);
            // The enumerator gets the whole ordered array and pages it by request.PageSize.
            return new LocalSearchResultEnumerator(request.PageSize, searchResponse, request);
        }

        /// <summary>
        /// Also empties the comparer dictionary, which is static and so shared by all instances of
        /// this class.
        /// </summary>
        public void ClearCache()
        {
            Cache = null;
            comparerByFieldNameCache.Clear();
        }

        /// <summary>
        /// Replaces the cache with every component walked from First() until Next() returns null;
        /// later searches then find a non-null cache and never query the reader.
        /// </summary>
        public void LoadComponentsFromNotInstalledLibrary(ILibraryData libraryData)
        {
            Cache = new List<IComponentInfo>();
            var currentComponent = libraryData.First();
            while (currentComponent != null)
            {
                var componentInfo = CreateComponentInfo(currentComponent);
                Cache.Add(componentInfo);
                currentComponent = libraryData.Next();
            }
        }

        /// <summary>
        /// Filtering, keyword ordering and sorting are applied to the cached list; the reader is
        /// only queried when no cache exists yet.
        /// </summary>
        protected IComponentInfo[] GetSearchResponse(SearchRequest request)
        {
            Request = request;
            var options = "ExcludeParametersVisibility=True|ExcludeEmptySystemParameters=True|DeferredLoadModels=True|IncludeAllParameters=True";
            // Takes a snapshot of the cache before locking; the local copy is what gets filtered
            // below.
            var cache = Cache;
            lock (locker)
            {
                if (cache == null)
                {
                    var source = this.Reader.SearchComponentsEx(Guid, string.Empty, options)
                        .GetEnumerable()
                        .Select(CreateComponentInfo);

                    // An empty library is not stored, so Cache stays null and the next search
                    // queries the reader again.
                    cache = source.ToList();
                    if (cache.Any())
                    {
                        Cache = cache;
                    }

                    // On the first load with no field filters, keyword or sort, the full list is
                    // returned in reader order without further processing.
                    if (!request.Filters.FieldFilters.Any() && string.IsNullOrEmpty(request.Keyword)  
                                                            && (request.SortDescriptions == null || !request.SortDescriptions.Any()))
                        return cache.ToArray();
                }
            }

            // OrderBy with a constant key only turns the sequence into an ordered one so ThenBy
            // can be chained; since LINQ ordering is stable, the keyword-score order survives and
            // each sort field acts as a tie-breaker within it.
            var result = FilterByParameters(FilterByKeyword(cache, request.Keyword), request.Filters).OrderBy(m => true);

            if (request.SortDescriptions != null && request.SortDescriptions.Any())
            {
                foreach (var sortDescription in request.SortDescriptions)
                {
                    // A null description or header gives an empty field and is skipped.
                    var sortField = sortDescription?.Header;
                    var ascending = sortDescription?.IsSortedAscending ?? false;

                    // "<score>" is skipped because score order is already applied by
                    // FilterByKeyword.
                    if (string.IsNullOrEmpty(sortField) || sortField == "<score>")
                        continue;

                    // Components lacking the field yield a null key, which is passed to the
                    // field's comparer.
                    if (ascending)
                        result = result.ThenBy(m => m.DisplayedParametersValuesByName.GetValueOrDefault(sortField), GetComparer(sortField));
                    else
                        result = result.ThenByDescending(m => m.DisplayedParametersValuesByName.GetValueOrDefault(sortField), GetComparer(sortField));
                }
            }

            return result.ToArray();
        }

        private static readonly string[] RkmFieldPrefixes = { "Value", "Res", "Cap" };
        private static readonly Dictionary<string, IComparer<string>> comparerByFieldNameCache = new Dictionary<string, IComparer<string>>();
        /// <summary>
        /// Picks the comparer once per field name and remembers it; names starting with "Value",
        /// "Res" or "Cap" in any case get RkmNaturalStringComparer, all others
        /// NaturalStringComparer. For example "Resistance" and "capacitance" take the first.
        /// </summary>
        private static IComparer<string> GetComparer(string fieldName)
        {
            if (comparerByFieldNameCache.TryGetValue(fieldName, out var comparer))
                return comparer;

            if (RkmFieldPrefixes.Any(pr => fieldName.StartsWith(pr, StringComparison.InvariantCultureIgnoreCase)))
                comparer = Search.Common.Interfaces.Sorting.RkmNaturalStringComparer.Default;
            else
                comparer = Search.Common.Interfaces.Sorting.NaturalStringComparer.Default;

            comparerByFieldNameCache[fieldName] = comparer;
            return comparer;
        }

        /// <summary>
        /// Returns the input untouched for null, empty or all-asterisk keywords; otherwise keeps
        /// only components scoring above zero, highest score first.
        /// </summary>
        private static IEnumerable<IComponentInfo> FilterByKeyword(IEnumerable<IComponentInfo> searchResult, string keyword)
        {
            // Filter by empty or "*" keyword
            var processedKeyword = keyword?.Trim('*');
            if (string.IsNullOrEmpty(processedKeyword))
                return searchResult;

            // Filter by keyword pattern
            if (processedKeyword.Contains('*'))
            {
                // The leading and trailing '*' are already trimmed, so the pattern may match
                // anywhere in the value. For example, "*res*10k*" becomes "res*10k", then
                // "res.*10k".
                var pattern = System.Text.RegularExpressions.Regex.Escape(processedKeyword).Replace("\\*", ".*");
                // Pattern matching scores each component with a regex search instead of a plain
                // substring search.
                return searchResult
                    .Select(componentInfo => (componentInfo, score: ByKeywordPatternScore(componentInfo, pattern)))
                    .Where(c => c.score > 0)
                    .OrderByDescending(c => c.score)
                    .Select(c => c.componentInfo);
            }

            // Without inner '*' the keyword is matched as a case-insensitive substring.
            return searchResult
                .Select(componentInfo => (componentInfo, score: ByKeywordScore(componentInfo, processedKeyword)))
                .Where(c => c.score > 0)
                .OrderByDescending(c => c.score)
                .Select(c => c.componentInfo);
        }

        /// <summary>
        /// A component passes only if it passes every filter group; with no groups every component
        /// passes.
        /// </summary>
        private static IEnumerable<IComponentInfo> FilterByParameters(IEnumerable<IComponentInfo> searchResult, FiltersToApply filters)
        {
            return searchResult.Where(x => ByParametersPredicate(x, filters.FieldFilters));
        }

        /// <summary>
        /// Within one group the values are alternatives: any one matching value is enough. A group
        /// with no values rejects every component, and a range group must pass both its range and
        /// its values check.
        /// </summary>
        private static bool ByParametersPredicate(IComponentInfo component, IEnumerable<FilterGroup> parameterFilters)
        {
            foreach (FilterGroup filter in parameterFilters)
            {
                if (filter.IsRange && !CheckIsPassedByFilterRange(component, filter))
                    return false;

                if (!filter.Values.Any(x => CheckIsPassedByFilterValue(filter.Name, x, component)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each combined value holds one bit from each of three sets: whether the filter value is
        /// empty, whether equality or difference is required, and how the component's parameter
        /// compares.
        /// </summary>
        [Flags]
        private enum FilterAccordanceCase
        {
            TargetValueEmpty = 1 << 0,
            TargetValueNotEmpty = 1 << 1,

            MustBeEqual = 1 << 2,
            MustBeDifferent = 1 << 3,

            ParameterEquals = 1 << 4,
            ParameterDiffers = 1 << 5,
            ParameterUnknown = 1 << 6,
        }

        private static FilterAccordanceCase GetFilterAccordanceCase(string parameterName, ParameterFilterValue filterValue, IComponentInfo component)
        {
            // An empty filter value means "no value", so it is compared against missing or empty
            // parameters below.
            var result = string.IsNullOrEmpty(filterValue.Value) ? FilterAccordanceCase.TargetValueEmpty : FilterAccordanceCase.TargetValueNotEmpty;
            result |= (filterValue.EqualityCondition == EqualityCondition.IsEqual) ? FilterAccordanceCase.MustBeEqual : FilterAccordanceCase.MustBeDifferent;

            // A missing parameter and one with an empty value are both treated as unknown.
            if (!component.DisplayedParametersValuesByName.TryGetValue(parameterName, out string parameterValue) || string.IsNullOrEmpty(parameterValue))
            {
                result |= FilterAccordanceCase.ParameterUnknown;
                return result;
            }

            // Equality is case-insensitive; an empty filter value against a non-empty parameter
            // counts as differing.
            result |= filterValue.Value.Equals(parameterValue, StringComparison.InvariantCultureIgnoreCase) ? FilterAccordanceCase.ParameterEquals : FilterAccordanceCase.ParameterDiffers;
            return result;
        }

        /// <summary>
        /// Maps all twelve flag combinations to pass or fail. Example: filter value "" with IsEqual
        /// passes a component that lacks the parameter (Empty|Equal|Unknown gives true) but fails
        /// one whose value is "10k" (Empty|Equal|Differs gives false). A non-empty value with
        /// MustBeDifferent passes when the parameter is unknown.
        /// </summary>
        private static bool CheckIsPassedByFilterValue(string parameterName, ParameterFilterValue filterValue, IComponentInfo component)
        {
            switch (GetFilterAccordanceCase(parameterName, filterValue, component))
            {
                case FilterAccordanceCase.TargetValueNotEmpty | FilterAccordanceCase.MustBeEqual | FilterAccordanceCase.ParameterEquals:
                    return true;
                case FilterAccordanceCase.TargetValueNotEmpty | FilterAccordanceCase.MustBeDifferent | FilterAccordanceCase.ParameterEquals:
                    return false;
                case FilterAccordanceCase.TargetValueNotEmpty | FilterAccordanceCase.MustBeEqual | FilterAccordanceCase.ParameterDiffers:
                    return false;
                case FilterAccordanceCase.TargetValueNotEmpty | FilterAccordanceCase.MustBeDifferent | FilterAccordanceCase.ParameterDiffers:
                    return true;
                case FilterAccordanceCase.TargetValueNotEmpty | FilterAccordanceCase.MustBeEqual | FilterAccordanceCase.ParameterUnknown:
                    return false;
                case FilterAccordanceCase.TargetValueNotEmpty | FilterAccordanceCase.MustBeDifferent | FilterAccordanceCase.ParameterUnknown:
                    return true;
                case FilterAccordanceCase.TargetValueEmpty | FilterAccordanceCase.MustBeEqual | FilterAccordanceCase.ParameterEquals:
                    return true;
                case FilterAccordanceCase.TargetValueEmpty | FilterAccordanceCase.MustBeDifferent | FilterAccordanceCase.ParameterEquals:
                    return false;
                case FilterAccordanceCase.TargetValueEmpty | FilterAccordanceCase.MustBeEqual | FilterAccordanceCase.ParameterDiffers:
                    return false;
                case FilterAccordanceCase.TargetValueEmpty | FilterAccordanceCase.MustBeDifferent | FilterAccordanceCase.ParameterDiffers:
                    return true;
                case FilterAccordanceCase.TargetValueEmpty | FilterAccordanceCase.MustBeEqual | FilterAccordanceCase.ParameterUnknown:
                    return true;
                case FilterAccordanceCase.TargetValueEmpty | FilterAccordanceCase.MustBeDifferent | FilterAccordanceCase.ParameterUnknown:
                    return false;
                // Not reachable from GetFilterAccordanceCase, which always sets exactly one bit
                // from each set.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Fails components lacking the parameter or whose value DimValue cannot parse; otherwise
        /// converts to the standard unit and checks Min &lt;= value &lt;= Max, both bounds
        /// inclusive.
        /// </summary>
        private static bool CheckIsPassedByFilterRange(IComponentInfo component, FilterGroup filter)
        {
            if (!component.DisplayedParametersValuesByName.TryGetValue(filter.Name, out string parameterValueString))
                return false;

            if (!DimValue.TryParse(parameterValueString, out DimValue dimValue))
                return false;

            var parameterValue = dimValue.ToStandardUnit().Value;
            return parameterValue >= filter.Min && parameterValue <= filter.Max;
        }

        private static double ByKeywordScore(IComponentInfo componentInfo, string keyword)
        {
            return CalculateScore(componentInfo, keyword, KeywordScoring);
        }

        private static double ByKeywordPatternScore(IComponentInfo componentInfo, string regexPattern)
        {
            return CalculateScore(componentInfo, regexPattern, RegexPatternScoring);
        }

        /// <summary>
        /// Stops at the first tier that scores: Name (doubled), then Description, then all
        /// displayed parameter values, taking the best within a tier. Example: keyword "res" at the
        /// start of the Name scores 2 × 2 = 4; found mid-Name it scores 2; found only
        /// mid-Description it scores 1.
        /// </summary>
        private static double CalculateScore(IComponentInfo componentInfo, string keyword,
            Func<string, string, double> scoringFunction)
        {
            var maxScore = 0.0;
            if (!string.IsNullOrEmpty(componentInfo.Name))
                maxScore = Math.Max(maxScore, PrioritizedFieldMultiplier * scoringFunction(componentInfo.Name, keyword));

            if (maxScore > 0)
                return maxScore;

            if (!string.IsNullOrEmpty(componentInfo.Description))
                maxScore = Math.Max(maxScore, scoringFunction(componentInfo.Description, keyword));

            if (maxScore > 0)
                return maxScore;

            // Only reached when neither Name nor Description matched; each parameter value is
            // scored and the highest kept.
            foreach (var value in componentInfo.DisplayedParametersValuesByName.Values)
                maxScore = Math.Max(maxScore, scoringFunction(value, keyword));

            return maxScore;
        }

        /// <summary>
        /// Returns 0 when absent, 2 when the value begins with the keyword, 1 when it appears
        /// later; the match ignores case.
        /// </summary>
        private static double KeywordScoring(string parameterValue, string keyword)
        {

            var matchIndex = parameterValue.IndexOf(keyword, StringComparison.OrdinalIgnoreCase);

            if (matchIndex < 0)
                return 0;

            return matchIndex == 0 ? BeginsFromKeywordMultiplier : BasicScore;
        }

        /// <summary>
        /// Same scoring as KeywordScoring, using the position of the first case-insensitive regex
        /// match.
        /// </summary>
        private static double RegexPatternScoring(string parameterValue, string regexPattern)
        {
            var match = System.Text.RegularExpressions.Regex.Match(parameterValue, regexPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            if (!match.Success)
                return 0;

            return match.Index == 0 ? BeginsFromKeywordMultiplier : BasicScore;
        }

        /// <summary>
        /// Revision searches are not offered by a local library source and always throw.
        /// </summary>
        public Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest requestParameters)
        {
            throw new NotSupportedException();
        }

        public Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unwraps the reader's search result into its component data; overridable so derived
        /// sources can build component info differently.
        /// </summary>
        protected virtual IComponentInfo CreateComponentInfo(ISearchComponentResult searchComponentResult)
        {
            return CreateComponentInfo(searchComponentResult.ComponentData());
        }

        /// <summary>
        /// Both loading paths end here, so cached components are built the same way whichever path
        /// filled the cache.
        /// </summary>
        private IComponentInfo CreateComponentInfo(ILibraryComponentData componentData)
        {
            return LocalLibraryHelper.CreateComponentInfo(libraryRelatedDetails, componentData);
        }
    }
}
