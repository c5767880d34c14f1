/*
 * Base for the supply info updaters: it keeps the registered items with their optional callbacks.
 * UpdateAsync seeds the part choice collector with an empty entry per item, runs every task a
 * subclass returns from GetUpdateTasks concurrently and wraps their results. Items must be
 * registered before UpdateAsync, and Reset clears them for the next round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Catalog.Updaters
{
    public abstract class SupplyInfoUpdater : IBomSupplyInfoUpdater
    {
        #region Private Fields

        /// <summary>
        /// Keyed by the supply info itself; registering the same item again replaces its callback,
        /// which may be null.
        /// </summary>
        readonly Dictionary<IBomSupplyInfo, Action<IBomSupplyInfo>> updateItems 
            = new Dictionary<IBomSupplyInfo, Action<IBomSupplyInfo>>();

        #endregion


        #region Constructors

        protected SupplyInfoUpdater(IBomCatalog catalog)
        {
            Catalog = catalog;
        }

        #endregion


        #region IBomSupplyInfoUpdater

        public void RegisterForUpdate(IBomSupplyInfo item, Action<IBomSupplyInfo> onItemUpdated)
        {
            updateItems[item] = onItemUpdated;
        }

        public void RegisterForUpdate(IEnumerable<IBomSupplyInfo> items, Action<IBomSupplyInfo> onItemUpdated)
        {
            foreach (var item in items)
                RegisterForUpdate(item, onItemUpdated);
        }

        public Task<IAggregateUpdateResult> UpdateAsync(IPartChoiceCollector partChoiceCollector)
        {
            return UpdateAsync(partChoiceCollector, CancellationToken.None);
        }

        public async Task<IAggregateUpdateResult> UpdateAsync(IPartChoiceCollector partChoiceCollector,
                                                              CancellationToken cancellationToken)
        {
            // The empty entry makes every registered item appear in the collector even when no
            // task finds part choices for it.
            UpdateItems.ForEach(item => partChoiceCollector.AddPartChoices(item, Enumerable.Empty<IBomPartChoice>()));

            // Task.WhenAll enumerates GetUpdateTasks here; if any task throws, including on
            // cancellation, the await rethrows instead of returning a result.
            var updateTask = Task.WhenAll(GetUpdateTasks(partChoiceCollector, cancellationToken));

            await updateTask.ConfigureAwait(false);

            return new AggregateUpdateResult(updateTask.Result);
        }

        public void Reset()
        {
            updateItems.Clear();
        }

        public void OnItemUpdated(IBomSupplyInfo supplyInfo)
        {
            // Items never registered, or registered without a callback, are ignored.
            if (updateItems.TryGetValue(supplyInfo, out var onUpdated) && onUpdated != null) {
                onUpdated(supplyInfo);
            }
        }

        #endregion


        #region Protected Properties

        protected IBomCatalog Catalog { get; }

        /// <summary>
        /// Null when the catalog has no repository.
        /// </summary>
        protected IBomSupplierDataProvider DataProvider => Catalog.Repository?.SupplierDataProvider;

        protected IEnumerable<IBomSupplyInfo> UpdateItems => updateItems.Keys;

        #endregion


        #region Protected Methods

        protected void OnUpdateError(Exception error, IEnumerable<IBomSupplyInfo> failedItems)
        {
            // The same exception is added to each item's UpdateResult.
            failedItems.ForEach(item => item.UpdateResult.AddError(error));
        }

        protected abstract IEnumerable<Task<IUpdateResult>> GetUpdateTasks(IPartChoiceCollector partChoiceCollector,
                                                                           CancellationToken cancellationToken);

        #endregion
    }
}
