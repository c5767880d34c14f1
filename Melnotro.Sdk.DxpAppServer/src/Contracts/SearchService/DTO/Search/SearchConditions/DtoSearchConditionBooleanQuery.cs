using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions
{
    /// <summary>
    /// Conditions joined by how each occurs (must, should, must not).
    /// </summary>
    public class DtoSearchConditionBooleanQuery : DtoSearchCondition
    {
        internal const string Kind = "Boolean";

        public override string Type => Kind;

        public List<DtoSearchConditionBooleanQueryItem> Items { get; set; } = new List<DtoSearchConditionBooleanQueryItem>();
    }
}
