/*
 * Base for collectors producing SignalAdapterBase lists, shaped like the net line collector.
 * Collect makes a fresh list, the subclass's CollectSignals fills it using DocumentAdapter and
 * NetIndexCollector, and the result is sorted and returned as IReadOnlyList.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public abstract class SignalAdaptersCollector
    {
        protected DocumentAdapter DocumentAdapter { get; }
        protected NetIndexCollector NetIndexCollector { get; }

        protected abstract void CollectSignals(List<SignalAdapterBase> signalAdapters);

        protected SignalAdaptersCollector(DocumentAdapter documentAdapter, NetIndexCollector netIndexCollector)
        {
            DocumentAdapter = documentAdapter;
            NetIndexCollector = netIndexCollector;
        }

        public IReadOnlyList<SignalAdapterBase> Collect()
        {
            var result = new List<SignalAdapterBase>();

            CollectSignals(result);

            result.Sort();

            return result;
        }
    }
}
