/*
 * Edits and queries the data model of a PDNA document and binds that document to a PCB board and a
 * project output folder. Initialize stores the DI container and must run before the lazy service
 * getters, which resolve from it. Most public methods write a user value into a pin model only
 * when the model is of the matching concrete type, and otherwise do nothing. Network helpers add
 * series elements between two nets, or remove component pins together with the voltage regulators
 * tied to them. Static helpers find a vault by GUID, build a command parameter string and read a
 * voltage from a net name.
 */
using Autofac;
using Infrastructure.Messaging.Interfaces;
using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Interfaces;
using PDNAnalyzer.DataModel.Visualization;
using PDNAnalyzer.DxpIntegration;
using PDNAnalyzer.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Timer = System.Timers.Timer;

namespace PDNAnalyzer.Repositories
{
    /**
     * <summary>
     * application business logic
     * </summary>
     */
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        private const int LoadingDelay = 100;
        /// <summary>
        /// Set and cleared only by BeginLoading and EndLoading.
        /// </summary>
        private bool isLoading;
        private IPCB_Board board;
        /// <summary>
        /// The DI container of application
        /// </summary>
        private IContainer container;

        public IReportImageCacheService ReportImageCacheService { get; private set; }
        public IReportProbeCacheService ReportProbeCacheService { get; private set; }

        private IAnalyticsMonitor analyticsMonitor;
        private IMessenger messenger;
        private bool isPcbDataLoaded;
        private const double ProbeLineWidth = 3.0d;
        private const double ProbeRadius = 50.0d;
        private const int ProbeSegmentsCount = 100;
        private const int ProbeSectorSegmentsCount = 15;
        private const double ViaLocationTolerance = 1.0d;
        private const double ViaLocationToleranceXYMils = 500;
        private bool waitingForClickInProgress;
        private const string ProbeScreenshotPrefix = "Probe Screenshot";
        private const string ScreenshotPrefix = "Screenshot";
        private string pdnAnalyzerVersion;

        /// <summary>
        /// Gets the analytics monitor instance
        /// </summary>
        protected IAnalyticsMonitor AnalyticsMonitor
        {
            // Resolves lazily from the container stored by Initialize, so Initialize must run
            // first. If TryResolve finds no registration it leaves the field null, and every later
            // access tries again.
            get
            {
                if (this.analyticsMonitor == null)
                {
                    this.container.TryResolve(out this.analyticsMonitor);
                }

                return this.analyticsMonitor;
            }
        }

        /// <summary>
        /// Gets the messanger instance
        /// </summary>
        protected IMessenger Messenger
        {
            get
            {
                // Same lazy pattern as AnalyticsMonitor: the container is asked again on each
                // access while no messenger has been resolved.
                if (this.messenger == null)
                {
                    this.container.TryResolve(out messenger);
                }

                return this.messenger;
            }
        }

        /// <summary>
        /// The number of VRM pin
        /// </summary>
        public const int VrmPinsCount = 64;

        #region Nets, models and properties names

        public const string SupplyNetRuleName = "Supply Nets";
        public const string AllNetsKey = "All Nets";
        public const string ComponentTypeKey = "Component Type";
        public const string PowerConsumptionKey = "Current Consumption";
        public const string ResistanceKey = "Resistance";
        public const string ValueKey = "Value";
        public const string SourceComponentTypeKey = "Source";
        public const string VrmComponentTypeKey = "VRM";
        public const string SmpsComponentTypeKey = "SMPS";
        public const string SenseComponentTypeKey = "Sense";
        public const string AllKey = "All";

        #endregion

        #region Auto-detection

        private bool isStartupDetection;
        #endregion

        #region Visualization

        private const double MinDisplayWindowSizeInMils = 4000;
        private const int WhiteColor = 0xFFFFFF;
        private const int BlackColor = 0x000000;
        private const int CountBlinks = 3;
        private readonly Timer blinkFocusTimer;
        private readonly ConcurrentBag<int> boundRectMeshesIDs;
        private readonly ConcurrentBag<int> contourMeshesIDs;
        private int flashingLeft;
        private const double WhiteMeshZOffset = 0.25;
        private const double BlackMeshZOffset = 0.5;
        private const double DashPeriodLength = 15;
        private const int DashesInPeriod = 3;
        private VisualisationViewState visualisationViewState;
        private const string SwitchTo3DCommand = "PCB:SwitchTo3D";
        private const string SwitchTo2DCommand = "PCB:SwitchTo2D";
        private const string PcbViewName = "PCBEditor";
        private const string DimmAllExpression = "Not All";

