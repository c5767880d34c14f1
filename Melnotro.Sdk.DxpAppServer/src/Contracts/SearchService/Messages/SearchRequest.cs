using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages
{
    /// <summary>
    /// A request to the search service: the condition the documents must meet, the page (Start,
    /// Limit), the sort and whether facet counts are wanted.
    /// </summary>
    public class SearchRequest
    {
        public DtoSearchCondition Condition { get; set; }

        public int Start { get; set; }

        public int Limit { get; set; }

        public bool IncludeFacets { get; set; }

        public DtoSortSearchField[] SortFields { get; set; }
    }
}
