namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>The result of an edit of one vault record.</summary>
    public class ALU_EditResult : ALU_Result
    {
        public string GUID { get; set; }
    }
}
