/*
 * Supports the power-analysis workflow of the repository: it checks whether a simulation may run
 * (licence and physical layer stack), prepares a per-document working directory, and rebuilds the
 * document's layer list from the board stack-up with unique ODB++ layer names. After a run,
 * AddNetworkResult filters the component pins referenced by virtual-pin results down to one
 * network. It builds a result for each of those pins, sums a power-consumption figure and attaches
 * the matching net results to the document's simulation results. Errors from these steps are sent
 * to the workspace message manager through ReportSimulationLog. Most helpers read the shared board
 * field, so a board must be loaded before the layer methods are called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Autofac;
using PDNA.Simulation.Contracts;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Properties;
using PDNAnalyzer.UI.Infrastructure;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        #region Methods

        /// <summary>
        /// Returns whether load model is in network or not.
        /// </summary>
        /// <param name="network">The network.</param>
        /// <param name="model">The model.</param>
        private bool IsLoadInNetwork(INetworkDataModel network, IComponentPinDataModel model)
        {
            // Each pin kind is matched by name, case-insensitively, against the network's power
            // nets only. A series element counts only when both its terminals sit on the same
            // power net. A voltage regulator is instead compared by its InNetwork reference, and
            // any other pin kind is never part of a network.
            return model switch
            {
                ICurrentLoadDataModel currentLoad => network.PowerNets.Any(net => net.Name.Equals(currentLoad.PowerNet.Name, StringComparison.InvariantCultureIgnoreCase)),
                IResistorLoadDataModel resistorLoad => network.PowerNets.Any(net => net.Name.Equals(resistorLoad.GroundNet.Name, StringComparison.InvariantCultureIgnoreCase)),
                ISeriesElementDataModel seriesElement => network.PowerNets.Any(net =>
                    seriesElement.InTerminal.Net!.Name.Equals(net.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    seriesElement.OutTerminal.Net!.Name.Equals(net.Name, StringComparison.InvariantCultureIgnoreCase)
                ),
                IVoltageRegulatorDataModel voltageRegulator => voltageRegulator.InNetwork.Equals(network),
                _ => false,
            };
        }

        /// <summary>
        /// Adds the network result.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="network">The network.</param>
        /// <returns></returns>
        public INetworkResultDataModel AddNetworkResult(IPDNADocument document, INetworkDataModel network)
        {
            // The cast needs the document's results to be the concrete SimulationResultsDataModel,
            // because NetworksResult is appended to below; any other implementation throws
            // InvalidCastException here.
            var simulationResults = (SimulationResultsDataModel)document.SimulationResults;
            
            var networkResult = new NetworkResultDataModel(network);

            // The full set of virtual-pin results is taken once and handed to AnalyzeResult for
            // every pin, so each analysis sees all virtual pins, not just those of the current
            // network.
            var virtualPins = simulationResults.VirtualPinsResult.ToArray();

            //add component pin result of virtual pins with different nets
            var componentPinResults =
                simulationResults.VirtualPinsResult.Select(r => r.ComponentPin).Distinct() //have to distinct in case there are two virtual pin connected to original pin with different nets
                .Where(pin => IsLoadInNetwork(network, pin)).ToArray();
            // Only pins that belong to this network reach this loop, one per distinct component
            // pin, so a pin reached by several virtual pins yields a single result.
            foreach (var componentPinResult in componentPinResults)
            {
                // A null result means the pin's voltage had no converged value in this network;
                // the pin is left out entirely rather than added with an empty result.
                var result = CalculateResultForPinModel(network, componentPinResult);

                if (result == null)
                    continue; //skip pin in networks, whose voltage is not simulated, i.e. no converged result is for this pin voltage

                // The analysis runs before the result is added, so anything it sets is already
                // present when the result joins ComponentPinResults.
                AnalyzeResult(result, virtualPins);

                networkResult.ComponentPinResults.Add(result);
            }

            
            // The sum of source output power is the starting figure of the network's consumption.
            var curPowerConsumption = networkResult.ComponentPinResults.Where(result => result is ISourceResultDataModel).Cast<ISourceResultDataModel>().Sum(source => source.OutputPower);

            // Power reported by voltage-regulator load results is counted as loss and later
            // subtracted.
            var curLoss = networkResult.ComponentPinResults.Where(result => result is IVoltageRegulatorLoadResultDataModel).Cast<IVoltageRegulatorLoadResultDataModel>().Sum(regResult => regResult.ActualPower);

            // Current loads whose power net equals their ground net are skipped; the rest
            // contribute actual voltage times actual current.
            var loadCurPower = networkResult.ComponentPinResults.Where(result => result is ICurrentLoadResultDataModel)
                .Cast<ICurrentLoadResultDataModel>().Where(result => !result.CurrentLoad.PowerNet.Equals(result.CurrentLoad.GroundNet)).Sum(result => result.ActualVoltage * result.ActualCurrent);

            // Magnitudes are combined so sign conventions of the three sums don't cancel out.
            // Example: sources 10 W, regulator loss 2 W, current loads 3 W give 10 - 2 + 3 = 11 W.
            networkResult.PowerConsumption = Math.Abs(curPowerConsumption) - Math.Abs(curLoss) +
                                             Math.Abs(loadCurPower);

            // Net results are chosen by exact, case-sensitive name equality with any power or
            // ground net of the network, unlike the case-insensitive matching used for pins.
            networkResult.NetResults.AddRange(simulationResults.NetsResult.Where(
                r => network.PowerNets.Concat(network.GroundNets).Any(net => net.Name == r.Net)));


            // Each call appends a new entry; calling twice for the same network leaves two results
            // for it in NetworksResult.
            simulationResults.NetworksResult.Add(networkResult);

            return networkResult;
        }

        /// <summary>
        /// Resets the simulation results.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="model">The simulator information.</param>
        /// <param name="networks">The networks.</param>
        public void ResetSimulationResults(IPDNADocument document,
            ISimulatorInfo model, params INetworkDataModel[] networks)
        {
            // The first registered simulator whose Id equals the given info's Id is used; a
            // missing container leaves simulator null.
            var simulator = container?.Resolve<IEnumerable<IPDNASimulator>>()
                                    .FirstOrDefault(x => x.Id == model?.Id);
            // Without a matching simulator or simulator info nothing is recalculated and the call
            // returns silently.
            if (simulator == null || model == null)
                return;

            // An empty or null networks argument means all networks of the document are
            // recalculated.
            if (networks == null || networks.Length == 0)
                networks = document.Networks.ToArray();

            simulator.ReCalculateSimulationResults(document, networks);
        }

        /// <summary>
        /// Finds the net by name.
        /// </summary>
        /// <param name="netName">Name of the net.</param>
        INetDataModel FindNetInNetworkByName(INetworkDataModel network, string netName)
        {
            // Power nets are searched before ground nets, so when both share a name
            // (case-insensitively) the power net is returned; no match gives null.
            foreach (var net in network.PowerNets)
                if (net.Name.Equals(netName, StringComparison.InvariantCultureIgnoreCase))
                    return net;

            foreach (var net in network.GroundNets)
                if (net.Name.Equals(netName, StringComparison.InvariantCultureIgnoreCase))
                    return net;

            return null;
        }

        /// <summary>
        /// Determines whether [is internal layer] [the specified layer info].
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns>
        ///   <c>true</c> if [is internal layer] [the specified layer info]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsInternalLayer(IMeshItemBaseResultDataModel child)
        {
            // A null child or missing layer info maps to layer id 0, which is not a surface layer,
            // so such input is reported as internal.
            return !IsSurfaceLayer(child?.LayerInfo?.Id ?? 0);
        }

        /// <summary>
        /// Determines whether [is surface layer] [the specified layer info].
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns>
        ///   <c>true</c> if [is surface layer] [the specified layer info]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSurfaceLayer(IMeshItemBaseResultDataModel child)
        {
            // Same fallback as IsInternalLayer: missing layer info gives id 0 and therefore false.
            return IsSurfaceLayer(child?.LayerInfo?.Id ?? 0);
        }

        private bool IsSurfaceLayer(uint layerId)
        {
            // Only the top and bottom layer ids count as surface; every other id, including 0, is
            // internal.
            return layerId is (int)TV6_Layer.eTopLayer or (int)TV6_Layer.eBottomLayer;
        }

        /// <summary>
        /// Gets the Pcbv7 layer.
        /// </summary>
        /// <param name="child">
        /// The child.
        /// </param>
        /// <returns>
        /// The details of pcbv7 layer
        /// </returns>
        private PCB.V7_Layer GetPcbv7Layer(IMeshItemBaseResultDataModel child)
        {
            // Walks the board's master layer stack from the start, looking for the stack layer
            // whose name matches the child's layer name.
            var layerIteratorStackUp = (RT_PCB.IPCB_LayerObjectIterator)((RT_PCB.IPCB_LayerStackBase)board.GetState_MasterStack()).Iterator();
            layerIteratorStackUp.SetBeforeFirst();

            while (layerIteratorStackUp.Next())
            {
                var layerObjectInStack = (RT_PCB.IPCB_LayerObject)layerIteratorStackUp.LayerObject();
                // The comparison is case-insensitive; a child without layer info never matches, so
                // the walk runs to the end and returns null.
                if (child.LayerInfo?.Name?.Equals(layerObjectInStack.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase) == true)
                    return new PCB.V7_Layer(layerObjectInStack.V7_LayerID()); 
            }

            return null;
        }

        /// <summary>
        /// determine whether there are spikes in the current density distribution on the target mesh model
        /// </summary>
        /// <param name="model">The mesh model object whose abnormal current density peaks need be checked</param>
        /// <returns></returns>
        private Dictionary<int, double> FindAbnormalPeaks(MeshItemResultDataModel model)
        {
            // Maps a vertex index to the replacement density proposed for it. The model's
            // densities are not changed here; callers apply the returned values.
            var rectifyData = new Dictionary<int, double>();
            // Vertices listed here were neighbours of an already flagged vertex and are not tested
            // themselves, so adjacent vertices are not both flagged.
            var peaksOrSinksToProcessed = new HashSet<int>();
            for (var curVertexIndex = 0; curVertexIndex < model.CurrentDensity.Count; curVertexIndex++)
            {
                if (peaksOrSinksToProcessed.Contains(curVertexIndex))
                    continue;

                var density = model.CurrentDensity[curVertexIndex];
                var neighborsVertices = model.NeighborsVerticesSet[curVertexIndex];
                // A vertex with no neighbours has nothing to compare against and is never flagged.
                if (!neighborsVertices.Any())
                    continue;

                // Both tracked neighbour values start from the first neighbour and are then
                // updated over all neighbours in the loop below.
                var minNeighbor = neighborsVertices.First();
                var minNeighborDensity = model.CurrentDensity[minNeighbor];
                var maxNeighbor = neighborsVertices.First();
                var maxNeighborDensity = model.CurrentDensity[maxNeighbor];
                foreach (var neighbor in neighborsVertices)
                {
                    var neighborDensity = model.CurrentDensity[neighbor];
                    if (minNeighborDensity < neighborDensity)
                        minNeighborDensity = neighborDensity;
                    if (maxNeighborDensity < neighborDensity)
                        maxNeighborDensity = neighborDensity;
                }

                // A vertex is flagged only when its density is strictly greater than the tracked
                // neighbour value; equal densities are left alone.
                if (density <= minNeighborDensity)
                    continue;

                // The proposed value is the midpoint of the two tracked neighbour densities.
                var rectifiedValue = (minNeighborDensity + maxNeighborDensity) * 0.5;
                foreach (var v in neighborsVertices)
                    peaksOrSinksToProcessed.Add(v);

                rectifyData.Add(curVertexIndex, rectifiedValue);
            }

            // The bounds are reset only when at least one vertex was flagged.
            if (rectifyData.Count != 0)
                //recalculate current density bounds
                model.ResetCurrentDensityBounds();

            return rectifyData;
        }

        /// <summary>
        /// record simulation log
        /// </summary>
        /// <param name="document">the current pdna document</param>
        /// <param name="severity">log severity</param>
        /// <param name="message">log message</param>
        public void ReportSimulationLog(IPDNADocument document, SimulationLogItemSeverity severity, string message)
        {
            // A null document gives a null document name, and the message is still reported.
            ReportToMessageManager(document?.DocumentName, severity, message);
        }

        private void ReportToMessageManager(string documentName, SimulationLogItemSeverity severity, string message)
        {
            // When no client or workspace is available, the conditional calls below do nothing and
            // the message is dropped without error.
            var messageManager = DXP.GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;

            // The severity's integer value indexes both the message-class array and the
            // image-index array, so each severity needs an entry in both.
            messageManager?.DM_MessagesManager()?.AddMessage(
                constMessageClassString[Convert.ToInt32(severity)], message, "Power Analyzer by Keysight",
                documentName, string.Empty, string.Empty, constMessageClassImageIndex[Convert.ToInt32(severity)],
                false, string.Empty, string.Empty);
        }

        /// <summary>
        /// check simulation pre-condition
        /// </summary>
        /// <returns>whether simulation can be run or not</returns>
        private bool CanRunSimulation(IPDNADocument document)
        {
            // A quitting client blocks the simulation without logging anything; the licence and
            // layer-stack failures below are logged as errors.
            if (DXP.GlobalVars.Client.IsQuitting())
                return false;

            // The licence is checked before the stack, so a missing licence is the only error
            // reported even when the stack is also invalid.
            if (!IsLicenseExist())
            {
                ReportSimulationLog(document, SimulationLogItemSeverity.Error, Resources.LicenseNotActivatedMessage);
                return false;
            }

            if (!IsLayerStackValidForSimulation(out var errMsg))
            {
                ReportSimulationLog(document, SimulationLogItemSeverity.Error, errMsg);
                return false;
            }

            return true;
        }

        public bool IsLicenseExist()
        {
            // Both conditions must hold: the server has to implement IServerSecurity and report
            // the technology set as supported; otherwise there is no licence.
            if (DXP.GlobalVars.Server is not RT_ClientServerInterface.IServerSecurity serverSecurity || !serverSecurity.IsTechnologySetSupported("Melnotro_Power_Analyzer_by_Keysight"))
                return false;

            return true;
        }

        public bool RequestTrialLicense(out string errorMessage)
        {
            errorMessage = null;
            // The wait cursor is cleared on both the success and the failure path below, so the UI
            // is not left busy.
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                var dxpClient = DXP.GlobalVars.Client;
                var portal = dxpClient.GetDXPPortal();

                // When the portal provides a service URL it replaces the helper's URL for this and
                // later calls; an empty value keeps the existing one.
                var serviceUrl = portal.GetPRT_GlobalServiceUrl("AppRegistryUrl");
                if (!string.IsNullOrEmpty(serviceUrl))
                {
                    //use WebService Url From EDA Client Server 
                    AppRegistryHelper.ServiceUrl = serviceUrl;
                }

                //Create trial Key
                var trialKeyResponseResult =
                    AppRegistryHelper.CreateTrialLicense(portal.PortalSessionHandle());

                // An empty or missing result tag in the response counts as failure; the exception
                // thrown here is caught below and its message returned through errorMessage.
                if (string.IsNullOrEmpty(trialKeyResponseResult.GetTagValueOrNull("CreateEvaluationLicenseResult")))
                    throw new Exception(Resources.ErrorTrialLicenseNotCreated);

                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            catch (Exception exp)
            {
                // Any exception from the portal or the registry call ends up here, so the method
                // reports failure by returning false and never throws.
                errorMessage = exp.Message;
                System.Windows.Input.Mouse.OverrideCursor = null;
                return false;
            }

            return true;
        }

        public bool CheckIsSimulationSupported()
        {
            // Unlike CanRunSimulation, this check shows an error dialog to the user instead of
            // writing to the message log.
            if (!IsLicenseExist())
            {
                MessageBox.ShowError(Resources.LicenseNotActivatedMessage, Resources.ErrorDialogTitle);
                return false;
            }

            return true;
        }

        /// <summary>
        /// checks whether layer stack is valid for simulation: signal integrity and power integrity
        /// if not valid - provides error messages via errorMessage parameter
        /// </summary>
        /// <param name="errorMessage">whether result is valid for simulation</param>
        private bool IsLayerStackValidForSimulation(out string errorMessage)
        {
            // On success the message stays an empty string, not null.
            errorMessage = string.Empty;

            var layerStackSu = board.GetState_LayerStack();
            // Only physical layers are visited, and the walk stops at the first invalid layer, so
            // only that layer's error is returned.
            var layerIteratorSu = layerStackSu.First(RT_PCB.TLayerClassID.eLayerClass_Physical);
            while (layerIteratorSu != null)
            {
                var layerStackName = layerIteratorSu.GetState_LayerName();
                var layerv7 = new PCB.V7_Layer(layerIteratorSu.V7_LayerID());
                if (layerv7.InDielectricLayers())
                {
                    var dielectricLayerSu = layerIteratorSu as RT_PCB.IPCB_DielectricLayer;
                    // The dielectric height is converted with CoordToMMs and divided by 1000; a
                    // zero or negative result fails the check.
                    var thicknessInMm = EDP.Utils.CoordToMMs(dielectricLayerSu.GetState_DielectricHeight()) / 1000;
                    if (thicknessInMm <= 0)
                    {
                        errorMessage = string.Format(Resources.LayerThicknessisZeroException, layerStackName);
                        return false;
                    }

                    // Dielectric constants below 1 are rejected; a constant of exactly 1 passes.
                    if (dielectricLayerSu.GetState_DielectricConstant() < 1)
                    {
                        errorMessage = string.Format(Resources.LayerDielectricConstantLessThanOneException, layerStackName);
                        return false;
                    }
                }
                else if (layerv7.InElectricalLayers())
                {
                    // Electrical layers are checked only for a positive copper thickness; physical
                    // layers that are neither dielectric nor electrical are skipped.
                    var thicknessInMm = EDP.Utils.CoordToMMs((layerIteratorSu as RT_PCB.IPCB_ElectricalLayer)
                        .GetState_CopperThickness()) / 1000;
                    if (thicknessInMm <= 0)
                    {
                        errorMessage = string.Format(Resources.LayerThicknessisZeroException, layerStackName);
                        return false;
                    }
                }

                layerIteratorSu = layerStackSu.Next(RT_PCB.TLayerClassID.eLayerClass_Physical, layerIteratorSu);
            }

            return true;
        }

        /// <summary>
        /// creates the simulation working directory (working dir + board name + document name) if it doesn't exist
        /// </summary>
        private string CreateSimWorkingDirectoryIfRequired(IPDNADocument document)
        {
            // Example: working directory "work", board file "Main.PcbDoc" and document file
            // "Power.PDNA" give work/Main/Power.
            var tmpDir = GetSimWorkingDirectory(document);

            // A path with non-ASCII characters throws to the caller; this check sits outside the
            // try block, so it is not turned into a log message.
            if (StringHelper.ContainsNotASCIIChar(tmpDir))
                throw new Exception(@$"Simulation data path: ""{tmpDir}"" contains non-latin letters or not allowable symbols");

            try
            {
                // A failure to create the directory is only logged; the path is still returned, so
                // callers may receive a directory that does not exist.
                if (!Directory.Exists(tmpDir))
                    
                {
                    Directory.CreateDirectory(tmpDir);
                }
            }
            catch (Exception)
            {
                ReportSimulationLog(document, SimulationLogItemSeverity.Error,
                        string.Format(Resources.CannotCreateSimulationWorkingDirException, tmpDir));
            }
       
            return tmpDir;
        }

        private string GetSimWorkingDirectory(IPDNADocument document)
        {
            // Only the file names without extension are used, so the directory does not depend on
            // the board's or document's own folder.
            var boardName = Path.GetFileNameWithoutExtension(document.BoardFileName);
            var pdnaDocName = Path.GetFileNameWithoutExtension(document.DocumentFileName);

            // A document that has no usable file name is placed in an "output" folder under the
            // board folder.
            if (string.IsNullOrWhiteSpace(pdnaDocName))
                pdnaDocName = "output";

            return Path.Combine(document.WorkingDirectory, boardName ?? string.Empty, pdnaDocName);
        }

        /// <summary>
        /// extract stack-up layer information including material types, material properties, thickness and Z2D(2D coordinate)
        /// used to assist layer stackup visualization
        /// </summary>
        private void GetLayersInfo(IPDNADocument document)
        {
            // The cast needs the concrete PDNADocument to rebuild its layer list; the list is
            // cleared first so repeated calls don't append duplicates.
            var pdnaDocument = (PDNADocument)document;
            pdnaDocument.Layers.Clear();
            var layerStack = board.GetState_LayerStack();
            var layerIterator = layerStack.First(RT_PCB.TLayerClassID.eLayerClass_Physical);
            // The running stack height; each layer's Z is the total thickness of the layers
            // visited before it.
            var height = 0.0;

            // A fixed spacing for the 2D stack-up drawing; layers are spread evenly by stack
            // position, not by their real thickness.
            var drawHeight = EDP.Utils.CoordToMMs(10000) / 1000;
            var stackLayerIndex = 0;
            var odbSubstrateLayerIndex = 1;
            while (layerIterator != null)
            {
                var layerName = layerIterator.GetState_LayerName();

                // The name is made unique against the layers already added in this pass, because
                // each layer is appended to Layers right after it is built.
                var odbLayerName = GetODBLayerNameFromLayerName(document, layerName);

                // The index grows for every physical layer, including ones that are neither
                // dielectric nor electrical, so such layers leave a gap in Z2D.
                stackLayerIndex++;

                var layerv7 = new PCB.V7_Layer(layerIterator.V7_LayerID());
                if (layerv7.InDielectricLayers())
                {
                    var dielectricLayerSu = layerIterator as RT_PCB.IPCB_DielectricLayer;

                    var thicknessInMm = EDP.Utils.CoordToMMs(dielectricLayerSu.GetState_DielectricHeight()) / 1000;

                    var dielectricPropertyValue = dielectricLayerSu.GetState_DielectricConstant().ToString(CultureInfo.InvariantCulture);

                    // Dielectric layers other than solder mask are renamed "substrate-1",
                    // "substrate-2" and so on in stack order, replacing the name computed from the
                    // layer name.
                    if (!layerv7.IsSolderMaskLayer())
                    {
                        odbLayerName = $"substrate-{odbSubstrateLayerIndex}";
                        odbSubstrateLayerIndex++;
                    }

                    var layer = new LayerDataModel(layerv7.ID)
                    {
                        Name = layerName,
                        IsElectrical = false,
                        Z2D = drawHeight * stackLayerIndex,
                        Z = height,
                        OdbName = odbLayerName,
                        Thickness = thicknessInMm,
                        DielectricConst = dielectricPropertyValue,
                        Color = PCB.IPCB_BoardHelper.GetState_LayerColor(board, layerIterator.V6_LayerID()),
                        MaterialName = GetMaterialTypeString(dielectricLayerSu)
                    };
                    pdnaDocument.Layers.Add(layer);

                    // Only dielectric and electrical layers add to the height; any other physical
                    // layer has no thickness in this sum.
                    height += thicknessInMm;
                }
                else if (layerv7.InElectricalLayers())
                {
                    var thicknessInMm = EDP.Utils.CoordToMMs((layerIterator as RT_PCB.IPCB_ElectricalLayer)
                        .GetState_CopperThickness()) / 1000;

                    var layer = new LayerDataModel(layerv7.ID)
                    {
                        Name = layerName,
                        IsElectricalLayer = true,
                        Z2D = drawHeight * stackLayerIndex,
                        OdbName = odbLayerName,
                        Z = height,
                        Thickness = thicknessInMm,
                        NameByPartition = GetLayerObjectOdbNameByLayerPartition(layerv7),
                        IsInternalLayer = !IsSurfaceLayer(layerv7.ID)
                    };
                    pdnaDocument.Layers.Add(layer);

                    height += thicknessInMm;
                }

                layerIterator = layerStack.Next(RT_PCB.TLayerClassID.eLayerClass_Physical, layerIterator);
            }
        }

        private string GetMaterialTypeString(RT_PCB.IPCB_DielectricLayer layer)
        {
            // A dielectric type outside the listed cases gives an empty material name.
            switch (layer.GetState_DielectricType())
            {
                case RT_PCB.TDielectricType.eNoDielectric:
                    return @"None";
                case RT_PCB.TDielectricType.eCore:
                    return @"Core";
                case RT_PCB.TDielectricType.ePrePreg:
                    return @"Prepreg";
                case RT_PCB.TDielectricType.eSurfaceMaterial:
                    return @"Surface Material";
                case RT_PCB.TDielectricType.eFilm:
                    return @"Film";
                default:
                    return string.Empty;
            }
        }

        private string LayerPartitionToODBExtensionString(RT_PCB.TLayerPartition layer_partition)
        {
            // Any partition not listed maps to "unknown", and several distinct partitions share
            // the "gbr" string, so this mapping cannot be reversed.
            switch (layer_partition)
            {
                default: return "unknown";
                case RT_PCB.TLayerPartition.eV7_TopLayer: return "top";
                case RT_PCB.TLayerPartition.eMidLayers: return "mid";
                case RT_PCB.TLayerPartition.eV7_BottomLayer: return "bottom";
                case RT_PCB.TLayerPartition.eV7_TopOverlay: return "topoverlay";
                case RT_PCB.TLayerPartition.eV7_BottomOverlay: return "bottomoverlay";
                case RT_PCB.TLayerPartition.eV7_TopPaste: return "toppaste";
                case RT_PCB.TLayerPartition.eV7_BottomPaste: return "bottompaste";
                case RT_PCB.TLayerPartition.eV7_TopSolder: return "topsolder";
                case RT_PCB.TLayerPartition.eV7_BottomSolder: return "bottomsolder";
                case RT_PCB.TLayerPartition.eInternalPlaneLayers: return "plane";
                case RT_PCB.TLayerPartition.eV7_DrillGuide: return "drillguide";
                case RT_PCB.TLayerPartition.eV7_KeepOutLayer: return "keepout";
                case RT_PCB.TLayerPartition.eMechanicalLayers: return "mechanical";
                case RT_PCB.TLayerPartition.eV7_DrillDrawing: return "drilldrawing";
                case RT_PCB.TLayerPartition.eV7_MultiLayer: return "multilayer";
                case RT_PCB.TLayerPartition.eLayerPartition_ManualRouteLayer: return "gbr";
                case RT_PCB.TLayerPartition.eMechanical1: return "gcl";
                case RT_PCB.TLayerPartition.eLayerPartition_CemLayer1: return "gbr";
                case RT_PCB.TLayerPartition.eLayerPartition_CemLayer2: return "gbr";
                case RT_PCB.TLayerPartition.eLayerPartition_AutoCrl: return "gbr";
                case RT_PCB.TLayerPartition.eLayerPartition_PowerPlane: return "gbr";
                case RT_PCB.TLayerPartition.eLayerPartition_Diala: return "gbr";
                case RT_PCB.TLayerPartition.eLayerPartition_RouteToolPathLayer: return "gbr";
            };
        }

        private string GetLayerObjectOdbNameByLayerPartition(PCB.V7_Layer layer)
        {
            // The partition mapping is passed as a callback, and LayerToString builds the name
            // from it.
            return PCB.V7_Layer.LayerToString(layer, LayerPartitionToODBExtensionString, null);
        }

        /// <summary>
        /// resolve file name conflict
        /// </summary>
        /// <param name="document">the current pdna document</param>
        /// <param name="layerName">the layer to be exported</param>
        /// <returns>layer name or new layer name due to file name conflict</returns>
        private string GetODBLayerNameFromLayerName(IPDNADocument document, string layerName)
        {
            //ODB++ don't support non-latin character names
            var defaultLayerName = Regex.Replace(layerName, @"[^.\d\w_+-]", "_");
            // Example: "Top Layer" becomes "Top_Layer"; if that name is taken it becomes
            // "Top_Layer_1", then "Top_Layer_2", until no existing layer uses it.
            var result = defaultLayerName;

            var fileNameExtra = 1;

            // Uniqueness is checked with exact, case-sensitive comparison against the OdbName of
            // each layer already in the document.
            while (document.Layers.Any(x => x.OdbName == result))
            {
                result = $"{defaultLayerName}_{fileNameExtra}";
                fileNameExtra++;
            }

            return result;
        }

        private static IComponentPinDataModel GetComponentPinFromSourceResult(SourceResultDataModel sourceResult)
        {
            // Results of the three fake VRM source types report their original component pin;
            // every other source result reports its own ComponentPin.
            return sourceResult switch
            {
                FakeLinearVRMSourceResultDataModel fakeLinear => fakeLinear.OriginalComponentPin,
                FakeSwitchedModeVRMSourceResultDataModel fakeSwitched => fakeSwitched.OriginalComponentPin,
                FakeSwitchedModeSenseVRMSourceResultDataModel fakeSwitchedSense => fakeSwitchedSense.OriginalComponentPin,
                _ => sourceResult.ComponentPin
            };
        }

        #endregion Methods
    }
}
