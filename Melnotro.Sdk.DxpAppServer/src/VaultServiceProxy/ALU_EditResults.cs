namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>The result of an edit of several vault records: overall and per record.</summary>
    public class ALU_EditResults : ALU_Result
    {
        public _ALU_EditResultList Results { get; set; } = new _ALU_EditResultList();
    }
}
