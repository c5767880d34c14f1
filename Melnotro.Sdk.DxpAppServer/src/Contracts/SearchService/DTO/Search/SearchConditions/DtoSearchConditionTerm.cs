namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions
{
    /// <summary>
    /// The field holds exactly the value (letter case aside).
    /// </summary>
    public class DtoSearchConditionTerm : DtoSearchCondition
    {
        internal const string Kind = "Term";

        public override string Type => Kind;

        public string Field { get; set; }

        public string Value { get; set; }
    }
}
