/*
 * A read-only map from supply info to part choices, filled through AddPartChoices.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog.Updaters
{
    public interface IPartChoiceCollector : IReadOnlyDictionary<IBomSupplyInfo, IEnumerable<IBomPartChoice>>
    {
        void AddPartChoices(IBomSupplyInfo supplyInfo, IEnumerable<IBomPartChoice> partChoices);
    }
}
