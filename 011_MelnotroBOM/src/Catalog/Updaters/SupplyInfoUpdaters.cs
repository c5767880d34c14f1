/*
 * Owns the four supply info updaters, each created lazily on first access through an overridable
 * factory method, and runs them together against one shared part choice collector. After all four
 * finish, UpdateAsync applies the collected choices to each supply info whose result allows it,
 * notifies three of the updaters about each changed item, and combines the four aggregate results,
 * flagging whether any item changed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.BOM.Catalog.Updaters
{
    public class SupplyInfoUpdaters : IBomSupplyInfoUpdaters
    {
        #region Private Fields

        readonly Lazy<IBomSupplyInfoUpdater> supplierLinkUpdater;
        readonly Lazy<IBomSupplyInfoUpdater> manufacturerLinkUpdater;
        readonly Lazy<IBomSupplyInfoUpdater> vaultPartChoiceUpdater;
        readonly Lazy<IBomSupplyInfoUpdater> vaultRevisionUpdater;

        #endregion


        #region Constructors

        public SupplyInfoUpdaters(IBomCatalog catalog)
        {
            Catalog = catalog;

            // Lazy defers creation until the property is first read, and subclasses can override
            // the Create methods to substitute updaters.
            supplierLinkUpdater = new Lazy<IBomSupplyInfoUpdater>(CreateSupplierLinkUpdater);
            manufacturerLinkUpdater = new Lazy<IBomSupplyInfoUpdater>(CreateManufacturerLinkUpdater);
            vaultPartChoiceUpdater = new Lazy<IBomSupplyInfoUpdater>(CreateVaultPartChoiceUpdater);
            vaultRevisionUpdater = new Lazy<IBomSupplyInfoUpdater>(CreateVaultRevisionUpdater);
        }

        #endregion


        #region IBomSupplyInfoUpdaters

        public IBomSupplyInfoUpdater SupplierLinkUpdater => supplierLinkUpdater.Value;

        public IBomSupplyInfoUpdater ManufacturerLinkUpdater => manufacturerLinkUpdater.Value;

        public IBomSupplyInfoUpdater VaultPartChoiceUpdater => vaultPartChoiceUpdater.Value;

        public IBomSupplyInfoUpdater VaultRevisionUpdater => vaultRevisionUpdater.Value;

        public async Task<IAggregateUpdateResult> UpdateAsync(CancellationToken cancellationToken)
        {
            // A new collector per call, so collected choices are not shared between runs.
            var partChoiceCollector = new PartChoiceCollector();

            // The four updaters run concurrently and all write into the same collector; only items
            // registered with them beforehand take part.
            var updateTask = Task.WhenAll(VaultPartChoiceUpdater.UpdateAsync(partChoiceCollector, cancellationToken),
                                          VaultRevisionUpdater.UpdateAsync(partChoiceCollector, cancellationToken),
                                          SupplierLinkUpdater.UpdateAsync(partChoiceCollector, cancellationToken),
                                          ManufacturerLinkUpdater.UpdateAsync(partChoiceCollector, cancellationToken));

            await updateTask.ConfigureAwait(false);

            bool hasItemChanges = false;

            foreach (var pair in partChoiceCollector)
            {
                var supplyInfo = pair.Key;

                // An item is skipped when its errors rule it out or when UpdatePartChoices returns
                // false; only the rest count as changed.
                if (!CanUpdatePartChoices(supplyInfo.UpdateResult) || !supplyInfo.UpdatePartChoices(pair.Value))
                    continue;

                hasItemChanges = true;

                // Each notified updater runs the callback it holds for this item, if any.
                VaultPartChoiceUpdater.OnItemUpdated(supplyInfo);
                SupplierLinkUpdater.OnItemUpdated(supplyInfo);
                ManufacturerLinkUpdater.OnItemUpdated(supplyInfo);
            }

            var result = new AggregateUpdateResult(updateTask.Result);

            if (hasItemChanges)
                result.SetItemsChangedValue(true);

            return result;
        }


        #endregion


        #region Protected Properties

        protected IBomCatalog Catalog { get; }

        #endregion


        #region Protected Methods

        protected virtual IBomSupplyInfoUpdater CreateSupplierLinkUpdater()
        {
            return new SupplierLinkUpdater(Catalog);
        }

        protected virtual IBomSupplyInfoUpdater CreateManufacturerLinkUpdater()
        {
            return new ManufacturerLinkUpdater(Catalog);
        }

        protected virtual IBomSupplyInfoUpdater CreateVaultPartChoiceUpdater()
        {
            return new VaultPartChoiceUpdater(Catalog);
        }

        protected virtual IBomSupplyInfoUpdater CreateVaultRevisionUpdater()
        {
            return new VaultRevisionUpdater(Catalog);
        }

        #endregion


        #region Private Methods

        static bool CanUpdatePartChoices(IAggregateResult result)
        {
            // Accepts success, or failure where every distinct error under ExceptionComparer.Type
            // is a SupplierPartNotFoundException. Example: two SupplierPartNotFoundException
            // errors give true, so the item still takes its found choices; one of them plus a
            // TimeoutException gives false.
            return result.Success || result.Errors.Distinct(ExceptionComparer.Type)
                                           .All(e => e is SupplierPartNotFoundException);
        }

        #endregion
    }
}
