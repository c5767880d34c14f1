/*
 * Sends a part-choice search to every per-vault search manager at once and concatenates their
 * component lists into one result. Content vaults get no manager. The list is refreshed from the
 * server set through ManagerBase. Each search runs on a snapshot copied under managersLockObject,
 * so an update during a search does not change which vaults it covers. The synchronous Search
 * blocks on the async path.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Helpers;

namespace Melnotro.Edp.SupplyChain
{
    public class PartChoiceSearchManager
        : ManagerBase
        , IPartChoiceSearchManager
    {
        private readonly List<VaultPartChoiceSearchManager> managers = new List<VaultPartChoiceSearchManager>();
        private readonly object managersLockObject = new object();

        #region IPartChoiceSearchManager

        public PartChoiceSearchResult Search(PartChoiceSearchRequest request)
        {
            // Blocks the caller on .Result, so a fault in any vault search surfaces wrapped in an
            // AggregateException.
            return SearchInternal(request, CancellationToken.None).Result;
        }

        public Task<PartChoiceSearchResult> SearchAsync(PartChoiceSearchRequest request)
        {
            return SearchInternal(request, CancellationToken.None);
        }

        protected virtual async Task<PartChoiceSearchResult> SearchInternal(PartChoiceSearchRequest request, CancellationToken cancellationToken)
        {
            // With no managers the result holds an empty list, not null.
            var results = new List<ComponentInfo>();

            var tasks = Managers.Select(
                item => HandleSearchItemAsync(item, request, cancellationToken));

            // Results come back in snapshot order; if any vault search faults, the whole search
            // faults and no partial results are returned.
            var searchResults = await Task.WhenAll(tasks.ToList()).ConfigureAwait(false);

            foreach (var searchResult in searchResults)
            {
                results.AddRange(searchResult.Components);
            }

            return new PartChoiceSearchResult
            {
                Components = results
            };
        }

        private static async Task<PartChoiceSearchResult> HandleSearchItemAsync(IPartChoiceSearchManager manager, PartChoiceSearchRequest request, CancellationToken cancellationToken)
        {
            // Cancellation is checked only before each vault search starts, and callers in this
            // class always pass CancellationToken.None.
            cancellationToken.ThrowIfCancellationRequested();
            return await manager.SearchAsync(request).ConfigureAwait(false);
        }
        #endregion

        #region IAfsCollectionHander

        protected override void OnServerSetUpdatedInternal(ISet<VaultId> oldServersSet, ISet<VaultId> newServersSet, bool forceRefresh)
        {
            Helpers.Utils.UpdateManagersSet(
                managers, managersLockObject, newServersSet, CreateManager);
        }

        private static VaultPartChoiceSearchManager CreateManager(VaultId vaultId)
        {
            // Content vaults get null here instead of a search manager.
            return !vaultId.IsContentVault ? new VaultPartChoiceSearchManager(vaultId) : null;
        }

        #endregion

        #region Privates
        private IEnumerable<VaultPartChoiceSearchManager> Managers
        {
            get
            {
                lock (managersLockObject)
                {
                    // Returns a copy, so the searches enumerate it outside the lock.
                    return managers.ToList();
                }
            }
        }

        #endregion
    }
}
