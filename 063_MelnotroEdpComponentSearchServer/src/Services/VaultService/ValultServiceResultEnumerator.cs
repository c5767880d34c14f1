/*
 * Runs component searches against the vault service and turns its raw answers into result pages.
 * CreateRequest packs the current query, offset, page size and sort order into
 * ALU_RawSearchParams. SendRequest runs the search synchronously, re-sorts the returned items
 * locally, wraps them and starts folder caching in the background. Convert then rejects responses
 * without items and maps each item's typed parameters, together with any filters, into component
 * info. Applying filters yields a new enumerator with the same clients and request, leaving this
 * one unchanged.
 */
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
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService
{
    internal class ValultServiceResultEnumerator : AbstractServerSearchResultEnumerator<ALU_SearchCondition, VaultServiceRequestResult, VaultServiceRequestInfo, ALU_SearchFilterField>
    {
        public ValultServiceResultEnumerator(IRuleProcessor<ALU_SearchCondition> queryProcessor, IServerSearchSource source, ServerRelatedDetails serverRelatedDetails, VaultClient vaultClient, ProjectsClient projectsClient, SearchRequest request, IUiDispatcher dispatcher, FiltersToApply? availableFilters = null)
            : base(queryProcessor, source, serverRelatedDetails, vaultClient, projectsClient, request, dispatcher, availableFilters)
        {
        }

        /// <summary>
        /// Revision and footprint revision requests take no filters argument, so only plain
        /// searches can carry applied filters.
        /// </summary>
        public ValultServiceResultEnumerator(IRuleProcessor<ALU_SearchCondition> queryProcessor, IServerSearchSource source, ServerRelatedDetails serverRelatedDetails, VaultClient vaultClient, ProjectsClient projectsClient, RevisionSearchRequest request, IUiDispatcher dispatcher)
            : base(queryProcessor, source, serverRelatedDetails, vaultClient, projectsClient, request, dispatcher)
        {
        }

        public ValultServiceResultEnumerator(IRuleProcessor<ALU_SearchCondition> queryProcessor, IServerSearchSource source, ServerRelatedDetails serverRelatedDetails, VaultClient vaultClient, ProjectsClient projectsClient, FootPrintRevisionSearchRequest request, IUiDispatcher dispatcher)
            : base(queryProcessor, source, serverRelatedDetails, vaultClient, projectsClient, request, dispatcher)
        {
        }


        /// <summary>
        /// A missing item list marks a failed request, and the exception carries the whole raw
        /// result.
        /// </summary>
        private void ValidateResult(ALU_RawSearchResult result)
        {
            if (result.SearchItems != null)
                return;

            throw new FailedVaultRequest(result);
        }

        protected override string GetName(ALU_SearchFilterField field)
        {
            return field.Name;
        }

        protected override IEnumerable<ParameterValue> GetValues(ALU_SearchFilterField field)
        {
            return field.Values.Select(v => new ParameterValue(v));
        }

        /// <summary>
        /// Never reports a range, so no filter field from this service is offered as a min/max
        /// range.
        /// </summary>
        protected override bool GetSupportRange(ALU_SearchFilterField field, out string? minValue, out string? maxValue) 
        {
            minValue = null;
            maxValue = null;
            return false;
        }

        protected override SearchResultPage Convert(VaultServiceRequestResult result)
        {
            // Validation runs first so that no page is built from a failed response.
            ValidateResult(result.Result);
            // Each item is cast to ALU_SearchItem; the conversion is a lazy iterator, so its work
            // happens when the sequence is enumerated.
            var items = Convert(result.Result.SearchItems.Select(m => (ALU_SearchItem)m).ToArray());
            var filters = Convert(result.Result.Filters);
            return new SearchResultPage(items, Request, filters);
        }

        protected override VaultServiceRequestInfo CreateRequest()
        {
            var searchSorts = ParseSortDescriptions(Request.SortDescriptions, true);
            var request = new ALU_RawSearchParams
            {
                Condition = Query,
                IncludeFilters = Offset == 0 && Request.IncludeFiltersInResult,
                SearchOrder = GetSearchOrder(searchSorts),
                PageSize = PageSize,
                Offset = Offset,
            };
            return new VaultServiceRequestInfo(VaultClient, request);
        }

        /// <summary>
        /// With no sort settings, results are ordered by score, descending. Otherwise each setting
        /// becomes a Name=Order line joined with Environment.NewLine, so settings Name Asc and Date
        /// Desc give Name=Asc, a newline, then Date=Desc.
        /// </summary>
        private string GetSearchOrder(List<DtoSortSearchField>? sortSettings)
        {
            if (sortSettings == null || !sortSettings.Any())
                return "<score>=Desc";

            return string.Join(Environment.NewLine, sortSettings.Select(m => $"{m.Name}={FromDtoSortOrder(m.Order)}"));
        }

        internal static string FromDtoSortOrder(DtoSortOrder sortOrder)
        {
            // Any value other than Asc maps to Desc.
            return sortOrder != DtoSortOrder.Asc ? "Desc" : "Asc";
        }

        protected override VaultServiceRequestResult SendRequest(VaultServiceRequestInfo request, CancellationToken cancellationToken)
        {
            // The vault call is synchronous and is not given the cancellation token.
            var rawSearchResult = request.Server.ALU_RawSearchVault(request.Parameters);

            // Items are re-sorted with the same sort descriptions used for the request before the
            // result is wrapped.
            ApplyLocalSort(rawSearchResult);

            var requestResult = new VaultServiceRequestResult(rawSearchResult);

            // Folder caching runs on a pool task, and the result is returned without waiting for
            // it; if the token is already cancelled, the task doesn't start.
            var task = Task.Factory.StartNew(() =>
            {
                CachingFolders(requestResult);
            }, cancellationToken);
            task.ConfigureAwait(false);

            return requestResult;
        }

        private void ApplyLocalSort(ALU_RawSearchResult rawSearchResult)
        {
            // A null or empty item list is left as it is.
            if (rawSearchResult.SearchItems == null || !rawSearchResult.SearchItems.Any())
                return;

            var searchSorts = ParseSortDescriptions(Request.SortDescriptions, true);
            var sortManager = new LocalSortManager();
            var sortItems = new _ALU_SearchItemList();
            // The sorted items are copied into a new _ALU_SearchItemList, which replaces the
            // original list.
            sortItems.AddRange(sortManager.Sort(rawSearchResult.SearchItems, searchSorts));
            rawSearchResult.SearchItems = sortItems;
        }

        protected override void CachingFolders(VaultServiceRequestResult searchResult)
        {
            // Parameters are plain strings. Those starting with FolderGUID are deduplicated, and
            // the text after the first '=' is kept, so FolderGUID=abc yields abc. With no items,
            // guids is null and is still passed on.
            var guids = searchResult.Result.SearchItems?
                .SelectMany(
                    m => m.Parameters
                )
                .Where(
                    m => !string.IsNullOrEmpty(m) && m.StartsWith("FolderGUID")
                )
                .Distinct()
                .Select(
                    m => m.Split('=')[1]
                )
                .ToList();

            DoCachingFolders(this.VaultClient, guids);
        }

        private IEnumerable<IComponentInfo> Convert(ALU_SearchItem[] result)
        {
            // A null array yields an empty sequence.
            if (result == null)
                yield break;

            // Read once per enumeration and passed to every component created.
            var harnessFeatureAvailable = Utils.Utils.GetIsHarnessFeatureAvailable();

            foreach (var item in result)
            {
                var parameters = new List<ComponentParameter>();
                var itemGuid = string.Empty;
                // The item's GUID and HRID are defaults that matching Id and HRID parameters
                // override.
                var docGuid = item.GUID;
                var hrid = item.HRID;
                var comment = string.Empty;
                var catalogName = string.Empty;
                var lifeCycleStateGuid = string.Empty;

                foreach (var parameter in item.TypedParameters)
                {
                    var key = parameter.ParamName;
                    var value = parameter.ParamValue;

                    switch (key)
                    {
                        case "Id":
                            // The first two characters are dropped, so ab1234 gives 1234; null or
                            // empty values pass through unchanged.
                            docGuid = value?.Length > 0 ? value.Substring(2) : value;
                            break;
                        case "HRID":
                            hrid = value;
                            break;
                        case "ItemGUID":
                            itemGuid = value;
                            break;
                        case "Comment":
                            comment = value;
                            break;
                        case "ComponentType":
                            // The catalog name keeps the raw value, while the stored parameter
                            // loses its trailing backslashes.
                            catalogName = value;
                            value = parameter.ParamValue.TrimEnd('\\');
                            break;
                        case "FolderFullPath":
                        case "Folder":
                            value = parameter.ParamValue.TrimEnd('\\');
                            break;
                        case "LifeCycleStateGUID":
                            lifeCycleStateGuid = value;
                            break;
                        
                    }
                    // Every parameter, recognised or not, is kept, with its name encoded using its
                    // parameter type.
                    parameters.Add(new ComponentParameter(key, key.EncodeVaultParamName(parameter.ParamType), value));
                }
                yield return CreateComponentInfo(docGuid, hrid, itemGuid, comment, catalogName, lifeCycleStateGuid, harnessFeatureAvailable, parameters);
            }
        }

        protected override ISearchResultEnumerator ApplyFilters(FiltersToApply availableFilters)
        {
            // The new enumerator carries the same query processor, clients and request plus the
            // filters.
            return new ValultServiceResultEnumerator(QueryProcessor, Source, ServerRelatedDetails ,VaultClient, ProjectsClient, Request, Dispatcher, availableFilters);
        }
    }
}
