/*
 * Collects part choices per supply info in a concurrent dictionary. When a supply info is added
 * again, its new choices are appended to the existing ones and duplicates are dropped.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Catalog.Updaters
{
    internal sealed class PartChoiceCollector : ConcurrentDictionary<IBomSupplyInfo, IEnumerable<IBomPartChoice>>, IPartChoiceCollector
    {
        public void AddPartChoices(IBomSupplyInfo supplyInfo, IEnumerable<IBomPartChoice> partChoices)
        {
            // The merge builds a lazy Concat and Distinct chain over the previous value, so each
            // repeated add for the same key wraps one more layer that is evaluated on enumeration.
            AddOrUpdate(supplyInfo, partChoices, (si, pch) => pch.Concat(partChoices).Distinct());
        }

        IEnumerable<IBomSupplyInfo> IReadOnlyDictionary<IBomSupplyInfo, IEnumerable<IBomPartChoice>>.Keys => Keys;

        IEnumerable<IEnumerable<IBomPartChoice>> IReadOnlyDictionary<IBomSupplyInfo, IEnumerable<IBomPartChoice>>.Values => Values;
    }
}
