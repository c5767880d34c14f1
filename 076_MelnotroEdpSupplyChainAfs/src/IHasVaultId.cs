/*
 * Lets a type expose the VaultId that identifies its vault.
 */
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

namespace Melnotro.Edp.SupplyChain.Afs
{
    public interface IHasVaultId
    {
        VaultId VaultId { get; }
    }
}