        #endregion

        #region Public Protocol
        /// <summary>
        /// Begin the application loading state
        /// </summary>
        public void BeginLoading()
        {
            // A plain flag with no counter, so a single EndLoading clears it even after two
            // BeginLoading calls.
            this.isLoading = true;
        }

        /// <summary>
        /// End the application loading state
        /// </summary>
        public void EndLoading()
        {
            this.isLoading = false;
        }

        private static string FormatCommandParameter(Rt_EDMS.IULB_ItemLink itemLink)
        {
            // Each of the four parts is trimmed, and a null part becomes empty. A caption of "
            // Board " therefore appears as "Caption=Board", and a missing file name as
            // "FileName=".
            string vaultGuid = itemLink.GetChildVaultGUID()?.Trim() ?? string.Empty;
            string itemGuid = itemLink.GetChildItemGUID()?.Trim() ?? string.Empty;
            string fileName = itemLink.GetParameterByName("FileName")?.Trim() ?? string.Empty;
            string caption = itemLink.GetParameterByName("Caption")?.Trim() ?? string.Empty;
            return string.Format(
                "VaultGUID={0}|ItemGUID={1}|FileName={2}|Caption={3}",
                vaultGuid,
                itemGuid,
                fileName,
                caption);
        }

        /// <summary>
        /// Wraps the handler in a callback object tied to the source, so the caller gets the result
        /// through the OnRecieveResult event.
        /// </summary>
        private static Rt_EDMS.IEDM_AsyncCallback CreateCallback(object source, EventHandler<AsyncCallbackEventArgs> handler)
        {
            AsyncCallbackDXP callback = new AsyncCallbackDXP(source);
            callback.OnRecieveResult += handler;
            return callback;
        }

        private static bool TryGetVaultByGuid(string vaultGuid, out Rt_EDMS.IEDMS_Vault vault, out string reason)
        {
            // Tries three lookups in turn and returns at the first one that applies. A GUID equal
            // to this fixed value, in any letter case, uses the cloud connection result. Otherwise
            // the vault manager is used if there is one, and the enterprise vault only when there
            // is none. On failure vault is null and reason is set; on success reason is empty.
            if (string.Equals(
                "B7D15EC3-160A-466F-A46C-7801FE6295A7",
                vaultGuid,
                StringComparison.OrdinalIgnoreCase))
            {
                var cloudResult = Melnotro.Edp.Classes.VaultExtensions.GetCloudVaultConnectionResult();
                if (!cloudResult.IsConnected)
                {
                    vault = null;
                    // The status from the connection result is added to the message, so the caller
                    // can show why the connection is down.
                    reason = $"No connection to Melnotro Content Vault ({cloudResult.Status})";
                    return false;
                }

                reason = string.Empty;
                vault = cloudResult.Vault;
                return true;
            }

            Rt_EDMS.IEDMS_VaultManager vaultManager = EDP.Utils.GetVaultManager();
            if (vaultManager != null)
            {
                Rt_EDMS.IEDMS_Vault installedVault =
                    vaultManager.GetInstalledVaultByGUID(vaultGuid);
                // The installed vault must both exist and be enabled. Either failure gives the
                // same no-connection reason.
                if (installedVault == null)
                {
                    vault = null;
                    reason = Resources.Violation_NoConnection;
                    return false;
                }

                if (!installedVault.GetEnabled())
                {
                    vault = null;
                    reason = Resources.Violation_NoConnection;
                    return false;
                }

                reason = string.Empty;
                vault = installedVault;
                return true;
            }

            Rt_EDMS.IEDMS_Vault enterpriseVault =
                DXP.IEDMS_DXPServerManagerHelper.GetEnterpriseVault(EDP.Utils.GetDXPServerManager());
            if (enterpriseVault == null)
            {
                vault = null;
                reason = Resources.Violation_NoConnection;
                return false;
            }

            // The enterprise vault is returned only when its own GUID matches the requested one,
            // ignoring case.
            if (!string.Equals(enterpriseVault.GetVaultGUID(), vaultGuid, StringComparison.OrdinalIgnoreCase))
            {
                vault = null;
                reason = Resources.Violation_NoConnection;
                return false;
            }

            reason = string.Empty;
            vault = enterpriseVault;
            return true;
        }

