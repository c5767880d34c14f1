using System.Threading.Tasks;

namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>A supply chain view model over the part choices of a component revision of a vault.</summary>
    public interface ISupplyChainWpfViewModel_VaultBased : ISupplyChainWpfViewModel
    {
        void SetState(string parameters);

        void Init(string vaultGuid, string itemGuid, string revisionGuid);

        Task<bool> LoadSupplyChainDataAsync();
    }
}
