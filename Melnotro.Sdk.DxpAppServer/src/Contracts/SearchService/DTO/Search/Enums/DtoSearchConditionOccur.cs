namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums
{
    /// <summary>
    /// How a condition of a boolean query counts: it must match, should match (at least one of the
    /// should conditions of a query without must conditions) or must not match.
    /// </summary>
    public enum DtoSearchConditionOccur
    {
        DTO_SEARCH_CONDITION_OCCUR_MUST,
        DTO_SEARCH_CONDITION_OCCUR_SHOULD,
        DTO_SEARCH_CONDITION_OCCUR_MUST_NOT
    }
}
