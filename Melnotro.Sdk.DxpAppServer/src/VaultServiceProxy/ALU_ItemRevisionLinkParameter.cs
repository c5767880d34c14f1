namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A parameter of a revision link: its name (HRID) and value.
    /// </summary>
    public class ALU_ItemRevisionLinkParameter : ALU_Object
    {
        public string ParameterValue { get; set; }
    }
}
