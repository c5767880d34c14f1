namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions
{
    /// <summary>
    /// The field matches the pattern: '*' stands for any run of characters and '?' for one; a
    /// pattern in double quotes is a phrase that the field contains; a pattern without either is a
    /// word the field contains.
    /// </summary>
    public class DtoSearchConditionWildcardQuery : DtoSearchCondition
    {
        internal const string Kind = "Wildcard";

        public DtoSearchConditionWildcardQuery()
        {
        }

        public DtoSearchConditionWildcardQuery(string field, string value)
        {
            Field = field;
            Value = value;
        }

        public override string Type => Kind;

        public string Field { get; set; }

        public string Value { get; set; }
    }
}
