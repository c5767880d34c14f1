using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Services.PartCatalog.Contracts;
using Melnotro.Services.Vault.Contracts;

namespace Melnotro.Edp.SupplyChain.Afs
{
    /// <summary>
    /// Hands out vault items by id or for the active enterprise vault.
    /// </summary>
    public interface IVaultsManager
    {
        /// <summary>
        /// The live session id is shared for remote users, which enables remote collaboration.
        /// </summary>
        string? LiveSessionId { get; }

        /// Get an instance of <see cref="IVaultItem"/> for a vault with specific <see cref="VaultId"/> hash.
        IVaultItem GetVault(VaultId id);

        /// Get an instance of <see cref="IVaultItem"/> for the active enterprise vault.
        IVaultItem GetActiveEnterpriseVault();
    }
}
