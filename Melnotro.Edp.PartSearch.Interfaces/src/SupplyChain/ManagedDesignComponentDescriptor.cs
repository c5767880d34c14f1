namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>
    /// A design component placed from a vault: its vault, item and revision.
    /// </summary>
    public class ManagedDesignComponentDescriptor : DesignComponentDescriptorBase
    {
        public ManagedDesignComponentDescriptor(string vaultGuid, string itemGuid, string revisionGuid)
        {
            VaultGuid = vaultGuid;
            ItemGuid = itemGuid;
            RevisionGuid = revisionGuid;
        }

        public string VaultGuid { get; }

        public string ItemGuid { get; }

        public string RevisionGuid { get; }
    }
}
