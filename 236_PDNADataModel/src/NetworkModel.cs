/*
 * One supply network, with power nets in order from start to end, ground nets, and the component
 * models on them, plus a map from model to ID. Models are classed against this network. A battery,
 * or a regulator whose output is this network, is a source. Resistor loads, current loads, and
 * regulators that draw from this network are loads. ReplacePassiveWithSerisElement merges passives
 * that bridge neighbouring power nets into one equivalent series element. The net lists reject
 * null and duplicate nets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel
{
    /// <summary>
    /// Defined single network model.
    /// It has multiple power disk and multiple ground disk.
    /// The powerNets should be order from start to end.
    /// </summary>
    public class NetworkModel
    {
        private string name;
        private List<NetObject> powerNets;
        private List<NetObject> groundNets;
        private List<CompPinModel> pinModels;
        public IEnumerable<NetObject> PowerNets { get => powerNets; }
        public IEnumerable<NetObject> GroundNets { get => groundNets; }
        public IList<CompPinModel> PinModels { get => pinModels;  }
        /// <summary>
        /// Null after construction until it is set or Reset runs, so GetID needs one of these
        /// first.
        /// </summary>
        public Dictionary<CompPinModel, string> PinModelIDs { get; set; }

        /// <summary>
        /// Throws when the model has no ID entry.
        /// </summary>
        public string GetID(CompPinModel compPin)
        {
            if (PinModelIDs.ContainsKey(compPin))
            {
                return PinModelIDs[compPin];
            }
            throw new Exception("No id for the model");
        }

        /// <summary>
        /// Both views are filtered again from PinModels on every access.
        /// </summary>
        public IEnumerable<PassiveModel> Passives => PinModels.Where(x => x is PassiveModel).Select(x => (PassiveModel)x);
        public IEnumerable<SeriesElementModel> SeriesElements => PinModels.Where(x => x is SeriesElementModel).Select(x => (SeriesElementModel)x);

        /// <summary>
        /// Adds the regulators whose input or output is this network, then keeps every model that
        /// is neither series nor passive and is connected to the given net.
        /// </summary>
        public IEnumerable<CompPinModel> GetSourceLoadConnectedToNet(IEnumerable<VoltageRegulatorModel> voltageRegulators,NetObject net)
        {
            var vrmsConnected2CurNet = voltageRegulators.Where(x => x.InNetwork == this || x.OutNetwork == this);
            var totalSrcLoadInCurNet = PinModels.ToList();
            totalSrcLoadInCurNet.AddRange(vrmsConnected2CurNet);
			return totalSrcLoadInCurNet.Where(x => !(x is SeriesElementModel) &&
                    !(x is PassiveModel) && x.IsConnectedToNet(net));
        }

        /// <summary>
        /// Returns the sources first, then the loads, each connected to both nets; series and
        /// passive models are neither, so they are left out.
        /// </summary>
        public IEnumerable<CompPinModel> GetSourceLoadConnectedToNet(IEnumerable<VoltageRegulatorModel> voltageRegulators, NetObject net1, NetObject net2)
        {
            var vrmsConnected2CurNet = voltageRegulators.Where(x => x.InNetwork == this || x.OutNetwork == this);
            var totalSrcLoadInCurNet = PinModels.ToList();
            totalSrcLoadInCurNet.AddRange(vrmsConnected2CurNet);
            var res = totalSrcLoadInCurNet.Where(x => IsSource(x) && x.IsConnectedToNet(net1) && x.IsConnectedToNet(net2)).ToList();
            var loads = totalSrcLoadInCurNet.Where(x => IsLoad(x) && x.IsConnectedToNet(net1) && x.IsConnectedToNet(net2));
			res.AddRange(loads);
			return res;
        }

        public bool IsSource(CompPinModel model)
        {
            if(model is BatterySourceModel)
            {
                return true;
            }
            if(model is VoltageRegulatorModel && ((VoltageRegulatorModel)model).OutNetwork == this)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A regulator counts as a load only where this network is its input; a regulator that
        /// outputs into this network is a source instead.
        /// </summary>
        public bool IsLoad(CompPinModel model)
        {
            if(model is ResisterLoadModel)
            {
                return true;
            }
            if(model is CurrentLoadModel)
            {
                return true;
            }
            if (model is VoltageRegulatorModel && ((VoltageRegulatorModel)model).InNetwork == this)
            {
                return true;
            }
            return false;
        }

        public bool IsSeries(CompPinModel model)
        {
            return model is SeriesElementModel;
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public NetworkModel()
        {
            powerNets = new List<NetObject>();
            groundNets = new List<NetObject>();
            pinModels = new List<CompPinModel>();
            name = "Network";
        }

        /// <summary>
        /// With fewer than two power nets, or no passives, the method returns before the final
        /// removal, so the passives stay.
        /// </summary>
        public void ReplacePassiveWithSerisElement()
        {
            if (powerNets.Count <= 1)
            {
                return;
            }

            if(Passives.Count() == 0)
            {
                return;
            }

            // Pairs each power net with the next one, so nets A, B, C give (A, B) and (B, C).
            var netPairs = powerNets.Zip(powerNets.Skip(1), (n, c) => Tuple.Create(n, c));
            foreach (var pair in netPairs)
            {
                var inNet = pair.Item1;
                var outNet = pair.Item2;
                // Only enabled passives with positive resistance whose power net is the earlier
                // net and whose ground net is the later net qualify.
                var passivesInOut = Passives.Where(x => x.Enable && x.Resistance > 0.0 && x.PowerNet == inNet && x.GroundNet == outNet).ToList();
                if (passivesInOut.Count == 0)
                {
                    continue;
                }
                var passivesPwrComps = passivesInOut.Select(x => x.PwrComponent).Distinct();
                var passivesRefComps = passivesInOut.Select(x => x.RefComponent).Distinct();
                // The group is merged only if all of its passives share one power component and
                // one reference component.
                if (passivesPwrComps.Count() != 1 || passivesRefComps.Count() != 1)
                {
                    continue;
                }
                var passivesPWrPins = passivesInOut.SelectMany(x => x.PowerPins).Distinct();
                var passivesRefPins = passivesInOut.SelectMany(x => x.GroundPins).Distinct();
                if (passivesPWrPins.Count() == 0 || passivesRefPins.Count() == 0)
                {
                    continue;
                }
                var series = new SeriesElementModel();
                var resistances = passivesInOut.Select(x => x.Resistance).ToList();
                // Parallel combination of the resistances: 2 Ω and 2 Ω give 1 / (0.5 + 0.5) = 1 Ω.
                series.ResistanceParameter = 1.0 / resistances.Sum(x => 1.0 / x);
                series.VoltageParameter = 0;
				series.InTerminal = new TerminalModel(inNet,
                    passivesPwrComps.First(),
                    passivesPWrPins);
				series.OutTerminal = new TerminalModel(outNet,
                    passivesRefComps.First(),
                    passivesRefPins);
				PinModels.Add(series);
            }
            // Every passive is removed once pairs are processed, including those that no pair
            // merged.
            pinModels.RemoveAll(x => x is PassiveModel);
        }

        /// <summary>
        /// Compares names case-insensitively, checking power nets before ground nets; returns null
        /// if no net matches.
        /// </summary>
        public NetObject FindNetObjectByName(string netName)
        {
            foreach (var net in PowerNets)
            {
                if (net.Name.Equals(netName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return net;
                }
            }
            foreach (var net in GroundNets)
            {
                if (net.Name.Equals(netName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return net;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing for equal or null nets; the added element's terminals carry no component
        /// and no pins.
        /// </summary>
        public void AddSeriesElementBetween(NetObject net1, NetObject net2)
        {
            if (net1 == net2 || net1 == null || net2 == null)
            {
                return;
            }
            var series = new SeriesElementModel();
            series.InTerminal = new TerminalModel(net1, null, null);
            series.OutTerminal = new TerminalModel(net2, null, null);
            PinModels.Add(series);
        }

        private void AddNetToList(IList<NetObject> netList, NetObject net)
        {
            if ((!netList.Contains(net)) && net != null)
            {
                netList.Add(net);
            }
        }

        private void RemoveNetFromList(IList<NetObject> netList, NetObject net)
        {
            netList.Remove(net);
        }

        public void ClearPowerNets()
        {
            powerNets.Clear();
        }

        public void AddPowerNet(NetObject net)
        {
            AddNetToList(powerNets, net);
        }

        public void RemovePowerNet(NetObject net)
        {
            RemoveNetFromList(powerNets, net);
        }

        public void AddGroundNet(NetObject net)
        {
            AddNetToList(groundNets, net);
        }

        public void RemoveGroundNet(NetObject net)
        {
            RemoveNetFromList(groundNets, net);
        }

        /// <summary>
        /// Replaces every list and creates an empty ID map, but keeps the name. Sequences returned
        /// earlier by PowerNets or GroundNets still refer to the old lists.
        /// </summary>
        public void Reset()
        {
            powerNets = new List<NetObject>();
            groundNets = new List<NetObject>();
            pinModels = new List<CompPinModel>();
            PinModelIDs = new Dictionary<CompPinModel, string>();
        }
    }
}
