/*
 * Looks up part choices for the manufacturer name and part-number pairs found on the queued supply
 * infos. It sends one batch request to the data provider, then gives each affected supply info the
 * choices found for its own pairs. GetUpdateTasks yields at most one task, and none when no queued
 * item has manufacturer links. A failed lookup for one pair is recorded on that item's update
 * result, while an exception from the batch goes to OnUpdateError for all affected items and
 * produces a failed result. Cancellation is rethrown rather than reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Catalog.Updaters
{
    public class ManufacturerLinkUpdater : SupplyInfoUpdater
    {
        private readonly Func<IBomPartChoice> partChoiceFactory;

        /// <summary>
        /// Uses the catalog's factory to create the part choice objects that the data provider
        /// fills.
        /// </summary>
        public ManufacturerLinkUpdater(IBomCatalog catalog)
            : this(catalog, 
                catalog.Factory.CreatePartChoice)
        { }

        /// <summary>
        /// Lets a caller supply a different part choice factory instead of the catalog's.
        /// </summary>
        protected ManufacturerLinkUpdater(IBomCatalog catalog, 
            Func<IBomPartChoice> partChoiceFactory)
            : base(catalog)
        {
            this.partChoiceFactory = partChoiceFactory;
        }

        protected override IEnumerable<Task<IUpdateResult>> GetUpdateTasks(
            IPartChoiceCollector partChoiceCollector,
            CancellationToken cancellationToken)
        {
            // Gathers the pairs into a HashSet, so a pair that several items share, as judged by
            // MpnItem's equality, is requested once.
            HashSet<MpnItem> mpnItems = new HashSet<MpnItem>
                    (from item in UpdateItems
                     where !item.ManufacturerLinks.NullOrNothing()
                     from link in item.ManufacturerLinks
                     select ToMpnItem(link));

            // When no item has links, no task is yielded and the updater contributes nothing.
            if (mpnItems.Count > 0)
            {
                yield return GetUpdateTaskMpn(
                    mpnItems,
                    partChoiceCollector,
                    cancellationToken);
            }
        }

        private static MpnItem ToMpnItem(IBomManufacturerLink link)
        {
            return new MpnItem(link.ManufacturerName, link.ManufacturerPartNumber);
        }

        private async Task<IUpdateResult> GetUpdateTaskMpn(
            ICollection<MpnItem> mpnItems,
            IPartChoiceCollector partChoiceCollector, CancellationToken cancellationToken)
        {
            // Checked before any work, so a cancelled run neither queries the provider nor touches
            // the items.
            cancellationToken.ThrowIfCancellationRequested();

            // Selects every item with at least one link in the requested set. Distinct is needed
            // because an item with several such links would otherwise be listed once per link.
            var affectedItems = (from item in UpdateItems
                                 where !item.ManufacturerLinks.NullOrNothing()
                                 from link in item.ManufacturerLinks
                                 let spec = new { item, mpnItem = ToMpnItem(link) }
                                 where mpnItems.Contains(spec.mpnItem)
                                 select spec.item)
                                 .Distinct()
                                 .ToList();

            try
            {
                var partChoicesForMpnResult = await DataProvider.GetPartChoicesForMpnAsync(
                    mpnItems, 
                    partChoiceFactory,
                    cancellationToken).ConfigureAwait(false);

                foreach (var supplyInfo in affectedItems)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    var partChoices = new List<IBomPartChoice>();
                    foreach (var link in supplyInfo.ManufacturerLinks)
                    {
                        var mpnItem = ToMpnItem(link);
                        // A pair missing from the provider's result is skipped without an error.
                        if (!partChoicesForMpnResult.ContainsKey(mpnItem))
                        {
                            continue;
                        }

                        var result = partChoicesForMpnResult[mpnItem];
                        if (result.Success)
                        {
                            partChoices.AddRange(result.Data);
                        }
                        else
                        {
                            // A failed pair adds its error, but the item's other pairs still
                            // contribute their choices.
                            supplyInfo.UpdateResult.AddError(result.Error);
                        }

                        cancellationToken.ThrowIfCancellationRequested();
                    }

                    // Called even when the list is empty, so every affected item gets an entry in
                    // the collector.
                    partChoiceCollector.AddPartChoices(supplyInfo, partChoices);
                }

                return UpdateResult.Succeeded(false);
            }
            catch (OperationCanceledException)
            {
                // Rethrown so that cancellation surfaces to the caller instead of becoming a
                // failed result and error report.
                throw;
            }
            catch (Exception ex)
            {
                OnUpdateError(ex, affectedItems);
                return UpdateResult.Failed(ex);
            }
        }
    }
}
