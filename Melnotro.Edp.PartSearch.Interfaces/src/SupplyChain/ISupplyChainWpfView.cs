using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>A supply chain view of the part search, as other panels host it.</summary>
    public interface ISupplyChainWpfView
    {
        UserControl View { get; }
    }
}
