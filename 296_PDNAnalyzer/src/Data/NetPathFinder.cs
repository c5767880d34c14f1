/*
 * Links nets into a graph through the components that join them, then walks that graph. It finds
 * which nets reach a given net, the chain of nets between two nets, and the passive elements that
 * bridge each step of that chain. The constructor adds one edge for each net-name pair a component
 * reports, skipping components on more than five nets. RetreivePassivesInfo takes the depth-first
 * path and turns every component shared by two consecutive nets into one PassiveModel per pin
 * pairing.
 */
using PDNA.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Data
{
    class NetPathFinder
    {
        /// <summary>
        /// Linear search by exact, case-sensitive name; returns null when no net has that name.
        /// </summary>
        private NetObject GetNetObject(string netName)
        {
            return graph.GetNets().FirstOrDefault(x => x.Name == netName);
        }

        /// <summary>
        /// Returns the components, in input order, that are connected to both nets.
        /// </summary>
        private IEnumerable<ComponentObject> GetCommonComponent(NetObject sourceNet, NetObject targetNet)
        {
            List<ComponentObject> commonComps = new List<ComponentObject>();
            foreach (ComponentObject comp in components)
            {
                if (comp.IsConnectedToNet(sourceNet) && comp.IsConnectedToNet(targetNet))
                {
                    commonComps.Add(comp);
                }
            }
            return commonComps;
        }

        public NetPathFinder(IEnumerable<NetObject> nets, IEnumerable<ComponentObject> components)
        {
            this.nets = nets;
            this.components = components;

            graph = new NetGraph(nets);
            foreach (var comp in components)
            {
                //Ignore component have too many nets
                if (comp.GetConnectedNetCount() > 5)
                {
                    continue;
                }
                foreach (KeyValuePair<string, string> netNamePair in comp.GetNetPairs())
                {
                    NetObject sourceNet = GetNetObject(netNamePair.Key);
                    NetObject targetNet = GetNetObject(netNamePair.Value);
                    // A name found among no nets gives null, and that pair adds no edge.
                    if (sourceNet != null && targetNet != null)
                    {
                        graph.AddEdge(sourceNet, targetNet);
                    }
                }
            }
        }

        public IEnumerable<NetObject> GetConnectNets(NetObject sourceNet)
        {
            var connectedNets = new List<NetObject>();

            // One search from the source serves every HasPathTo check, and the result keeps the
            // graph's net order.
            var graphDfs = new NetGraghDFS(graph, sourceNet);
            foreach (var net in graph.GetNets())
            {
                if (graphDfs.HasPathTo(net))
                {
                    connectedNets.Add(net);
                }
            }
            return connectedNets;
        }

        public IEnumerable<NetObject> GetConnectPath(NetObject sourceNet, NetObject targetNet)
        {
            var graphDfs = new NetGraghDFS(graph, sourceNet);
            return graphDfs.PathTo(targetNet);
        }

        private PassiveModel CreatePassive(ComponentObject comp,
            NetObject inNet, NetObject outNet, PinObject inPin, PinObject outPin)
        {
            // Each terminal holds just one pin, so a component yields one model per pin pairing.
            TerminalModel dcrInTerm = new TerminalModel(inNet, comp, new List<PinObject>() { inPin });
            TerminalModel dcrOutTerm = new TerminalModel(outNet, comp, new List<PinObject>() { outPin });
            // resistor
            PassiveModel passiveModel = new PassiveModel
            {
                PowerTerminal = dcrInTerm,
                GroundTerminal = dcrOutTerm
            };
            // A zero or negative component resistance leaves the model's Resistance at its
            // default.
            if (comp.Resistance > 0)
            {
                passiveModel.Resistance = comp.Resistance;
            }
           
            return passiveModel;
        }

        public Dictionary<KeyValuePair<NetObject, NetObject>, IList<PassiveModel>> RetreivePassivesInfo(NetObject sourceNet, NetObject targetNet)
        {
            var outDict = new Dictionary<KeyValuePair<NetObject, NetObject>, IList<PassiveModel>>();
            var nets = GetConnectPath(sourceNet, targetNet);
            // With no path, or a path of a single net, there is no step to bridge, and null is
            // returned rather than an empty dictionary.
            if (nets == null || nets.Count() < 2)
            {
                return null;
            }

            NetObject inNet = null;
            NetObject outNet = null;
            // The first net only seeds inNet; each later net closes a step with the previous one,
            // so a path A, B, C yields keys (A,B) and (B,C).
            foreach (var net in nets)
            {
                if (inNet == null)
                {
                    inNet = net;
                    continue;
                }
                outNet = net;

                var netPair = new KeyValuePair<NetObject, NetObject>(inNet, outNet);
                IList<PassiveModel> passiveModels = new List<PassiveModel>();
                
                //Retrieve all the common components.
                foreach (var comp in GetCommonComponent(inNet, outNet))
                {
                    var inPins = comp.GetPins(inNet);
                    var outPins = comp.GetPins(outNet);
                    int pinIndex = 0;
                    
                    // For each of component, extract out all the source pin and taget pin.
                    // If there pins in common, make them pair.
                    // If there are no common pins, make default pair.
                    // If there is pin left side, fill them up with default pin.
                    for (; pinIndex < inPins.Count; pinIndex++)
                    {
                        if (pinIndex < outPins.Count())
                        {
                            PassiveModel passiveModel = CreatePassive(comp, inNet, outNet, inPins[pinIndex], outPins[pinIndex]);
                            passiveModels.Add(passiveModel);
                        }
                        else
                        {
                            PassiveModel passiveModel = CreatePassive(comp, inNet, outNet, inPins[pinIndex], outPins[0]);
                            passiveModels.Add(passiveModel);
                        }
                    }
                    for (; pinIndex < outPins.Count; pinIndex++)
                    {
                        PassiveModel passiveModel = CreatePassive(comp, inNet, outNet, inPins[0], outPins[pinIndex]);
                        passiveModels.Add(passiveModel);
                    }
                }
                outDict.Add(netPair, passiveModels);

                inNet = outNet;
            }
            return outDict;
        }

        private IEnumerable<NetObject> nets;
        private IEnumerable<ComponentObject> components;
        private NetGraph graph;
    }
}
