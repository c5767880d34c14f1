/*
 * Brings a caller-owned list of per-vault managers in line with a new set of vault IDs. It works
 * under a lock object supplied by the caller, so any other code touching that list must lock the
 * same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

namespace Melnotro.Edp.SupplyChain.Helpers
{
    static class Utils
    {
        public static void UpdateManagersSet<TManager>(List<TManager> managers, object managersLockObject, ISet<VaultId> newServersSet, Func<VaultId, TManager> managerFactory) where TManager : IHasVaultId
        {
            lock (managersLockObject)
            {
                var deletedServers = new HashSet<VaultId>(managers.Select(manager => manager.VaultId).Except(newServersSet));
                managers.RemoveAll(manager => deletedServers.Contains(manager.VaultId));

                // Example: managers exist for {A, B} and the new set is {B, C}. A is removed, B is
                // kept untouched, and the factory runs only for C.
                var newServers = newServersSet.Except(managers.Select(manager => manager.VaultId)).ToList();
                foreach (var newServer in newServers)
                {
                    var manager = managerFactory.Invoke(newServer);
                    // A null from the factory leaves that vault without a manager. Because the
                    // vault is then still missing from the list, the next call tries the factory
                    // for it again.
                    if (manager != null)
                    {
                        managers.Add(manager);
                    }
                }
            }
        }
    }
}
