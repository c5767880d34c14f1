using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

namespace Melnotro.Edp.SupplyChain.Common
{
    /// <summary>
    /// Follows the enterprise vault server (EVS) through the supply chain's vault updates: once the
    /// vaults are updated and an enterprise vault is active, its part extra data manager is
    /// initialized unless it already is (the supply chain's start finds no vault before the host
    /// opens one).
    /// </summary>
    public static class EvsLifetimeHandler
    {
        public static void OnVaultsUpdated(ISupplyChain supplyChain, IVaultsStorage vaultsStorage)
        {
            if (vaultsStorage.GetActiveEnterpriseVaultId() == null)
            {
                return;
            }

            var manager = supplyChain.PartExtraDataManager;
            if (manager != null && !manager.IsInitialized)
            {
                _ = manager.InitializeAsync();
            }
        }
    }
}
