/*
 * Maintains which components act as loads of a power network, and reads or rewrites the terminals
 * of device models. UpdateNetworkLoads compares the caller's selection with the components already
 * attached as loads or VRMs. It removes the dropped ones and builds a resistor or current load for
 * each new one. Each new load's power terminal goes to its first power-net pin, and its ground
 * terminal goes to the component itself or to one found by GetGroundComponent, which walks outward
 * through shared nets via GetConnectedSequentially. SetTerminalPins relies on
 * GetAvailableTerminals to find the terminal whose pins it replaces.
 */
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Rest;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository
    {
        #region public methods

        /// <summary>
        /// Expects document and model to be the concrete PDNADocument and NetworkDataModel, since
        /// the casts throw otherwise. selectedLoads is the full desired set, not a delta: the
        /// method works out the additions and removals itself.
        /// </summary>
        public void UpdateNetworkLoads(IPDNADocument document, INetworkDataModel model, IReadOnlyList<IComponentDataModel> selectedLoads)
        {
            var internalModel = (NetworkDataModel)model;
            var internalDocument = (PDNADocument)document;
            // VRM components count as already assigned, so selecting one never creates a load for
            // it, and leaving one out of selectedLoads puts it in the removal list below.
            List<IComponentDataModel> vrmComponents = GetVRMsForNetwork(document, model, true).Select(p => p.Component).ToList();
            var assignedComponents = GetLoadsForNetwork(document, model).Select(p => p.Component).Concat(vrmComponents).ToList();
            // Set differences. For example, with assigned {R1, U1, VRM1} and selected {U1, U2}, R1
            // and VRM1 are removed, U2 is added, and U1 is left untouched.
            var loadsWithAssignmentChanges = assignedComponents.Except(selectedLoads).ToList();
            var loadsToAssign = selectedLoads.Except(assignedComponents).ToList();
            // Only the first ground net is used for grounding, while all power nets are matched
            // through the dictionary below.
            INetDataModel powerNetwork = model.PowerNets.FirstOrDefault();
            INetDataModel groundNetwork = model.GroundNets.FirstOrDefault();
            // An empty PowerNets sequence yields 0; no load is created in that case anyway.
            double maxVoltage = model.PowerNets.Any() ? model.PowerNets.Max(x => x.NominalVoltage) : 0;

            // Keyed by net name, ignoring case. If two power nets share a name, the first one is
            // kept and later ones are skipped, which keeps Add from throwing.
            var powerNets = new Dictionary<string, INetDataModel>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var net in model.PowerNets)
                if (!powerNets.ContainsKey(net.Name))
                    powerNets.Add(net.Name, net);

            // Removal runs before any additions, and it runs whether or not a power and a ground
            // net exist.
            RemoveComponentsFromNetwork(internalDocument, internalModel, false, loadsWithAssignmentChanges.ToArray());


            // Without both a power and a ground net no load is created, though the removals above
            // still apply and the message below is still sent.
            if (powerNetwork != null && groundNetwork != null)
            {


                foreach (var component in loadsToAssign)
                {
                    PowerGroundLoadComponentPinDataModel componentPin;

                    // A component whose designator matches the resistor designator pattern from
                    // the auto-recognition settings becomes a resistor load; every other component
                    // becomes a current load.
                    if ((Regex.IsMatch(component.Designator,
                        GetSearchExpression(internalDocument.AutoRecognitionSettings.ResistorDesignators),
                        RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)))
                    {
                        var resistorComponentPin = new ResistorLoadDataModel();
                        // Resistance stays 0 when neither parameter is present. The ValueKey
                        // parameter is read after ResistanceKey, so when both exist the ValueKey
                        // value is the one kept.
                        resistorComponentPin.Resistance = 0;
                        if (component.Parameters.ContainsKey(ResistanceKey))
                        {
                            Melnotro.Data.Dimensional.ElectricResistanceValue.TryParse(component.Parameters[ResistanceKey],
                                out Melnotro.Data.Dimensional.ElectricResistanceValue resistanceValue);

                            // The parsed value is converted to ohms before it is stored, so
                            // Resistance always holds a plain ohm number.
                            resistorComponentPin.Resistance = (double)resistanceValue.ConvertTo(Melnotro.Data.Dimensional.ElectricResistanceUnit.Ohm).Value;
                        }

                        if (component.Parameters.ContainsKey(ValueKey))
                        {
                            Melnotro.Data.Dimensional.ElectricResistanceValue.TryParse(component.Parameters[ValueKey],
                                out Melnotro.Data.Dimensional.ElectricResistanceValue resistanceValue);

                            resistorComponentPin.Resistance = (double)resistanceValue.ConvertTo(Melnotro.Data.Dimensional.ElectricResistanceUnit.Ohm).Value;
                        }

                        componentPin = resistorComponentPin;
                    }
                    else
                    {
                        componentPin = new CurrentLoadDataModel();
                    }

                    // Both voltage criteria are reset to 0 here, before SetDcDropLimitForDevice is
                    // called further down with the highest nominal power-net voltage.
                    componentPin.MaxVoltageCriteria = 0;
                    componentPin.MinVoltageCriteria = 0;
                    componentPin.Component = component;

                    // Takes the first pin on any of the network's power nets. A null net name is
                    // replaced by an empty string because Dictionary.ContainsKey throws on a null
                    // key. If no pin matches, the component is skipped and never added as a load.
                    var contactPin = component.Pins.FirstOrDefault(p => powerNets.ContainsKey(p.NetName ?? string.Empty));

                    if (contactPin != null)
                    {
                        // The dictionary lookup returns the stored power net rather than the pin's
                        // spelling of its name, so a case difference in the pin's net name still
                        // resolves.
                        componentPin.PowerTerminal = CreateTerminalModel(powerNets[contactPin.NetName], component);


                        // PinsMap is looked up by net name: if the load itself has a pin on the
                        // ground net, it serves as its own ground terminal.
                        if (component.PinsMap.ContainsKey(groundNetwork.Name))
                        {
                            componentPin.GroundTerminal = CreateTerminalModel(groundNetwork, component);
                        }
                        else
                        {
                            // Otherwise a component bridging the load's power net to the ground
                            // net is searched for. Failing that, the first component offered for
                            // the ground net is used. If both yield nothing, the load is still
                            // added, just without a ground terminal assigned.
                            var groundComponent = GetGroundComponent(document, powerNets[contactPin.NetName], groundNetwork);

                            if (groundComponent == null)
                                groundComponent = GetAvailableComponentsForTerminalNet(document, groundNetwork)?.FirstOrDefault();

                            if (groundComponent != null)
                            {
                                componentPin.GroundTerminal = CreateTerminalModel(groundNetwork, groundComponent);
                            }
                        }

                        SetDcDropLimitForDevice(model, componentPin, maxVoltage);

                        // Only loads that found a power-net pin reach this point, so every load
                        // added here has a power terminal.
                        internalModel.ComponentPins.Add(componentPin);
                    }
                }
            }

            // To handle the case when the grounds are not connected after setting the loads, notify the device grid view
            if (loadsToAssign.Any() || loadsWithAssignmentChanges.Any())
            {
                // Sent only when something was added or removed. Messenger may be null, in which
                // case no notification goes out.
                Messenger?.Send(new NetworkUpdatedMessage(this, model));
            }
        }

        #region helper methods

        /// <summary>
        /// Finds a component linking the given power net to the ground net. It first tries the
        /// component with the fewest PinsMap entries that has pins on both nets. Otherwise it
        /// searches outward, depth-first, from each power-net component through components that
        /// share a net, and returns the ground-net component found, or null if none is reachable.
        /// </summary>
        private IComponentDataModel GetGroundComponent(IPDNADocument document, INetDataModel powerNet, INetDataModel groundNet)
        {
            var allComponents = document.Components.ToList();
            var componentsWithDeepLevel = new Dictionary<IComponentDataModel, int>();
            var componentPins = allComponents.Where(x => x.PinsMap.ContainsKey(powerNet.Name)).ToList();
            var componentWithAllGroundPins = componentPins.OrderBy(x => x.PinsMap.Count).FirstOrDefault(x => x.PinsMap.ContainsKey(groundNet.Name));

            if (componentWithAllGroundPins != null)
                return componentWithAllGroundPins;

            // To avoid shortening of grounds via components, remove componentPins from potential components for grounding

            foreach (var cp in componentPins)
                allComponents.Remove(cp);

            // The power-net components were taken out of the candidates above, so the search
            // cannot step back through the power net. Starting at 1 means a ground component found
            // right beside one of them is recorded at level 2.
            int deepLevel = 1;

            foreach (var cp in componentPins)
                GetConnectedSequentially(cp, groundNet, allComponents, componentsWithDeepLevel, deepLevel);

            if (componentsWithDeepLevel.Count <= 0)
                return null;

            // GetConnectedSequentially stops once one entry exists, so the dictionary holds at
            // most one component, and this returns it.
            return componentsWithDeepLevel.OrderByDescending(x => x.Value).FirstOrDefault().Key;
        }

        /// <summary>
        /// Recursive step of the ground search. allComponents and result are shared by all calls
        /// and mutated. Neighbours are removed from allComponents before they are explored, so no
        /// component is visited twice and the recursion ends. deepLevel is passed by value and
        /// counts hops. Example: power-net A shares a net with B, and B shares one with ground-net
        /// C. The call for A (level 2) finds B, removes it and recurses, and the call for B records
        /// {C: 3}.
        /// </summary>
        private void GetConnectedSequentially(IComponentDataModel component, INetDataModel groundNet, IList<IComponentDataModel> allComponents, IDictionary<IComponentDataModel, int> result, int deepLevel)
        {
            if (result.Count > 0)
                return; // Solution has been found, it doesn't happen so often as we search for minimal deep level!

            deepLevel++;

            // Holds all nets of the current component, matched against each candidate pin's net
            // name while ignoring case.
            var netsToCheck = new HashSet<string>(component.PinsMap.Keys, StringComparer.CurrentCultureIgnoreCase);
            var connectedComponentPins = allComponents.Where(x => x.Pins.Any(p => netsToCheck.Contains(p.NetName))).ToList();
            // Among the neighbours on those nets, picks the one with the fewest PinsMap entries
            // that also has a ground-net pin.
            var grComponent = connectedComponentPins.OrderBy(x => x.PinsMap.Count).FirstOrDefault(x => x.PinsMap.ContainsKey(groundNet.Name));

            if (grComponent != null)
            {
                // If the same component is found again, the smaller level is kept.
                if (result.ContainsKey(grComponent))
                {
                    if (result[grComponent] > deepLevel)
                    {
                        result[grComponent] = deepLevel;
                    }
                }
                else
                {
                    result.Add(grComponent, deepLevel);
                }

                return;
            }

            // To avoid shortening of grounds via components, remove connectedComponentPins from potential components for grounding
            foreach (var cc in connectedComponentPins)
                allComponents.Remove(cc);

            // The search is depth-first: the first branch that reaches a ground component fills
            // result, and every later call returns at once through the check at the top.
            foreach (var cc in connectedComponentPins)
                GetConnectedSequentially(cc, groundNet, allComponents, result, deepLevel);
        }
        #endregion helper methods

        /// <summary>
        /// Returns the components that are not missing and have at least one pin on any of the
        /// network's power nets, matched by ordinal case-insensitive name. The query is deferred,
        /// so it is re-evaluated on each enumeration, while the power-net names are captured when
        /// the method is called.
        /// </summary>
        public IEnumerable<IComponentDataModel> GetAvailableComponentSourcesForNetwork(IPDNADocument document, INetworkDataModel model)
        {
            var powerNets = new HashSet<string>(model.PowerNets.Select(net => net.Name), StringComparer.OrdinalIgnoreCase);
            return document.Components.Where(component => !component.IsMissing && component.Pins.Any(pin => powerNets.Contains(pin.NetName)));
        }

        /// <summary>
        /// Applies the same filter as GetAvailableComponentSourcesForNetwork, so both return the
        /// same components.
        /// </summary>
        public IEnumerable<IComponentDataModel> GetAvailableComponentLoadsForNetwork(IPDNADocument document, INetworkDataModel model)
        {
            var powerNets = new HashSet<string>(model.PowerNets.Select(net => net.Name), StringComparer.OrdinalIgnoreCase);
            return document.Components.Where(component => !component.IsMissing && component.Pins.Any(pin => powerNets.Contains(pin.NetName)));
        }

        /// <summary>
        /// Builds a new dictionary of the model's terminals, keyed by kind. Each case casts to the
        /// concrete model for its DeviceType, so a model whose class does not match its DeviceType
        /// throws InvalidCastException. An unlisted DeviceType yields an empty dictionary.
        /// </summary>
        public Dictionary<TerminalKind, ITerminalDataModel> GetAvailableTerminals(IComponentPinDataModel model)
        {
            switch (model.DeviceType)
            {
                case DeviceType.VoltageSource:
                    var batterySource = (BatterySourceDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.Power, batterySource.PowerTerminal },
                        { TerminalKind.Ground, batterySource.GroundTerminal }
                    };
                case DeviceType.LinearVoltageRegulator:
                    var linearVoltageRegulator = (LinearVoltageRegulatorDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.In, linearVoltageRegulator.InTerminal },
                        { TerminalKind.Out, linearVoltageRegulator.OutTerminal },
                        { TerminalKind.Ref, linearVoltageRegulator.RefTerminal }
                    };
                case DeviceType.SMPSVoltageRegulator:
                    var switchedModeVoltageRegulator = (SwitchedModeVoltageRegulatorDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.InPlus, switchedModeVoltageRegulator.InPlusTerminal },
                        { TerminalKind.InMinus, switchedModeVoltageRegulator.InMinusTerminal },
                        { TerminalKind.OutPlus, switchedModeVoltageRegulator.OutPlusTerminal },
                        { TerminalKind.OutMinus, switchedModeVoltageRegulator.OutMinusTerminal }
                    };
                case DeviceType.SMPSSenseVoltageRegulator:
                    var switchedModeSenseVoltageRegulator = (SwitchedModeSenseVoltageRegulatorDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.InPlus, switchedModeSenseVoltageRegulator.InPlusTerminal },
                        { TerminalKind.InMinus, switchedModeSenseVoltageRegulator.InMinusTerminal },
                        { TerminalKind.OutPlus, switchedModeSenseVoltageRegulator.OutPlusTerminal },
                        { TerminalKind.OutMinus, switchedModeSenseVoltageRegulator.OutMinusTerminal },
                        { TerminalKind.SensePlus, switchedModeSenseVoltageRegulator.SensePlusTerminal },
                        { TerminalKind.SenseMinus, switchedModeSenseVoltageRegulator.SenseMinusTerminal }
                    };
                case DeviceType.ICCurrent:
                    var currentLoad = (CurrentLoadDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.Power, currentLoad.PowerTerminal },
                        { TerminalKind.Ground, currentLoad.GroundTerminal }
                    };
                case DeviceType.Resistor:
                    var resistiveLoad = (ResistorLoadDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.Power, resistiveLoad.PowerTerminal },
                        { TerminalKind.Ground, resistiveLoad.GroundTerminal }
                    };
                case DeviceType.SeriesElement:
                    var seriesElement = (SeriesElementDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.In, seriesElement.InTerminal },
                        { TerminalKind.Out, seriesElement.OutTerminal }
                    };
                case DeviceType.Passive:
                    var passive = (PassiveDataModel)model;
                    return new Dictionary<TerminalKind, ITerminalDataModel>
                    {
                        { TerminalKind.Power, passive.PowerTerminal },
                        { TerminalKind.Ground, passive.GroundTerminal }
                    };
                default:
                    return new Dictionary<TerminalKind, ITerminalDataModel>();
            }
        }

        /// <summary>
        /// Replaces the pins of one terminal while keeping its net and component, by building a new
        /// TerminalDataModel and assigning it back to the model. Only voltage sources and current
        /// loads accept the change; the other listed device types throw NotSupportedException.
        /// </summary>
        public void SetTerminalPins(IComponentPinDataModel model, TerminalKind kind, IEnumerable<IPinDataModel> pins)
        {
            var terminalsByKind = GetAvailableTerminals(model);
            // The indexer throws KeyNotFoundException when kind is not among the terminals
            // GetAvailableTerminals offers for this device type. That covers every kind for an
            // unlisted type, whose dictionary is empty.
            var terminal = terminalsByKind[kind];
            // Built before the switch, so it is created even for device types that then throw.
            var updatedTerminal = new TerminalDataModel(terminal.Net, terminal.Component, pins);

            switch (model.DeviceType)
            {
                case DeviceType.VoltageSource:
                    var batterySource = (BatterySourceDataModel)model;
                    switch (kind)
                    {
                        case TerminalKind.In:
                        case TerminalKind.Out:
                        case TerminalKind.Ref:
                        case TerminalKind.InPlus:
                        case TerminalKind.InMinus:
                        case TerminalKind.OutPlus:
                        case TerminalKind.OutMinus:
                        case TerminalKind.SensePlus:
                        case TerminalKind.SenseMinus:
                            break;
                        case TerminalKind.Power:
                            batterySource.PowerTerminal = updatedTerminal;
                            break;
                        case TerminalKind.Ground:
                            batterySource.GroundTerminal = updatedTerminal;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(kind), kind, null);
                    }

                    break;
                case DeviceType.LinearVoltageRegulator:
                    var linearVoltageRegulator = (LinearVoltageRegulatorDataModel)model;
                    // The cast runs before the throw, so a model whose class does not match its
                    // DeviceType fails with InvalidCastException instead.
                    throw new NotSupportedException();
                case DeviceType.SMPSVoltageRegulator:
                    var switchedModeVoltageRegulator = (SwitchedModeVoltageRegulatorDataModel)model;
                    throw new NotSupportedException();
                case DeviceType.SMPSSenseVoltageRegulator:
                    var switchedModeSenseVoltageRegulator = (SwitchedModeSenseVoltageRegulatorDataModel)model;
                    throw new NotSupportedException();
                case DeviceType.ICCurrent:
                    var currentLoad = (CurrentLoadDataModel)model;
                    switch (kind)
                    {
                        case TerminalKind.In:
                        case TerminalKind.Out:
                        case TerminalKind.Ref:
                        case TerminalKind.InPlus:
                        case TerminalKind.InMinus:
                        case TerminalKind.OutPlus:
                        case TerminalKind.OutMinus:
                        case TerminalKind.SensePlus:
                        case TerminalKind.SenseMinus:
                            break;
                        case TerminalKind.Power:
                            currentLoad.PowerTerminal = updatedTerminal;
                            break;
                        case TerminalKind.Ground:
                            currentLoad.GroundTerminal = updatedTerminal;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(kind), kind, null);
                    }

                    break;
                case DeviceType.Resistor:
                    var resistiveLoad = (ResistorLoadDataModel)model;
                    throw new NotSupportedException();
                case DeviceType.SeriesElement:
                    var seriesElement = (SeriesElementDataModel)model;
                    throw new NotSupportedException();
                case DeviceType.Passive:
                    var passive = (PassiveDataModel)model;
                    throw new NotSupportedException();
            }
        }

        #endregion
    }
}
