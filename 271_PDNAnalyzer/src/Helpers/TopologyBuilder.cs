/*
 * Builds the power-distribution topology of a design: networks of power and ground nets fed by
 * voltage sources, series elements, regulators and loads, all stored through the repository. Build
 * runs four stages in a fixed order. First, base networks are created for the power nets that
 * voltage sources touch. Next, each network is extended through series elements. Then passive and
 * IC-current loads are attached. Last, regulator output networks are grown level by level, each
 * new child network being extended and loaded in turn. One shared dictionary from net name to
 * network links the stages, and several nets may point to the same network once series extension
 * has run.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Repositories;
using PDNAnalyzer.DataModel.Interfaces;
using PDNAnalyzer.DataModel.Primitives;

namespace PDNAnalyzer.Helpers
{
    /// <summary>
    /// Stateless helper; every stage receives the document, repository, device lists and net sets
    /// as arguments and shares them by reference, so lists it removes from are the caller's own
    /// device lists.
    /// </summary>
    public static class TopologyBuilder
    {
        /// <summary>
        /// Runs the stages in a fixed order; devices must hold lists for every DeviceType the
        /// stages index, and groundNetsSequence maps each ground net name to the ground net it is
        /// resolved to.
        /// </summary>
        public static void Build(IPDNADocument document,
            IPDNARepository repository,
            Dictionary<DeviceType, IList<IComponentDataModel>> devices,
            HashSet<string> powerNets,
            Dictionary<string, string> groundNetsSequence)
        {
            // Returns early only when a VoltageSource entry exists and is empty; with no sources
            // there are no base networks for anything else to hang from.
            if (devices.ContainsKey(DeviceType.VoltageSource) && !devices[DeviceType.VoltageSource].Any())
            { return; }
            // The returned dictionary is mutated by every later stage: series extension adds extra
            // net keys for existing networks, and regulator creation adds child networks.
            var networks = CreateBaseNetworks(document, repository, devices, powerNets, groundNetsSequence);
            ExtendNetworksWithSeriesElements(document, devices, networks, repository, powerNets, groundNetsSequence);
            // Loads are attached after series extension so that each network's power nets, as
            // saved by the extension, are used when matching load pins.
            AddSimpleLoads(document, devices, networks, repository, groundNetsSequence);
            AddVRMS(document, devices, powerNets, networks, repository, groundNetsSequence);
        }

        /// <summary>
        /// Gathers every regulator kind into one list and indexes the regulators by the power nets
        /// they touch, then hands off to CreateChildNetworks, starting from the networks that exist
        /// at this point.
        /// </summary>
        private static void AddVRMS(
            IPDNADocument document,
            Dictionary<DeviceType, IList<IComponentDataModel>> devices,
            HashSet<string> allPowerNet,
            Dictionary<string, INetworkDataModel> networks,
            IPDNARepository repository,
            Dictionary<string, string> groundNetMap)
        {
            var vrms = devices[DeviceType.LinearVoltageRegulator].ToList();
            vrms.AddRange(devices[DeviceType.SMPSVoltageRegulator]);
            vrms.AddRange(devices[DeviceType.SMPSSenseVoltageRegulator]);
            var loads = devices[DeviceType.Passive].ToList();
            loads.AddRange(devices[DeviceType.ICCurrent]);
            // Inverts the ground sequence into a map from target ground to the set of ground names
            // that resolve to it; for example, {AGND→GND, PGND→GND} becomes GND→{AGND, PGND}.
            var groundsMap = new Dictionary<string, HashSet<string>>();
            foreach (var item in groundNetMap)
            {
                if (!groundsMap.ContainsKey(item.Value))
                {
                    groundsMap.Add(item.Value, new());
                }
                groundsMap[item.Value].Add(item.Key);
            }

            // A regulator is listed under each power net any of its pins touches, input and output
            // alike, and once per matching pin, so it can appear in several lists or twice in one
            // list.
            var netToVrmMap = new Dictionary<string, List<IComponentDataModel>>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var vrm in vrms)
            {
                foreach (var availablePin in vrm.Pins)
                {
                    if (allPowerNet.Contains(availablePin.NetName))
                    {
                        if (!netToVrmMap.ContainsKey(availablePin.NetName))
                        {
                            netToVrmMap.Add(availablePin.NetName, new List<IComponentDataModel>());
                        }
                        netToVrmMap[availablePin.NetName].Add(vrm);
                    }
                }
            }
            // Snapshot of the current networks. A network reachable through several net keys
            // appears more than once here, but its regulators are still consumed only once because
            // map entries are removed as they are taken.
            var existingNetwork = networks.Values.ToArray();
            CreateChildNetworks(document, devices, allPowerNet, networks, repository, groundNetMap, existingNetwork,
            netToVrmMap,
            groundsMap, loads
            );

        }

        /// <summary>
        /// Creates one child network per regulator output reached from the given networks, then
        /// recurses on the networks just made, so regulator chains are followed level by level
        /// until a pass creates nothing new.
        /// </summary>
        private static void CreateChildNetworks(
        IPDNADocument document,
        Dictionary<DeviceType, IList<IComponentDataModel>> devices,
        HashSet<string> allPowerNet,
        Dictionary<string, INetworkDataModel> networks,
        IPDNARepository repository,
        Dictionary<string, string> groundNetMap, INetworkDataModel[] existingNetwork, Dictionary<string, List<IComponentDataModel>> netToVrmMap, Dictionary<string, HashSet<string>> groundsMap, List<IComponentDataModel> loads)
        {
            var newNetworks = new List<INetworkDataModel>();
            foreach (var network in existingNetwork)
            {
                foreach (var parentNet in network.PowerNets)
                {
                    // Lookup in netToVrmMap ignores case, because that dictionary was built with
                    // an invariant-culture ignore-case comparer.
                    if (netToVrmMap.ContainsKey(parentNet.Name))
                    {
                        var vrms = netToVrmMap[parentNet.Name];
                        // Removing the entry consumes these regulators for this input net, which
                        // keeps later passes and duplicate network entries from building them
                        // again.
                        netToVrmMap.Remove(parentNet.Name);
                        foreach (var vrm in vrms)
                        {
                            // Candidate outputs are the regulator's other power nets. When a child
                            // network is later processed, this same regulator is found again under
                            // its output net and its old input net becomes a candidate; the
                            // networks.ContainsKey check below skips it, since that net already
                            // has a network.
                            var powerOut = vrm.Pins.Where(x => allPowerNet.Contains(x.NetName) && !string.Equals(x.NetName, parentNet.Name, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.NetName).ToArray();
                            // Takes the first pin net listed in the ground sequence; a regulator
                            // with no such pin produces no child network.
                            var ground = vrm.Pins.Where(x => groundNetMap.ContainsKey(x.NetName)).Select(x => x.NetName).ToArray().FirstOrDefault();
                            // Keeps the pin's own ground name, because the ground-component search
                            // needs both the pin's net and the resolved target ground.
                            var oldGround = ground;
                            if (!string.IsNullOrEmpty(ground))
                            {
                                if (groundNetMap.ContainsKey(ground))
                                {
                                    ground = groundNetMap[ground];
                                }

                                foreach (var net in powerOut)
                                {
                                    // An output qualifies only if it is a known net, is not a
                                    // ground, and has no network yet; that last condition is also
                                    // what stops the recursion from looping.
                                    if (document.AvailableNetsMap.ContainsKey(net)
                                    && !groundNetMap.ContainsKey(net) && !networks.ContainsKey(net))
                                    {
                                        var groundNet = document.AvailableNetsMap[ground];
                                        var outNet = document.AvailableNetsMap[net];
                                        IComponentDataModel? senseComponent = null;
                                        // Sense regulators need a two-pin sense part between the
                                        // feedback net and the output; without one, this output is
                                        // skipped before any network is created.
                                        if (devices[DeviceType.SMPSSenseVoltageRegulator].Contains(vrm))
                                        {
                                            senseComponent = GetSenseComponent(document, outNet, vrm);
                                            if (senseComponent is null)
                                            {
                                                continue;
                                            }
                                        }
                                        // The child network is registered before extension and
                                        // loading, so TryExtendNetwork and later passes see this
                                        // output net as already owned.
                                        var childNetwork = repository.AddNetwork(document, net, outNet, groundNet);
                                        networks.Add(net, childNetwork);
                                        newNetworks.Add(childNetwork);
                                        var groundComponent = GetGroundComponentByComponentSequence(document, groundsMap, vrm, ground, oldGround);
                                        var parameters = new VRMCreationParameters()
                                        {
                                            InNetwork = network,
                                            OutNetwork = childNetwork,
                                            InputNet = parentNet,
                                            OutputNet = outNet,
                                            GroundNet = groundNet,
                                            GroundComponent = groundComponent ?? vrm,
                                            SenseComponent = senseComponent
                                        };
                                        IVoltageSource vrmWithSource = null;

                                        if (devices[DeviceType.LinearVoltageRegulator].Contains(vrm))
                                        {
                                            vrmWithSource = repository.AddLinearVRM(document, vrm, parameters) as IVoltageSource;
                                        }
                                        else if (devices[DeviceType.SMPSSenseVoltageRegulator].Contains(vrm))
                                        {
                                            // Switching and sense regulators may touch a second
                                            // resolved ground; when none is found, the first
                                            // ground net is reused.
                                            var groundNet2 = TryGetSecondGroundNet(document, groundNet, vrm, ground, groundsMap);
                                            var groundComponent2 = GetGroundComponentByComponentSequence(document, groundsMap, vrm, ground, oldGround);
                                            parameters.GroundNet2 = groundNet2;
                                            parameters.GroundComponent2 = groundComponent2 ?? parameters.GroundComponent ?? vrm;
                                            vrmWithSource = repository.AddSenseVRM(document, vrm, parameters) as IVoltageSource;
                                        }
                                        else
                                        {
                                            var groundNet2 = TryGetSecondGroundNet(document, groundNet, vrm, ground, groundsMap);
                                            var groundComponent2 = GetGroundComponentByComponentSequence(document, groundsMap, vrm, ground, oldGround);
                                            parameters.GroundNet2 = groundNet2;
                                            parameters.GroundComponent2 = groundComponent2 ?? parameters.GroundComponent ?? vrm;
                                            vrmWithSource = repository.AddSwitchVRM(document, vrm, parameters) as IVoltageSource;
                                        }

                                        var seriesElements = devices[DeviceType.SeriesElement];

                                        // The new voltage source is passed so its voltage can be
                                        // raised if the series chain reaches a net with a higher
                                        // nominal voltage. Series elements consumed here are
                                        // removed from the shared device list.
                                        TryExtendNetwork(document, repository, childNetwork, net, seriesElements, allPowerNet, networks, groundNetMap, vrmWithSource);
                                        // Loads for the child network are added right away,
                                        // because AddSimpleLoads ran before any child networks
                                        // existed.
                                        AddSimpleModelsToNetwork(document, devices, repository, childNetwork, groundsMap, loads);

                                    }

                                }
                            }
                        }
                    }
                }
            }
            if (newNetworks.Count > 0)
            {
                CreateChildNetworks(document, devices, allPowerNet, networks, repository, groundNetMap, newNetworks.ToArray(), netToVrmMap, groundsMap, loads);
            }
        }

        /// <summary>
        /// Finds the part that links a regulator's feedback pin to its output. The first name in
        /// FeedbackPinNames that matches a pin name (case-insensitively, as a substring) picks the
        /// sense net; if none matches, the sense net stays as the output net itself. The result is
        /// the first component in the document that has exactly two pins, both on the sense net or
        /// the output net. For example, a resistor between an FB net and VOUT qualifies.
        /// </summary>
        private static IComponentDataModel? GetSenseComponent(IPDNADocument document, INetDataModel powerNet, IComponentDataModel model)
        {
            string senseNetName = powerNet.Name;
            foreach (var pinName in PDNARepository.FeedbackPinNames)
            {
                var pin = model.Pins.Where(p => !string.IsNullOrEmpty(p.Name)).FirstOrDefault(p => p.Name.IndexOf(pinName, StringComparison.OrdinalIgnoreCase) >= 0);
                if (pin is not null)
                {
                    senseNetName = pin.NetName;
                    break;
                }
            }
            var pinSet = new HashSet<string> { senseNetName, powerNet.Name };
            return document.Components.FirstOrDefault(x => x.Pins.Count() == 2 && x.Pins.All(p => pinSet.Contains(p.NetName)));
        }

        /// <summary>
        /// Returns the regulator itself when its PinsMap has the resolved ground as a key;
        /// otherwise it searches for a part that bridges the pin's own ground to the resolved
        /// ground, and keeps the regulator if that search finds nothing.
        /// </summary>
        private static IComponentDataModel? GetGroundComponentByComponentSequence(IPDNADocument document, Dictionary<string, HashSet<string>> groundsMap, IComponentDataModel model, string ground, string originalGround)
        {
            var retval = model;
            if (!model.PinsMap.ContainsKey(ground))
            {
                var res = TryDetectDirectGroundComponent(model, originalGround, ground, document, groundsMap);
                if (res is not null)
                {
                    retval = res;
                }
            }
            return retval;
        }

        /// <summary>
        /// Runs a search over ground nets that resolve to targetGround, starting from
        /// originalGround. A part touching an already checked net and a still unvisited sibling
        /// ground is examined; if it has a pin on targetGround it is returned at once, otherwise
        /// the search continues from its sibling-ground pins. Among parts found deeper, the one
        /// with the lowest recorded depth wins.
        /// </summary>
        private static IComponentDataModel? TryDetectDirectGroundComponent(IComponentDataModel model, string originalGround, string targetGround, IPDNADocument document, Dictionary<string, HashSet<string>> groundsMap)
        {
            // These two sets are shared by reference with every recursive call: visiting a ground
            // moves it from connectedGrounds to checkedNets, so each sibling ground is expanded at
            // most once per search.
            var checkedNets = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            var connectedGrounds = new HashSet<string>(groundsMap[targetGround]);
            connectedGrounds.Remove(originalGround);
            checkedNets.Add(originalGround);
            var components = document.Components.Where(c => c != model &&
            c.Pins.Any(p => checkedNets.Contains(p.NetName)) &&
            c.Pins.Any(p => connectedGrounds.Contains(p.NetName))).ToList();
            var results = new Dictionary<IComponentDataModel, int>();
            foreach (var c in components)
            {
                if (c.PinsMap.ContainsKey(targetGround))
                {
                    return c;
                }
                // The Where is lazy, so nets removed from connectedGrounds by deeper calls are
                // skipped when iteration reaches them.
                foreach (var item in c.Pins.Where(x => connectedGrounds.Contains(x.NetName)))
                {
                    // Depth restarts at zero for each starting pin but is passed by ref, so within
                    // one start it counts every call made, not only the length of the path.
                    var depth = 0;
                    TryGetComponentFromSequence(c, item.NetName, connectedGrounds, checkedNets, targetGround, results, document, ref depth);
                }
            }
            if (results.Count > 0)
            {
                // When depths tie, OrderBy is stable, so the component recorded first is the one
                // kept.
                return results.OrderBy(x => x.Value).Select(x => x.Key).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// One step of the ground-bridge search. It marks originalGround as visited, then looks for
        /// parts joining any visited net to an unvisited sibling ground. The first part with a
        /// targetGround pin is recorded at the current depth and ends this call; other parts are
        /// expanded further through their sibling-ground pins.
        /// </summary>
        private static void TryGetComponentFromSequence(IComponentDataModel model, string originalGround,
            HashSet<string> connectedGrounds, HashSet<string> checkedNets , string targetGround, Dictionary<IComponentDataModel, int> results , IPDNADocument document, ref int depth )
        {
            depth++;
            checkedNets.Add(originalGround);
            connectedGrounds.Remove(originalGround);
            var components = document.Components.Where(c => c != model &&
            c.Pins.Any(p => checkedNets.Contains(p.NetName)) &&
            c.Pins.Any(p => connectedGrounds.Contains(p.NetName))).ToList();
            foreach (var c in components)
            {
                if (c.PinsMap.ContainsKey(targetGround))
                {
                    // results is keyed by component; reaching the same component on a second path
                    // keeps the lowest depth recorded for it.
                    if (!results.TryGetValue(c, out var recorded) || depth < recorded) results[c] = depth;
                    return;
                }
                foreach (var item in c.Pins.Where(x => connectedGrounds.Contains(x.NetName)))
                {
                    TryGetComponentFromSequence(c, item.NetName, connectedGrounds, checkedNets, targetGround, results, document, ref depth);
                }
            }
        }


        /// <summary>
        /// Picks the first pin net that differs from the resolved ground and is itself a resolved
        /// target in grounds; the comparison is case-sensitive. For example, a regulator on GND and
        /// on a net that other grounds resolve to gets that net as its second ground.
        /// </summary>
        private static INetDataModel TryGetSecondGroundNet(IPDNADocument document, INetDataModel groundNet, IComponentDataModel model, string ground, Dictionary<string, HashSet<string>> grounds)
        {
            var retval = groundNet;
            var secondGroundName = model.Pins.FirstOrDefault(x => !string.Equals(x.NetName, ground) && grounds.ContainsKey(x.NetName))?.NetName;
            if (!string.IsNullOrEmpty(secondGroundName))
            {
                retval = document.AvailableNetsMap[secondGroundName];
            }
            return retval;
        }

        /// <summary>
        /// Attaches loads to every network built so far. The ground inversion matches the one in
        /// AddVRMS. A network stored under several keys is visited once per key.
        /// </summary>
        private static void AddSimpleLoads(
            IPDNADocument document,
            Dictionary<DeviceType, IList<IComponentDataModel>> devices,
            Dictionary<string, INetworkDataModel> networks,
            IPDNARepository repository,
            Dictionary<string, string> groundNetsSequence)
        {
            var loads = devices[DeviceType.Passive].ToList();
            loads.AddRange(devices[DeviceType.ICCurrent]);
            var groundsMap = new Dictionary<string, HashSet<string>>();
            foreach (var item in groundNetsSequence)
            {
                if (!groundsMap.ContainsKey(item.Value))
                {
                    groundsMap.Add(item.Value, new());
                }
                groundsMap[item.Value].Add(item.Key);
            }
            foreach (var net in networks)
            {
                AddSimpleModelsToNetwork(document, devices, repository, net.Value, groundsMap, loads);
            }
        }

        /// <summary>
        /// Adds each load that has a pin on one of this network's power nets and a pin on its
        /// grounds, skipping components already present in the network's ComponentPins.
        /// </summary>
        private static void AddSimpleModelsToNetwork(
            IPDNADocument document,
            Dictionary<DeviceType, IList<IComponentDataModel>> devices,
            IPDNARepository repository,
            INetworkDataModel network,
            Dictionary<string, HashSet<string>> groundsMap,
            List<IComponentDataModel> loads)
        {
            var powerNets = new HashSet<string>(network.PowerNets.Select(x => x.Name), StringComparer.InvariantCultureIgnoreCase);
            var groundNets = new HashSet<string>(network.GroundNets.Select(x => x.Name), StringComparer.InvariantCultureIgnoreCase);
            var groundNet = network.GroundNets.FirstOrDefault();

            // When the first ground net is a resolved target, the match uses the ground names that
            // resolve to it instead of the network's own ground nets; that set compares
            // case-sensitively.
            if (groundNet is not null && groundsMap.ContainsKey(groundNet.Name))
            {
                groundNets = groundsMap[groundNet.Name];
            }
            // The candidate list is materialised before the repository adds anything to the
            // network.
            foreach (var model in loads
            .Where(component => component.Pins.Any(pin => powerNets.Contains(pin.NetName)) && component.Pins.Any(pin => groundNets.Contains(pin.NetName))).ToList())
            {
                if (devices[DeviceType.Passive].Contains(model) && !network.ComponentPins.Any(componentPin => componentPin.Component == model))
                {
                    // Default resistance when the Resistance parameter is missing or does not
                    // parse; "0.5" gives 0.5, and an absent key keeps 0.001. Parsing uses the
                    // current culture.
                    double esr = 0.001;
                    if (model.Parameters.ContainsKey("Resistance") && double.TryParse(model.Parameters["Resistance"], out var esrValue))
                    {
                        esr = esrValue;
                    }
                    repository.AddResistor(document, network, model, esr);
                }
                else if (!network.ComponentPins.Any(componentPin => componentPin.Component == model))
                {
                    // Default current when Current Consumption is missing or does not parse.
                    double ic = 0.15;
                    if (model.Parameters.ContainsKey("Current Consumption") && double.TryParse(model.Parameters["Current Consumption"], out var icValue))
                    {
                        ic = icValue;
                    }
                    repository.AddICCurrent(document, network, model, ic);
                }
            }
        }

        /// <summary>
        /// Extends each base network along chains of series elements that start at its key net.
        /// </summary>
        private static void ExtendNetworksWithSeriesElements(
            IPDNADocument document,
            Dictionary<DeviceType, IList<IComponentDataModel>> devices,
            Dictionary<string, INetworkDataModel> networks,
            IPDNARepository repository,
            HashSet<string> powerNets,
            Dictionary<string, string> groundNetsSequence)
        {
            var seriesElements = devices[DeviceType.SeriesElement];
            // Iterates over a copy, because TryExtendNetwork adds new net keys to networks during
            // the loop.
            foreach (var item in networks.ToDictionary(x => x.Key, x => x.Value))
            {
                TryExtendNetwork(document, repository, item.Value, item.Key, seriesElements, powerNets, networks, groundNetsSequence, null);
            }
        }

        /// <summary>
        /// Follows series elements outward from currentNet, saving each as a power extension of the
        /// network and recursing from the element's far pin. It adjusts net, source and regulator
        /// voltages toward the higher nominal voltage along the chain.
        /// </summary>
        private static void TryExtendNetwork(IPDNADocument document,
            IPDNARepository repository,
            INetworkDataModel network,
            string currentNet,
            IList<IComponentDataModel> seriesElements,
            HashSet<string> powerNets,
            Dictionary<string, INetworkDataModel> networks, Dictionary<string, string> groundNetsSequence, IVoltageSource? vrm)
        {
            // Net matching here is exact and case-sensitive, unlike the ignore-case lookups used
            // for regulators.
            var currentNetExtensions = seriesElements
                .Where(s => s.Pins.Any(p => powerNets.Contains(p.NetName))
                && s.Pins.Any(p => string.Equals(currentNet, p.NetName))).ToList();
            // Removing the matches from the shared list consumes each series element once, which
            // stops the recursion from walking back through it.
            currentNetExtensions
                .ForEach(s => seriesElements.Remove(s));
            foreach (var currentExtension in currentNetExtensions)
            {
                // The far pin is the first pin not on currentNet and not a ground; an element
                // whose other pins are all grounds ends the chain there.
                var anotherSeriesPin = currentExtension.Pins.FirstOrDefault(p => !string.Equals(p.NetName, currentNet) && !groundNetsSequence.ContainsKey(p.NetName));
                if (anotherSeriesPin is not null)
                {
                    var outNet = document.AvailableNetsMap[currentNet];
                    var newOutNet = document.AvailableNetsMap[anotherSeriesPin.NetName];
                    repository.SaveNetworkExtensions(network, outNet, newOutNet, new IComponentDataModel[] { currentExtension }, ExtendNetType.Power);

                    // Raising voltages: for example, stepping from a 3.3 V net to a 5 V net sets
                    // the network's voltage sources and every listed power net to 5.
                    if (outNet.NominalVoltage < newOutNet.NominalVoltage)
                    {
                        var sources = repository.GetSourcesForNetwork(document, network);
                        foreach (var source in sources.Where(x => x.DeviceType == DeviceType.VoltageSource))
                        {
                            repository.SetVoltageForSourcePinModel(document, source, newOutNet.NominalVoltage);
                        }
                        foreach (var net in network.PowerNets)
                        {
                            repository.SetNetVoltage(net, newOutNet.NominalVoltage);
                        }
                    }
                    else if(outNet.NominalVoltage > 0 && newOutNet.NominalVoltage == 0) 
                    {
                        foreach (var net in network.PowerNets)
                        {
                            repository.SetNetVoltage(net, outNet.NominalVoltage);
                        }
                    }

                        // A regulator source passed from CreateChildNetworks is only ever raised,
                        // never lowered.
                        if (vrm is not null && vrm.Voltage<newOutNet.NominalVoltage)
                    {
                        vrm.Voltage = newOutNet.NominalVoltage;
                    }


                    // The far net maps to the same network, so CreateChildNetworks treats it as
                    // owned and regulators on it can hang off this network.
                    if (!networks.ContainsKey(anotherSeriesPin.NetName))
                    {
                        networks.Add(anotherSeriesPin.NetName, network);
                    }
                    TryExtendNetwork(document, repository, network, anotherSeriesPin.NetName, seriesElements, powerNets, networks, groundNetsSequence, vrm);
                }
            }
        }

        /// <summary>
        /// Creates one network per power net a voltage source touches, grounded on the source's
        /// first ground pin after it is resolved through the sequence map.
        /// </summary>
        private static Dictionary<string, INetworkDataModel> CreateBaseNetworks(
            IPDNADocument document,
            IPDNARepository repository,
            Dictionary<DeviceType, IList<IComponentDataModel>> devices,
            HashSet<string> powerNets,
            Dictionary<string, string> groundNetsSequence)
        {
            var networks = new Dictionary<string, INetworkDataModel>();
            foreach (var voltageSource in devices[DeviceType.VoltageSource])
            {
                // Distinct net names ignoring case, so a source with several pins on one net
                // counts that net once.
                var connectedNetNames = voltageSource.Pins.Select(p => p.NetName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList();
                var powerNetNames = connectedNetNames.Where(powerNets.Contains);
                var groundNet = connectedNetNames.Where(groundNetsSequence.ContainsKey).FirstOrDefault() ?? String.Empty;
                // The resolved name must itself be a key of groundNetsSequence, or no network is
                // created for this source.
                if (groundNetsSequence.ContainsKey(groundNet))
                {
                    groundNet = groundNetsSequence[groundNet];
                }
                foreach (var powerNetName in powerNetNames)
                {
                    if (document.AvailableNetsMap.ContainsKey(powerNetName) && groundNetsSequence.ContainsKey(groundNet))
                    {

                        // A second source on an already built net is added as an extra source of
                        // the same network rather than creating another one.
                        if (networks.ContainsKey(powerNetName))
                        {
                            repository.UpdateNetworkSources(document, networks[powerNetName], new IComponentDataModel[] { voltageSource });
                        }
                        else
                        {
                            var network = repository.AddNetwork(document, powerNetName, document.AvailableNetsMap[powerNetName],
                                document.AvailableNetsMap[groundNet]);
                            repository.UpdateNetworkSources(
                                document, network, new IComponentDataModel[] { voltageSource });
                            networks.Add(powerNetName, network);
                        }
                    }
                }
            }
            return networks;
        }
    }
}
