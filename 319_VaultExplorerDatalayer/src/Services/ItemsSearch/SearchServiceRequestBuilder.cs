/*
 * Turns a vault search request into a search-service request and records how long the build took.
 * Build and BuildRevisionsQuery each open one Must block on a SearchConditionBuilder and pass it
 * through the Add… helpers in a fixed order. They then close the block with End and finish the
 * query with Done, using a rule processor created for that call. Build also derives paging from
 * the page options and picks sort fields. It uses state from an earlier search, when given, to map
 * the sort column to a parameter name. BuildRevisionsQuery fetches every revision of a set of item
 * GUIDs with no paging.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Request;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
using Melnotro.Sdk.DxpAppServer.Core.Vault;
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using DXP;
using Melnotro.Designer.Mechatronic.VaultUtils;
using VaultExplorer.Common.Services;
using VaultExplorer.Common.Utils;
using VaultExplorer.Datalayer.Entities;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    internal class SearchServiceRequestBuilder : ISearchServiceRequestBuilder
    {
        /// <summary>
        /// Sort field used when the sort column is not found in the state cache and is
        /// whitespace-only; sorted descending.
        /// </summary>
        protected const string ScoreField = "<score>";

        public async Task<SearchRequest> Build(VaultSearchRequest searchRequest,
            SearchServiceSearchState state = null)
        {
            // Timed from before the condition is awaited, so the analytic value includes the
            // content-type lookup and the life-cycle callbacks.
            var watcher = Stopwatch.StartNew();
            var serviceRuleProcessor = new SearchServiceRestRuleProcessor();
            // Start is a row offset: page Number 2 with Size 50 gives Start 100. With AllPages
            // set, Limit becomes Int32.MaxValue and Start is still derived from the page.
            var request = new SearchRequest
            {
                Condition = await GetRequestQuery(searchRequest, serviceRuleProcessor),
                Start = searchRequest.PageOptions.Number*searchRequest.PageOptions.Size,
                Limit = searchRequest.ShowOptions.AllPages ? Int32.MaxValue : searchRequest.PageOptions.Size,
                IncludeFacets = false
            };
            // With no sort column, SortFields is left unset on the request.
            if (!string.IsNullOrEmpty(searchRequest.SortOptions.ColumnName))
            {
                request.SortFields = GetSortFields(searchRequest, state);
            }
            AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.Search.RequestParametersBuild",
                watcher.ElapsedMilliseconds);
            return request;
        }

        /// <summary>
        /// Resolves the sort column in three steps. It first tries the state's
        /// FullParameterNamesCache, whose value is used as is. Next it tries an encoded form of the
        /// column name. Otherwise it falls back to ScoreField. Any Order other than exactly "asc",
        /// including "ASC", sorts descending.
        /// </summary>
        private DtoSortSearchField[] GetSortFields(VaultSearchRequest searchRequest, SearchServiceSearchState state)
        {
            string columnName = searchRequest.SortOptions.ColumnName;
            string internalParameterName = null;
            // A null state skips the cache lookup and goes straight to the encoding path.
            bool foundInternalName = state != null && state.FullParameterNamesCache.TryGetValue(columnName, out internalParameterName);
            if (!foundInternalName)
            {
                // Build only calls this for a non-empty column, so the score fallback is reached
                // only when the name is whitespace-only.
                if (!string.IsNullOrWhiteSpace(columnName))
                {
                    string encodedName = EncodingUtils.EncodeVaultParameterName(columnName);
                    return new DtoSortSearchField[]
                    {
                        new DtoSortSearchField(encodedName,
                            searchRequest.SortOptions.Order == "asc" ? DtoSortOrder.Asc : DtoSortOrder.Desc)
                    };
                }

                return new DtoSortSearchField[]
                {
                    new DtoSortSearchField(ScoreField, DtoSortOrder.Desc) //best match
                };
            }

            return new DtoSortSearchField[]
            {
                new DtoSortSearchField(internalParameterName,
                    searchRequest.SortOptions.Order == "asc" ? DtoSortOrder.Asc : DtoSortOrder.Desc)
            };
        }

        public async Task<SearchRequest> BuildRevisionsQuery(IEnumerable<string> itemsGuids,
            VaultSearchRequest searchRequest)
        {
            var serviceRuleProcessor = new SearchServiceRestRuleProcessor();
            var request = new SearchRequest
            {
                Condition = await GetRevisionsRequestQuery(itemsGuids, serviceRuleProcessor, searchRequest),
                Start = 0,
                Limit = Int32.MaxValue,
                IncludeFacets = false
            };
            return request;
        }

        /// <summary>
        /// Builds the main query. The object-class filter goes on the root builder and the folder,
        /// filter, item, component, life-cycle and content-type conditions go inside one Must
        /// block. LatestRevision is also added on the root. The block is closed and finished at the
        /// end.
        /// </summary>
        private async Task<DtoSearchConditionBooleanQuery> GetRequestQuery(VaultSearchRequest searchRequest,
            SearchServiceRestRuleProcessor serviceRuleProcessor)
        {
            var builder = new SearchConditionBuilder();
            // The object-class Id prefix is skipped when an item or revision GUID filter is set,
            // because AddItemFilterCondition then adds its own Id or ItemGUID match.
            if (string.IsNullOrEmpty(searchRequest.FilterItemGUID) &&
                string.IsNullOrEmpty(searchRequest.FilterItemRevisionGUID))
            {
                AddObjectClassCondition(builder, searchRequest.ObjectClass);
            }

            IBlockConditionBuilder<IRootConditionBuilder> block = builder.Must.MatchBlock();

            AddFolderPathCondition(searchRequest, block);
            AddFilterCondition(searchRequest, block);
            AddItemFilterCondition(searchRequest, block);
            AddComponentTypeCondition(searchRequest, block);
            // Hidden-state and latest-revision filtering are applied only for requests that report
            // the HiddenRevisionSupport feature.
            if (searchRequest.IsFeatureSupported("HiddenRevisionSupport"))
            {
                if (!searchRequest.ShowOptions.HiddenItems)
                {
                    await AddLifeCycleStateCondition(searchRequest, block);
                }
                // LatestRevision is matched only for revision searches; for item searches the
                // LatestRevisions option has no effect here.
                if (searchRequest.ShowOptions.LatestRevisions
                    && searchRequest.ObjectClass == TEDM_ObjectClass.EDM_OC_ITEM_REVISION
                    )
                {
                    builder.Must.MatchStrict(VaultServiceRuleDecoder.EncodeVaultParamName("LatestRevision", ""), "1");
                }
            }
            AddContentTypeCondition(searchRequest, builder, block);

            return block.End.Done(serviceRuleProcessor);
        }

        /// <summary>
        /// Retrieves the search request query for fetching item revisions associated with the provided item GUIDs.
        /// </summary>
        /// <param name="itemsGuids">The item GUIDs to fetch item revisions for.</param>
        /// <param name="serviceRuleProcessor">The service rule processor.</param>
        /// <param name="searchRequest">The search request containing information about item revisions.</param>
        /// <returns>The search request query for fetching item revisions</returns>
        private async Task<DtoSearchConditionBooleanQuery> GetRevisionsRequestQuery(IEnumerable<string> itemsGuids,
            SearchServiceRestRuleProcessor serviceRuleProcessor, VaultSearchRequest searchRequest)
        {
            // Object class is fixed to revisions whatever the request holds, so the "r_" Id prefix
            // is always applied here.
            var builder = new SearchConditionBuilder();
            AddObjectClassCondition(builder, TEDM_ObjectClass.EDM_OC_ITEM_REVISION);

            IBlockConditionBuilder<IRootConditionBuilder> block = builder.Must.MatchBlock();
            if (searchRequest.IsFeatureSupported("HiddenRevisionSupport"))
            {
                if (!searchRequest.ShowOptions.HiddenItems)
                {
                    await AddLifeCycleStateCondition(searchRequest, block);
                }
            }
            AddContentTypeCondition(searchRequest, builder, block);
            IRootConditionBuilder condition = block.End;
            // The item GUID group is added on the root after the block is closed, next to it
            // rather than inside it.
            CreateFilterCondition(condition, VaultServiceRuleDecoder.EncodeVaultParamName("ItemGUID", ""), itemsGuids);

            return condition.Done(serviceRuleProcessor);
        }

        /// <summary>
        /// Wraps every value as a Should match inside one new Must block. Values ["a","b"] give one
        /// block holding ItemGUID=a and ItemGUID=b. An empty sequence opens no block and returns
        /// the builder unchanged.
        /// </summary>
        private IRootConditionBuilder CreateFilterCondition(IRootConditionBuilder builder, string name,
            IEnumerable<string> values)
        {
            IBlockConditionBuilder<IRootConditionBuilder> should = null;

            foreach (string value in values)
            {
                if (should == null)
                {
                    should = builder.Must.MatchBlock();
                }
                should = should.Should.MatchStrict(name, value);
            }

            if (should != null)
            {
                builder = should.End;
            }
            return builder;
        }

        /// <summary>
        /// Adds a MustNot match on the life-cycle state GUID for each state the request enumerates
        /// that is not visible. Null and visible states add nothing, and every callback completes
        /// with true.
        /// </summary>
        private Task AddLifeCycleStateCondition(VaultSearchRequest searchRequest,
            IBlockConditionBuilder<IRootConditionBuilder> block)
        {
            return searchRequest.DoForAllLifeCycleStates(state =>
            {
                if (state == null || state.GetIsVisible())
                {
                    return Task.FromResult(true);
                }
                var lifeCycleStateGuid = state.GetGUID();
                block.MustNot.MatchStrict(VaultServiceRuleDecoder.EncodeVaultParamName("LifeCycleStateGUID"),
                    lifeCycleStateGuid);
                return Task.FromResult(true);
            });
        }

        /// <summary>
        /// Adds one Should wildcard per filtered tag, built from its HRID with trailing backslashes
        /// trimmed. An HRID of "Parts\Resistors\\" becomes "*Parts\Resistors\". A null tag adds an
        /// empty pattern.
        /// </summary>
        private void AddComponentTypeCondition(VaultSearchRequest searchRequest, IBlockConditionBuilder<IRootConditionBuilder> block)
        {
            if (!searchRequest.ExistsFilteredComponents())
            {
                return;
            }

            searchRequest.DoForAllFilteredTags(tag =>
            {
                var categoryPath = string.Empty;
                if (tag != null)
                {
                    categoryPath = "*" + tag.GetHRID().TrimEnd("\\".ToCharArray()) + "\\";
                }

                block.Should.MatchWildcard("ComponentTypeDD420E8DDD8B445E911A0601BB2B6D53", categoryPath);
            });
        }

        /// <summary>
        /// Requests that are not Initialized get no item filter, even when GUIDs are set. Both
        /// GUIDs are lower-cased before matching; the revision GUID also gets the "r_" prefix used
        /// for revision Ids.
        /// </summary>
        private void AddItemFilterCondition(VaultSearchRequest searchRequest, IBlockConditionBuilder<IRootConditionBuilder> block)
        {
            if (!searchRequest.Initialized)
            {
                return;
            }
            if (!String.IsNullOrWhiteSpace(searchRequest.FilterItemRevisionGUID))
            {
                block.Must.MatchWildcard(VaultServiceRuleDecoder.EncodeVaultParamName("Id"),
                    "r_" + searchRequest.FilterItemRevisionGUID.ToLower());
            }
            if (!string.IsNullOrWhiteSpace(searchRequest.FilterItemGUID))
            {
                block.Must.MatchWildcard(VaultServiceRuleDecoder.EncodeVaultParamName("ItemGUID"),
                    searchRequest.FilterItemGUID.ToLower() ?? string.Empty);
            }
        }

        /// <summary>
        /// Adds the free-text filter pairs as Should wildcards, then each structured filter
        /// parameter as a Must condition. Text parameters with a blank Type or Value are skipped.
        /// Range parameters are always added with their MinValue and MaxValue.
        /// </summary>
        private void AddFilterCondition(VaultSearchRequest searchRequest,
            IBlockConditionBuilder<IRootConditionBuilder> builder)
        {
            AddWildcardItemsForFilter(builder.Should, searchRequest.Filter);

            searchRequest.DoForAllFilterParameters(
                textParameter =>
                {
                    if (string.IsNullOrWhiteSpace(textParameter.Type) || string.IsNullOrWhiteSpace(textParameter.Value))
                    {
                        return;
                    }

                    string encodedName = EncodeVaultParamNameByType(textParameter.Name, textParameter.Type);
                    // The folder and componenttype names, in any case, get the same "*…\" path
                    // pattern as tags. Other values are only trimmed, with no wildcard added here.
                    string paramValue =
                        (string.Equals(textParameter.Name, "folder", StringComparison.InvariantCultureIgnoreCase) ||
                         string.Equals(textParameter.Name, "componenttype", StringComparison.InvariantCultureIgnoreCase))
                            ? "*" + textParameter.Value.TrimEnd("\\".ToCharArray()) + "\\"
                            : textParameter.Value.Trim();

                    builder.Must.MatchWildcard(encodedName, paramValue);
                },
                rangeParameter =>
                {
                    string encodedName = EncodeVaultParamNameByType(rangeParameter.Name, rangeParameter.Type);
                    builder.Must.MatchRange(encodedName, rangeParameter.MinValue, rangeParameter.MaxValue);
                }
                );
        }

        /// <summary>
        /// The type is appended only for non-text types: name "Width" with type "T1" encodes
        /// "Width_T1". A blank type or the GUID in IsTextParameterType encodes the bare name.
        /// </summary>
        private string EncodeVaultParamNameByType(string paramName, string paramType)
        {
            return IsTextParameterType(paramType)
                ? EncodingUtils.EncodeVaultParameterName(paramName)
                : EncodingUtils.EncodeVaultParameterName(paramName + "_" + paramType);
        }

        private bool IsTextParameterType(string parameterType)
        {
            string uidTextParamType = "4884412E-AAD1-4E69-922A-23C1C75250B1";
            return String.IsNullOrWhiteSpace(parameterType) || (parameterType == uidTextParamType);
        }

        /// <summary>
        /// Parses "Name=abc|Color= Red " into wildcard matches Name:"abc" and Color:"red". Values
        /// are trimmed and lower-cased, names are not. Entries without exactly one '=' are skipped,
        /// and so are names ending in "_Values".
        /// </summary>
        private void AddWildcardItemsForFilter(IConditionMatcher<IBlockConditionBuilder<IRootConditionBuilder>> must, string searchRequestFilter)
        {
            if (string.IsNullOrWhiteSpace(searchRequestFilter))
            {
                return;
            }

            var items = searchRequestFilter.Split('|');

            foreach (var itemFilter in items)
            {
                var filter = itemFilter.Split('=');

                if (filter.Length == 2)
                {
                    var name = filter[0];
                    var value = filter[1];
                    if (!name.EndsWith("_Values"))
                    {
                        must.MatchWildcard(VaultServiceRuleDecoder.EncodeVaultParamName(name), value.Trim().ToLower());
                    }
                }

            }
        }

        /// <summary>
        /// With no content types resolved, including when the lookup fails, three fixed content
        /// types are excluded on the root builder instead. Otherwise the names become a group of
        /// alternatives after the block.
        /// </summary>
        private void AddContentTypeCondition(VaultSearchRequest searchRequest, SearchConditionBuilder builder, IBlockConditionBuilder<IRootConditionBuilder> block)
        {
            var contentTypes = GetContentTypesNames(searchRequest);

            bool useNISFilter = !contentTypes.Any();
            if (useNISFilter)
            {
                BuildNISItemsFilter(builder.MustNot);
                return;
            }

            CreateFilterCondition(block.End, VaultServiceRuleDecoder.EncodeVaultParamName("ContentType"),
                contentTypes);
        }

        /// <summary>
        /// Looks up the request's ContentTypeFilter in its vault with a one-element flag array and
        /// no further arguments. A null or unsuccessful response gives an empty list. Entries with
        /// an empty description are dropped before the GUID check, so a matching GUID with no
        /// description is dropped too. Names are returned in response order.
        /// </summary>
        private List<string> GetContentTypesNames(VaultSearchRequest searchRequest)
        {
            var contentTypeNames = new List<string>();
            var response = IEDMS_VaultHelper.GetContentTypesByGUID(searchRequest.Vault, searchRequest.ContentTypeFilter,
                new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);
            if (response == null || !response.GetResult().GetSuccess())
            {
                return contentTypeNames;
            }

            var contentTypes = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(response.GetContentTypes());
            int count = contentTypes.GetCount();
            for (int i = 0; i < count; ++i)
            {
                var contentType = contentTypes.Get(i) as IULB_ContentType;
                if (string.IsNullOrEmpty(contentType?.GetDescription()))
                {
                    continue;
                }
                // This GUID maps to a name picked by feature flag instead of its description.
                string contentTypeName = contentType.GetGUID() == "CB3C11C4-E317-11DF-B822-12313F0024A2"
                    ? GetComponentContentTypeName(searchRequest)
                    : contentType.GetDescription();
                contentTypeNames.Add(contentTypeName);
            }
            return contentTypeNames;
        }

        /// <summary>
        /// "Component" when NewComponentName is supported, otherwise "Unified Component".
        /// </summary>
        private string GetComponentContentTypeName(VaultSearchRequest searchRequest)
        {
            return !searchRequest.IsFeatureSupported("NewComponentName")
                ? "Unified Component"
                : "Component";
        }

        private void BuildNISItemsFilter(IConditionMatcher<IRootConditionBuilder> mustNot)
        {
            mustNot.MatchStrict(VaultServiceRuleDecoder.EncodeVaultParamName("ContentType"), "DXP Platform");
            mustNot.MatchStrict(VaultServiceRuleDecoder.EncodeVaultParamName("ContentType"), "DXP SDK");
            mustNot.MatchStrict(VaultServiceRuleDecoder.EncodeVaultParamName("ContentType"), "DXP Plugin");
        }

        /// <summary>
        /// Sets an Id wildcard of "i_" for items or "r_" for revisions. Any other object class
        /// throws ArgumentOutOfRangeException, which fails the whole build.
        /// </summary>
        private void AddObjectClassCondition(SearchConditionBuilder builder, TEDM_ObjectClass objectClass)
        {
            switch (objectClass)
            {
                case TEDM_ObjectClass.EDM_OC_ITEM:
                    builder.Must.MatchWildcard(VaultServiceRuleDecoder.EncodeVaultParamName("Id"), "i_");
                    break;
                case TEDM_ObjectClass.EDM_OC_ITEM_REVISION:
                    builder.Must.MatchWildcard(VaultServiceRuleDecoder.EncodeVaultParamName("Id"), "r_");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(objectClass), objectClass, null);
            }
        }

        /// <summary>
        /// Adds the folder match only when the request is Initialized, has a FolderGUID, and its
        /// FolderTypeGUID is not the literal GUID below.
        /// </summary>
        private void AddFolderPathCondition(VaultSearchRequest searchRequest, IBlockConditionBuilder<IRootConditionBuilder> builder)
        {
            bool addFolderCondition = searchRequest.Initialized
                                       && searchRequest.FolderTypeGUID != "0367E1B8-7585-4509-A987-2018DA65D9CC"
                                       && !string.IsNullOrEmpty(searchRequest.FolderGUID);
            if (!addFolderCondition)
            {
                return;
            }
            builder.Must.MatchStrict(VaultServiceRuleDecoder.EncodeVaultParamName("FolderGUID"),
                searchRequest.FolderGUID);
        }
    }
}
