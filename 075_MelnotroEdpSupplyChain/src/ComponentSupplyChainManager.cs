/*
 * Routes supply-chain lookups and part-choice change checks to the per-vault manager whose vault
 * GUID matches the request, compared case-insensitively. The per-vault list is shared state
 * guarded by managersLockObject and is refreshed from the server set through ManagerBase. When no
 * manager matches, lookups return an empty result and the change check returns false. Async
 * variants run the same synchronous path inside a new task, and batch lookups are also serialized
 * by lockObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Helpers;

namespace Melnotro.Edp.SupplyChain
{
    public class ComponentSupplyChainManager
        : ManagerBase
        , IComponentSupplyChainManager
    {
        /// <summary>
        /// One manager per vault, read under managersLockObject; the same lock object is handed to
        /// the update helper when the server set changes.
        /// </summary>
        private readonly List<VaultSupplyChainManager> managers = new List<VaultSupplyChainManager>();
        private readonly object managersLockObject = new object();
        /// <summary>
        /// Guards batch lookups only; single-component lookups never take it.
        /// </summary>
        private readonly object lockObject = new object();

        #region IComponentSupplyChainManager

        public PartsWithPartChoiceInfoResult GetSupplyChain(ComponentIdRequest request)
        {
            return GetSupplyChainInternal(request);
        }

        public Task<PartsWithPartChoiceInfoResult> GetSupplyChainAsync(ComponentIdRequest request)
        {
            return Task.Factory.StartNew(() => { return GetSupplyChainInternal(request); });
        }

        protected virtual PartsWithPartChoiceInfoResult GetSupplyChainInternal(ComponentIdRequest request)
        {
            var manager = GetComponentSupplyChainManager(request.VaultGuid);
            // A null manager, meaning the vault is unknown or not yet added, gives an empty result
            // rather than null.
            return manager?.GetSupplyChain(request) ?? PartsWithPartChoiceInfoResult.CreateEmpty();
        }

        public BatchComponentSupplyChainResult GetSupplyChain(BatchComponentIdRequest request)
        {
            return GetSupplyChainInternal(request);
        }

        public Task<BatchComponentSupplyChainResult> GetSupplyChainAsync(BatchComponentIdRequest request)
        {
            return Task.Factory.StartNew(() => { return GetSupplyChainInternal(request); });
        }

        protected virtual BatchComponentSupplyChainResult GetSupplyChainInternal(BatchComponentIdRequest request)
        {
            // Only one batch request runs at a time, including those started through
            // GetSupplyChainAsync; concurrent callers wait here.
            lock (lockObject)
            {
                var manager = GetComponentSupplyChainManager(request.VaultGuid);
                return manager?.GetSupplyChain(request) ?? BatchComponentSupplyChainResult.CreateEmpty();
            }
        }

        #endregion

        #region Privates

        private VaultSupplyChainManager GetComponentSupplyChainManager(string vaultGuid)
        {
            lock (managersLockObject)
            {
                // A null or unmatched GUID returns null, and if two managers share a GUID the
                // first in the list wins.
                return managers.FirstOrDefault(item => string.Equals(item.VaultId.VaultGuid, vaultGuid, StringComparison.OrdinalIgnoreCase));
            }
        }

        protected override void OnServerSetUpdatedInternal(ISet<VaultId> oldServersSet, ISet<VaultId> newServersSet, bool forceRefresh)
        {
            // Only the new set is used; oldServersSet and forceRefresh are ignored here.
            Helpers.Utils.UpdateManagersSet(managers, managersLockObject, newServersSet, 
                id => new VaultSupplyChainManager(id));
        }

        #endregion

        #region CheckoutBulk

        public bool CanChangePartChoices(string vaultGuid, IEnumerable<string> itemGuids)
        {
            var manager = GetComponentSupplyChainManager(vaultGuid);
            // A vault with no manager reports that part choices cannot be changed.
            return manager != null && manager.CanChangePartChoices(vaultGuid, itemGuids);
        }

        #endregion
    }
}
