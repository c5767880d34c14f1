namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A parameter of an item link: its name (HRID) and value.
    /// </summary>
    public class ALU_ItemLinkParameter : ALU_Object
    {
        public string ParameterValue { get; set; }
    }
}
