namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A field that holds exactly the value (in any case).</summary>
    public class ALU_SearchConditionTerm : ALU_SearchCondition
    {
        public string Field { get; set; }

        public string Value { get; set; }
    }
}
