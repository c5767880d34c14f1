/*
 * Per-search bookkeeping that keys two counters by each search manager: Taken starts at 0 and
 * Total at -1. ToDictionary throws if the list holds the same manager twice.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;

namespace Melnotro.Edp.SupplyChain.Dto
{
    public class SearchContext<TPartSearch> : ISearchContext
    {
        public IDictionary<TPartSearch, int> Taken { get; }

        public IDictionary<TPartSearch, int> Total { get; }

        public int Size { get; }

        public SearchContext(IList<TPartSearch> partSearchManagers, int size)
        {
            Taken = partSearchManagers.ToDictionary(item => item, item => 0);
            Total = partSearchManagers.ToDictionary(item => item, item => -1);
            Size = size;
        }
    }
}
