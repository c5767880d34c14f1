namespace Melnotro.Edp.SupplyChain.Afs
{
    /// <summary>
    /// Optional server features that a vault can report through IVaultItem.Features.
    /// </summary>
    public enum VaultFeature
    {
        /// <summary>
        /// SolidWorks PCB Server feature that
        /// provides place components feature for external PCB Systems, e.g. SolidWorks CAD.
        /// </summary>
        SolidWorksPcbServer,

        /// <summary>
        /// The vault's part catalog is no part provider of the supply chain (075 reads it).
        /// </summary>
        disableCC
    }
}
