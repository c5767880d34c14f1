using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages
{
    /// <summary>
    /// The answer of the search service: whether the search ran (else its error), how many
    /// documents met the condition and the documents of the requested page, with the facets when asked for.
    /// </summary>
    public class SearchResponse
    {
        public bool Success { get; set; }

        public string Error { get; set; }

        public int Total { get; set; }

        public DtoScoredDocument[] Documents { get; set; } = new DtoScoredDocument[0];

        /// <summary>The counts of the found documents' field values, when facets were asked for.</summary>
        public DtoFacet[] FacetedCounters { get; set; } = new DtoFacet[0];
    }
}
