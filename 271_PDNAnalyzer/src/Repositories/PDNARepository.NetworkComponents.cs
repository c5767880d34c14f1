/*
 * Creates, converts, attaches and removes the power-delivery devices and networks of a PDN
 * document. Batteries, current loads, resistor loads, series elements and passives go into a
 * network's ComponentPins list. Voltage regulators go into the document-wide VoltageRegulators
 * list and refer to their networks through InNetwork and OutNetwork. Most builders take the first
 * power net and the first ground net of a network and build terminals on them with
 * CreateTerminalModel. Load builders fall back to another component for the ground terminal when
 * the device has no pin on the ground net.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Objects;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.Contracts.Melnotro.Repositories;
using PDNAnalyzer.Contracts.Keysight.Repositories;
using PDNAnalyzer.Model.ExportImport.Metadata;
using PDNAnalyzer.Contracts.DataModel.Vias;
using PDNAnalyzer.Constants.TopologySetup;
using PDNAnalyzer.Common.Utils;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Builds a battery and, only if that succeeds, appends it to the network's ComponentPins;
        /// a null from the builder leaves the network unchanged.
        /// </summary>
        private IBatterySourceDataModel AddBatterySource(INetworkDataModel network, IComponentDataModel component)
        {
            NetworkDataModel powerNetwork = network as NetworkDataModel;
            IBatterySourceDataModel batterySource = CreateBatterySource(network, component);

            if (batterySource == null)
            {
                return null;
            }

            powerNetwork.ComponentPins.Add(batterySource);

            return batterySource;
        }

        /// <summary>
        /// Uses only the first power net and the first ground net of the network, so the battery
        /// voltage is that first power net's nominal voltage. Returns null when either net list is
        /// empty. The ground-pin current criterion starts at zero.
        /// </summary>
        private IBatterySourceDataModel CreateBatterySource(INetworkDataModel network, IComponentDataModel component)
        {
            INetDataModel powerNet = network.PowerNets.FirstOrDefault();
            INetDataModel groundNet = network.GroundNets.FirstOrDefault();
            if (powerNet == null || groundNet == null)
            {
                return null;
            }
            return new BatterySourceDataModel()
            {
                Voltage = powerNet.NominalVoltage,
                MaxGndPinsCurrentCriteria = 0,
                Component = component,
                PowerTerminal = CreateTerminalModel(powerNet, component),
                GroundTerminal = CreateTerminalModel(groundNet, component)
            };
        }

        /// <summary>
        /// Wraps an existing regulator as a battery-shaped source: its electrical values and
        /// component are copied, SourceOut becomes the power terminal and LoadRef the ground
        /// terminal. OriginalComponentPinDataModel keeps the wrapped regulator so callers can reach
        /// it from the wrapper. A null regulator gives null.
        /// </summary>
        public IBatterySourceDataModel CreateFakeVoltageRegulator(INetworkDataModel network, IVoltageRegulatorDataModel voltageRegulator)
        {
            if (voltageRegulator is null)
            {
                return null;
            }

            VoltageRegulatorDataModel concreteVoltageRegulator = voltageRegulator as VoltageRegulatorDataModel;
            return new FakeVoltageRegulatorDataModel()
            {
                Voltage = voltageRegulator.Voltage,
                Resistance = voltageRegulator.Resistance,
                MaxCurrentCriteria = voltageRegulator.MaxCurrentCriteria,
                MaxPowerPinsCurrentCriteria = voltageRegulator.MaxPowerPinsCurrentCriteria,
                MaxGndPinsCurrentCriteria = voltageRegulator.MaxGndPinsCurrentCriteria,
                Component = voltageRegulator.Component,
                PowerTerminal = concreteVoltageRegulator.SourceOut,
                GroundTerminal = concreteVoltageRegulator.LoadRef,
                OriginalComponentPinDataModel = voltageRegulator
            };
        }

        /// <summary>
        /// Dispatches on deviceType to build one device for the component and register it in the
        /// right list. The isSource flag is not read here.
        /// </summary>
        public IComponentPinDataModel AddNetworkComponent(IPDNADocument document, INetworkDataModel network,
                                                          IComponentDataModel component, DeviceType deviceType, bool isSource)
        {
            NetworkDataModel powerNetwork = network as NetworkDataModel;
            PDNADocument concretePdnaDocument = document as PDNADocument;

            // The flag is true only when all three tests hold: the pair (voltage source whose
            // component already has a pin in this network) is false, the device type is not a VRM
            // type, and some VRM returned for this network already uses the component.
            bool alreadyExists = !(deviceType == DeviceType.VoltageSource &&
                                   powerNetwork.ComponentPins.Any(componentPin => componentPin.Component.Equals(component))) &&
                                 !deviceType.IsVRMDevice() && GetVRMsForNetwork(document, network)
                                                           .Any(vrm => vrm.Component.Equals(component));
            INetDataModel powerNet = network.PowerNets.FirstOrDefault();
            INetDataModel groundNet = network.GroundNets.FirstOrDefault();

            // Returns null without building anything when the network is not in the document, the
            // flag above is set, or the network lacks a power net or a ground net.
            if (!concretePdnaDocument.Networks.Contains(powerNetwork) || alreadyExists || powerNet == null || groundNet == null)
            {
                return null;
            }

            ComponentPinDataModel deviceConcrete = null;

            switch (deviceType)
            {
                // Battery, IC current and resistor helpers append themselves to the network's
                // ComponentPins, so they are not added again here. Current and resistance start at
                // zero.
                case DeviceType.VoltageSource:
                    deviceConcrete = AddBatterySource(network, component) as ComponentPinDataModel;
                    break;
                // Regulators created here have no terminals or networks yet and are stored only in
                // the document's VoltageRegulators list, not in the network.
                case DeviceType.LinearVoltageRegulator:
                    deviceConcrete = new LinearVoltageRegulatorDataModel();
                    concretePdnaDocument.VoltageRegulators.Add(deviceConcrete as IVoltageRegulatorDataModel);
                    break;
                case DeviceType.SMPSVoltageRegulator:
                    deviceConcrete = new SwitchedModeVoltageRegulatorDataModel();
                    concretePdnaDocument.VoltageRegulators.Add(deviceConcrete as IVoltageRegulatorDataModel);
                    break;
                case DeviceType.SMPSSenseVoltageRegulator:
                    deviceConcrete = new SwitchedModeSenseVoltageRegulatorDataModel();
                    concretePdnaDocument.VoltageRegulators.Add(deviceConcrete as IVoltageRegulatorDataModel);
                    break;
                case DeviceType.ICCurrent:
                    deviceConcrete = AddICCurrent(document, network, component, 0) as ComponentPinDataModel;
                    break;
                case DeviceType.Resistor:
                    deviceConcrete = AddResistor(document, network, component, 0) as ComponentPinDataModel;
                    break;
                case DeviceType.SeriesElement:
                    deviceConcrete = new SeriesElementDataModel();
                    powerNetwork.ComponentPins.Add(deviceConcrete);
                    break;
                case DeviceType.Passive:
                    deviceConcrete = new PassiveDataModel();
                    powerNetwork.ComponentPins.Add(deviceConcrete);
                    break;
            }

            // A device type not listed in the switch, or a helper returning null, leaves
            // deviceConcrete null, and null is returned. For helper-built devices this assigns the
            // same component a second time.
            if (deviceConcrete != null)
            {
                deviceConcrete.Component = component;
            }

            return deviceConcrete;
        }

        /// <summary>
        /// Creates the network from the two nets and appends it to the document's Networks, which
        /// is what later lets AddNetworkComponent accept this network.
        /// </summary>
        public INetworkDataModel AddNetwork(IPDNADocument document, string name,
                                            INetDataModel powerNet, INetDataModel groundNet)
        {
            PDNADocument concretePdnaDocument = document as PDNADocument;
            NetworkDataModel network = CreateNetworkDataModel(name, powerNet, groundNet);
            concretePdnaDocument.Networks.Add(network);

            return network;
        }

        /// <summary>
        /// Anything that is not a VoltageRegulatorDataModel is ignored. RemoveDuplicateComponents
        /// runs before OutNetwork is reassigned, so it sees the regulator with its previous output
        /// network.
        /// </summary>
        public void UpdateVRMOutputNet(IComponentPinDataModel model, INetworkDataModel network)
        {
            if (!(model is VoltageRegulatorDataModel VRM))
            {
                return;
            }

            RemoveDuplicateComponents(network, VRM);
            VRM.OutNetwork = network;
        }

        /// <summary>
        /// Only rebinds the input side. Unlike the output update, nothing is removed from the
        /// network.
        /// </summary>
        public void UpdateVRMInputNet(IComponentPinDataModel model, INetworkDataModel network)
        {
            if (!(model is VoltageRegulatorDataModel VRM))
            {
                return;
            }

            VRM.InNetwork = network;
        }

        /// <summary>
        /// Wraps the single component in an array so the bulk removal routine can be reused, then
        /// lets MarkDocumentAsModifiedIfRequired decide whether the document is flagged as changed.
        /// </summary>
        public void DeleteComponentFromNetwork(IPDNADocument document, INetworkDataModel network, IComponentDataModel model, bool isSourceComponent)
        {
            PDNADocument concreteDocument = document as PDNADocument;
            NetworkDataModel concreteNetwork = network as NetworkDataModel;

            RemoveComponentsFromNetwork(concreteDocument, concreteNetwork, isSourceComponent, new IComponentDataModel[] { model });
            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Forwards the given pins to the bulk removal routine. This method makes no
        /// MarkDocumentAsModifiedIfRequired call itself.
        /// </summary>
        public void DeleteComponentPinFromNetwork(IPDNADocument document, INetworkDataModel network, IReadOnlyList<IComponentPinDataModel> componentPins)
        {
            PDNADocument concreteDocument = document as PDNADocument;
            NetworkDataModel concreteNetwork = network as NetworkDataModel;

            RemoveComponentPinsFromNetwork(concreteDocument, concreteNetwork, componentPins);
        }

        /// <summary>
        /// Casts directly, so an INetDataModel that is not a NetDataModel throws
        /// InvalidCastException.
        /// </summary>
        public void SetNetVoltage(INetDataModel net, double nominalVoltage)
        {
            ((NetDataModel)net).NominalVoltage = nominalVoltage;
        }

        /// <summary>
        /// For each given net, collects the other known nets reached through components that have a
        /// pin on it. Example: nets [VCC] and a component with pins on VCC and VCC_IN, where VCC_IN
        /// is in AvailableNetsMap, give result[VCC] = [VCC_IN]. Nets with no such neighbours get no
        /// entry.
        /// </summary>
        public Dictionary<INetDataModel, List<INetDataModel>> GetNetToExtendExisting(IPDNADocument document, INetDataModel[] netDataModels)
        {
            var result = new Dictionary<INetDataModel, List<INetDataModel>>();

            foreach (var component in document.Components)
            {
                foreach (var net in netDataModels)
                {
                    if (component.PinsMap.ContainsKey(net.Name))
                    {
                        foreach (var pin in component.Pins)
                        {
                            // The pin's own net is skipped case-insensitively, so a pin named vcc
                            // does not count as a neighbour of VCC.
                            if (!string.Equals(net.Name, pin.NetName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (document.AvailableNetsMap.ContainsKey(pin.NetName))
                                {
                                    var netPin = document.AvailableNetsMap[pin.NetName];

                                    // Neighbours that are themselves among the requested nets are
                                    // left out, so only nets outside the given set are reported.
                                    if (!netDataModels.Contains(netPin))
                                    {
                                        // Each list keeps a neighbour at most once, even when
                                        // several pins or components lead to the same net.
                                        if (result.ContainsKey(net))
                                        {
                                            if (!result[net].Contains(netPin))
                                            {
                                                result[net].Add(netPin);
                                            }
                                        }
                                        else
                                        {
                                            result.Add(net, new List<INetDataModel>());
                                            result[net].Add(netPin);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Builds a switched-mode regulator with sense terminals and registers it in the document's
        /// VoltageRegulators. Its output voltage is the output net's nominal voltage.
        /// </summary>
        public IVoltageRegulatorDataModel AddSenseVRM(IPDNADocument document, IComponentDataModel model, IVRMCreationParameters parameters)
        {
            PDNADocument concreteDocument = document as PDNADocument;
            var deviceConcrete = new SwitchedModeSenseVoltageRegulatorDataModel();
            // The sense-minus location is the net of the sense component's first pin that is not
            // on the output net. If every pin is on the output net, or there are none, the output
            // net name is used. This comparison is case-sensitive, unlike those in
            // GetNetToExtendExisting.
            var senseLocationNetName = parameters.SenseComponent.Pins.FirstOrDefault(p => !string.Equals(parameters.OutputNet.Name, p.NetName))?.NetName ?? parameters.OutputNet.Name;
            var senseLocationNetDataModel = document.AvailableNetsMap[senseLocationNetName];

            deviceConcrete.Component = model;
            deviceConcrete.InNetwork = parameters.InNetwork;
            deviceConcrete.OutNetwork = parameters.OutNetwork;
            deviceConcrete.Voltage = parameters.OutputNet.NominalVoltage;
            // Both sense terminals sit on the sense component: minus on the location found above,
            // plus on the output net.
            deviceConcrete.SenseMinusTerminal = CreateTerminalModel(senseLocationNetDataModel, parameters.SenseComponent);
            deviceConcrete.SensePlusTerminal = CreateTerminalModel(parameters.OutputNet, parameters.SenseComponent);

            deviceConcrete.InPlusTerminal = CreateTerminalModel(parameters.InputNet, model);
            deviceConcrete.OutPlusTerminal = CreateTerminalModel(parameters.OutputNet, model);
            // Input and output ground terminals can lie on different ground nets and components,
            // taken from GroundNet/GroundComponent and GroundNet2/GroundComponent2.
            deviceConcrete.InMinusTerminal = CreateTerminalModel(parameters.GroundNet, parameters.GroundComponent);
            deviceConcrete.OutMinusTerminal = CreateTerminalModel(parameters.GroundNet2, parameters.GroundComponent2);

            concreteDocument.VoltageRegulators.Add(deviceConcrete);

            return deviceConcrete;
        }

        /// <summary>
        /// Same wiring as AddSenseVRM without the sense terminals: four terminals, with the plus
        /// side on the regulator's own component and each minus side on its ground component.
        /// </summary>
        public IVoltageRegulatorDataModel AddSwitchVRM(IPDNADocument document, IComponentDataModel model, IVRMCreationParameters parameters)
        {
            PDNADocument concreteDocument = document as PDNADocument;
            SwitchedModeVoltageRegulatorDataModel deviceConcrete = new SwitchedModeVoltageRegulatorDataModel();

            deviceConcrete.Component = model;
            deviceConcrete.InNetwork = parameters.InNetwork;
            deviceConcrete.OutNetwork = parameters.OutNetwork;
            deviceConcrete.Voltage = parameters.OutputNet.NominalVoltage;

            deviceConcrete.InPlusTerminal = CreateTerminalModel(parameters.InputNet, model);
            deviceConcrete.OutPlusTerminal = CreateTerminalModel(parameters.OutputNet, model);
            deviceConcrete.InMinusTerminal = CreateTerminalModel(parameters.GroundNet, parameters.GroundComponent);
            deviceConcrete.OutMinusTerminal = CreateTerminalModel(parameters.GroundNet2, parameters.GroundComponent2);

            concreteDocument.VoltageRegulators.Add(deviceConcrete);

            return deviceConcrete;
        }

        /// <summary>
        /// A linear regulator has a single reference terminal, so only the first ground net and
        /// ground component are used.
        /// </summary>
        public IVoltageRegulatorDataModel AddLinearVRM(IPDNADocument document, IComponentDataModel model, IVRMCreationParameters parameters)
        {
            PDNADocument concreteDocument = document as PDNADocument;
            LinearVoltageRegulatorDataModel deviceConcrete = new LinearVoltageRegulatorDataModel();

            deviceConcrete.Component = model;
            deviceConcrete.InNetwork = parameters.InNetwork;
            deviceConcrete.OutNetwork = parameters.OutNetwork;
            deviceConcrete.Voltage = parameters.OutputNet.NominalVoltage;

            deviceConcrete.InTerminal = CreateTerminalModel(parameters.InputNet, model);
            deviceConcrete.OutTerminal = CreateTerminalModel(parameters.OutputNet, model);
            deviceConcrete.RefTerminal = CreateTerminalModel(parameters.GroundNet, parameters.GroundComponent);
            concreteDocument.VoltageRegulators.Add(deviceConcrete);

            return deviceConcrete;
        }

        /// <summary>
        /// Builds a constant-current load on the first of the component's pins that lies on one of
        /// the network's power nets, then appends it to the network. Returns null when no pin
        /// touches a power net.
        /// </summary>
        public ICurrentLoadDataModel AddICCurrent(IPDNADocument document, INetworkDataModel network, IComponentDataModel component, double current)
        {
            NetworkDataModel powerNetwork = network as NetworkDataModel;
            INetDataModel groundNet = network.GroundNets.FirstOrDefault();
            // Power nets are keyed case-insensitively. When two nets share a name in any casing,
            // only the first one is kept.
            var powerNets = new Dictionary<string, INetDataModel>(StringComparer.InvariantCultureIgnoreCase);
            // Enumerable.Max throws InvalidOperationException when the network has no power nets,
            // so a network without power nets fails here.
            double maxVoltage = network.PowerNets.Max(x => x.NominalVoltage);

            foreach (var net in network.PowerNets)
            {
                if (!powerNets.ContainsKey(net.Name))
                {
                    powerNets.Add(net.Name, net);
                }
            }

            // A null NetName is looked up as an empty string, because Dictionary.ContainsKey
            // throws ArgumentNullException on null.
            IPinDataModel componentPowerNet = component.Pins.FirstOrDefault(p => powerNets.ContainsKey(p.NetName ?? string.Empty));

            if (componentPowerNet == null)
            {
                return null;
            }

            CurrentLoadDataModel deviceConcrete = new CurrentLoadDataModel
            {
                Component = component,
                LoadCurrent = current,
                PowerTerminal = CreateTerminalModel(powerNets[componentPowerNet.NetName], component)
            };

            // The load current is split evenly across power pins: 2 A over 4 pins gives 0.5 A per
            // pin. With the zero current passed by AddNetworkComponent, every pin gets 0.
            foreach (var pin in deviceConcrete.PowerPins)
            {
                deviceConcrete.PinsLoadCurrent.Add(pin.Designator, deviceConcrete.LoadCurrent / deviceConcrete.PowerPins.Count());
            }

            // The ground terminal prefers the component's own ground pin. Otherwise it uses a
            // ground component found through the power net, then the first component available on
            // the ground net. If neither exists, the load has no ground terminal.
            if (component.PinsMap.ContainsKey(groundNet.Name))
            {
                deviceConcrete.GroundTerminal = CreateTerminalModel(groundNet, component);
            }
            else
            {
                var groundComponent = GetGroundComponent(document, powerNets[componentPowerNet.NetName], groundNet) ?? GetAvailableComponentsForTerminalNet(document, groundNet)?.FirstOrDefault();

                if (groundComponent != null)
                {
                    deviceConcrete.GroundTerminal = CreateTerminalModel(groundNet, groundComponent);
                }
            }

            // The DC drop limit is derived from the highest nominal voltage among the network's
            // power nets, not from the net the load is attached to.
            SetDcDropLimitForDevice(network, deviceConcrete, maxVoltage);
            powerNetwork.ComponentPins.Add(deviceConcrete);

            return deviceConcrete;
        }

        /// <summary>
        /// Mirrors AddICCurrent for a resistive load: same power-pin search, ground fallback and
        /// drop-limit setup, but with no per-pin current split.
        /// </summary>
        public IResistorLoadDataModel AddResistor(IPDNADocument document, INetworkDataModel network, IComponentDataModel component, double resistance)
        {
            NetworkDataModel powerNetwork = network as NetworkDataModel;
            INetDataModel groundNet = network.GroundNets.FirstOrDefault();
            var powerNets = new Dictionary<string, INetDataModel>(StringComparer.InvariantCultureIgnoreCase);
            // Throws InvalidOperationException for a network without power nets, as in
            // AddICCurrent.
            double maxVoltage = network.PowerNets.Max(x => x.NominalVoltage);

            foreach (var net in network.PowerNets)
            {
                if (!powerNets.ContainsKey(net.Name))
                {
                    powerNets.Add(net.Name, net);
                }
            }

            IPinDataModel componentPowerNet = component.Pins.FirstOrDefault(p => powerNets.ContainsKey(p.NetName ?? string.Empty));

            if (componentPowerNet == null)
            {
                return null;
            }

            ResistorLoadDataModel deviceConcrete = new ResistorLoadDataModel
            {
                Component = component,
                Resistance = resistance,
                PowerTerminal = CreateTerminalModel(powerNets[componentPowerNet.NetName], component)            
            };

            // If the component has no ground pin and no ground component can be found, the
            // resistor is added without a ground terminal.
            if (component.PinsMap.ContainsKey(groundNet.Name))
            {
                deviceConcrete.GroundTerminal = CreateTerminalModel(groundNet, component);
            }
            else
            {
                var groundComponent = GetGroundComponent(document, powerNets[componentPowerNet.NetName], groundNet) ?? GetAvailableComponentsForTerminalNet(document, groundNet)?.FirstOrDefault();
                
                if (groundComponent != null)
                {
                    deviceConcrete.GroundTerminal = CreateTerminalModel(groundNet, groundComponent);
                }
            }

            SetDcDropLimitForDevice(network, deviceConcrete, maxVoltage);
            powerNetwork.ComponentPins.Add(deviceConcrete);

            return deviceConcrete;
        }
    }
}