        private static bool TryParseNetName(IPDNADocument document, string netName,
            Rt_EDMS.IParameterValueConvertorFactory factory, out double voltageValue)
        {
            voltageValue = 0;
            IAutoRecognitionSettings autoRecognitionSettings = document.AutoRecognitionSettings;
            // The factory's display-value parser is tried first with a fixed identifier; if it
            // succeeds its value is returned at once, and the mask parsing below is skipped.
            if (factory.TryParseDisplayValue(netName, "28379228-D94F-4F3B-8038-3FE85C36E292", ref voltageValue))
            {
                return true;
            }
            string masks = string.Empty;
            // Each mask is upper-cased and every X becomes a digit capture group, anchored at the
            // start with an optional sign. The masks are joined as alternatives. For example, mask
            // "xvx" becomes ^[+-]?(\d+)V(\d+).*$.
            foreach (var mask in autoRecognitionSettings.NetNameMasks)
            {
                string exprMask = mask.Trim().ToUpper();
                masks += "^[+-]?" + exprMask.Replace("X", @"(\d+)") + @".*$|";
            }

            masks = masks.TrimEnd('|');
            // Regex.Split places the captured groups in its result. For "1V8_CORE" and the pattern
            // above, the parts are "", "1", "8", "".
            string[] numbersString = Regex.Split(netName, masks);
            string voltageString = string.Empty;
            foreach (var numberString in numbersString)
            {
                // Only non-empty parts that parse as integers are kept. They are joined with dots,
                // so "1" and "8" give "1.8." and, after trimming, 1.8.
                if (!string.IsNullOrEmpty(numberString) && int.TryParse(numberString, out _))
                {
                    voltageString += numberString + ".";
                }
            }

            voltageString = voltageString.Trim('.');
            // Parsing uses the invariant culture, so the dot is always the decimal separator.
            // Three or more numbers give a string such as "1.2.3", which does not parse, and the
            // method returns false.
            if (double.TryParse(voltageString,
                NumberStyles.Float | NumberStyles.AllowTrailingSign | NumberStyles.AllowThousands,
                CultureInfo.InvariantCulture,
                out voltageValue))
            {
                return true;
            }

            return false;
        }

        private static void CreateWorkingDirectoryIfRequired(IPDNADocument document)
        {
            // The check lets the method be called more than once for the same document without
            // error.
            if (!Directory.Exists(document.WorkingDirectory))
            {
                Directory.CreateDirectory(document.WorkingDirectory);
            }
        }

        private static NetworkDataModel CreateNetworkDataModel(string name, INetDataModel powerNet,
            INetDataModel groundNet)
        {
            // The new network has a custom drop limit and holds exactly one power net and one
            // ground net.
            return new NetworkDataModel(name)
            {
                DcDropLimitKind = DropLimits.Custom,
                PowerNets = { powerNet },
                GroundNets = { groundNet }
            };
        }

        private static void RemoveDuplicateComponents(INetworkDataModel network, IVoltageRegulatorDataModel vrm)
        {
            if (network != null)
            {
                // Only when some pin in the network belongs to the regulator's component is a pin
                // removed. It is treated as a source pin, and only the first such pin goes.
                if (network.ComponentPins.Any(componentPin => componentPin.Component.Equals(vrm.Component)))
                {
                    RemoveComponentPin((NetworkDataModel)network, true, vrm.Component);
                }
            }
        }

        private static void RemoveComponentsFromNetwork(PDNADocument document, NetworkDataModel network,
            bool isSourceComponent, params IComponentDataModel[] itemsToRemove)
        {
            // For each component, one matching pin is removed first, then the regulators of that
            // component on this side of the network.
            foreach (IComponentDataModel component in itemsToRemove)
            {
                RemoveComponentPin(network, isSourceComponent, component);
                RemoveVoltageRegulators(document, network, isSourceComponent, component);
            }
        }

        private static void RemoveVoltageRegulators(PDNADocument document, NetworkDataModel network,
            bool isSourceComponent, IComponentDataModel component)
        {
            // ToArray takes a snapshot, so removing from VoltageRegulators does not break the loop
            // over the filtered sequence. For a source component, regulators whose output network
            // is this one are removed; for a load component, those whose input network is this
            // one.
            foreach (IVoltageRegulatorDataModel vrm in document.VoltageRegulators.Where(x => x.Component == component).ToArray())
            {
                if ((isSourceComponent && Equals(vrm.OutNetwork, network)) || (!isSourceComponent && Equals(vrm.InNetwork, network)))
                {
                    document.VoltageRegulators.Remove(vrm);
                }
            }
        }

