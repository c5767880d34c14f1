/*
 * Builds and runs one paged, cancellable raw search over a vault for a VaultSearchRequest. The
 * constructor creates the search options and a root boolean condition bound to them;
 * RebuildSearchCondition clears that condition and refills it from the request's content type,
 * folder, filter, item, component and lifecycle settings, while UpdateOptions pushes page size and
 * sort order and Offset reads and writes the options directly. DoRawSearch sends whatever options
 * and conditions were last set, so callers rebuild and update first. DoRawSearch also cancels any
 * search still running and stamps the request's cache ID into the async context, which ExtractKey
 * later reads back from the result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Designer.Mechatronic.VaultUtils;
using VaultExplorer.Common;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsCache;
using DXP;


namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    /// <summary>
    /// Holds the mutable search state for one request: the options, the condition tree, the current
    /// offset, the reported total and the token source of the running search.
    /// </summary>
    public class VaultSearchContext
    {
        /// <summary>
        /// Context parameter name under which DoRawSearch stores the cache ID and ExtractKey reads
        /// it back, so both must use this same constant.
        /// </summary>
        const string VaultFolderCacheIDParameterName = "__PRIVATE__VaultFolderFlexibleBrowserCacheID";

        /// <summary>
        /// Root condition created from searchOptions in the constructor; RebuildSearchCondition
        /// clears and repopulates it in place rather than replacing it.
        /// </summary>
        private readonly IEDM_SearchConditionBooleanQuery searchCondition;
        private readonly IEDM_RawSearchOptions searchOptions;
        private readonly VaultSearchRequest request;

        /// <summary>
        /// Volatile so that a value set on one thread is seen by readers on another without extra
        /// locking.
        /// </summary>
        private volatile bool isRetrievingData = false;
        /// <summary>
        /// Token source of the current search; null before the first search and after Cancel.
        /// </summary>
        private CancellationTokenSource cts;

        public VaultSearchContext(VaultSearchRequest request)
        {
            ContractsHelper.RequiresNotNullArgument(request, nameof(request));

            // Options exclude ACL entries and include all child objects for every search made
            // through this context.
            searchOptions = EDP.Utils.CreateEDMS_RawSearchOptions();
            searchOptions.SetExcludeACLEntries(true);
            searchOptions.SetIncludeAllChildObjects(true);

            searchCondition = IEDM_RawSearchOptionsHelper.CreateBooleanCondition(searchOptions);

            this.request = request;
        }

        /// <summary>
        /// Returns CacheToken.None for a null result; otherwise it wraps the stored cache ID, or an
        /// empty string when the parameter was never set.
        /// </summary>
        public static CacheToken ExtractKey(IEDM_AsyncRawSearchResult searchResult)
        {
            if (searchResult == null)
              return CacheToken.None;

            var context = IEDM_AsyncResultHelper.GetContext(searchResult);
            var cacheIDStr = context.GetParameter(VaultFolderCacheIDParameterName, string.Empty);
            return new CacheToken(cacheIDStr);
        }

        /// <summary>
        /// One-based page index, or 0 when all pages are shown. With offset 45 and page size 20: 45
        /// / 20 = 2.25, truncated to 2, plus 1 gives page 3.
        /// </summary>
        public static int CalculatePageNumber(VaultSearchRequest request, int offset)
        {
            return request.ShowOptions.AllPages ? 0 : (1 + (int)Math.Truncate((double)offset / request.PageOptions.Size));
        }

        /// <summary>
        /// Rounds up so a partial last page counts: 45 items with size 20 gives 2.25, so 3 pages; 0
        /// items gives 0 pages; showing all pages always gives 1.
        /// </summary>
        public static int CalculatePagesCount(VaultSearchRequest request, int totalAmount)
        {
            return (request.ShowOptions.AllPages) ? 1 :
                   (int)Math.Ceiling((double)totalAmount / request.PageOptions.Size);
        }

        /// <summary>
        /// Uses the request's own async context when none is passed and default vault flags when
        /// none are given.
        /// </summary>
        public Task<IEDM_AsyncRawSearchResult> DoRawSearch(IEDM_AsyncContext context = null, TEDMS_VaultFlags? flags = null)
        {
            // Cancels the previous search first, so only the most recent call keeps a live token.
            Cancel();

            cts = new System.Threading.CancellationTokenSource();

            context = context ?? request.AsyncContext;
            // Tags the search with the request's cache ID so the result can later be mapped back
            // to its cache entry by ExtractKey.
            context.SetParameter(VaultFolderCacheIDParameterName, request.CacheToken.CacheID.ToString());

            return request.Vault.RawSearchVaultAsync(searchOptions, flags ?? new TEDMS_VaultFlags(), context, cts.Token);
        }

        /// <summary>
        /// Signals cancellation to the running search and drops the source; calling it with no
        /// search running does nothing.
        /// </summary>
        public void Cancel()
        {
            cts?.Cancel();
            cts = null;
        }

        public VaultSearchRequest Request { get { return request; } }

        /// <summary>
        /// Both page values are derived on each read from the live Offset and TotalAmount, so they
        /// follow any later change to either.
        /// </summary>
        public int PageNumber { get { return CalculatePageNumber(request, Offset); } }
        public int PagesCount { get { return CalculatePagesCount(request, TotalAmount); } }
        public int TotalAmount { get; set; } = 0;
        /// <summary>
        /// Stored inside searchOptions rather than in a field, so the next DoRawSearch uses
        /// whatever offset was last set here.
        /// </summary>
        public int Offset
        {
            get { return searchOptions.GetOffset(); }
            internal set { searchOptions.SetOffset(value); }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FolderSearchManager NewFolderSearchManager() { return new FolderSearchManager(request.Vault); }

        /// <summary>
        /// Reuses a shared folder searcher when one is passed, otherwise creates a new one for this
        /// component.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ComponentWrapper NewComponent(FolderSearchManager sharedFolderSearcher = null) { return new ComponentWrapper(request.Vault, (sharedFolderSearcher ?? NewFolderSearchManager())); }

        /// <summary>
        /// Rebuilds the whole query from scratch on each call; each Add method appends its own
        /// items to the root, and the filter group depends on being added last among its neighbours
        /// for its empty-group removal.
        /// </summary>
        public async Task RebuildSearchCondition()
        {
            searchCondition.ClearItems();

            AddContentTypeCondition(searchCondition, request);

            AddObjectClassCondition(searchCondition);

            AddFolderPathCondition(searchCondition, request);

            AddFilterCondition(searchCondition, request);

            AddFilterExtCondition(searchCondition, request);
            AddComponentTypeCondition(searchCondition, request);

            // Lifecycle and latest-revision conditions are added only when the request reports the
            // HiddenRevisionSupport feature.
            if (request.IsFeatureSupported("HiddenRevisionSupport"))
            {
                //common processing
                if (!request.ShowOptions.HiddenItems)
                {
                    // Hides items whose lifecycle state is not visible unless the request asks to
                    // show hidden items.
                    await AddLifeCycleStateCondition(searchCondition, request);
                }

                // Latest-revision filtering applies only to file objects.
                if (request.ShowOptions.LatestRevisions && request.ObjectClass == TEDM_ObjectClass.EDMOBJ_FILE)
                {
                    searchCondition.AddEncodedStrictCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, "LatestRevision", "1");
                }
            }
        }

        /// <summary>
        /// Not used by the search code here; callers set and read it to track whether data is being
        /// fetched.
        /// </summary>
        public bool IsRetrievingData { get { return isRetrievingData; } set { isRetrievingData = value; } }
        public bool LastRequestCancelled { get; internal set; } = false;

        public override string ToString()
        {
            return $"VaultSearchContext(Page#:{PageNumber.ToString()}, Pages:{PagesCount.ToString()}, Offset:{Offset.ToString()}, Retrieving:{isRetrievingData.ToString()}, LastCancelled:{LastRequestCancelled.ToString()}){Environment.NewLine}  -->{request}";
        }

        #region Internals

        /// <summary>
        /// Must run before DoRawSearch for page size or sort changes in the request to take effect.
        /// </summary>
        internal void UpdateOptions()
        {
            // Page size
            searchOptions.SetPageSize(Request.PageOptions.Size);

            string sortColumnName = PrepareSortParams(Request);
            searchOptions.SetSearchOrder(sortColumnName);
        }

        /// <summary>
        /// Non-text parameters get their type appended before encoding, e.g. name Size with type T
        /// encodes Size_T; text parameters encode the bare name.
        /// </summary>
        string EncodeVaultParamNameByType(string paramName, string paramType)
        {
            bool isTextParam = SearchConditionHelper.IsTextParameterType(paramType);

            if (!isTextParam)
                return EncodingUtils.EncodeVaultParameterName(paramName + "_" + paramType);
            else
                return EncodingUtils.EncodeVaultParameterName(paramName);
        }

        /// <summary>
        /// Falls back to ordering by &lt;score&gt; unless both a column name and an order are
        /// given; otherwise produces encodedName=order, e.g. with order asc it yields
        /// encodedName=asc.
        /// </summary>
        string PrepareSortParams(VaultSearchRequest request)
        {
            string sortColumnName = "<score>";
            string columnName = request.SortOptions.ColumnName;

            if (!string.IsNullOrWhiteSpace(columnName))
            {
                if (!string.IsNullOrWhiteSpace(request.SortOptions.Order))
                {
                    var encodedColName = EncodeVaultParamNameByType(columnName, request.SortOptions.ColumnType);
                    sortColumnName = string.Format("{0}={1}", encodedColName, request.SortOptions.Order);
                }
            }
            return sortColumnName;
        }

        /// <summary>
        /// Collects every non-visible lifecycle state into one MUST_NOT group of SHOULD clauses, so
        /// an item is excluded if its state matches any of them.
        /// </summary>
        async Task AddLifeCycleStateCondition(IEDM_SearchConditionBooleanQuery searchCondition, VaultSearchRequest searchRequest)
        {
            IEDM_SearchConditionBooleanQueryItem item = null;
            IEDM_SearchConditionBooleanQuery condition = null;
            await searchRequest.DoForAllLifeCycleStates((IULB_LifeCycleState state) =>
            {
                // Null and visible states are skipped; the callback always completes with true.
                if (state == null || state.GetIsVisible())
                {
                    return Task.FromResult(true);
                }

                // The group is created lazily on the first hidden state, so no item is added to
                // the root when every state is visible.
                if (condition == null)
                {
                    item = searchCondition.AddItem();
                    item.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST_NOT);
                    condition = item.CreateBooleanCondition();
                }
                var stateGUID = state.GetGUID();
                condition.AddEncodedStrictCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_SHOULD, "LifeCycleStateGUID", stateGUID);

                return Task.FromResult(true);
            });
            condition.ReleaseComObjectsForward(item);
        }

        /// <summary>
        /// Adds one MUST group whose SHOULD clauses each match a filtered tag, so an item passes if
        /// its component type matches any tag.
        /// </summary>
        void AddComponentTypeCondition(IEDM_SearchConditionBooleanQuery searchCondition, VaultSearchRequest searchRequest)
        {
            if (!searchRequest.ExistsFilteredComponents())
                return;

            var mustItem = searchCondition.AddItem();
            mustItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST);
            var condition = mustItem.CreateBooleanCondition();

            searchRequest.DoForAllFilteredTags((IULB_Tag tag) =>
            {
                IEDM_SearchConditionBooleanQueryItem itemA = condition.AddItem();
                itemA.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_SHOULD);

                var tagVal = string.Empty;
                // A null tag yields an empty value; otherwise the path is normalised to one
                // trailing backslash with a leading wildcard, e.g. Lib\Parts\ becomes *Lib\Parts\.
                if (tag != null)
                    tagVal = "*" + tag.GetHRID().TrimEnd('\\') + "\\";

                SearchConditionHelper.AddWildcardConditionAndReleaseItem(itemA, "ComponentTypeDD420E8DDD8B445E911A0601BB2B6D53", tagVal);
            });

            condition.ReleaseComObjectsForward(mustItem);
        }

        /// <summary>
        /// Parses a filter of the form name=value|name=value; entries without exactly one equals
        /// sign and names ending in _Values are ignored, and values are trimmed and lower-cased.
        /// </summary>
        void AddWildcardItemsForFilter(IEDM_SearchConditionBooleanQuery condition, string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
                return;

            var filterItems = filter.Split('|');
            foreach (var filterItem in filterItems)
            {
                string[] nameAndVals = filterItem.Split('=');
                if (nameAndVals.Length == 2)
                {
                    var name = nameAndVals[0];
                    var val = nameAndVals[1];

                    if (!name.EndsWith("_Values"))
                        SearchConditionHelper.AddEncodedWildcardCondition(condition, TEDM_SearchConditionOccur.EDMSC_OCCUR_SHOULD, name, val.Trim().ToLower(), false, " -- tt AddFilterCondition Field ='{0}', Value = '{1}'");
                }
            }
        }

        /// <summary>
        /// Adds a search condition parameter, for those input fields (the controls) taking into account that,
        /// when the input is empty, it will exist as a ControlBinding from the Control to the VM,
        /// so the empty value will ensure the query to be empty, but, obviously, it must be ignored.
        /// The filter selected objects will be placed in a separate search condition group which must be satisfied.
        /// </summary>
        void AddFilterCondition(IEDM_SearchConditionBooleanQuery searchCondition, VaultSearchRequest searchRequest)
        {
            // All filter clauses go into one MUST group so each free-text and range parameter must
            // hold together.
            IEDM_SearchConditionBooleanQueryItem mustItem = searchCondition.AddItem();
            mustItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST);
            var mustCondition = mustItem.CreateBooleanCondition();

            //Filter items may be empty but it should not be a problem here
            AddWildcardItemsForFilter(mustCondition, searchRequest.Filter);
            searchRequest.DoForAllFilterParameters((SearchParameterInfo textParameter) =>
            {
                // Parameters with no type or a blank value are skipped, so empty input controls
                // add nothing to the query.
                if (string.IsNullOrWhiteSpace(textParameter.Type))
                    return;

                if (string.IsNullOrWhiteSpace(textParameter.Value))
                    return;

                var encodedParamName = EncodeVaultParamNameByType(textParameter.Name, textParameter.Type);

                // Clean folder search value
                var paramValue = textParameter.Value.Trim();
                // Folder and component type names are compared case-insensitively and get
                // path-style wildcard values instead of the trimmed text.
                var isSpecialParam = string.Equals(textParameter.Name, "folder", StringComparison.InvariantCultureIgnoreCase) || string.Equals(textParameter.Name, "componenttype", StringComparison.InvariantCultureIgnoreCase);

                // Built from the untrimmed Value; e.g. A\B\\ becomes *A\B\ with a single trailing
                // backslash.
                if (isSpecialParam)
                    paramValue = "*" + textParameter.Value.TrimEnd('\\') + "\\";

                mustCondition.AddEncodedWildcardCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, encodedParamName, paramValue, true);
            },
            (SearchParameterRangeInfo rangeParameter) =>
            {
                //Re-using the variable withing the same search condition context gives a bad result.
                IEDM_SearchConditionBooleanQueryItem rangeItem = mustCondition.AddItem();
                rangeItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST);

                string paramName = EncodeVaultParamNameByType(rangeParameter.Name, rangeParameter.Type);

                IEDM_SearchConditionRangeQuery range = rangeItem.CreateRangeCondition();
                range.SetField(paramName);
                range.SetFieldType(TEDM_SearchConditionFieldType.EDMSC_SC_FIELD_TYPE_NUMERIC);
                // Min and max inclusivity come straight from the parameter, so each bound can be
                // open or closed independently.
                range.SetPrecisionStep(8); // number of mantissa bits, has to be 8 (reinterpret of double)

                range.SetMin(rangeParameter.MinValue);
                range.SetMax(rangeParameter.MaxValue);

                range.SetMinInclusive(rangeParameter.MinInclusive);
                range.SetMaxInclusive(rangeParameter.MaxInclusive);

                range.ReleaseComObjectsForward(rangeItem);
            });

            if (mustCondition.GetItemCount() == 0)
            {
                // The empty MUST group is removed by index, which relies on mustItem still being the
                // last item of searchCondition. Nothing may be added to searchCondition between
                // creating mustItem and this check, or a different item would be deleted.
                searchCondition.DeleteItem(searchCondition.GetItemCount() - 1);
            }

            // Runs even after the empty group was deleted, using the references still held here.
            mustCondition.ReleaseComObjectsForward(mustItem);
        }

        /// <summary>
        /// Restricts results to the request's folder GUID, unless the request is not initialised or
        /// its folder type GUID matches the fixed value below.
        /// </summary>
        void AddFolderPathCondition(IEDM_SearchConditionBooleanQuery searchCondition, VaultSearchRequest searchRequest)
        {
            if (!searchRequest.Initialized)
                return;

            //The items here may be empty but it should not be a problem.
            if (searchRequest.FolderTypeGUID == "0367E1B8-7585-4509-A987-2018DA65D9CC")
                return;

            IEDM_SearchConditionBooleanQueryItem mustItem = searchCondition.AddItem();
            mustItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST);
            var folderCondition = mustItem.CreateBooleanCondition();

            var folderGUID = searchRequest.FolderGUID;
            folderCondition.AddEncodedWildcardCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_SHOULD, "FolderGUID", folderGUID);

            folderCondition.ReleaseComObjectsForward(mustItem);
        }

        /// <summary>
        /// Each part is optional: a revision GUID and a single item GUID add MUST groups, while
        /// each entry of FilterItemGUIDs adds its own SHOULD item directly on the root.
        /// </summary>
        void AddFilterExtCondition(IEDM_SearchConditionBooleanQuery searchCondition, VaultSearchRequest searchRequest)
        {
            if (!searchRequest.Initialized)
                return;

            if (!string.IsNullOrWhiteSpace(searchRequest.FilterItemRevisionGUID))
            {
                IEDM_SearchConditionBooleanQueryItem revisionItem = searchCondition.AddItem();
                revisionItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST);
                var revisionCondition = revisionItem.CreateBooleanCondition();

                // The revision GUID is lower-cased and prefixed with r_ to match the Id field.
                revisionCondition.AddEncodedWildcardCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, "Id", "r_" + searchRequest.FilterItemRevisionGUID.ToLower());

                revisionCondition.ReleaseComObjectsForward(revisionItem);
            }


            if (searchRequest.FilterItemGUIDs != null)
            { 
                foreach (var guid in searchRequest.FilterItemGUIDs)
                {

                    IEDM_SearchConditionBooleanQueryItem guidItem = searchCondition.AddItem();
                    guidItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_SHOULD);
                    var guidCondition = guidItem.CreateBooleanCondition();

                    // A null entry in the list becomes an empty match value rather than being
                    // skipped.
                    guidCondition.AddEncodedWildcardCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, "ItemGUID", guid?.ToLower() ?? "");

                    guidCondition.ReleaseComObjectsForward(guidItem);
                }
            }

            if (!string.IsNullOrWhiteSpace(searchRequest.FilterItemGUID))
            {
                IEDM_SearchConditionBooleanQueryItem itemGuidItem = searchCondition.AddItem();
                itemGuidItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST);
                var itemGuidCondition = itemGuidItem.CreateBooleanCondition();

                itemGuidCondition.AddEncodedWildcardCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, "ItemGUID", searchRequest.FilterItemGUID?.ToLower() ?? "");
                
                itemGuidCondition.ReleaseComObjectsForward(itemGuidItem);
            }
        }

        /// <summary>
        /// Matches Id against r_, the same prefix AddFilterExtCondition puts before a revision
        /// GUID.
        /// </summary>
        void AddObjectClassCondition(IEDM_SearchConditionBooleanQuery searchCondition)
        {
            searchCondition.AddEncodedWildcardCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, "Id", "r_");
        }

        /// <summary>
        /// Without a content type filter, only the three named content types are excluded; with
        /// one, results are limited to the matching types.
        /// </summary>
        void AddContentTypeCondition(IEDM_SearchConditionBooleanQuery searchCondition, VaultSearchRequest searchRequest)
        {
            if (string.IsNullOrWhiteSpace(searchRequest.ContentTypeFilter))
            {
                BuildNISItemsFilter(searchCondition); // Always show Melnotro items
                return;
            }

            // The label used for the component content type depends on whether the request
            // supports the NewComponentName feature.
            string strComponent = searchRequest.IsFeatureSupported("NewComponentName") ? "Component" : "Unified Component";

            //if all content types are shown, we can simplify a lot the query
            if (searchRequest.ContentTypeFilter == "CB3C11C4-E317-11DF-B822-12313F0024A2")
            {
                searchCondition.AddEncodedStrictCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, "ContentType", strComponent);
                return;
            }

            // A failed or null lookup adds no content type condition at all, so results are not
            // narrowed by type.
            var contentTypesResult = Request.Vault.GetContentTypesByGUID(Request.ContentTypeFilter, new TEDMS_VaultFlags(TEDMS_VaultFlag.EDMSVF_EDMSVF_AllowCachedData), null, null);
            if ((contentTypesResult == null) || !contentTypesResult.GetResult().GetSuccess())
            {
                return;
            }

            var contentTypes = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(contentTypesResult.GetContentTypes());
            int contentTypeCount = contentTypes.GetCount();
            if (contentTypeCount == 0)
            {
                return;
            }

            //All the results here are extracted whith the OR Boolean operator.
            IEDM_SearchConditionBooleanQueryItem mustItem = searchCondition.AddItem();
            mustItem.SetOccur(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST);
            var condition = mustItem.CreateBooleanCondition();
            // Each type becomes a SHOULD clause inside one MUST group, so an item needs to match
            // at least one of them; the component GUID maps to strComponent instead of its
            // description.
            for (int i = 0; i < contentTypeCount; i++)
            {
                var type = contentTypes.Get(i) as IULB_ContentType;
                var typeDescr = type?.GetDescription();

                // Stops at the first type without a description, keeping only the clauses already
                // added.
                if (string.IsNullOrEmpty(typeDescr))
                {
                    return;
                }

                var typeDescrFixed = type.GetGUID() == "CB3C11C4-E317-11DF-B822-12313F0024A2" ? strComponent : typeDescr;
                condition.AddEncodedStrictCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_SHOULD, "ContentType", typeDescrFixed);
            }
        }

        /// <summary>
        /// Adds three MUST_NOT clauses on ContentType, one for each excluded content type name.
        /// </summary>
        void BuildNISItemsFilter(IEDM_SearchConditionBooleanQuery searchCondition)
        {
            searchCondition.AddEncodedStrictCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST_NOT, "ContentType", "DXP Platform");
            searchCondition.AddEncodedStrictCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST_NOT, "ContentType", "DXP SDK");
            searchCondition.AddEncodedStrictCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST_NOT, "ContentType", "DXP Plugin");
        }
        #endregion Internals
    }
}
