/*
 * Pairs one search condition with how it must occur in a boolean query.
 */
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions
{
    public class DtoSearchConditionBooleanQueryItem
    {
        public DtoSearchCondition Item { get; set; }

        public DtoSearchConditionOccur Occur { get; set; }
    }
}