        private static void RemoveComponentPin(NetworkDataModel network, bool isSourceComponent, IComponentDataModel component)
        {
            // Removes at most one pin: the first whose role (source or load for this network)
            // matches the flag and whose component matches.
            IComponentPinDataModel componentPin = network.ComponentPins
                .FirstOrDefault(
                    pin => (isSourceComponent
                                ? pin.IsSource(network)
                                : pin.IsLoad(network)) && pin.Component.Equals(component));
            if (componentPin != null)
            {
                network.ComponentPins.Remove(componentPin);
            }
        }

        private static void RemoveComponentPinsFromNetwork(PDNADocument document, NetworkDataModel model,
            IReadOnlyList<IComponentPinDataModel> itemsToRemove)
        {
            foreach (IComponentPinDataModel item in itemsToRemove)
            {
                // Each pin is removed from the network, and also from the regulator list when it
                // is a voltage regulator model.
                model.ComponentPins.Remove(item);
                document.VoltageRegulators.Remove(item as IVoltageRegulatorDataModel);
            }
        }

        private static ITerminalDataModel CreateTerminalModel(INetDataModel net, IComponentDataModel component)
        {
            // The terminal gets every pin of the component whose net name equals the net's name,
            // ignoring case.
            IEnumerable<IPinDataModel> pins =
                component.Pins.Where(x => string.Equals(x.NetName, net.Name, StringComparison.OrdinalIgnoreCase));
            return new TerminalDataModel(net, component, pins);
        }
        #endregion

        internal void Initialize(PDNADocument document, IContainer container, IPCB_Board board)
        {
            // The container is stored before the null check, so the lazy getters can work even
            // when Initialize returns early. In that case the board and working folder stay unset.
            this.container = container;

            if (document == null || board == null)
            {
                return;
            }

            this.board = board;
            document.PcbBoard = board;
            string documentFileName = document.DocumentFileName;
            // An existing document file selects its own project; otherwise the current project is
            // used.
            RT_Workspace.IProject project =
                File.Exists(documentFileName)
                    ? DxpHelper.GetProjectByFilePath(documentFileName)
                    : DxpHelper.GetCurrentProject();
            // A project path with no directory part throws instead of creating an output folder in
            // an undefined place.
            var dir = Path.GetDirectoryName(project.DM_ProjectFullPath());
            if (string.IsNullOrEmpty(dir))
                throw new DirectoryNotFoundException(Resources.DirectoryNotFoundForProjectException);

            // Outputs go into a fixed subfolder next to the project file. It is created if
            // missing, and then the cache services are set up.
            document.WorkingDirectory = Path.Combine(dir, "PowerAnalyzerByKeysight_Output");
            CreateWorkingDirectoryIfRequired(document);
            InitCacheServices();
        }

        public string GetLoadPowerPinName(IComponentPinDataModel componentPin)
        {
            // Load-side models give the Id of their input or power net. Any other model type gives
            // null.
            switch (componentPin)
            {
                case LinearVoltageRegulatorDataModel linearVoltageRegulator: return linearVoltageRegulator.InTerminal.Net.Id;
                case CurrentLoadDataModel currentLoad: return currentLoad.PowerTerminal.Net.Id;
                case SeriesElementDataModel seriesElement: return seriesElement.InTerminal.Net.Id;
                case ResistorLoadDataModel resistor: return resistor.PowerNet.Id;
            }

            return null;
        }

        public string GetSourcePowerPinName(IComponentPinDataModel componentPin)
        {
            // Unlike the load version, this returns the net Name, and only for battery sources;
            // every other type gives null.
            if (componentPin is BatterySourceDataModel batterySource)
            {
                return batterySource.PowerTerminal.Net.Name;
            }

            return null;
        }

        public IEnumerable<IComponentDataModel> GetAvailableComponentsForSeriesElement(IPDNADocument document,
            INetDataModel startNet, INetDataModel endNet)
        {
            // Returns components that are not missing and have at least one pin on the start net
            // and one on the end net, comparing net names without regard to case. The query is
            // lazy and runs each time it is enumerated.
            return document.Components.Where(component =>
                    !component.IsMissing && component.Pins.Any(pin =>
                        string.Equals(startNet.Name, pin.NetName, StringComparison.InvariantCultureIgnoreCase)))
                .Where(component => component.Pins.Any(pin =>
                    string.Equals(endNet.Name, pin.NetName, StringComparison.InvariantCultureIgnoreCase)));
        }

