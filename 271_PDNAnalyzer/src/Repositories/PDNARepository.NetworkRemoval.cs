#region Using Directives

using Melnotro.Controls.Wpf;
using Melnotro.Wpf.Sdk.Commands.Processes;
using Autofac;
using DXP;
using PDNA.Simulation.Contracts.Keysight.Engine.Dcir;
using PDNAnalyzer.Common.Constants;
using PDNAnalyzer.Contracts.Attributes;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.Contracts.Services.Installation;
using PDNAnalyzer.Contracts.Services.Reporting;
using PDNAnalyzer.Contracts.Services.SimulationEngines;
using PDNAnalyzer.Contracts.Services.Viewer;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Assemblers;
using PDNAnalyzer.DataModel.Interfaces;
using PDNAnalyzer.DxpIntegration;
using PDNAnalyzer.DxpIntegration.DataModel;
using PDNAnalyzer.DxpIntegration.Enums;
using PDNAnalyzer.DxpIntegration.Extensions;
using PDNAnalyzer.DxpIntegration.Model;
using PDNAnalyzer.Properties;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.ImpedanceViewer.Services;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.PowerResultsViewer.Services;
using PDNAnalyzer.UI.Properties;
using PDNAnalyzer.UI.Services.ImpedanceViewer;
using PDNAnalyzer.UI.Services.Viewer;
using PDNAnalyzer.UI.ThermalViewer.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Messaging.Interfaces;
using PDNA.Simulation.Contracts.Keysight.Assembler;
using PDNA.Simulation.Contracts.Keysight.Engine;

