/*
 * Caches each vault's full list of lifecycle states in memory, keyed by the vault GUID, so that
 * only the first successful GetAll for a vault queries the vault. The dictionaries are static and
 * shared by every caller. Nothing in the class removes or refreshes an entry, so a cached list
 * stays for the life of the process.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using VaultExplorer.Common.Utils;
using DXP;

namespace VaultExplorer.Datalayer.Cache
{
    public static class LifeCyclesCache
    {
        private static readonly ConcurrentDictionary<string, Dictionary<string,IULB_LifeCycleState>> LifecycleStatesByVaultGuid = new();
        private static readonly ConcurrentDictionary<string, IReadOnlyList<IULB_LifeCycleState>> AllLifecycleStatesByVaultGuid =
            new();

        /// <summary>
        /// Returns all lifecycle states for the vault.
        /// </summary>
        /// <param name="vault">Vault to get states for.</param>
        /// <returns>List of all lifecycle states.</returns>
        public static async Task<IReadOnlyList<IULB_LifeCycleState>> GetAll(IEDMS_Vault vault)
        {
            string vaultGuid = vault.GetVaultGUID();
            // A hit returns the same list instance that an earlier call stored.
            if (AllLifecycleStatesByVaultGuid.TryGetValue(vaultGuid, out IReadOnlyList<IULB_LifeCycleState> states))
            {
                return states;
            }

            IULB_LifeCycleStatesResult result = await VaultExtensions.GetAllLifeCycleStatesAsync(vault);
            // A failed result returns an empty array and caches nothing, so the next call for this
            // vault queries the vault again.
            if (!EDP.RtEdmsUtils.HandleVaultResult((IEDM_AsyncResult)result, "", true))
            {
                return new IULB_LifeCycleState[0];
            }

            var lifeCycleStates = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(IULB_LifeCycleStatesResultHelper.GetLifeCycleStates(result));
            var count = lifeCycleStates.GetCount();
            List<IULB_LifeCycleState> allLifeCycleStates = new();
            for (var i = 0; i < count; i++)
            {
                var item = lifeCycleStates.Get(i) as IULB_LifeCycleState;
                allLifeCycleStates.Add(item);
            }

            states = allLifeCycleStates;
            // If a concurrent call stored a list first, TryAdd keeps that list, and this call
            // still returns the list it built itself.
            AllLifecycleStatesByVaultGuid.TryAdd(vaultGuid, states);

            return states;
        }
    }
}