        public double GetMinVoltageCriteriaFromPinModel(IComponentPinDataModel model)
        {
            var value = 0.0d;
            // Only Passive and ICCurrent models are read, and they are cast to the power/ground
            // load type. Every other device type gives 0.
            switch (model.DeviceType)
            {
                case DeviceType.Passive:
                case DeviceType.ICCurrent:
                {
                    value = ((PowerGroundLoadComponentPinDataModel)model).MinVoltageCriteria;
                    break;
                }
            }

            return value;
        }

        public double GetMaxVoltageCriteriaFromPinModel(IComponentPinDataModel model)
        {
            // Same rule as the minimum: Passive and ICCurrent models only, and 0 for everything
            // else.
            var value = 0.0d;
            switch (model.DeviceType)
            {
                case DeviceType.Passive:
                case DeviceType.ICCurrent:
                {
                    value = ((PowerGroundLoadComponentPinDataModel)model).MaxVoltageCriteria;
                    break;
                }
            }

            return value;
        }

        public IEnumerable<IComponentDataModel> GetAvailableSenseComponents(IPDNADocument document,
            IComponentDataModel component,
            INetDataModel net)
        {
            if (component == null || net == null)
            {
                return Enumerable.Empty<IComponentDataModel>();
            }

            // The set holds the given component's net names, ignoring case.
            string[] componentNets = component.Pins.Select(x => x.NetName).ToArray();
            HashSet<string> componentPins = new HashSet<string>(componentNets ?? Enumerable.Empty<string>(),
                StringComparer.InvariantCultureIgnoreCase);

            // A component passes when one of its pins is on the given net and that net is also one
            // of the given component's nets. So if component U1 has no pin on net VCC, the result
            // is empty. If it has one, every component with a pin on VCC is returned, U1 included.
            // The result is an array.
            return document.Components.Where(x =>
                x.Pins.Any(p => componentPins.Contains(p.NetName) &&
                                string.Equals(p.NetName, net.Name,
                                    StringComparison.InvariantCultureIgnoreCase))).ToArray();
        }

        public void UpdateSeriesElement(ISeriesElementDataModel element, double resistance, double voltageDrop,
            double maxCurrent)
        {
            // The cast needs the concrete series element type. The voltage drop is stored in the
            // Voltage property.
            SeriesElementDataModel arg = (SeriesElementDataModel)element;
            arg.Resistance = resistance;
            arg.Voltage = voltageDrop;
            arg.MaxCurrentCriteria = maxCurrent;
        }

        public void SaveVoltageToPinModel(IComponentPinDataModel model, double value)
        {
            // This setter and those below it write the value only when the model has the matching
            // type. A model of any other type is left unchanged, and no error is raised.
            if (model is IVoltageSource voltageSource)
            {
                voltageSource.Voltage = value;
            }
        }

        public void SaveResistanceToPinModel(IComponentPinDataModel model, double value)
        {
            if (model is IResistanceSource resistanceSource)
            {
                resistanceSource.Resistance = value;
            }
        }

        public void SaveBiasCurrentToPinModel(IComponentPinDataModel model, double value)
        {
            // The bias current is stored as the linear regulator's QuiescentCurrent.
            if (model is LinearVoltageRegulatorDataModel linearVoltage)
            {
                linearVoltage.QuiescentCurrent = value;
            }
        }

        public void SaveUseEfficiencyToPinModel(IComponentPinDataModel model, bool value)
        {
            // The efficiency setters below act only on switched-mode regulator models.
            if (model is SwitchedModeVoltageRegulatorBaseDataModel switchedNode)
            {
                switchedNode.EnableEfficiency = value;
            }
        }

        public void SaveRelativeEfficiencyToPinModel(IComponentPinDataModel model, double value)
        {
            if (model is SwitchedModeVoltageRegulatorBaseDataModel switchedNode)
            {
                switchedNode.Efficiency = value;
            }
        }

        public void SaveFixedEfficiencyToPinModel(IComponentPinDataModel model, double value)
        {
            // The fixed efficiency value is stored in the FixedCurrent property.
            if (model is SwitchedModeVoltageRegulatorBaseDataModel switchedNode)
            {
                switchedNode.FixedCurrent = value;
            }
        }