#endregion

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository
    {
        #region IPDNARepository Implementation


        /// <summary>
        /// Gets the available components for a specific terminal net in the document.
        /// </summary>
        /// <param name="document">The PDNA document to search for compatible components.</param>
        /// <param name="net">The net representing the terminal to match against component pins.</param>
        /// <returns>An array of component data models that have pins connected to the specified net,
        /// or an empty collection if the net is null.</returns>
        public IEnumerable<IComponentDataModel> GetAvailableComponentsForTerminalNet(IPDNADocument document, INetDataModel net)
        {
            // A null net yields an empty sequence; a null document is not handled and throws.
            if (net == null)
            {
                return Enumerable.Empty<IComponentDataModel>();
            }
            return document.Components
                .Where(component => component.Pins.Any(pin => string.Equals(net.Name, pin.NetName)))
                .ToArray();
        }
        
        public double GetBiasCurrentFromPinModel(IComponentPinDataModel model)
        {
            // 1e-06 A, that is 1 µA, is returned for any pin that is not a linear regulator.
            double biasCurrent = 1e-06;
            if (model is ILinearVoltageRegulatorDataModel linearVoltageRegulatorDataModel)
            {
                biasCurrent = linearVoltageRegulatorDataModel.QuiescentCurrent;
            }

            return biasCurrent;
        }

        public bool GetUseEfficiencyFromPinModel(IComponentPinDataModel model)
        {
            bool enableEfficiency = true;
            if (model is SwitchedModeVoltageRegulatorBaseDataModel switchingVoltageRegulatorDataModel)
            {
                enableEfficiency = switchingVoltageRegulatorDataModel.EnableEfficiency;
            }

            return enableEfficiency;
        }

        public double GetRelativeEfficiencyFromPinModel(IComponentPinDataModel model)
        {
            // The default of 90 is used for pins that are not switch-mode regulators.
            double efficiency = 90;
            if (model is SwitchedModeVoltageRegulatorBaseDataModel switchingVoltageRegulatorDataModel)
            {
                efficiency = switchingVoltageRegulatorDataModel.Efficiency;
            }

            return efficiency;
        }

        public double GetFixedEfficiencyFromPinModel(IComponentPinDataModel model)
        {
            double fixedCurrent = 0;
            if (model is SwitchedModeVoltageRegulatorBaseDataModel switchingVoltageRegulatorDataModel)
            {
                fixedCurrent = switchingVoltageRegulatorDataModel.FixedCurrent;
            }

            return fixedCurrent;
        }

        public double GetCurrentFromPinModel(IComponentPinDataModel model)
        {
            // The default load current of 0.15 is returned for pins that are not current loads.
            double loadCurrent = 0.15;
            if (model is ICurrentLoadDataModel currentLoadDataModel)
            {
                loadCurrent = currentLoadDataModel.LoadCurrent;
            }

            return loadCurrent;
        }

        public double GetCurrentCriteriaFromPinModel(IComponentPinDataModel model)
        {
            double currentCriteria = 10;
            if (model is IMaxCurrentCriteriaSource maxCurrentLoadDataModel)
            {
                currentCriteria = maxCurrentLoadDataModel.MaxCurrentCriteria;
            }

            return currentCriteria;
        }

        public double GetMaxPowerPinsCriteriaFromPinModel(IComponentPinDataModel model)
        {
            double criteria = 10;
            if (model is IMaxPowerPinsCurrentCriteriaSource maxCurrentLoadDataModel)
            {
                criteria = maxCurrentLoadDataModel.MaxPowerPinsCurrentCriteria;
            }

            return criteria;
        }

        public double GetMaxPowerDissipationCriteriaFromPinModel(IComponentPinDataModel model)
        {
            double powerDissipationCriteria = 5;
            // Only the concrete LinearVoltageRegulatorDataModel supplies this value; any other
            // pin, including other implementations of the linear regulator interface, gets the
            // default of 5.
            if (model is LinearVoltageRegulatorDataModel linearVoltageRegulatorDataModel)
            {
                powerDissipationCriteria = linearVoltageRegulatorDataModel.MaxPowerDissipationCriteria;
            }

            return powerDissipationCriteria;
        }

        public async Task LoadDocumentTemplateAsync(IPDNADocument document, string filePath)
        {
            // The short delay yields before the document is reset. If no document helper is
            // registered, the method returns without resetting anything.
            await Task.Delay(100);
            if (!container.TryResolve(out IPDNADocumentHelper documentHelper))
            {
                return;
            }

            // The data and caches are reset and the layers are read before ReadAsync, so the file
            // is loaded into a cleared document.
            document.ResetData();
            ResetCacheServices();
            GetLayersInfo(document);
            try
            {
                await documentHelper.ReadAsync(filePath, document);
                RefreshViolations(document, null);
            }
            catch (Exception ex)
            {
                // A failed read is reported to the user and not rethrown. The document is left
                // reset and partly loaded.
                MessageBox.ShowError(string.Format(Resource.PDNAnalyzer_CannotLoadDocument, ex.Message), "Error");
            }
        }

        /// <summary>
        /// Saves the given PDNA document to a specified file path, with an option to save a copy without modifying the document's file name or modified state.
        /// </summary>
        /// <param name="document">The PDNA document to save. The specific document format will be handled appropriately.</param>
        /// <param name="filePath">The file path where the document should be saved.</param>
        /// <param name="saveCopy">
        /// If set to <c>true</c>, the document's file name and modified state are left unchanged.
        /// Defaults to <c>false</c>, in which case the document takes the new file name and is marked as unmodified after saving.
        /// </param>
        public void SaveDocumentTemplate(IPDNADocument document, string filePath, bool saveCopy = false)
        {
            if (container.TryResolve(out IPDNADocumentHelper documentHelper))
            {
                documentHelper.Save(filePath, document, PDNADocumentFormat.Ver21Zipped);
                // The cast requires the concrete PDNADocument type, and it runs only after the
                // file has already been written.
                var localDocument = (PDNADocument)document;
                if (!saveCopy)
                {
                    string lastDocFileName = localDocument.DocumentFileName;
                    localDocument.DocumentFileName = filePath;
                    localDocument.DocumentName = String.Format(Resources.PDNAFromOtherSourceDoc, filePath);

                    // A file-name change is announced only when the path actually changes; the
                    // unmodified state is announced on every save that is not a copy.
                    if (!string.Equals(lastDocFileName, filePath))
                    {
                        Messenger?.Send(new FileNameChangedMessage(this, filePath));
                    }

                    Messenger?.Send(new DocumentModifiedMessage(this, false));
                }
            }
        }

        /// <summary>
        /// Asynchronously saves a PDNADocument to the specified file path.
        /// </summary>
        /// <param name="document">The document to save.</param>
        /// <param name="filePath">The file path where the document should be saved.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        /// <param name="saveCopy">If true, saves a copy of the document without modifying the original's file name or marking it as unmodified.</param>
        /// <returns>A task that represents the asynchronous save operation.</returns>
        public async Task SaveDocumentTemplateAsync(IPDNADocument document, string filePath, CancellationToken cancellationToken, bool saveCopy = false)
        {
            if (container.TryResolve(out IPDNADocumentHelper documentHelper))
            {
                await documentHelper.SaveAsync(filePath, document, PDNADocumentFormat.Ver21Zipped, cancellationToken);
                var localDocument = (PDNADocument)document;
                if (!saveCopy)
                {
                    string lastDocFileName = localDocument.DocumentFileName;
                    localDocument.DocumentFileName = filePath;
                    localDocument.DocumentName = String.Format(Resources.PDNAFromOtherSourceDoc, filePath);

                    // A file-name change is announced only when the path actually changes; the
                    // unmodified state is announced on every save that is not a copy.
                    if (!string.Equals(lastDocFileName, filePath))
                    {
                        Messenger?.Send(new FileNameChangedMessage(this, filePath));
                    }

                    Messenger?.Send(new DocumentModifiedMessage(this, false));
                }
            }
        }
        
        public double GetResistanceFromPinModel(IComponentPinDataModel model)
        {
            // The default resistance of 0.001 is returned for pins without a resistance source.
            double resistance = 0.001;
            if (model is IResistanceSource resistanceSource)
            {
                resistance = resistanceSource.Resistance;
            }

            return resistance;
        }

        public IEnumerable<INetDataModel> GetAvailableNetsForTerminalKind(IPDNADocument document, TerminalKind kind, INetworkDataModel network, IComponentPinDataModel componentPin)
        {
            switch (kind)
            {
                case TerminalKind.Power:
                case TerminalKind.SensePlus:
                case TerminalKind.InPlus:
                    // Power-side and ground-side terminal kinds are answered from the network
                    // alone, so document and componentPin are not used for them.
                    return network.PowerNets.ToArray();
                case TerminalKind.Ground:
                case TerminalKind.Ref:
                case TerminalKind.SenseMinus:
                    return network.GroundNets.ToArray();
                default:
                    // componentPin is read before the document null check, so a null componentPin
                    // throws here even when document is null.
                    IComponentDataModel component = componentPin.Component;
                    if (document == null)
                    {
                        return Enumerable.Empty<INetDataModel>();
                    }
                    if (component == null)
                    {
                        return document.AvailableNets.OrderBy(net => net.Name).ToArray();
                    }
                    // Pin net names are matched ignoring case. Power nets of the network are
                    // excluded, so the same net is not offered as both power and another terminal.
                    HashSet<string>  pins = new HashSet<string>(component.Pins.Select(pin => pin.NetName), StringComparer.InvariantCultureIgnoreCase);
                    return document.AvailableNets
                        .Where(net => pins.Contains(net.Name))
                        .Except(network.PowerNets);
            }
        }

        public void GetDataSheetsForComponent(IComponentDataModel model)
        {
            string vaultGuid = model.VaultGuid;
            string revisionGuid = model.RevisionGuid;
            string itemGuid = model.ItemGuid;

            // Without all three vault identifiers, the component gets an empty datasheet list and
            // listeners are still notified, so they do not wait for a vault reply.
            if (string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(revisionGuid) || string.IsNullOrEmpty(itemGuid))
            {
                ((ComponentDataModel)model).Datasheets = new List<IDatasheetInfoDataModel>();
                Messenger?.Send(new DatasheetsListReceivedMessage(this, model?.DesignItemId));
                return;
            }

            if (TryGetVaultByGuid(vaultGuid, out var vault, out var unexpectedErrorMessage))
            {
                // A vault found together with an error message is treated as a failure and throws.
                // When the vault is not found, nothing is sent.
                if (!string.IsNullOrEmpty(unexpectedErrorMessage))
                {
                    throw new EntryPointNotFoundException(unexpectedErrorMessage);
                }
                // The datasheet list arrives asynchronously via OnReceiveItemLinksByType and is
                // not set by this call.
                IEDMS_VaultHelper.GetItemLinksByType(vault, "3F4AE0F7-CE34-4626-B5AE-C87D2E3AE56D", new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.EdmVltFlag_LockLT }), CreateCallback(model, OnReceiveItemLinksByType), null, itemGuid, string.Empty);
            }
            
        }

        public double GetCurrentFromSourcePinModel(IComponentPinDataModel model)
        {
            double current = 0;
            // The device type is checked instead of the runtime type. A pin marked
            // SourceCurrentLoad must therefore be a CurrentLoadDataModel, or the cast throws.
            if (model.DeviceType == DeviceType.ICCurrent)
            {
                current = ((CurrentLoadDataModel)model).LoadCurrent;
            }
            return current;
        }
        public double GetVoltageFromPinModel(IComponentPinDataModel model)
        {
            double voltage = 0;
            if (model is IVoltageSource voltageSource)
            {
                voltage = voltageSource.Voltage;
            }

            return voltage;
        }
        public void SetVoltageForSourcePinModel(IPDNADocument pdnaDocument, IComponentPinDataModel model, double voltage) 
        {
            // Device types not listed leave the model untouched, but the document is still marked
            // modified.
            switch (model.DeviceType)
            {
                case DeviceType.VoltageSource:
                    ((BatterySourceDataModel)model).Voltage = voltage;
                    break;
                case DeviceType.LinearVoltageRegulator:
                case DeviceType.SMPSVoltageRegulator:
                case DeviceType.SMPSSenseVoltageRegulator:
                    ((VoltageRegulatorDataModel)model).Voltage = voltage;
                    break;
            }
            MarkDocumentAsModifiedIfRequired(pdnaDocument);
        }

        public double GetCurrentForLoadCurrent(IComponentPinDataModel model)
        {
            return model.DeviceType == DeviceType.ICCurrent ? ((CurrentLoadDataModel)model).LoadCurrent : 0;
        }

        public void SetCurrentForPinModel(IPDNADocument pdnaDocument, IComponentPinDataModel model, double value) 
        {
            if (model is CurrentLoadDataModel currentLoadDataModel)
            {
                currentLoadDataModel.LoadCurrent = value;
            }
            MarkDocumentAsModifiedIfRequired(pdnaDocument);
        }
        public double GetResistanceForLoadResistor(IComponentPinDataModel model)
        {
            return model.DeviceType == DeviceType.Resistor ? ((ResistorLoadDataModel)model).Resistance : 0;
        }

        public void SetResistanceForLoadResistor(IPDNADocument pdnaDocument, IComponentPinDataModel model, double value)
        {
            if (model.DeviceType != DeviceType.Resistor)
            {
                return;
            }
            ((ResistorLoadDataModel)model).Resistance = value;
            MarkDocumentAsModifiedIfRequired(pdnaDocument);
        }
        
        public double GetVoltageForLoadVRM(IComponentPinDataModel model)
        {
            // Any device type that IsVRMDevice accepts must be a VoltageRegulatorDataModel, or the
            // cast throws.
            return model.DeviceType.IsVRMDevice() ? ((VoltageRegulatorDataModel)model).Voltage : 0;
        }

        public void SetVoltageForLoadVRM(IPDNADocument pdnaDocument, IComponentPinDataModel model, double value)
        {
            if (!model.DeviceType.IsVRMDevice())
            {
                return;
            }
            ((VoltageRegulatorDataModel)model).Voltage = value;
            MarkDocumentAsModifiedIfRequired(pdnaDocument);
        }

        /// <summary>
        /// Removes the specified networks and their specified child networks from the given PDN Analyzer document.
        /// Marks the document as modified and sends notification messages if required.
        /// </summary>
        /// <param name="document">The document from which the networks will be removed.</param>
        /// <param name="networks">An array of network models to remove. Can be null or empty, which causes the method to return false.</param>
        /// <param name="removeChildren">Specifies whether to remove all child networks associated with the specified networks. Defaults to true.</param>
        /// <returns><c>true</c> if any of the specified networks or their children were removed; otherwise, <c>false</c>.</returns>
        public bool RemoveNetworks(IPDNADocument document, INetworkDataModel[] networks, bool removeChildren = true)
        {
            if (networks == null || networks.All(network => network == null))
            {
                return false;
            }

            var afterCheckNetworks = new List<INetworkDataModel>();
            var localDocument = (PDNADocument)document;
            List<INetworkDataModel> removedSimResultsNetworks = new List<INetworkDataModel>();
            
            // Every entry in networks is processed, including null entries when only some of them
            // are null. The guard above returns false only when every entry is null.
            foreach (var network in networks)
            {
                // The network is queued for simulation-result removal even when Remove returns
                // false.
                localDocument.Networks.Remove(network);
                removedSimResultsNetworks.Add(network);
                // Children are copied into an array before any are removed, because removing
                // networks from the document can change what GetAllNetworkChildren yields.
                var networkChildren = GetAllNetworkChildren(document, network).ToArray();
                foreach (var networkChild in networkChildren)
                {
                    // Remove returns false for a child that is already gone, for example one
                    // shared by two networks in the list, so each child is added to the
                    // results-cleanup list at most once per successful removal.
                    if (removeChildren && localDocument.Networks.Remove(networkChild))
                    {
                        removedSimResultsNetworks.Add(networkChild);
                    }
                }

                // Collects every network whose regulator link changed, so a NetworkUpdatedMessage
                // can be sent for each one after all removals are finished, not while the document
                // is still half-changed.
                DetachVrmNetworks(document, network, out var afterCheckedNetworks);
                afterCheckNetworks.AddRange(afterCheckedNetworks);
            }

            foreach (var afterCheckNetwork in afterCheckNetworks)
            {
                this.Messenger.Send(new NetworkUpdatedMessage(this, afterCheckNetwork));
            }

            // Simulation results are cleared in a single call after the loop, for the parent
            // networks and for every child that was actually removed.
            document.SimulationResults.RemoveSimulationResultsForNetworks(removedSimResultsNetworks.ToArray());
            MarkDocumentAsModifiedIfRequired(localDocument);

            // Returns true whenever at least one non-null entry was passed, whether or not
            // anything was actually removed from the document.
            return true;
        }

        /// <summary>
        /// Removes empty child networks of the specified network from the document.
        /// An empty network is one that has no component pins and no connected voltage regulators.
        /// </summary>
        /// <param name="document">The document containing the network data model.</param>
        /// <param name="network">The parent network model whose empty children should be removed.</param>
        /// <remarks>
        /// If one or more networks are removed, the method marks the document as modified,
        /// which allows Melnotro to display the unsaved changes indicator and prompt the user to save their work.
        /// </remarks>
        public void RemoveEmptyNetworkChildren(IPDNADocument document, INetworkDataModel network)
        {
            var networkChildren = GetNetworkChildren(document, network);
            foreach (var networkChild in networkChildren)
            {
                RemoveEmptyNetwork(document, networkChild);
            }

            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Removes the child network fed by the given voltage regulator from the provided PDNA document, if that network is empty.
        /// A network is considered empty if it has no component pins and is not connected through any voltage regulators.
        /// Updates the document modification status.
        /// </summary>
        /// <param name="document">The PDNA document containing the network to evaluate and possibly remove.</param>
        /// <param name="network">The parent network whose child networks are checked.</param>
        /// <param name="voltageRegulator">The voltage regulator whose output network is removed if it is empty.</param>
        public void RemoveEmptyNetworkChildren(IPDNADocument document, INetworkDataModel network, IVoltageRegulatorDataModel voltageRegulator)
        {
            var networkChildren = GetNetworkChildren(document, network);

            foreach (var networkChild in networkChildren)
            {
                // Only the child fed by this regulator's output is considered. OutNetwork must not
                // be null here, or Equals throws.
                if (voltageRegulator.OutNetwork.Equals(networkChild))
                {
                    RemoveEmptyNetwork(document, networkChild);
                }
            }

            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Removes an empty network from the PDN Analyzer document.
        /// A network is considered empty if it has no component pins and is not connected
        /// through a voltage regulator. Upon successfully removing the network, the method
        /// marks the document as modified to ensure the user is alerted of unsaved changes.
        /// </summary>
        /// <param name="document">The document containing the network data model from which the empty network will be removed.</param>
        /// <param name="network">The network data model to be checked for emptiness and removed from the document if empty.</param>
        /// <returns>True if the network was successfully removed, false otherwise.</returns>
        public bool RemoveEmptyNetwork(IPDNADocument document, INetworkDataModel network)
        {
            // A network counts as empty only when it has no component pins and no regulator
            // attaches to it; the true argument decides which regulator links count.
            bool isConnectedThroughVRM = GetVRMsForNetwork(document, network, true).Any();
            bool hasComponentPins = network.ComponentPins.Any();
            if (hasComponentPins || isConnectedThroughVRM)
            {
                return false;
            }

            // The document is marked modified before Remove runs, even when the network was not in
            // Networks and Remove returns false.
            MarkDocumentAsModifiedIfRequired(document);
            return ((PDNADocument)document).Networks.Remove(network);
        }

        /// <summary>
        /// Detaches the network from all voltage regulators associated with the given removed network.
        /// If the associated network is affected by the detachment, its component will be updated as necessary.
        /// This method adjusts the voltage regulators connected to the specified removed network,
        /// replacing them with plain components in the remaining networks, or removing them when their input is the removed network.
        /// </summary>
        /// <param name="document">The PDNA document containing the network data model.</param>
        /// <param name="removedNetwork">The removed network whose associated voltage regulators will have detached networks.</param>
        /// <param name="modifiedNetworks">Output parameter containing the networks that have been modified</param>
        public void DetachVrmNetworks(IPDNADocument document, INetworkDataModel removedNetwork, out IEnumerable<INetworkDataModel> modifiedNetworks)
        {
            // modifiedNetworks is declared as IEnumerable for the caller, so this helper casts it
            // back to the List it is assigned below in order to append to it.
            void AddModifiedNetworks(IEnumerable<INetworkDataModel> networkDataModels, INetworkDataModel network)
            {
                ((List<INetworkDataModel>)networkDataModels).Add(network);
            }

            // With no regulators in the document, an empty sequence is returned instead of the
            // List, and the helper above is never reached.
            if (!document.VoltageRegulators.Any())
            {
                modifiedNetworks = Enumerable.Empty<INetworkDataModel>();
                return;
            }
            var localDocument = (PDNADocument)document;
            // The regulators are copied into an array first because the loop removes regulators
            // from localDocument.VoltageRegulators, and changing that collection while enumerating
            // it would throw.
            var voltageRegulators = GetVRMsForNetwork(document, removedNetwork).ToArray();
            modifiedNetworks = new List<INetworkDataModel>();

            foreach (var voltageRegulator in voltageRegulators)
            {
                // NOTE: InNetwork could be the same as RemovedNetwork so we have to treat it separately
                if (voltageRegulator.InNetwork != null)
                {
                    if (!Equals(voltageRegulator.InNetwork, removedNetwork))
                    {
                        ReplaceVrmToComponent(localDocument, voltageRegulator.InNetwork, voltageRegulator, DeviceType.ICCurrent);
                        AddModifiedNetworks(modifiedNetworks, voltageRegulator.InNetwork);
                    }
                    else
                    {
                        localDocument.VoltageRegulators.Remove(voltageRegulator);
                        AddModifiedNetworks(modifiedNetworks, voltageRegulator.InNetwork);
                    }
                    // Tracked whenever a regulator had an input network, whether it was replaced
                    // by a component or removed.
                    AnalyticsMonitor.TrackFeature("RemovalOfMotherNet");
                }

                // The output side is replaced by a battery source only when it survives; an output
                // equal to the removed network is skipped, since nothing remains to attach to.
                if (voltageRegulator.OutNetwork != null && !Equals(voltageRegulator.OutNetwork, removedNetwork))
                {
                    ReplaceVrmToComponent(localDocument, voltageRegulator.OutNetwork, voltageRegulator, DeviceType.VoltageSource);
                    AddModifiedNetworks(modifiedNetworks, voltageRegulator.OutNetwork);
                }
            }

            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Detaches the networks associated with voltage regulators within a given network and updates their device types to the specified type.
        /// The method first removes empty child networks of the specified network, then detaches the input or output networks
        /// of each voltage regulator within the network and replaces them with components of the specified device type.
        /// </summary>
        /// <param name="document">The document containing the data model.</param>
        /// <param name="network">The network containing the voltage regulators whose networks are to be detached.</param>
        /// <param name="newDeviceType">The new device type to assign to the components derived from the detached networks.</param>
        public void DetachVrmNetworks(IPDNADocument document, INetworkDataModel network, DeviceType newDeviceType)
        {
            // Empty children are removed before the regulators are looked up, so regulators
            // feeding only those empty networks no longer show up in the lookup.
            RemoveEmptyNetworkChildren(document, network);
            
            var voltageRegulators = GetVRMsForNetwork(document, network).ToArray();
            foreach (var voltageRegulator in voltageRegulators)
            {
                if (voltageRegulator.InNetwork != null)
                {
                    // Both sides of every regulator are replaced: the input side takes the
                    // requested device type and the output side always becomes a battery source.
                    ReplaceVrmToComponent(document, voltageRegulator.InNetwork, voltageRegulator, newDeviceType);
                }

                if (voltageRegulator.OutNetwork != null)
                {
                    ReplaceVrmToComponent(document, voltageRegulator.OutNetwork, voltageRegulator, DeviceType.VoltageSource);
                }
            }

            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Detaches networks associated with a voltage regulator based on whether the component is a source.
        /// Updates the relevant network connections and removes empty networks if required.
        /// </summary>
        /// <param name="document">The document containing the PDNA data model to modify.</param>
        /// <param name="network">The network associated with the voltage regulator to be detached.</param>
        /// <param name="voltageRegulator">The voltage regulator data model to detach networks from.</param>
        /// <param name="isSourceComponent">A boolean flag indicating if the component is a voltage source or load.</param>
        public void DetachVrmNetworks(IPDNADocument document, INetworkDataModel network, IVoltageRegulatorDataModel voltageRegulator, bool isSourceComponent)
        {
            // A source component replaces only the regulator's input side with a current load; a
            // load component replaces only its output side with a battery source.
            RemoveEmptyNetworkChildren(document, network);

            if (isSourceComponent)
            {
                if (voltageRegulator.InNetwork != null)
                {
                    ReplaceVrmToComponent(document, voltageRegulator.InNetwork, voltageRegulator, DeviceType.ICCurrent);
                }
            }
            else
            {
                if (voltageRegulator.OutNetwork != null)
                {
                    ReplaceVrmToComponent(document, voltageRegulator.OutNetwork, voltageRegulator, DeviceType.VoltageSource);
                }
            }

            MarkDocumentAsModifiedIfRequired(document);
        }
        /// <summary>
        /// Detaches the output network from a specified voltage regulator data model.
        /// If the network is not empty after the detachment, it associates a component with the network.
        /// Updates the document's modified status accordingly.
        /// </summary>
        /// <param name="document">The document containing the IPDNADocument data model, which is used for modifying the network.</param>
        /// <param name="voltageRegulator">The voltage regulator data model whose output network will be detached.</param>
        public void DetachVrmOutNetwork(IPDNADocument document, IVoltageRegulatorDataModel voltageRegulator)
        {
            if (voltageRegulator.OutNetwork == null)
            {
                return;
            }
            var network = voltageRegulator.OutNetwork;
            ((VoltageRegulatorDataModel)voltageRegulator).OutNetwork = null;
            // A network that still has pins or other regulators is kept, and the regulator's
            // component is added to it as a battery source in place of the regulator's output.
            if (!RemoveEmptyNetwork(document, network))
            {
                AddNetworkComponent(document, network, voltageRegulator.Component, DeviceType.VoltageSource, false);
            }
            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Changes the type of a component within a network to the specified new device type.
        /// The method removes the component pin from the specified network
        /// and adds the component back to the network with the new type.
        /// </summary>
        /// <param name="document">The document containing the PDNA data model where the component and network exist.</param>
        /// <param name="network">The network model containing the component pin whose type is being changed.</param>
        /// <param name="componentPin">The component pin data model that is being converted to the new device type.</param>
        /// <param name="newDeviceType">The device type to which the component should be converted.</param>
        /// <param name="isSourceComponent">A boolean value indicating whether the component being converted is the source in the relationship.</param>
        /// <returns>The newly created component pin model.</returns>
        public IComponentPinDataModel ChangeComponentType(IPDNADocument document, INetworkDataModel network, IComponentPinDataModel componentPin, DeviceType newDeviceType, bool isSourceComponent)
        {
            // The old pin is deleted before the new one is added, so the network never holds the
            // same component twice.
            DeleteComponentPinFromNetwork(document, network, new[] { componentPin });

            IComponentPinDataModel modelCreated = AddNetworkComponent(document, network,
                componentPin.Component, newDeviceType, isSourceComponent);

            return modelCreated;
        }

        /// <summary>
        /// Retrieves a network by its name from the given PDNA document.
        /// </summary>
        /// <param name="document">The PDNA document containing the network data model.</param>
        /// <param name="name">The name of the network to retrieve.</param>
        /// <returns>
        /// The INetworkDataModel object if a network with the specified name exists in the document; otherwise, null.
        /// </returns>
        public INetworkDataModel GetNetworkByName(IPDNADocument document, string name)
        {
            // Network names match case-sensitively, while GetNetByName below ignores case.
            return document.Networks.FirstOrDefault(dataModel => dataModel.Name.Equals(name, StringComparison.Ordinal));
        }

        public INetDataModel GetNetByName(IPDNADocument document, string name)
        {
            return document.AvailableNets.FirstOrDefault(dataModel =>
                dataModel.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }
        /// <summary>
        /// Adds the specified layer to the simulation results data model if it does not already exist in the current results.
        /// Marks the layer as present in the results and adds it to the results layers collection.
        /// </summary>
        /// <param name="model">The simulation results data model to which the layer will be added.</param>
        /// <param name="matchedLayerObject">The layer data model to be added to the simulation results data model.</param>
        public void AddLayerToResults(ISimulationResultsDataModel model, ILayerDataModel matchedLayerObject)
        {
            var localModel = (SimulationResultsDataModel)model;
            // Layers already in the results are matched by exact name, so a layer with the same
            // name is never added twice.
            if (localModel.Layers.Any(layerDataModel => layerDataModel.Name.Equals(matchedLayerObject.Name, StringComparison.Ordinal)))
            {
                return;
            }

            ((LayerDataModel)matchedLayerObject).PresentedInResults = true;
            localModel.Layers.Add(matchedLayerObject);

        }
        #endregion
    }
}
