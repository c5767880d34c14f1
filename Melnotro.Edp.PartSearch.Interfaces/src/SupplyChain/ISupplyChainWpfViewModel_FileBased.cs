using System.Threading.Tasks;

namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>A supply chain view model over the part choices of a component of a library or design file.</summary>
    public interface ISupplyChainWpfViewModel_FileBased : ISupplyChainWpfViewModel
    {
        Task SetDocumentAsync(string documentPath, bool forceRefresh);
    }
}
