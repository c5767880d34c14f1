/*
 * Fetches part choices for registered vault supply infos from the supplier data provider.
 * GetUpdateTasks groups the items by VaultGuid, splits each group with Batch(50) and starts one
 * GetUpdateTask per batch, each asking the provider for that batch's components and revisions.
 * Each returned result is matched back to registered items by component GUID and, when given,
 * revision GUID, and its part choices or error go to those items; a failed call marks every item
 * of the batch with the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Repository;
using Melnotro.BOM.SupplyChain;

namespace Melnotro.BOM.Catalog.Updaters
{
    public class VaultPartChoiceUpdater : VaultSupplyInfoUpdater
    {
        #region Private Fields

        readonly Func<IBomPartChoice> partChoiceFactory;

        #endregion


        #region Constructors

        public VaultPartChoiceUpdater(IBomCatalog catalog)
            : this(catalog, catalog.Factory.CreatePartChoice)
        {
        }

        protected VaultPartChoiceUpdater(IBomCatalog catalog, Func<IBomPartChoice> partChoiceFactory)
            : base(catalog)
        {
            this.partChoiceFactory = partChoiceFactory;
        }

        #endregion


        #region SupplyInfoUpdater

        protected override IEnumerable<Task<IUpdateResult>> GetUpdateTasks(IPartChoiceCollector partChoiceCollector,
                                                                           CancellationToken cancellationToken)
        {
            // Grouping keeps each provider call within one vault, since the call takes a single
            // vault GUID.
            var vaultGroups = UpdateItems.GroupBy(item => item.VaultGuid)
                                         .ToDictionary(group => group.Key,
                                                       group => (IEnumerable<IBomVaultSupplyInfo>) group.Select(item => item));

            var tasks = new List<Task<IUpdateResult>>();

            foreach (var pair in vaultGroups)
            {
                // Throws before further batches start; thrown here, it propagates out of the base
                // UpdateAsync.
                cancellationToken.ThrowIfCancellationRequested();

                foreach (var batch in pair.Value.Batch(50))
                {
                    // Each request names one revision, the item's RevisionGuid; calling
                    // GetUpdateTask starts its work at once, so batches run concurrently.
                    tasks.Add(GetUpdateTask(partChoiceCollector, pair.Key,
                                               batch.Select(item => new ComponentGetInfo
                                                                    {
                                                                        ComponentGuid = item.ItemGuid,
                                                                        RevisionGuids = new[] {item.RevisionGuid}
                                                                    }), cancellationToken));
                }
            }

            return tasks;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Component GUIDs compare case-insensitively, and a result without a revision GUID matches
        /// any revision. Example: an item with ItemGuid "ab" and RevisionGuid "r1" matches a result
        /// for "AB" with an empty revision or with "R1", but not with "r2".
        /// </summary>
        bool ItemsIsMatch(IBomVaultSupplyInfo item, GetPartChoicesResult resultItem)
        {
            return string.Equals(item.ItemGuid, resultItem.ComponentGuid, StringComparison.OrdinalIgnoreCase) &&
                   (string.IsNullOrEmpty(resultItem.ComponentRevisionGuid) ||
                    string.Equals(item.RevisionGuid, resultItem.ComponentRevisionGuid, StringComparison.OrdinalIgnoreCase));
        }

        async Task<IUpdateResult> GetUpdateTask(IPartChoiceCollector partChoiceCollector,
                                                string vaultGuid,
                                                IEnumerable<ComponentGetInfo> components,
                                                CancellationToken cancellationToken)
        {
            try
            {
                var itemResults = await DataProvider.GetPartChoicesFromVaultAsync(vaultGuid, components,
                                                                                  partChoiceFactory).ConfigureAwait(false);

                foreach (var itemResult in itemResults)
                {
                    // Only items of this vault whose ItemGuid is among the batch's components are
                    // considered, and each one ItemsIsMatch accepts receives the result, so items
                    // sharing a component and a matching revision all get it.
                    var items = UpdateItems.Where(item => item.VaultGuid == vaultGuid &&
                                                          components.Any(component => string.Equals(component.ComponentGuid,
                                                                                                     item.ItemGuid,
                                                                                                     StringComparison.OrdinalIgnoreCase)) &&
                                                          ItemsIsMatch(item, itemResult))
                                                  .Select(item => item);

                    foreach (var item in items)
                    {
                        var itemPartChoicesResult = itemResult.PartChoices;

                        if (itemPartChoicesResult.Success)
                        {
                            // Success passes the choices to the shared collector; failure goes on
                            // the item's own UpdateResult, which SupplyInfoUpdaters checks before
                            // applying choices.
                            partChoiceCollector.AddPartChoices(item, itemPartChoicesResult.Data);
                        }
                        else
                        {
                            item.UpdateResult.AddError(itemPartChoicesResult.Error);
                        }

                        cancellationToken.ThrowIfCancellationRequested();
                    }
                }

                return UpdateResult.Succeeded();
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Same vault and batch filter as above but without the revision check, so every
                // item requested in this batch receives the exception.
                var failedItems = UpdateItems.Where(item => item.VaultGuid == vaultGuid &&
                                                            components.Any(component => string.Equals(component.ComponentGuid,
                                                                                                       item.ItemGuid,
                                                                                                       StringComparison.OrdinalIgnoreCase)))
                                             .Select(item => item);

                OnUpdateError(ex, failedItems);

                return UpdateResult.Failed(ex);
            }
        }


        #endregion
    }
}
