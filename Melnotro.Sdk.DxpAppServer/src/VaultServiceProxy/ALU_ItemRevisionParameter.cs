namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A parameter of a revision: its name (HRID) and value.
    /// </summary>
    public class ALU_ItemRevisionParameter : ALU_Object
    {
        public string ParameterValue { get; set; }
        /// <summary>The value as a number (invariant text), where the parameter's type has one.</summary>
        public string ParameterRealValue { get; set; }
        public string ParameterTypeGUID { get; set; }

        /// <summary>The revision the parameter belongs to.</summary>
        public string OwnerGUID { get; set; }
    }
}
