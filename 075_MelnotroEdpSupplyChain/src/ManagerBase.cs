/*
 * Base for managers that react to server-set updates. OnServerSetUpdated drops an update entirely
 * while network activity for the Part area is disallowed in preferences, and otherwise passes it
 * to the subclass. The check reads the monitor held by SupplyChainEntry.Instance.
 */
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;
using System.Collections.Generic;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Afs;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

namespace Melnotro.Edp.SupplyChain
{
    public abstract class ManagerBase
         : IAfsCollectionHander
    {
        #region Protecteds & Privates

        protected abstract void OnServerSetUpdatedInternal(ISet<VaultId> oldServersSet, ISet<VaultId> newServersSet, bool forceRefresh);

        #endregion

        #region IAfsCollectionHander

        public void OnServerSetUpdated(ISet<VaultId> oldServersSet, ISet<VaultId> newServersSet, bool forceRefresh)
        {
            // A skipped update is not stored, so managers stay as they were until an update
            // arrives while access is allowed.
            if (!IsNetworkActivityEnabled)
            {
                return;
            }

            OnServerSetUpdatedInternal(oldServersSet, newServersSet, forceRefresh);
        }

        #endregion

        #region Privates

        public bool IsNetworkActivityEnabled
        {
            get
            {
                // Evaluated afresh on every call, with isSilent passed as true.
                return NetworkActivityMonitor.IsAllowedInPreferences(NetworkArea.Part, true);
            }
        }

        private static INetworkActivityMonitor NetworkActivityMonitor => SupplyChainEntry.Instance.NetworkActivityMonitor;

        #endregion
    }
}
