namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A parameter of an item: its name (HRID) and value.</summary>
    public class ALU_ItemParameter : ALU_Object
    {
        public string ParameterValue { get; set; }

        /// <summary>The item the parameter belongs to.</summary>
        public string OwnerGUID { get; set; }
    }
}
