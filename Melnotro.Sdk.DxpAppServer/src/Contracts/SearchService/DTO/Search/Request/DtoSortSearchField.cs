using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Request
{
    /// <summary>
    /// A field the search results are sorted by ("&lt;score&gt;" for the relevance), and its order.
    /// </summary>
    public class DtoSortSearchField
    {
        public DtoSortSearchField()
        {
        }

        public DtoSortSearchField(string name, DtoSortOrder order)
        {
            Name = name;
            Order = order;
        }

        public string Name { get; set; }

        public DtoSortOrder Order { get; set; }
    }
}
