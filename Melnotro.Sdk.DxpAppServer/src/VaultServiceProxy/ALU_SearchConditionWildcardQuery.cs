namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A field whose value matches the term's pattern ('*' any text, '?' one character).</summary>
    public class ALU_SearchConditionWildcardQuery : ALU_SearchCondition
    {
        public ALU_SearchConditionTerm Term { get; set; }
    }
}
