/*
 * Builds search-index queries and pages through their results for a server search source. A
 * subclass supplies the request type, the send call, result conversion and facet-field access. At
 * construction the class turns a keyword SearchRequest, a revision GUID or a footprint request
 * into a TQuery through condition builders, using the Prefix and ContentType set up by the private
 * constructor. GetPageAsync then runs DoGetPageAsync, which builds a fresh request, sends it
 * through the server's request runner and records TotalFound and Offset; CanResumeSearch is
 * derived from those two. Facet fields coming back from the server are turned into filter groups
 * and category trees by the protected Convert overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Request;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Melnotro.Sdk.DxpAppServer.Search;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services
{
    /// <summary>
    /// Generic over the query form (TQuery), the raw server result (TResult), the outgoing request
    /// (TRequest) and the facet field type (TFilterField); the abstract members are the only points
    /// where those types are touched.
    /// </summary>
    internal abstract class AbstractServerSearchResultEnumerator<TQuery, TResult, TRequest, TFilterField> : ISearchResultEnumerator
        where TResult : IRequestResult
    {
        /// <summary>
        /// Sort field name used when no sort descriptions are given, or when a full-name
        /// description has an empty ParamName; it is sorted descending in the default case.
        /// </summary>
        protected const string ScoreField = "<score>";

        /// <summary>
        /// Matched as a substring of the exception message, or of its inner exception's message, so
        /// a server rejection of the page size becomes a PageSizeTooLarge error page instead of a
        /// thrown exception.
        /// </summary>
        private const string PageSizeTooLargeError = "Input PageSize too large. Should less than or equal to 10000";

        /// <summary>
        /// Single static request shared by the revision and footprint constructors; its PageSize is
        /// the page size they pass to the private constructor, and it becomes their Request.
        /// </summary>
        private static readonly SearchRequest RevisionRequest = new SearchRequest(
            string.Empty,
            new List<string>(),
            1,
            new FiltersToApply(null, null, true),
            false,
            new List<CustomColumnSortDescription>(),
            false,
            false);

        /// <summary>
        /// Shared default categories set, returned whenever no category facet is found or no filter
        /// fields exist.
        /// </summary>
        private static readonly ISet<CategoryValue> EmptySet = new HashSet<CategoryValue>();


        /// <summary>
        /// May be null: the private constructor tolerates that, and the type checks against
        /// IServerModelsSearchSource then simply fail.
        /// </summary>
        protected IServerSearchSource Source { get; }

        protected abstract string GetName(TFilterField field);
        
        protected abstract IEnumerable<ParameterValue> GetValues(TFilterField field);
        
        /// <summary>
        /// Returning true makes BuildFilterGroup produce a range group; the out strings are parsed
        /// as doubles for the bounds and, when either fails to parse, the bounds come from the
        /// facet values instead.
        /// </summary>
        protected abstract bool GetSupportRange(TFilterField field, out string minValue, out string maxValue);

        /// <summary>
        /// Hook for subclasses to prefetch folder data for a result, typically through
        /// DoCachingFolders and DoCachingLinks.
        /// </summary>
        protected abstract void CachingFolders(TResult searchResult);

        protected abstract SearchResultPage Convert(TResult result);

        /// <summary>
        /// Called once per page fetch, so a subclass can read the current Offset, PageSize, Query
        /// and Request when building it.
        /// </summary>
        protected abstract TRequest CreateRequest();

        /// <summary>
        /// Passed as a delegate to the server's RequestRunner together with the request from
        /// CreateRequest.
        /// </summary>
        protected abstract TResult SendRequest(
            TRequest request,
            CancellationToken cancellationToken);

        /// <summary>
        /// Backs ApplyFiltersAsync; the subclass returns a new enumerator built with the given
        /// filters.
        /// </summary>
        protected abstract ISearchResultEnumerator ApplyFilters(FiltersToApply availableFilters);

        /// <summary>
        /// Recursively maps a hierarchy node and its children to CategoryValue, adding one to the
        /// level at each depth; a root passed with level 0 has children at level 1 and
        /// grandchildren at level 2.
        /// </summary>
        private static CategoryValue Convert(
            HierarchyNode node,
            string uniqueServerId,
            int level) =>
            new CategoryValue(
                node.Path,
                uniqueServerId,
                level,
                node.Name,
                node.Children.Select(n => Convert(n, uniqueServerId, level + 1)),
                node.Count,
                false,
                true);

        /// <summary>
        /// Wraps all values in one Must block of Should strict matches, so a row must match at
        /// least one value. For values "A" and "B" the result is roughly Must(name=A OR name=B).
        /// With no values the block is never opened and the builder comes back unchanged.
        /// </summary>
        private static IRootConditionBuilder CreateFilterCondition(
            IRootConditionBuilder builder,
            string name,
            IEnumerable<string> values)
        {
            IBlockConditionBuilder<IRootConditionBuilder> blockCondition = null;
            foreach (var value in values)
            {
                if (blockCondition == null)
                {
                    blockCondition = builder.Must.MatchBlock();
                }

                blockCondition = blockCondition.Should.MatchStrict(name, value);
            }

            if (blockCondition != null)
            {
                builder = blockCondition.End;
            }

            return builder;
        }

        /// <summary>
        /// Like the string overload, except that Equal values add Should strict matches and
        /// NotEqual values add MustNot matches inside the same Must block. Any other
        /// EqualityCondition throws ArgumentOutOfRangeException, and an empty sequence leaves the
        /// builder unchanged.
        /// </summary>
        private static IRootConditionBuilder CreateFilterCondition(
            IRootConditionBuilder builder,
            string name,
            IEnumerable<ParameterFilterValue> values)
        {
            IBlockConditionBuilder<IRootConditionBuilder> blockCondition = null;
            foreach (var value in values)
            {
                switch (value.EqualityCondition)
                {
                    case EqualityCondition.Equal:
                        {
                            if (blockCondition == null)
                            {
                                blockCondition = builder.Must.MatchBlock();
                            }

                            blockCondition = blockCondition.Should.MatchStrict(name, value.Value);
                            break;
                        }
                    case EqualityCondition.NotEqual:
                        {
                            if (blockCondition == null)
                            {
                                blockCondition = builder.Must.MatchBlock();
                            }

                            blockCondition = blockCondition.MustNot.MatchStrict(name, value.Id.ToString());
                            break;
                        }
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            if (blockCondition != null)
            {
                builder = blockCondition.End;
            }

            return builder;
        }

        /// <summary>
        /// Adds a required inclusive-or-exclusive range match as defined by the builder; a range
        /// filter group contributes exactly one such condition.
        /// </summary>
        private static IRootConditionBuilder CreateFilterCondition(
            IRootConditionBuilder builder,
            string name,
            double min,
            double max) =>
            builder.Must.MatchRange(name, min, max);

        /// <summary>
        /// Builds the main keyword query. The content type and prefixed Id are always required;
        /// keyword, unit-variant, latest-revision, lifecycle, category, field-filter and
        /// revision-id conditions are then added in that order.
        /// </summary>
        private TQuery Convert(
            IRuleProcessor<TQuery> processor,
            string request,
            IEnumerable<string> revisionIds,
            FiltersToApply availableFilters)
        {
            // The trailing MatchBlock opens the block that the keyword conditions are added to; it
            // is closed at the End call below even when no keyword is given.
            var blockCondition = new SearchConditionBuilder()
                .Must.MatchStrict("ContentType", this.ContentType)
                .Must.MatchWildcard("Id", this.Prefix)
                .Must.MatchBlock();

            if (!string.IsNullOrWhiteSpace(request))
            {
                // Unit expansion is skipped offline. TryGetAllUnitVariants takes the request by
                // ref, so whatever text it leaves after pulling out unit expressions is what the
                // second block below searches for.
                if (!this.IsOffline &&
                    ElectronicUnitsProcessor.TryGetAllUnitVariants(ref request, availableFilters.Categories, out var unitVariants))
                {
                    // Each unit variant is an alternative: strict variants are matched lowercased
                    // against Text, the others by wildcard.
                    var innerBlock = blockCondition.Must.MatchBlock();
                    foreach (var unitVariant in unitVariants)
                    {
                        innerBlock = unitVariant.IsStrict
                            ? innerBlock.Should.MatchStrict("Text", unitVariant.Text.ToLowerInvariant())
                            : innerBlock.Should.MatchWildcard("Text", unitVariant.Text);
                    }

                    blockCondition = innerBlock.End;

                    // Checked again because unit extraction may have consumed the whole keyword;
                    // if nothing remains, only the unit-variant block constrains the text.
                    if (!string.IsNullOrWhiteSpace(request))
                    {
                        innerBlock = blockCondition.Must.MatchBlock();
                        innerBlock = innerBlock
                            .Should.MatchWildcard("Text", request)
                            .Should.MatchWildcard("DynamicData", request);
                        blockCondition = innerBlock.End;
                    }
                }
                else
                {
                    // Without unit variants the keyword goes into the outer block as a Should
                    // match on either Text or DynamicData.
                    blockCondition = blockCondition
                        .Should.MatchWildcard("Text", request)
                        .Should.MatchWildcard("DynamicData", request);
                }
            }

            IRootConditionBuilder condition = blockCondition.End;
            if (availableFilters.IsOnlyLatest)
            {
                condition.Must.MatchStrict("LatestRevision", "1");
            }

            // Lifecycle exclusions apply to every keyword query, including model sources, before
            // the branch below.
            condition = this.ExcludeUnassignableLifecycleStates(condition);

            // Category, field and revision-id filters apply only to component sources; model
            // sources skip them entirely.
            if (!(this.Source is IServerModelsSearchSource))
            {
                if (availableFilters.Categories != null)
                {
                    string uncategorizedId = "Uncategorized";
                    // Selecting the "Uncategorized" category replaces the category filter with a
                    // MustNot wildcard on ComponentType, so only rows without a component type
                    // match; otherwise the selected categories not flagged IsSearchIgnoring become
                    // OR alternatives.
                    if (!availableFilters.Categories.Any(cat => string.Equals(cat.Id.ToString(), uncategorizedId)))
                    {
                        condition = CreateFilterCondition(
                            condition,
                            "ComponentType",
                            availableFilters.Categories
                                .Where(c => !c.IsSearchIgnoring)
                                .Select(c => (string)c.Id));
                    }
                    else
                    {
                        condition = condition.MustNot.MatchWildcard("ComponentType", "?");
                    }
                }

                if (availableFilters.FieldFilters != null)
                {
                    foreach (FilterGroup filterGroup in availableFilters.FieldFilters)
                    {
                        // A range group adds one Min..Max match, and a value group adds its
                        // ParameterFilterValue entries as a single block; each group is ANDed with
                        // the others.
                        if (filterGroup.IsRange)
                        {
                            condition = CreateFilterCondition(condition, filterGroup.Id, filterGroup.Min, filterGroup.Max);
                        }
                        else
                        {
                            IEnumerable<ParameterFilterValue> filterValues = filterGroup.Values?.OfType<ParameterFilterValue>();
                            condition = CreateFilterCondition(condition, filterGroup.Id, filterValues);
                        }
                    }
                }

                // Materialized once so the sequence is not enumerated twice; null or empty means
                // no revision restriction.
                var revisionIdList = revisionIds?.ToList();
                if (revisionIdList != null && revisionIdList.Any())
                {
                    var revisionBlock = condition.Must.MatchBlock();
                    foreach (string revisionId in revisionIdList)
                    {
                        // Each revision id is lowercased and prefixed, so id "ABC" with prefix
                        // "r_" becomes the wildcard pattern "r_abc".
                        revisionBlock = revisionBlock.Should.MatchWildcard("Id", this.Prefix + revisionId.ToLower());
                    }

                    condition = revisionBlock.End;
                }
            }

            return condition.Done(processor);
        }

        /// <summary>
        /// Exact lookup of one revision: the document Id is the prefix followed by the GUID, for
        /// example "r_" plus the GUID as given.
        /// </summary>
        private TQuery Convert(
            IRuleProcessor<TQuery> processor,
            string revisionGuid) =>
            new SearchConditionBuilder()
                .Must.MatchStrict("Id", this.Prefix + revisionGuid)
                .Done(processor);

        /// <summary>
        /// Requires the fixed content-type GUID and a Comment equal to the footprint name; a null
        /// name is matched as the empty string.
        /// </summary>
        private TQuery Convert(
            IRuleProcessor<TQuery> processor,
            FootPrintRevisionSearchRequest request) =>
            new SearchConditionBuilder()
                .Must.MatchStrict("ContentTypeGUID", "CB09A478-E317-11DF-B822-12313F0024A2")
                .Must.MatchStrict("Comment", request.FootPrintName ?? string.Empty)
                .Done(processor);

        /// <summary>
        /// Turns server facet fields into filter groups keyed by display name, plus the category
        /// tree. With null fields it returns null when no total count is given, otherwise an empty
        /// result carrying that count.
        /// </summary>
        protected SearchSourceFilters? Convert(
            IList<TFilterField> filterFields,
            int? totalCount = null)
        {
            var filters = new Dictionary<string, FilterGroup>();

            ISet<CategoryValue> categories = EmptySet;

            if (filterFields == null)
            {
                return totalCount == null
                    ? (SearchSourceFilters?) null
                    : new SearchSourceFilters(filters, EmptySet, totalCount.Value);
            }

            // Fields are handled in order and later groups overwrite earlier ones that decode to
            // the same key.
            foreach (TFilterField field in filterFields)
            {
                string fieldName = this.GetName(field);
                ParameterValue[] values = this.GetValues(field).ToArray();
                string decodedFieldName = ParameterUtils.DecodeVaultParamName(fieldName);
                string hrid;
                // Text-typed parameters are skipped entirely, so they never become filter groups.
                if (VaultTypedParameterFieldHelper.IsText(decodedFieldName, out hrid))
                {
                    //don't allow filter on text parameters                            
                }
                else
                {
                    // For dynamic parameters the key becomes the extracted hrid, and that hrid is
                    // carried into the filter group.
                    if (VaultTypedParameterFieldHelper.IsDynamic(decodedFieldName, out hrid))
                    {
                        decodedFieldName = hrid;
                    }

                    // The category parameter fills the categories set from its hierarchy values;
                    // only when the request asks for categories in facets does it also become a
                    // filter group. The continue keeps it out of the display-parameter path below.
                    if (ServerComponentInfo.IsCategoryParameter(decodedFieldName))
                    {
                        categories = new HashSet<CategoryValue>(
                            HierarchyNode.Parse(values)
                                .ToArray()
                                .Select(n => Convert(n, Source.UniqueId, 0)));

                        if (this.Request.IncludeCategoryInFacets)
                        {
                            // Category counts default to 0 when a node has no ResultsCount.
                            ParameterValue[] values2 = categories
                                .Select(x => new ParameterValue(x.Value, x.ResultsCount ?? 0))
                                .ToArray();

                            string displayName = ParameterUtils.GetDisplayName(decodedFieldName);
                            filters[decodedFieldName] = this.BuildFilterGroup(values2, field, fieldName, displayName, string.Empty, hrid);
                        }

                        continue;
                    }

                    if (ParameterUtils.IsDisplayed(decodedFieldName))
                    {
                        string typeGuid;
                        // Typed parameters get a key of the hrid plus the unit label for their
                        // type GUID; typeGuid stays unassigned-by-value otherwise and is passed on
                        // as the out result.
                        if (VaultTypedParameterFieldHelper.IsTyped(decodedFieldName, out string typedHrid, out typeGuid))
                        {
                            decodedFieldName = GetDecodedName(typedHrid, typeGuid);
                            hrid = typedHrid;
                            // yes, this is confusing. We previously has stripped off the "&TypeGuid" to get the hrid of the parameter and
                            // this name is servicable if we don't have the type guid to store. Apparrently we do, and we want to move that part
                            // of the string back into the field name
                        }

                        var group = this.BuildFilterGroup(values, field, fieldName, decodedFieldName, typeGuid, hrid);
                        filters[decodedFieldName] = group;
                    }
                }
            }

            // Non-null fields always produce a result, even when every field was skipped, with
            // totalCount passed through as given.
            return new SearchSourceFilters(filters, categories, totalCount);
        }

        /// <summary>
        /// Appends the unit label for the type GUID when one exists; for hrid "Voltage" and label
        /// "V" the name is "Voltage (V)", and with no label it is just "Voltage".
        /// </summary>
        private string GetDecodedName(string hrid, string typeGuid)
        {
            string decodedValue = UnitsHelper.GetUnitLabelByParameterTypeGuid(typeGuid);
            if (string.IsNullOrEmpty(decodedValue))
            {
                return hrid;
            }

            return $"{hrid} ({decodedValue})";
        }

        /// <summary>
        /// Builds either a range group or a plain value group for one facet field. Every value
        /// keeps its text as both id and value and keeps its count.
        /// </summary>
        private FilterGroup BuildFilterGroup(
            ParameterValue[] values,
            TFilterField filterField,
            string parameterId,
            string decoded,
            string typeGuid,
            string hrid)
        {
            // Lazy projection, so it is evaluated by whoever enumerates the group's values.
            var filterValues = values.Select(v => new ParameterFilterValue(v.Value, v.Value, v.Count));
            if (this.GetSupportRange(filterField, out string minValue, out string maxValue))
            {
                var isDigital = true;
                double min = double.NegativeInfinity;
                double max = double.PositiveInfinity;

                // Server-supplied bounds win only when both parse; for "1" and "5" the group spans
                // 1 to 5.
                if (minValue.TryParseDouble(out var minOfRange) && maxValue.TryParseDouble(out var maxOfRange))
                {
                    min = minOfRange;
                    max = maxOfRange;
                }
                else
                {
                    // Otherwise bounds are the smallest and largest parsed facet values; values
                    // that do not parse map to null and clear isDigital. For values "10" and "47"
                    // the group spans 10 to 47, and with no values the bounds stay infinite.
                    var range = values.Select(parameterValue => ParseValue(parameterValue, ref isDigital))
                        .OrderBy(x => x)
                        .ToList();

                    min = range.Any() ? range.First().GetValueOrDefault() : double.NegativeInfinity;
                    max = range.Any() ? range.Last().GetValueOrDefault() : double.PositiveInfinity;
                }

                // The group is numeric when every value parsed, or when the type GUID maps to a
                // measurement unit.
                var measurementUnit = UnitsHelper.GetUnitByParameterTypeId(typeGuid);
                var valueDescriptor = new ValueDescriptor(
                    isDigital || measurementUnit != null
                        ? ValueKind.Numeric
                        : ValueKind.String,
                    measurementUnit,
                    true);
                return new FilterGroup(parameterId, decoded, hrid, true, filterValues, min, max, true, valueDescriptor);
            }

            return new FilterGroup(parameterId, decoded, hrid, true, filterValues, ValueDescriptor.Default);
        }

        /// <summary>
        /// Returns the parsed double, or null after setting isDigital to false; a flag once cleared
        /// is never set back to true here.
        /// </summary>
        private double? ParseValue(ParameterValue x, ref bool isDigital)
        {
            if (x.Value.TryParseDouble(out var value))
            {
                return value;
            }

            isDigital = false;
            return null;
        }

        /// <summary>
        /// Maps UI sort descriptions to server sort fields. A null or empty list yields a single
        /// descending score sort. With useFullFieldName the ParamName is used directly, falling
        /// back to the score field when it is empty; otherwise the field is looked up from the
        /// column header. A null IsSortedAscending counts as descending.
        /// </summary>
        protected List<DtoSortSearchField> ParseSortDescriptions(IEnumerable<CustomColumnSortDescription> sortDescriptions, bool useFullFieldName)
        {
            var descriptions = sortDescriptions?.ToList();
            if (descriptions == null || !descriptions.Any())
            {
                return new List<DtoSortSearchField>
                {
                    new DtoSortSearchField(ScoreField, DtoSortOrder.Desc)
                };
            }

            var result = new List<DtoSortSearchField>();
            foreach (var description in descriptions)
            {
                var fieldName = useFullFieldName
                    ? string.IsNullOrEmpty(description.ParamName)
                        ? ScoreField
                        : description.ParamName
                    : ParameterUtils.GetFieldNameByDisplayName(description.Header);
                result.Add(new DtoSortSearchField(fieldName, description.IsSortedAscending == true ? DtoSortOrder.Asc : DtoSortOrder.Desc));
            }

            return result;
        }

        protected IRuleProcessor<TQuery> QueryProcessor { get; }

        protected ServerRelatedDetails ServerRelatedDetails { get; }

        protected VaultClient VaultClient { get; }

        protected ProjectsClient ProjectsClient { get; }

        protected TQuery Query { get; }

        public SearchRequest Request { get; private set; }

        /// <summary>
        /// Count of results already received; advanced by each successful DoGetPageAsync by the
        /// number of items returned.
        /// </summary>
        protected int Offset { get; private set; }

        protected int PageSize { get; private set; }

        protected bool IsOffline { get; }
        
        protected string ContentType { get; private set; }

        protected string Prefix { get; private set; }

        protected IUiDispatcher Dispatcher { get; }

        /// <summary>
        /// Null until the first successful page, then the server's total for the query.
        /// </summary>
        public long? TotalFound { get; private set; }

        /// <summary>
        /// While TotalFound is null the comparison is against long.MaxValue, so resuming is allowed
        /// before the first page; with Offset 40 and TotalFound 40 it becomes false.
        /// </summary>
        public bool CanResumeSearch => Offset < (TotalFound ?? long.MaxValue);

        /// <summary>
        /// Shared setup for all public constructors. It must finish before those constructors build
        /// Query, because query building reads Prefix, ContentType and IsOffline. A null source
        /// counts as online.
        /// </summary>
        private AbstractServerSearchResultEnumerator(
            IRuleProcessor<TQuery> queryProcessor,
            IServerSearchSource source,
            ServerRelatedDetails serverRelatedDetails,
            VaultClient vaultClient,
            ProjectsClient projectsClient,
            int pageSize,
            IUiDispatcher dispatcher)
        {
            this.Dispatcher = dispatcher;
            this.Source = source;
            this.QueryProcessor = queryProcessor;
            this.ServerRelatedDetails = serverRelatedDetails;
            this.VaultClient = vaultClient;
            this.ProjectsClient = projectsClient;
            this.Offset = 0;
            this.PageSize = pageSize;
            this.IsOffline = source?.IsOffline == true;

            this.InitializeRequestParameters(source);
        }

        /// <summary>
        /// Explicit availableFilters replace the request's own filters when building the query,
        /// while Request still holds the original request.
        /// </summary>
        protected AbstractServerSearchResultEnumerator(
            IRuleProcessor<TQuery> queryProcessor,
            IServerSearchSource source,
            ServerRelatedDetails serverRelatedDetails,
            VaultClient vaultClient,
            ProjectsClient projectsClient,
            SearchRequest request,
            IUiDispatcher dispatcher,
            FiltersToApply? availableFilters = null) :
            this(queryProcessor, source, serverRelatedDetails, vaultClient, projectsClient, request.PageSize, dispatcher)
        {
            this.Request = request;
            this.Query = this.Convert(queryProcessor, request.Keyword, request.MultipleKeys, availableFilters ?? request.Filters);
        }

        /// <summary>
        /// Looks up a single revision by GUID, using the shared RevisionRequest as Request.
        /// </summary>
        protected AbstractServerSearchResultEnumerator(
            IRuleProcessor<TQuery> queryProcessor,
            IServerSearchSource source,
            ServerRelatedDetails serverRelatedDetails,
            VaultClient vaultClient,
            ProjectsClient projectsClient,
            RevisionSearchRequest request,
            IUiDispatcher dispatcher) :
            this(
                queryProcessor,
                source,
                serverRelatedDetails,
                vaultClient,
                projectsClient,
                RevisionRequest.PageSize,
                dispatcher)
        {
            this.Request = RevisionRequest;
            this.Request.SetIgnoreCategoriesProcessing(RevisionRequest.IgnoreCategoriesProcessing);
            this.Query = this.Convert(queryProcessor, request.Guid);
        }

        /// <summary>
        /// Looks up footprint revisions by footprint name, using the shared RevisionRequest as
        /// Request.
        /// </summary>
        protected AbstractServerSearchResultEnumerator(
            IRuleProcessor<TQuery> queryProcessor,
            IServerSearchSource source,
            ServerRelatedDetails serverRelatedDetails,
            VaultClient vaultClient,
            ProjectsClient projectsClient,
            FootPrintRevisionSearchRequest request,
            IUiDispatcher dispatcher) :
            this(
                queryProcessor,
                source,
                serverRelatedDetails,
                vaultClient,
                projectsClient,
                RevisionRequest.PageSize,
                dispatcher)
        {
            this.Request = RevisionRequest;
            this.Request.SetIgnoreCategoriesProcessing(RevisionRequest.IgnoreCategoriesProcessing);
            this.Query = this.Convert(queryProcessor, request);
        }

        /// <summary>
        /// When any sort description is a grouping column, all results are gathered into one page.
        /// The page size is raised to 1000 and chunks are fetched until the total is reached;
        /// otherwise a single page is fetched.
        /// </summary>
        public async Task<SearchResultPage> GetPageAsync(
            CancellationToken cancellationToken)
        {
            var hasSortByParameters = this.Request.SortDescriptions.Any(sd => sd.IsGroupingColumn);
            if (hasSortByParameters)
            {
                // Both PageSize and a rebuilt Request carry the new size, so CreateRequest in a
                // subclass sees 1000 whichever one it reads.
                this.PageSize = 1000;
                this.Request = new SearchRequest(
                    this.Request.Keyword,
                    this.Request.MultipleKeys,
                    1000,
                    this.Request.Filters,
                    this.Request.IncludeFiltersInResult,
                    this.Request.SortDescriptions,
                    this.Request.IncludeCategoryInFacets,
                    this.Request.IgnoreCategoriesProcessing);

                var firstIteration = true;
                // Placeholder that is replaced by the first chunk; if CanResumeSearch is already
                // false it is returned as an empty page.
                var resultPage = new SearchResultPage(null, this.Request, null);
                // CanResumeSearch stays true until TotalFound is known and Offset reaches it; the
                // first chunk sets both, and each later chunk appends until the offset catches up,
                // a chunk returns an error, or a chunk does not advance the offset.
                while (this.CanResumeSearch)
                {
                    // A chunk that adds no items leaves Offset unchanged; comparing against this
                    // value stops the loop instead of repeating the same request forever.
                    var previousOffset = this.Offset;
                    if (firstIteration)
                    {
                        resultPage = await this.DoGetPageAsync(cancellationToken).ConfigureAwait(false);
                        firstIteration = false;
                    }
                    else
                    {
                        var pageChunk = await this.DoGetPageAsync(cancellationToken).ConfigureAwait(false);
                        if (pageChunk.ErrorCode == SearchResultErrorCode.NoError)
                        {
                            // Later chunks only add items to the first page, so its other data
                            // comes from the first chunk.
                            resultPage.ConcatMoreItems(pageChunk.Items);
                        }
                        else
                        {
                            resultPage.SetErrorCode(pageChunk.ErrorCode);
                            break;
                        }
                    }

                    if (this.Offset == previousOffset)
                    {
                        break;
                    }
                }

                return resultPage;
            }

            return await this.DoGetPageAsync(cancellationToken);
        }

        private async Task<SearchResultPage> DoGetPageAsync(
            CancellationToken cancellationToken)
        {
            TResult searchResult;
            try
            {
                // A new request is created for each call, so it reflects the Offset and PageSize
                // current at that moment.
                searchResult = await this.ServerRelatedDetails.RequestRunner.ExecuteAsync(
                        this.SendRequest,
                        this.CreateRequest(),
                        cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (AggregateException ex) when (ex.InnerException is OperationCanceledException or System.Threading.Tasks.TaskCanceledException)
            {
                // Cancellation may happen when a key is typed and the user quickly switches to another tab
                // There is no reason to show an error code or message in such scenario
                return SearchResultPage.CreateErrorPageResult(SearchResultErrorCode.NoError, this.Request);
            }
            catch (Exception ex)
            {
                // Only this specific server message is turned into an error page; every other
                // failure is rethrown unchanged.
                if (ex.Message.Contains(PageSizeTooLargeError) ||
                    (ex.InnerException != null && ex.InnerException.Message.Contains(PageSizeTooLargeError)))
                {
                    return SearchResultPage.CreateErrorPageResult(SearchResultErrorCode.PageSizeTooLarge, this.Request);
                }

                throw;
            }

            // Offset and TotalFound are updated only on success; error and cancellation pages
            // leave them as they were.
            this.TotalFound = searchResult.TotalCount;
            this.Offset += searchResult.Count;

            return this.Convert(searchResult);
        }

        /// <summary>
        /// Filtering is synchronous; the result is only wrapped in a completed task.
        /// </summary>
        public Task<ISearchResultEnumerator> ApplyFiltersAsync(FiltersToApply availableFilters)
            => Task.FromResult(this.ApplyFilters(availableFilters));

        /// <summary>
        /// Changes only PageSize; Request keeps its own page size.
        /// </summary>
        public void UpdatePageSize(int newPageSize)
        {
            this.PageSize = newPageSize;
        }

        /// <summary>
        /// Adds a MustNot strict match on the lowercased GUID of each lifecycle state that is not
        /// applicable, read from the component service for this vault on every query build; with no
        /// such states the condition is returned unchanged.
        /// </summary>
        private IRootConditionBuilder ExcludeUnassignableLifecycleStates(
            IRootConditionBuilder condition)
        {
            List<string> lifecycleStateGuidsToSkip =
                this.ServerRelatedDetails.ComponentService.GetLifecycleStates(this.VaultClient)
                    .Where(state => !state.IsApplicable)
                    .Select(state => state.GUID.ToUpperInvariant())
                    .ToList();

            if (lifecycleStateGuidsToSkip.Count == 0)
            {
                return condition;
            }

            foreach (string lifecycleStateGuidToSkip in lifecycleStateGuidsToSkip)
            {
                condition = condition.MustNot.MatchStrict("LifeCycleStateGUID", lifecycleStateGuidToSkip.ToLowerInvariant());
            }

            return condition;
        }

        /// <summary>
        /// Fixes the Id prefix as "r_" and picks the index content type, using the model kind for
        /// model sources and "Component" for everything else, including a null source.
        /// </summary>
        private void InitializeRequestParameters(IServerSearchSource source)
        {
            this.Prefix = "r_";

            // fallback, just in case we do not have the right IServerSearchSource instance
            this.ContentType = "Component";

            if (source is IServerModelsSearchSource modelSource)
            {
                this.ContentType = ModelKindHelpers.GetSearchIndexContentType(modelSource.Kind);
            }
        }

        /// <summary>
        /// Caches the given folders and then, level by level, their parents until no level has a
        /// parent GUID. For a folder A inside B inside root R, the passes fetch A, then B, then R,
        /// and stop because R has no parent. A null or empty list does nothing.
        /// </summary>
        protected void DoCachingFolders(VaultClient vaultClient, List<string> folderGuids)
        {
            if (folderGuids == null || !folderGuids.Any())
            {
                return;
            }

            var vaultRequestOptions = new VaultRequestOptions(
                new VaultRequestOption[]
                {
                    VaultRequestOption.ExcludeBinaryData,
                    VaultRequestOption.ExcludeLocalPath
                });

            while (folderGuids.Any())
            {
                // Each pass replaces the list with the distinct, non-empty parent GUIDs of the
                // folders just fetched through the memory cache, keyed by folder GUID.
                folderGuids = vaultClient
                    .ExecuteWithMemCache<VaultFolder>(
                        folderGuids.Select(m => (object)m).ToList(),
                        obj => ((VaultFolder)obj).GUID,
                        (client, guids) => client
                            .GetFolders(
                                guids.Select(m => (string)m).GenerateSqlInClause("GUID"),
                                vaultRequestOptions).ToList())
                    .Select(m => m.ParentFolderGUID)
                    .Where(m => !string.IsNullOrEmpty(m))
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Caches item revision links whose parent revision is in the list, fetched in one
        /// IN-clause query through the memory cache; a null or empty list does nothing.
        /// </summary>
        protected void DoCachingLinks(VaultClient vaultClient, List<string> revisionGuids)
        {
            if (revisionGuids == null || !revisionGuids.Any())
            {
                return;
            }

            // cache item revision links
            vaultClient.ExecuteWithMemCache<VaultItemRevisionLink>(
                revisionGuids.Select(m => (object)m).ToList(),
                obj => ((VaultItemRevisionLink)obj).GUID,
                (client, guids) => client.GetItemRevisionLinks(
                    guids.Select(m => (string)m).GenerateSqlInClause("PARENTITEMREVISIONGUID")).ToList());
        }

        /// <summary>
        /// Model sources get a ServerModelItemInfo carrying the model kind and the UI dispatcher;
        /// every other source, including null, gets a ServerComponentInfo built from the same data.
        /// </summary>
        protected IComponentInfo CreateComponentInfo(
            string revisionGuid,
            string revisionHrid,
            string itemGuid,
            string name,
            string category,
            string lifecycleStateGuid,
            bool isHarnessFeatureAvailable,
            IEnumerable<ComponentParameter> parameters)
        {
            if (this.Source is IServerModelsSearchSource modelSource)
            {
                return new ServerModelItemInfo(
                    this.ServerRelatedDetails,
                    this.VaultClient,
                    this.ProjectsClient,
                    revisionGuid,
                    revisionHrid,
                    itemGuid,
                    name,
                    category,
                    lifecycleStateGuid,
                    isHarnessFeatureAvailable,
                    parameters,
                    modelSource.Kind,
                    this.Dispatcher);
            }

            return new ServerComponentInfo(
                this.ServerRelatedDetails,
                this.VaultClient,
                this.ProjectsClient,
                revisionGuid,
                revisionHrid,
                itemGuid,
                name,
                category,
                lifecycleStateGuid,
                isHarnessFeatureAvailable,
                parameters);
        }

        /// <summary>
        /// The base class has no separate facet lookup and throws; subclasses that support it
        /// override this method.
        /// </summary>
        public virtual Task<IDictionary<string, SearchSourceFilters>> GetFiltersAsync(CancellationToken cancellationToken)
        {
            throw new NotImplementedException(nameof(this.GetFiltersAsync));
        }
    }
}
