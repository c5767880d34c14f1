/*
 * Keeps an in-memory list of probe descriptions for each network. AddProbe creates a network's
 * list on first use and appends to it. RemoveProbe drops one matching entry, GetProbes returns a
 * copy, and ClearCache forgets all networks.
 */
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Services;

namespace PDNAnalyzer.Services
{
    internal class ReportProbeCacheService : IReportProbeCacheService
    {
        private readonly Dictionary<INetworkDataModel, List<IProbeDescription>> probeCache = new Dictionary<INetworkDataModel, List<IProbeDescription>>();

        public void RemoveProbe(INetworkDataModel network, IProbeDescription probe)
        {
            if (probeCache.ContainsKey(network))
            {
                // Because AddProbe allows duplicates, List.Remove deletes only the first equal
                // entry. A network that is not in the cache is ignored.
                probeCache[network].Remove(probe);
            }
        }

        public void AddProbe(INetworkDataModel network, IProbeDescription description)
        {
            if (!probeCache.ContainsKey(network))
            {
                probeCache.Add(network, new List<IProbeDescription>());
            }

            probeCache[network].Add(description);
        }


        public IProbeDescription[] GetProbes(INetworkDataModel network)
        {
            if (probeCache.ContainsKey(network))
            {
                // Returns a copy, so changes to the array never touch the cache. Networks that are
                // not in the cache get an empty array, not null.
                return probeCache[network].ToArray();
            }

            return new IProbeDescription[0];
        }

        public void ClearCache()
        {
            probeCache.Clear();
        }
    }
}
