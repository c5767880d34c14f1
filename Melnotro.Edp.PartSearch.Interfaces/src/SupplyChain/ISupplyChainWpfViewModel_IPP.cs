namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>A supply chain view model over the part choices of an unmanaged (IPP) component.</summary>
    public interface ISupplyChainWpfViewModel_IPP : ISupplyChainWpfViewModel
    {
    }
}
