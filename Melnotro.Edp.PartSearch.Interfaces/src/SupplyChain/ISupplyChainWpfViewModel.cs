namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>The view model of a supply chain view: the part choices of a design component and their supply.</summary>
    public interface ISupplyChainWpfViewModel
    {
        void Configure(string parameters);
    }
}
