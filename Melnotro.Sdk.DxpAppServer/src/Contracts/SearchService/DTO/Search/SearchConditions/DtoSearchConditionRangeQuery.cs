namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions
{
    /// <summary>
    /// The field holds a number from Min to Max, both included.
    /// </summary>
    public class DtoSearchConditionRangeQuery : DtoSearchCondition
    {
        internal const string Kind = "Range";

        public override string Type => Kind;

        public string Field { get; set; }

        public double Min { get; set; }

        public double Max { get; set; }
    }
}
