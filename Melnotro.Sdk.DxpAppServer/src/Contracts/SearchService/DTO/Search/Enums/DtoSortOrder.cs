namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums
{
    /// <summary>
    /// The order of a sort field; Asc and Desc are the short names of the same two orders.
    /// </summary>
    public enum DtoSortOrder
    {
        Ascending,
        Descending,
        Asc = Ascending,
        Desc = Descending
    }
}
