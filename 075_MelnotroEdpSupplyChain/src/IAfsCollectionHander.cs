/*
 * Contract for reacting to a vault refresh, given old and new server sets and a force flag.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

namespace Melnotro.Edp.SupplyChain
{
    interface IAfsCollectionHander
    {
        void OnServerSetUpdated(ISet<VaultId> oldServersSet, ISet<VaultId> newServersSet, bool forceRefresh);
    }
}
