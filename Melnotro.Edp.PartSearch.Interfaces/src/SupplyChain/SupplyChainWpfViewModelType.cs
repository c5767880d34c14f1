namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>Which supply chain view model the part search makes: over a vault revision, a file's component or an unmanaged component.</summary>
    public enum SupplyChainWpfViewModelType
    {
        VaultBased,
        FileBased,
        IPP
    }
}
