/*
 * Partitions the simulator's ground and power nets into super rails, where sets that share any net
 * are merged into one rail, and maps every net to its rail. Reinit rebuilds everything from a
 * SimulatorManager, then attaches each result child to the rail of its net by case-insensitive
 * name; the two FindSuperRail overloads scan the map linearly.
 */
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using System;
using System.Collections.Generic;
using PDNAnalyzer.Data.Common.VectorTypes;

namespace PDNAnalyzer.Data.Common
{
    public class NetworkSuperRailsSet
    {
        public Dictionary<NetObject, NetworkSuperRail> NetRailsMap { get; private set; }

        public NetworkSuperRailsSet()
        {
            NetRailsMap = new Dictionary<NetObject, NetworkSuperRail>();
        }

        private bool IsRailsContainsSameNets(HashSet<NetObject> railA, HashSet<NetObject> railB)
        {
            foreach (var netObject in railA)
            {
                if (railB.Contains(netObject))
                    return true;
            }

            return false;
        }

        private NetObject FindNetByName(string name)
        {
            foreach (var netObject in NetRailsMap.Keys)
            {
                if (netObject.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return netObject;
            }

            return null;
        }

        public void Reinit(SimulatorManager simulator)
        {
            NetRailsMap.Clear();

            List<HashSet<NetObject>> netSetsList = new List<HashSet<NetObject>>();
            foreach (var network in simulator.Networks)
            {
                netSetsList.Add(new HashSet<NetObject>(network.GroundNets));
                netSetsList.Add(new HashSet<NetObject>(network.PowerNets));
            }

            //Merging together all sets, containing same NetOjects
            for (int i = 0; i < netSetsList.Count - 1; i++)
            {
                for (int j = i + 1; j < netSetsList.Count; j++)
                {
                    if (IsRailsContainsSameNets(netSetsList[i], netSetsList[j]))
                    {
                        foreach (var netObject in netSetsList[j])
                        {
                            netSetsList[i].Add(netObject);
                        }

                        netSetsList.RemoveAt(j);
                        // After a merge, i-- and break rescan set i with its enlarged contents
                        // from the start; sets {a,b}, {c}, {b,c} first merge into {a,b,c}, and the
                        // rescan then also absorbs {c}, leaving one set.
                        i--;
                        break;
                    }
                }
            }


            foreach (var netSet in netSetsList)
            {
                var superRail = new NetworkSuperRail();
                foreach (var net in netSet)
                {
                    superRail.Nets.Add(net);
                    // After merging, no net is in two sets, so Add never meets a duplicate key.
                    NetRailsMap.Add(net, superRail);
                }
            }


            foreach (var jsonResultChild in simulator.SimulateResult.JsonResult.Children)
            {
                // A result child whose net name matches no mapped net stops Reinit with an
                // exception; when several nets match, the first one found is used.
                var netObject = FindNetByName(jsonResultChild.Net);
                if (netObject == null)
                    throw new Exception("Found unrecognized JsonResultChild");

                NetRailsMap[netObject].JsonResultChildren.Add(jsonResultChild);
            }
        }

        public NetworkSuperRail FindSuperRail(NetObject forNet)
        {
            foreach (var netObject in NetRailsMap.Keys)
            {
                // Matches by reference identity, not by the Equals used for dictionary keys, and
                // returns null when nothing matches.
                if (ReferenceEquals(netObject, forNet))
                    return NetRailsMap[netObject];
            }

            return null;
        }

        public NetworkSuperRail FindSuperRail(JsonResultChild jsonResultChild)
        {
            foreach (var superRail in NetRailsMap.Values)
            {
                if (superRail.JsonResultChildren.Contains(jsonResultChild))
                    return superRail;
            }

            return null;
        }
    }
}