        public void SaveCurrentCriteriaToPinModel(IComponentPinDataModel model, double value)
        {
            if (model is IMaxCurrentCriteriaSource maxCurrentSource)
            {
                maxCurrentSource.MaxCurrentCriteria = value;
            }
        }

        public void SaveMaxPowerPinsCriteriaToPinModel(IComponentPinDataModel model, double value)
        {
            if (model is IMaxPowerPinsCurrentCriteriaSource maxCurrentSource)
            {
                maxCurrentSource.MaxPowerPinsCurrentCriteria = value;
            }
        }

        public void SaveMaxPowerDissipationCriteriaToPinModel(IComponentPinDataModel model, double value)
        {
            if (model is LinearVoltageRegulatorDataModel linearVoltageRegulator)
            {
                linearVoltageRegulator.MaxPowerDissipationCriteria = value;
            }
        }

        public void SaveCurrentToPinModel(IComponentPinDataModel model, double value)
        {
            if (model is CurrentLoadDataModel currentLoad)
            {
                currentLoad.LoadCurrent = value;
            }
        }

        public void SaveMaxVoltageCriteriaToPinModel(IComponentPinDataModel model, double value)
        {
            // The voltage criteria apply only to power/ground load pin models, the same type the
            // two getters above cast to.
            if (model is PowerGroundLoadComponentPinDataModel powerGroundLoad)
            {
                powerGroundLoad.MaxVoltageCriteria = value;
            }
        }

        public void SaveMinVoltageCriteriaToPinModel(IComponentPinDataModel model, double value)
        {
            if (model is PowerGroundLoadComponentPinDataModel powerGroundLoad)
            {
                powerGroundLoad.MinVoltageCriteria = value;
            }
        }

        /// <summary>
        /// The model is cast to its concrete base type, and the terminal of the given kind is
        /// replaced by one built from the component's pins on the net.
        /// </summary>
        public void UpdateTerminalForModel(IComponentPinDataModel model, TerminalKind kind, INetDataModel net,
            IComponentDataModel component)
        {
            ((ComponentPinDataModel)model).SetTerminal(kind, CreateTerminalModel(net, component));
        }

        public IEnumerable<ISeriesElementDataModel> GetSeriesElementModels(INetworkDataModel network)
        {
            return network.ComponentPins.OfType<SeriesElementDataModel>().ToArray();
        }

        public ISeriesElementDataModel[] SaveNetworkExtensions(INetworkDataModel network, INetDataModel startNet,
            INetDataModel endNet,
            IComponentDataModel[] components, ExtendNetType type)
        {
            var networkModel = (NetworkDataModel)network;
            var selementDataModels = new List<ISeriesElementDataModel>();
            // One series element is made per component: its in-terminal holds the component's pins
            // on the start net and its out-terminal those on the end net. Each element is added to
            // the network right away. A null component gives null pin lists.
            foreach (IComponentDataModel componentModel in components)
            {
                var elementDataModel = new SeriesElementDataModel();
                List<IPinDataModel> leftPins = componentModel?.Pins.Where(pin =>
                    string.Equals(pin.NetName, startNet.Name, StringComparison.InvariantCultureIgnoreCase)).ToList();
                List<IPinDataModel> rightPins = componentModel?.Pins.Where(pin =>
                    string.Equals(pin.NetName, endNet.Name, StringComparison.InvariantCultureIgnoreCase)).ToList();
                elementDataModel.InTerminal = new TerminalDataModel(startNet, componentModel, leftPins);
                elementDataModel.OutTerminal = new TerminalDataModel(endNet, componentModel, rightPins);
                elementDataModel.Component = componentModel;
                elementDataModel.ExtendNetType = type;
                networkModel.ComponentPins.Add(elementDataModel);
                selementDataModels.Add(elementDataModel);
            }

            IList<INetDataModel> nets = null;
            // Power extensions add both nets to the power net list and ground extensions to the
            // ground net list, skipping nets already there. Any other type leaves both lists
            // unchanged.
            switch (type)
            {
                case ExtendNetType.Power: nets = networkModel.PowerNets; break;
                case ExtendNetType.Ground: nets = networkModel.GroundNets; break;
            }

            if (nets != null)
            {
                if (!nets.Contains(startNet)) nets.Add(startNet);
                if (!nets.Contains(endNet)) nets.Add(endNet);
            }

            // Only the elements created in this call are returned, not the series elements that
            // were already in the network.
            return selementDataModels.ToArray();
        }
    }
}
