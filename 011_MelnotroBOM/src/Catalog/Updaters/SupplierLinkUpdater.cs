/*
 * Turns the supplier links of the registered schematic supply infos into part choices with one
 * batched supplier lookup. GetUpdateTasks gathers the distinct supplier name and part number pairs
 * and yields one task, or none when no item has links. GetUpdateTaskSpn maps each lookup result
 * back to every item carrying that pair and feeds the shared part choice collector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Catalog.Updaters
{
    public class SupplierLinkUpdater : SupplyInfoUpdater
    {
        #region Private Fields

        readonly Func<IBomPartChoice> partChoiceFactory;

        #endregion


        #region Constructors

        public SupplierLinkUpdater(IBomCatalog catalog)
            : this(catalog, catalog.Factory.CreatePartChoice)
        {
        }

        protected SupplierLinkUpdater(IBomCatalog catalog, Func<IBomPartChoice> partChoiceFactory)
            : base(catalog)
        {
            this.partChoiceFactory = partChoiceFactory;
        }

        #endregion


        #region SupplyInfoUpdater

        /// <summary>
        /// Hides the base property so the same registered items are read through
        /// AsSchematicSupplyInfo, which exposes SupplierLinks.
        /// </summary>
        protected new IEnumerable<IBomSchematicSupplyInfo> UpdateItems => base.UpdateItems.AsSchematicSupplyInfo();

        protected override IEnumerable<Task<IUpdateResult>> GetUpdateTasks(IPartChoiceCollector partChoiceCollector,
                                                                           CancellationToken cancellationToken)
        {
            // The set keeps each SpnItem once under SpnItem's equality, so a pair linked from
            // several items is requested once; items for which NullOrNothing holds are skipped.
            var spnItems = new HashSet<SpnItem>(UpdateItems.Where(item => !item.SupplierLinks.NullOrNothing()).SelectMany(item => item.SupplierLinks,
                                                                       (info, link) => ToSpnItem(link)));

            // With no task yielded, the base Task.WhenAll completes with an empty result array.
            if (spnItems.Count > 0) {
                yield return GetUpdateTaskSpn(spnItems, partChoiceCollector, cancellationToken);
            }
        }

        #endregion


        #region Private Methods

        static SpnItem ToSpnItem(IBomSupplierLink link)
        {
            return new SpnItem(link.SupplierName, link.SupplierPartNumber);
        }

        async Task<IUpdateResult> GetUpdateTaskSpn(ICollection<SpnItem> spnItems,
                                                   IPartChoiceCollector partChoiceCollector,
                                                   CancellationToken cancellationToken)
        {
            // Built before the try so the catch can attach an exception to these items; Distinct
            // keeps an item with several matching links once.
            var affectedItems = UpdateItems.Where(item => !item.SupplierLinks.NullOrNothing())
                                           .SelectMany(item => item.SupplierLinks,
                                                       (item, link) => new {item, spnItem = ToSpnItem(link)})
                                           .Where(t => spnItems.Contains(t.spnItem))
                                           .Select(t => t.item)
                                           .Distinct()
                                           .ToList();

            try {
                cancellationToken.ThrowIfCancellationRequested();

                // Example: item A links (S1,P1) and (S2,P2), and item B links (S1,P1); both pairs
                // go into this single request, and the result is keyed by SpnItem.
                var itemPartChoices = await DataProvider.GetPartChoiceForSpnAsync(spnItems, partChoiceFactory,
                                                                                  cancellationToken).ConfigureAwait(false);

                foreach (var supplyInfo in affectedItems) {
                    cancellationToken.ThrowIfCancellationRequested();

                    var partChoices = new List<IBomPartChoice>();

                    foreach (var link in supplyInfo.SupplierLinks) {
                        var spnItem = ToSpnItem(link);

                        // A pair absent from the result adds neither a part choice nor an error.
                        if (!itemPartChoices.ContainsKey(spnItem)) {
                            continue;
                        }

                        var result = itemPartChoices[spnItem];

                        // Continuing the example, if (S2,P2) fails, A gets the (S1,P1) choice plus
                        // the (S2,P2) error, and B gets only the (S1,P1) choice.
                        if (result.Success) {
                            partChoices.Add(result.Data);
                        } else {
                            supplyInfo.UpdateResult.AddError(result.Error);
                        }

                        cancellationToken.ThrowIfCancellationRequested();
                    }

                    // Called even with an empty list, so every affected item is reported to the
                    // collector.
                    partChoiceCollector.AddPartChoices(supplyInfo, partChoices);
                }

                return UpdateResult.Succeeded();
            }
            catch (OperationCanceledException) {
                throw;
            }
            catch (Exception ex) {
                OnUpdateError(ex, affectedItems);
                return UpdateResult.Failed(ex);
            }
        }


        #endregion
    }
}
