using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Request;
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

        /// <summary>The fields each found document comes with; all of them when not set.</summary>
        public string[] ReturnFields { get; set; }

        /// <summary>Facets of the fields that split the found documents best only.</summary>
        public bool UseOnlyBestFacets { get; set; }

        /// <summary>Whether the total is counted exactly, however many documents are found.</summary>
        public bool TrackTotalHits { get; set; }
    }
}
