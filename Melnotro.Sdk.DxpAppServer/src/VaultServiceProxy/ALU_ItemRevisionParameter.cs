namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A parameter of a revision: its name (HRID) and value.
    /// </summary>
    public class ALU_ItemRevisionParameter : ALU_Object
    {
        public string ParameterValue { get; set; }
    }
}
