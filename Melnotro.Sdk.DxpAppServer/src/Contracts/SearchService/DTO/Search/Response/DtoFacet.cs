namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response
{
    /// <summary>
    /// The values one field takes among the found documents, each with how many documents have it;
    /// a numeric field that supports ranges gives its smallest and largest value.
    /// </summary>
    public class DtoFacet
    {
        public string FacetName { get; set; }

        public DtoFacetCounter[] Counters { get; set; } = new DtoFacetCounter[0];

        public bool SupportRange { get; set; }

        public string MinValue { get; set; }

        public string MaxValue { get; set; }
    }
}
