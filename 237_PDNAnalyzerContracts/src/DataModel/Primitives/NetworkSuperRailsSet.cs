/*
 * Partitions nets into rails and maps each net to its rail. Reinit collects one net set per
 * network's ground nets and one per its power nets, merges sets that share a net, builds a rail
 * per merged set, then files each result model under the rail of the net named in it. The lookups
 * scan the map keys one by one.
 */
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel.Primitives
{
    public class NetworkSuperRailsSet
    {
        public Dictionary<INetDataModel, NetworkSuperRail> NetRailsMap { get; private set; }

        public NetworkSuperRailsSet()
        {
            NetRailsMap = new Dictionary<INetDataModel, NetworkSuperRail>();
        }

        private static bool IsRailsContainsSameNets(IEnumerable<INetDataModel> railA, ICollection<INetDataModel> railB)
        {
            foreach (INetDataModel net in railA)
            {
                if (railB.Contains(net))
                {
                    return true;
                }
            }
            return false;
        }

        public void Reinit(IEnumerable<INetworkDataModel> networks, IEnumerable<IMeshItemResultDataModel> children)
        {
            NetRailsMap.Clear();
            List<HashSet<INetDataModel>> hashesOfNets = new List<HashSet<INetDataModel>>();
            foreach (var network in networks)
            {
                hashesOfNets.Add(new HashSet<INetDataModel>(network.GroundNets));
                hashesOfNets.Add(new HashSet<INetDataModel>(network.PowerNets));
            }

            // When set i shares a net with set j it absorbs j, and i-- with break restarts the
            // scan for the same i, so chains merge: {A,B},{C},{B,C} end as one set {A,B,C}.
            // Afterwards no two sets share a net, so the map's Add below sees no duplicate key.
            for (var i = 0; i < hashesOfNets.Count - 1; i++)
            {
                for (int j = i + 1; j < hashesOfNets.Count; j++)
                {
                    if (IsRailsContainsSameNets(hashesOfNets[i], hashesOfNets[j]))
                    {
                        foreach (var net in hashesOfNets[j])
                        {
                            hashesOfNets[i].Add(net);
                        }
                        hashesOfNets.RemoveAt(j);
                        i--;
                        break;
                    }
                }
            }

            foreach (var hash in hashesOfNets)
            {
                NetworkSuperRail rail = new NetworkSuperRail();
                foreach (var item in hash)
                {
                    rail.Nets.Add(item);
                    NetRailsMap.Add(item, rail);
                }
            }

            foreach (var item in children)
            {
                // Nets are matched by name ignoring case; the first matching key wins, and a name
                // matching no net throws.
                var net = FindNetByName(item.Net);
                if (net == null)
                {
                    throw new Exception("Found unrecognized JsonResultChild");
                }
                NetRailsMap[net].MeshItemResultDataModels.Add(item);
            }
        }

        /// <summary>
        /// Linear scan using Equals on each key; returns null when no net matches.
        /// </summary>
        public NetworkSuperRail FindSuperRail(INetDataModel forNet)
        {
            foreach (var railItem in NetRailsMap.Keys)
            {
                if (railItem.Equals(forNet))
                {
                    return NetRailsMap[railItem];
                }
            }

            return null;
        }

        private INetDataModel FindNetByName(string name)
        {
            foreach (var railItem in NetRailsMap.Keys)
            {
                if (railItem.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return railItem;
                }
            }

            return null;
        }
    }


}
