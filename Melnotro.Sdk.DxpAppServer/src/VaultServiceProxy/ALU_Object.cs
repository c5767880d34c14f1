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
        public string CreatedByGUID { get; set; }
        public string CreatedByName { get; set; }
        public System.DateTime CreatedAt { get; set; }
        public string LastModifiedByGUID { get; set; }
        public string LastModifiedByName { get; set; }
        public System.DateTime LastModifiedAt { get; set; }
    }
}
