namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// An object of the vault service (its SOAP data contract): its GUID and human-readable id.
    /// </summary>
    public class ALU_Object
    {
        /// <summary>The name of the GUID property in the service's filters.</summary>
        public const string GUID_PropName = "GUID";

        public string GUID { get; set; }

        public string HRID { get; set; }
    }
}
