/*
 * RegisterForUpdate takes one or many supply infos, each with an optional callback of its own.
 * UpdateAsync runs against a part-choice collector, with or without cancellation, and returns an
 * aggregate result. Reset and OnItemUpdated are the remaining members.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.BOM.Catalog.Updaters
{
    public interface IBomSupplyInfoUpdater
    {
        void RegisterForUpdate(IBomSupplyInfo item, Action<IBomSupplyInfo> onItemUpdated = null);

        void RegisterForUpdate(
            IEnumerable<IBomSupplyInfo> items, Action<IBomSupplyInfo> onItemUpdated = null);

        Task<IAggregateUpdateResult> UpdateAsync(IPartChoiceCollector partChoiceCollector);
        Task<IAggregateUpdateResult> UpdateAsync(IPartChoiceCollector partChoiceCollector, CancellationToken cancellationToken);
        
        void Reset();

        void OnItemUpdated(IBomSupplyInfo supplyInfo);
    }
}
