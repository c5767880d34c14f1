/*
 * Keeps a PDN analyzer document in step with the board held in the board field, and answers
 * queries about its simulation results. Result queries filter mesh or via results by net name and
 * reduce them to a maximum or minimum, returning 0 when nothing matches. The sync methods read
 * fresh component and net lists from the board and copy them onto existing document entries
 * matched by Id, flag entries with no match as missing, and then refresh network names. Loading
 * fills available nets and components once per repository, tracked by isPcbDataLoaded.
 * Modification and focus notices go out through Messenger.
 */
using Melnotro.Data.Dimensional.FieldTypes;
using Melnotro.Data.Dimensional.Units;
using Melnotro.Data.Revisions;
using Autofac;
using DXP;
using Newtonsoft.Json;

using PDNA.Simulation.Contracts;

using PDNAnalyzer.Contracts;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Exporting;
using PDNAnalyzer.Contracts.DataModel.Interfaces;
using PDNAnalyzer.Contracts.DataModel.Results;
using PDNAnalyzer.Contracts.Exceptions;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Infrastructure;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Configurations;
using PDNAnalyzer.DataModel.Interfaces;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.DxpIntegration;
using PDNAnalyzer.Model;
using PDNAnalyzer.Services;
using PDNAnalyzer.UI;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.Reporting;
using PDNAnalyzer.UI.Services;
using PDNAnalyzer.UI.ViewModels;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Point = System.Windows.Point;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Adds the layer only if no existing layer has exactly this name (ordinal,
        /// case-sensitive), so repeated calls add it once. A model that is not a
        /// SimulationResultsDataModel makes the cast throw InvalidCastException.
        /// </summary>
        public void AddSynteticLayerToResults(ISimulationResultsDataModel model, string layerName)
        {
            var resultDataModel = (SimulationResultsDataModel)model;

            if (resultDataModel.Layers.Any(layerDataModel => layerDataModel.Name.Equals(layerName, StringComparison.Ordinal)))
                return;

            var layerDataModel = new LayerDataModel(int.MaxValue);

            // Name and OdbName both take the given name.
            layerDataModel.Name = layerName;
            layerDataModel.OdbName = layerName;
            layerDataModel.IsSynthetic = true;
            layerDataModel.PresentedInResults = true;

            resultDataModel.Layers.Add(layerDataModel);
        }

        /// <summary>
        /// Only the concrete MeshItemResultDataModel is supported; any other implementation makes
        /// the cast throw.
        /// </summary>
        public void SetLayerInfo(IMeshItemResultDataModel meshItem, ILayerDataModel layer)
        {
            var meshResult = (MeshItemResultDataModel)meshItem;
            meshResult.LayerInfo = layer;
        }

        /// <summary>
        /// The net name is stored next to the net object, and a null net clears both.
        /// </summary>
        public void SetNetInfo(IMeshItemResultDataModel meshItem, INetDataModel net)
        {
            var meshResult = (MeshItemResultDataModel)meshItem;
            meshResult.Net = net?.Name;
            meshResult.NetInfo = net;
        }

        /// <summary>
        /// Matches via results against the network's own name, ignoring case, not against each of
        /// its power nets. Returns 0 when there are no results or no match, because Max on an empty
        /// array would throw.
        /// </summary>
        public double GetMaxCurrentResultForNetwork(IPDNADocument document, INetworkDataModel model)
        {
            var viaResults = document.SimulationResults?.ViasResult?
                .Where(x => string.Equals(x.Net, model.Name, StringComparison.OrdinalIgnoreCase))
                .ToArray() ?? Array.Empty<IViaResultDataModel>();

            if (!viaResults.Any())
                return 0;

            return viaResults.Max(x => x.Current);
        }

        /// <summary>
        /// Unlike the other queries, this returns null when the document has no mesh results. Net
        /// names are compared with default, case-sensitive equality. For example, power nets "VCC"
        /// and "VDD" select only items whose Net is exactly one of them.
        /// </summary>
        public IMeshItemResultDataModel[] GetMeshResultsForNetwork(IPDNADocument document, INetworkDataModel model)
        {
            var modelNetNames = model.PowerNets.Select(n => n.Name).ToArray();

            return document.SimulationResults?.MeshResults?.Children.Where(i => modelNetNames.Contains(i.Net)).ToArray();
        }

        /// <summary>
        /// Flattens the Voltage values of every mesh item on the net, ignoring case in the name,
        /// and takes the highest.
        /// </summary>
        public double GetMaxVoltageResultForNet(IPDNADocument document, INetDataModel net)
        {
            var meshResults = document.SimulationResults?.MeshResults?.Children
                .Where(x => string.Equals(x.Net, net.Name, StringComparison.OrdinalIgnoreCase))
                .ToArray() ?? Array.Empty<IMeshItemResultDataModel>();

            // Returns 0 when no mesh item belongs to the net.
            if (!meshResults.Any())
                return 0;

            return meshResults.SelectMany(x => x.Voltage).Max(x => x); // Call the extension method!!!
        }

        /// <summary>
        /// Mirrors GetMaxVoltageResultForNet but takes the lowest voltage sample.
        /// </summary>
        public double GetMinVoltageResultForNet(IPDNADocument document, INetDataModel net)
        {
            var meshResults = document.SimulationResults?.MeshResults?.Children.Where(
                                  x => string.Equals(x.Net, net.Name, StringComparison.OrdinalIgnoreCase))
                              .ToArray() ?? Array.Empty<IMeshItemResultDataModel>();

            if (!meshResults.Any())
                return 0;

            return meshResults.SelectMany(x => x.Voltage).Min(x => x); // Call the extension method!!!
        }

        /// <summary>
        /// Worst-case rail voltage: the lowest voltage on the power net named like the network,
        /// minus the highest voltage on the first ground net. For example, 3.28 minus 0.02 gives
        /// 3.26. Returns 0 when either net is absent.
        /// </summary>
        public double GetVoltageResultForNetwork(IPDNADocument document, INetworkDataModel model)
        {
            var refNet = model.PowerNets.Where(n => string.Equals(n.Name, model.Name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            var groundNet = model.GroundNets.FirstOrDefault();
            if (refNet == null || groundNet == null)
                return 0;

            var minVoltage = GetMinVoltageResultForNet(document, refNet);
            var groundNetMaxVoltage = GetMaxVoltageResultForNet(document, groundNet);

            return minVoltage - groundNetMaxVoltage;
        }

        /// <summary>
        /// A network with no results, or with no result entry for it, counts as passed because of
        /// the final ?? true.
        /// </summary>
        public bool IsPassedResultForNetwork(IPDNADocument document, INetworkDataModel model)
        {
            return document.SimulationResults?.NetworksResult?
                .FirstOrDefault(x => Equals(x.Network, model))?.IsPassCriteria ?? true;
        }

        /// <summary>
        /// Rounds to three decimals, so 1.23456 becomes 1.235. Returns 0 when the network has no
        /// result.
        /// </summary>
        public double GetNetworkPower(IPDNADocument document, INetworkDataModel network)
        {
            var networkResult = document.SimulationResults?.GetNetworkResult(network);

            return Math.Round(networkResult?.PowerConsumption ?? 0, 3);
        }

        /// <summary>
        /// Opens the board's file as a project in the active workspace. The return value is
        /// discarded.
        /// </summary>
        public void NavigateToPcb()
        {
            var activeWorkspace = DxpHelper.GetWorkspace();

            _ = activeWorkspace.DM_OpenProject(board.GetState_FileName(), true);
        }

        /// <summary>
        /// Same as NavigateToPcb, but opens the analyzer document's own file.
        /// </summary>
        public void NavigateToPdnAnalyzer(IPDNADocument document)
        {
            var activeWorkspace = DxpHelper.GetWorkspace();

            _ = activeWorkspace.DM_OpenProject(document.DocumentFileName, true);
        }

        /// <summary>
        /// Captures the component pin before removing the regulator from the document, then re-adds
        /// that pin to the network as a component of the new type.
        /// </summary>
        private void ReplaceVrmToComponent(
            IPDNADocument document,
            INetworkDataModel network,
            IVoltageRegulatorDataModel regulator,
            DeviceType newComponentType)
        {
            var componentPin = regulator.Component;

            var documentModel = (PDNADocument)document;
            _ = documentModel.VoltageRegulators.Remove(regulator);
            AddNetworkComponent(document, network, componentPin, newComponentType, false);
        }

        /// <summary>
        /// Handles the reply to an item-links request whose source is a component, turning each
        /// link into a datasheet entry. The finally block sends DatasheetsListReceivedMessage on
        /// every exit path, including early returns and exceptions. The id is null when the source
        /// is not a ComponentDataModel.
        /// </summary>
        private void OnReceiveItemLinksByType(object sender, AsyncCallbackEventArgs e)
        {
            var sourceComponent = e.Source as ComponentDataModel;
            try
            {
                if (sourceComponent == null)
                    return;

                var workspaceResult = e.Result as Rt_EDMS.IULB_ItemLinksResult;

                // On an unsuccessful result, the component's existing Datasheets stay as they
                // were.
                if (!DXP.IEDM_AsyncBasicResultHelper.GetResult(workspaceResult).GetSuccess())
                    return;

                var datasheetLinks = new List<IDatasheetInfoDataModel>();
                var resultItemLinks = DXP.IULB_ItemLinksResultHelper.GetItemLinks(workspaceResult);

                for (int i = 0; i < resultItemLinks.GetCount(); i++)
                {
                    if (resultItemLinks.Get(i) is Rt_EDMS.IULB_ItemLink workspaceItemLink)
                    {
                        // The caption falls back from the Caption parameter to FileName, then to
                        // the item GUID.
                        var caption = workspaceItemLink.GetParameterByName("Caption")?.Trim()
                                      ?? workspaceItemLink.GetParameterByName("FileName")?.Trim() ?? workspaceItemLink.GetGUID();
                        // Each link is stored in the form later passed to OpenDatasheetLink.
                        var link = FormatCommandParameter(workspaceItemLink);
                        var datasheetLink = new DataSheetInfoDataModel(caption, link);

                        datasheetLinks.Add(datasheetLink);
                    }
                }

                // The new list replaces the old one entirely.
                sourceComponent.Datasheets = datasheetLinks;
            }
            finally
            {
                Messenger?.Send(new DatasheetsListReceivedMessage(this, sourceComponent?.DesignItemId));
            }
        }

        #region PCB Data Methods

        /// <summary>
        /// Components are synced first, then nets, and network names are refreshed last, once both
        /// hold board values.
        /// </summary>
        public async Task SyncNetsAndComponents(IPDNADocument document)
        {
            await Task.Delay(100);

            var documentModel = (PDNADocument)document;

            var components = GetComponentList(documentModel, board).ToArray();
            SyncComponentsProperties(documentModel, components);

            var nets = GetNetList(board).ToArray();
            SyncNetsProperties(documentModel, nets);

            UpdateNetworksNames(document);
        }

        /// <summary>
        /// Removes networks and regulators but keeps available nets and components, then raises a
        /// modification notice when allowed.
        /// </summary>
        public void ClearDocumentData(IPDNADocument document)
        {
            var documentModel = (PDNADocument)document;

            documentModel.Networks.Clear();
            documentModel.VoltageRegulators.Clear();
            MarkDocumentAsModifiedIfRequired(document);
        }

        /// <summary>
        /// Takes the highest voltage among the network's sources and VRMs that implement
        /// IVoltageSource. If there are none, it falls back to the highest nominal voltage of its
        /// power nets.
        /// </summary>
        public double GetMaxVoltageSourceFromNetwork(IPDNADocument document, INetworkDataModel network)
        {
            var sources = GetSourcesForNetwork(document, network).Concat(GetVRMsForNetwork(document, network, false));
            var voltageSources = sources.OfType<IVoltageSource>().ToArray();

            if (voltageSources.Any())
            {
                return voltageSources.Max(voltageSource => voltageSource.Voltage);
            }

            // It's possible to reach this part of the code if for some reason the power net has '0' value as a source
            // and is in an invalid state. It wouldn't crash in the normal flow (since we don't allow to simulate such networks) but we should show it 
            // as invalid network
            var maxPowerVoltage = network.PowerNets.Max(netDataModel => netDataModel.NominalVoltage);

            return maxPowerVoltage;
        }

        #region Sync Methods

        /// <summary>
        /// Updates only components already in the document, matched by Id ignoring case. Board
        /// components absent from the document are not added, and document components absent from
        /// the board are flagged IsMissing.
        /// </summary>
        private void SyncComponentsProperties(PDNADocument document, IEnumerable<IComponentDataModel> components)
        {
            var existingComponents = document.Components.OfType<ComponentDataModel>().ToArray();
            var newComponents = components.OfType<ComponentDataModel>().ToArray();

            foreach (var currentComponent in existingComponents)
            {
                var sourceComponent =
                    newComponents.FirstOrDefault(component => component.Id.Equals(currentComponent.Id, StringComparison.OrdinalIgnoreCase));
                if (sourceComponent != null)
                {
                    SyncComponentProperties(currentComponent, sourceComponent);
                }
                else
                {
                    currentComponent.IsMissing = true;
                }
            }
        }

        /// <summary>
        /// Returns without change if either side is null. Parameters and pins are cleared and
        /// refilled, so the target ends up with exactly the source's entries and no leftovers.
        /// </summary>
        private void SyncComponentProperties(ComponentDataModel target, ComponentDataModel source)
        {
            if (target == null || source == null) return;

            target.DesignItemId = source.DesignItemId;
            target.Designator = source.Designator;
            target.Description = source.Description;
            target.FootprintId = source.FootprintId;
            target.ItemGuid = source.ItemGuid;
            target.RevisionGuid = source.RevisionGuid;
            target.VaultGuid = source.VaultGuid;
            target.SchUniqueId = source.SchUniqueId;
            target.Datasheets = source.Datasheets;

            target.Value = source.Value;
            target.Resistance = source.Resistance;
            target.SetLocation(source.Location);

            target.Parameters.Clear();
            foreach (var item in source.Parameters)
            {
                target.Parameters.Add(item.Key, item.Value);
            }

            target.PinsClear();
            target.AddPinsRange(source.Pins);
        }

        /// <summary>
        /// Works like SyncComponentsProperties, but for the document's available nets. New board
        /// nets are not added, and unmatched nets are flagged IsMissing.
        /// </summary>
        private void SyncNetsProperties(PDNADocument document, NetDataModel[] nets)
        {
            var existingNets = document.AvailableNets.OfType<NetDataModel>().ToArray();

            for (int index = 0; index < existingNets.Length; index++)
            {
                var currentNet = existingNets[index];
                var sourceNet = nets.FirstOrDefault(netDataModel => netDataModel.Id.Equals(currentNet.Id, StringComparison.OrdinalIgnoreCase));
                if (sourceNet != null)
                {
                    SyncNetProperties(currentNet, sourceNet);
                }
                else
                {
                    currentNet.IsMissing = true;
                }
            }
        }

        /// <summary>
        /// Name is copied as well, so a net renamed on the board is renamed in the document before
        /// UpdateNetworksNames runs.
        /// </summary>
        private void SyncNetProperties(NetDataModel target, INetDataModel source)
        {
            target.NominalVoltage = source.NominalVoltage;
            target.IsDcNet = source.IsDcNet;
            target.Connections = source.Connections;
            target.ConnectWithPolyAndPlanes = source.ConnectWithPolyAndPlanes;
            target.Name = source.Name;
        }

        /// <summary>
        /// Lets each network recompute its name from its current nets.
        /// </summary>
        private void UpdateNetworksNames(IPDNADocument document)
        {
            foreach (var network in document.Networks)
            {
                network.UpdateName();
            }
        }

        #endregion

        #endregion

        #region Methods Related To Sample Simulation

        /// <summary>
        /// Sends no notice for read-only documents or while isLoading is set, so loading data does
        /// not mark the document as modified.
        /// </summary>
        public void MarkDocumentAsModifiedIfRequired(IPDNADocument document)
        {
            if (document.IsReadOnly || isLoading) return;

            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        /// <summary>
        /// A unit designator of "mil" selects mils, and any other designator selects millimetres.
        /// The coordinate is cast to int first, so any fraction is dropped.
        /// </summary>
        public double ConvertCoordinate(double coordinate)
        {
            var unit = GetBoardUnitSystemDesignator();

            var result = string.Equals(unit, "mil") ? MathHelper.CoordToMils((int)coordinate) : MathHelper.CoordToMMs((int)coordinate);

            return result;
        }

        /// <summary>
        /// Shifts the point so it is relative to the board origin without changing units. For
        /// example, x 5000 with an origin of 1000 gives 4000.
        /// </summary>
        public Point ConvertToLocalCoordinate(int x, int y)
        {
            var localX = x - board.GetState_XOrigin();
            var localY = y - board.GetState_YOrigin();

            return new Point(localX, localY);
        }

        #endregion

        /// <summary>
        /// Keeps the out-terminal nets of series elements only when they already belong to the
        /// network's power nets. The HashSet removes duplicates, so the result is a distinct subset
        /// of PowerNets.
        /// </summary>
        public IEnumerable<INetDataModel> GetExtendedPowerNets(INetworkDataModel network)
        {
            var extendedList = new HashSet<INetDataModel>();
            var serialElements = GetSeriesElementModels(network);

            foreach (var element in serialElements)
            {
                if (network.PowerNets.Contains(element.OutTerminal.Net))
                {
                    extendedList.Add(element.OutTerminal.Net);
                }
            }

            return extendedList;
        }

        /// <summary>
        /// Same filter as GetExtendedPowerNets, applied to the network's ground nets.
        /// </summary>
        public IEnumerable<INetDataModel> GetExtendedGroundNets(INetworkDataModel network)
        {
            var extendedList = new HashSet<INetDataModel>();
            var serialElements = GetSeriesElementModels(network);

            foreach (var element in serialElements)
            {
                if (network.GroundNets.Contains(element.OutTerminal.Net))
                {
                    extendedList.Add(element.OutTerminal.Net);
                }
            }

            return extendedList;
        }

        private void InitCacheServices()
        {
            ReportImageCacheService = new ReportImageCacheService();
            ReportProbeCacheService = new ReportProbeCacheService();
        }

        /// <summary>
        /// Clears the probe cache and disposes the image cache.
        /// </summary>
        private void ResetCacheServices()
        {
            ReportProbeCacheService.ClearCache();
            ReportImageCacheService?.Dispose();
        }

        /// <summary>
        /// The null-conditional calls let disposal run even if some members were never created.
        /// </summary>
        public void Dispose()
        {
            container?.Dispose();

            ReportImageCacheService?.Dispose();

            AnalyzeFullReport?.Dispose();
        }

        /// <summary>
        /// Read-only documents are left untouched. Board nets and components are loaded only on the
        /// first call per repository. Every call reloads via information into the simulation
        /// settings.
        /// </summary>
        public async Task LoadDocumentData(IPDNADocument document)
        {
            await Task.Delay(100);

            if (document.IsReadOnly)
                return;

            var documentModel = (PDNADocument)document;

            if (!isPcbDataLoaded)
            {
                // Clearing first means a reload does not duplicate nets.
                documentModel.ClearAvailableNets();
                documentModel.AddAvailableNetRange(GetNetList(board));
                // Records the total net count for analytics.
                AnalyticsMonitor?.TrackValue("TotalNetsCount ", documentModel.AvailableNets.Count);

                documentModel.Components.Clear();
                documentModel.Components.AddRange(GetComponentList(documentModel, board));
            }

            LoadMinMaxViasInfo(documentModel.SimulationSettings, board);

            isPcbDataLoaded = true;
        }

        /// <summary>
        /// Appends without clearing and ignores isPcbDataLoaded. Setting the flag makes a later
        /// LoadDocumentData skip reloading nets and components.
        /// </summary>
        public void LoadNewDocumentData(IPDNADocument document)
        {
            var documentModel = (PDNADocument)document;

            documentModel.AddAvailableNetRange(GetNetList(board));
            documentModel.Components.AddRange(GetComponentList(documentModel, board));

            isPcbDataLoaded = true;
        }

        /// <summary>
        /// The document argument is unused, and the focus request is sent every time.
        /// </summary>
        public void RestoreFocusIfRequired(IPDNADocument document)
        {
            Messenger?.Send(new RestoreFocusMessage(this));
        }

        /// <summary>
        /// Hands the link to the WorkspaceManager module's OpenFileFromVault command.
        /// </summary>
        public void OpenDatasheetLink(string link)
        {

            DxpHelper.SendCommandToModule("WorkspaceManager", "OpenFileFromVault",
                          link);
        }

        /// <summary>
        /// Toggles the board display unit between imperial and metric. Does nothing when no board
        /// is set.
        /// </summary>
        public void SwitchUnitsSystem()
        {
            if (board != null)
            {
                var unit = PCB.IPCB_BoardHelper.GetState_DisplayUnit(board);
                PCB.IPCB_BoardHelper.SetState_DisplayUnit(board,
                    unit == RT_PCB.TUnit.eImperial ? RT_PCB.TUnit.eMetric : RT_PCB.TUnit.eImperial);
            }
        }

        /// <summary>
        /// Requires a connection to both the server and the workspace.
        /// </summary>
        public bool IsConnectedToWorkspace()
        {
            return DXP.Edms.IsConnectedToServer() && DXP.Edms.IsConnectedToWorkspace();
        }
    }
}
