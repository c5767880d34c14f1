/*
 * Refreshes the vault revision data of registered vault items, sending one request per vault. Each
 * request runs as its own task, and its answers come back keyed by revision GUID. Each item then
 * gets the new data or the error for its revision. A whole request that throws fails only its own
 * vault's task, unless it was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Catalog.Updaters
{
    /// <summary>
    /// Reads the vault revision of each registered vault item (one request per vault, results by
    /// revision GUID) into its supply info; an item whose revision fails gets the error.
    /// </summary>
    public class VaultRevisionUpdater : VaultSupplyInfoUpdater
    {
        public VaultRevisionUpdater(IBomCatalog catalog)
            : base(catalog)
        {
        }

        /// <summary>
        /// Whether an item whose revision data read again is the same as it holds is left as it is
        /// (and counts as unchanged).
        /// </summary>
        protected virtual bool CompareItemsBeforeUpdate => false;

        protected override IEnumerable<Task<IUpdateResult>> GetUpdateTasks(IPartChoiceCollector partChoiceCollector,
                                                                           CancellationToken cancellationToken)
        {
            // Grouping by vault means one request per vault. For example, five items in two vaults
            // give two tasks, started by ToList when the method returns.
            return UpdateItems.GroupBy(item => item.VaultGuid)
                              .Select(group => UpdateVaultAsync(group.Key, group.ToList(), cancellationToken))
                              .ToList();
        }

        private async Task<IUpdateResult> UpdateVaultAsync(string vaultGuid, List<IBomVaultSupplyInfo> items, CancellationToken cancellationToken)
        {
            try
            {
                // Checked before the request is sent, so a cancelled update sends nothing.
                cancellationToken.ThrowIfCancellationRequested();
                var guids = items.Select(item => new GetRevisionInfoGuids(item.ItemGuid, item.RevisionGuid));
                // The result is a lookup by revision GUID, which the loop below reads.
                var results = await DataProvider.GetVaultRevisionsInfoAsync(vaultGuid, guids).ConfigureAwait(false);
                var changed = false;
                foreach (var item in items)
                {
                    // An item with no revision GUID, or one the vault did not return, is left as
                    // it was and gets no error.
                    if (item.RevisionGuid == null || !results.TryGetValue(item.RevisionGuid, out var result))
                        continue;
                    if (!result.Success)
                    {
                        // The error goes on the item and the loop carries on, so one bad revision
                        // does not fail the rest of the vault.
                        item.UpdateResult.AddError(result.Error);
                        continue;
                    }
                    if (CompareItemsBeforeUpdate && IsSame(item, result.Data))
                        continue;
                    Assign(item, result.Data);
                    changed = true;
                }
                // Counts as a success even if some items took errors, and reports a change only
                // when at least one item was assigned.
                return UpdateResult.Succeeded(changed);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown rather than turned into a failed result.
                throw;
            }
            catch (Exception ex)
            {
                // Every item of this vault is passed on, since no data arrived for any of them.
                OnUpdateError(ex, items);
                return UpdateResult.Failed(ex);
            }
        }

        private static bool IsSame(IBomVaultSupplyInfo item, IVaultRevisionInfo info) =>
            item.HasRevisionData && item.RevisionId == info.RevisionId && item.RevisionHrid == info.RevisionHrid
            && item.IsRevisionUpToDate == info.IsRevisionUpToDate && item.LifeCycleStateGuid == info.LifeCycleStateGuid && item.IsActive == info.IsActive;

        private static void Assign(IBomVaultSupplyInfo item, IVaultRevisionInfo info)
        {
            item.VaultName = info.VaultName;
            item.ItemHrid = info.ItemHrid;
            item.RevisionId = info.RevisionId;
            item.RevisionHrid = info.RevisionHrid;
            item.RevisionDescription = info.RevisionDescription;
            item.RevisionComment = info.RevisionComment;
            item.RevisionNote = info.RevisionNote;
            item.IsRevisionUpToDate = info.IsRevisionUpToDate;
            item.ComponentType = info.ComponentType;
            item.Folder = info.Folder;
            item.LifeCycleStateGuid = info.LifeCycleStateGuid;
            item.LifeCycleStateHrid = info.LifeCycleStateHrid;
            item.LifeCycleStateColor = info.LifeCycleStateColor;
            item.IsInitialLifeCycleState = info.IsInitialLifeCycleState;
            item.IsApplicableLifeCycleState = info.IsApplicableLifeCycleState;
            item.ItemParameters = info.ItemParameters;
            item.RevisionParameters = info.RevisionParameters;
            item.IsActive = info.IsActive;
            // Set last, after all the fields, so it marks an item whose data is complete.
            item.HasRevisionData = true;
        }
    }
}
