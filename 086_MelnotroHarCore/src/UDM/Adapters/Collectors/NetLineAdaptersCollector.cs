/*
 * Base for collectors that turn document line objects into NetLineAdapter lists: Collect creates
 * an empty list, lets the subclass fill it through CollectLines, then sorts it.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public abstract class NetLineAdaptersCollector
    {
        protected DocumentAdapter DocumentAdapter { get; }
        protected NetIndexCollector NetIndexCollector { get; }

        protected abstract void CollectLines(List<NetLineAdapter> netLineAdapters);

        protected NetLineAdaptersCollector(DocumentAdapter documentAdapter, NetIndexCollector netIndexCollector)
        {
            DocumentAdapter = documentAdapter;
            NetIndexCollector = netIndexCollector;
        }

        public IReadOnlyList<NetLineAdapter> Collect()
        {
            var result = new List<NetLineAdapter>();

            CollectLines(result);

            // Sort uses the adapters' default comparison, so the returned order is set by that
            // comparison rather than by the order CollectLines added them in.
            result.Sort();

            return result;
        }
    }
}
