namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response
{
    /// <summary>
    /// A field value among the found documents and how many of them have it.
    /// </summary>
    public class DtoFacetCounter
    {
        public string Value { get; set; }

        public long Count { get; set; }
    }
}
