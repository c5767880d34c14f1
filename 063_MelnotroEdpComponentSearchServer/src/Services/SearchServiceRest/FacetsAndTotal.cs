using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest
{
    /// <summary>
    /// Response from search service including facets and total hits count.
    /// </summary>
    public class FacetsAndTotal
    {
        /// <summary>
        /// Facets returned.
        /// </summary>
        public DtoFacet[] Facets { get; }
        /// <summary>
        /// Total search results hit count.
        /// </summary>
        public int TotalCount { get; }

        /// <summary>
        /// Creates a new FacetsAndTotal object.
        /// </summary>
        /// <param name="facets">Facets returned.</param>
        /// <param name="totalCount">Total search results hit count.</param>
        public FacetsAndTotal(DtoFacet[] facets, int totalCount)
        {
            // The facets array is stored as given and is not copied.
            Facets = facets;
            TotalCount = totalCount;
        }
    }
}
