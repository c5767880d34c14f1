/*
 * Declares one disposable contract that UI and service code use to work on an IPDNADocument
 * through a single object, with no shared state defined here. It covers loading and syncing
 * document data, editing networks and their sources, loads, VRMs and series elements, running
 * simulations and storing their results, driving heat map, probe and violation display, and
 * building and exporting reports. Almost every document-level member takes the IPDNADocument
 * explicitly, so one repository instance can serve any document passed in. Asynchronous work is
 * exposed as Task or Task<T>, and only some of those members accept a CancellationToken.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Threading;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Services;

namespace PDNAnalyzer.Contracts.Repositories
{
    /// <summary>
    /// Extends System.IDisposable, so whoever creates or receives an implementation is responsible
    /// for calling Dispose, for example through a using block; the interface itself declares no
    /// fields.
    /// </summary>
    public interface IPDNARepository : System.IDisposable
    {
        /// <summary>
        /// Both properties are get-only in this contract, so consumers can read them but cannot
        /// assign them through the interface.
        /// </summary>
        bool IsShownHeatMap { get; }
        IReportImageCacheService ReportImageCacheService { get; }
        void MarkDocumentAsModifiedIfRequired(IPDNADocument document);
        /// <summary>
        /// BeginLoading and EndLoading take no arguments and return nothing; nothing in this
        /// contract enforces that callers pair them or forbids nesting, so any such rule lives in
        /// the implementation.
        /// </summary>
        void BeginLoading();
        void EndLoading();
        /// <summary>
        /// LoadDocumentData returns a Task that callers must await to observe completion or
        /// exceptions, whereas LoadNewDocumentData on the next line is synchronous and returns
        /// void.
        /// </summary>
        Task LoadDocumentData(IPDNADocument document);
        void LoadNewDocumentData(IPDNADocument document);
        Task TryDetectTopology(IPDNADocument document);
        IEnumerable<ISimulatorInfo> GetAvailableSimulators();
        IEnumerable<IComponentPinDataModel> GetNetworkModels(IPDNADocument document);
        /// <summary>
        /// Two overloads share this name, one scoped to a whole document and one to a single
        /// INetworkDataModel, and the compiler chooses between them by the static type of the
        /// argument.
        /// </summary>
        IEnumerable<ISeriesElementDataModel> GetSeriesElementModels(IPDNADocument document);
        IEnumerable<ISeriesElementDataModel> GetSeriesElementModels(INetworkDataModel network);
        IEnumerable<IPassiveDataModel> GetNetWorkPassives(IPDNADocument document);
        IEnumerable<INetDataModel> GetPowerNets(IPDNADocument document);
        IEnumerable<INetDataModel> GetGroundNets(IPDNADocument document);
        IEnumerable<IComponentPinDataModel> GetAllPinModels(IPDNADocument document);
        bool CheckIsSimulationSupported();
        bool IsLicenseExist();
        /// <summary>
        /// Returns a bool and reports text through an out parameter; C# requires every
        /// implementation to assign errorMessage before returning, whether the result is true or
        /// false.
        /// </summary>
        bool RequestTrialLicense(out string errorMessage);
        /// <summary>
        /// Both RunSimulationAsync overloads are awaitable, yield a SimulationResultStatus, accept
        /// an Action&lt;string&gt; the implementation can invoke with text, and take a
        /// CancellationToken; the second overload additionally narrows the run to an explicit
        /// INetworkDataModel array.
        /// </summary>
        Task<SimulationResultStatus> RunSimulationAsync(IPDNADocument document, ISimulatorInfo simulatorInfo, System.Action<string> callback, CancellationToken cancellationToken);
        Task<SimulationResultStatus> RunSimulationAsync(IPDNADocument document, ISimulatorInfo simulatorInfo, INetworkDataModel[] networks, System.Action<string> callback, CancellationToken cancellationToken);
        /// <summary>
        /// AddVirtualPinResult returns the created IVirtualPinResultDataModel built from a
        /// component pin, a pin and voltage and current doubles, while ClearVirtualPinResult on the
        /// next line takes only the document.
        /// </summary>
        IVirtualPinResultDataModel AddVirtualPinResult(IPDNADocument document, IComponentPinDataModel model, IPinDataModel pin, double voltage, double current);
        void ClearVirtualPinResult(IPDNADocument document);
        /// <summary>
        /// UpdateIterateStatusFromSimulation and AdjustIterateStatusForNextSimulation have
        /// identical parameters (document and one IVoltageRegulatorDataModel) and both return void,
        /// so the two are told apart only by name.
        /// </summary>
        void UpdateIterateStatusFromSimulation(IPDNADocument document, IVoltageRegulatorDataModel vrmModel);
        void AdjustIterateStatusForNextSimulation(IPDNADocument document, IVoltageRegulatorDataModel vrmModel);
        void SignFile(string filePath);
        void AddPinSimulationResult(IPDNADocument document, IPinDataModel targetPin, double voltage, double current);
        IEnumerable<IMeshItemResultDataModel> GetMeshItems(IPDNADocument document, bool use2DLayers, bool use3DLayers);
        /// <summary>
        /// The Add*Result members from here on return the model object they create, giving callers
        /// a handle for follow-up calls; for example AddSimulationMeshResult's return value is the
        /// first argument AddSimulationMeshItemResult expects.
        /// </summary>
        IViaResultDataModel AddViaResult(IPDNADocument document, IViaResultInfo viaResultInfo, ObjectPosition position);
        IMeshResultsDataModel AddSimulationMeshResult(IPDNADocument document, string project, string simulation);
        IMeshItemResultDataModel AddSimulationMeshItemResult(IMeshResultsDataModel meshResult, IMeshItemBaseResultDataModel meshItemResult);
        void FilterCurrentDensityNoise(IPDNADocument document, bool enableCurrentDensityNoiseFiltering);
        INetResultDataModel AddNetSimulationResult(IPDNADocument document, string net);
        double GetMaxCurrentDensityByLayerType(IPDNADocument document, IMeshItemBaseResultDataModel child);
        void SetTotalPowerConsumption(IPDNADocument document);
        /// <summary>
        /// Takes the net result and mesh item it belongs to, an int index and two doubles, one
        /// named for the actual and one for the allowed maximum current density, and returns the
        /// new INonViaViolation.
        /// </summary>
        INonViaViolation AddNonViaViolation(INetResultDataModel netResult, IMeshItemResultDataModel child, int badVertexDensityIndex, double actualMaxCurrentDensity, double maxCurrentDensity);
        INetworkResultDataModel AddNetworkResult(IPDNADocument document, INetworkDataModel network);
        /// <summary>
        /// Accepts a plain object, so the argument type is not checked at compile time, unlike
        /// GetLayersInfo and the report-loading methods below, which take DimPreferences directly.
        /// </summary>
        void SetPrecisions(object dimPreferences);
        string GetBoardUnitSystemDesignator();
        /// <summary>
        /// Both conversion members take a double and return a string, so their results are meant
        /// for display text rather than further arithmetic.
        /// </summary>
        string ConvertSizeFromMilsToDisplay(double value);
        string ConvertSizeFromCoordsToDisplay(double value);
        /// <summary>
        /// The Set* members that follow take the document plus one scalar value and return void, so
        /// a caller learns of a rejected value only if the implementation throws.
        /// </summary>
        void SetWorkingTemperature(IPDNADocument document, double value);
        void SetInternalLayersMaxCurrentDensity(IPDNADocument document, double value);
        void SetVia1MaxCurrent(IPDNADocument document, double value);
        void SetVia2MaxCurrent(IPDNADocument document, double value);
        void SetViaPlatingThickness(IPDNADocument document, double value);
        void SetSimulationMeshSize(IPDNADocument document, double value);
        void SetUseSimulationMeshSize(IPDNADocument document, bool value);
        void SetSkipGround(IPDNADocument document, bool value);
        /// <summary>
        /// Keys and values are both INetDataModel; as a Dictionary it cannot hold the same key
        /// twice, so each key net maps to exactly one other net.
        /// </summary>
        void UpdateNetworks(IPDNADocument document, Dictionary<INetDataModel, INetDataModel> newNetsDictionary);
        IEnumerable<IComponentPinDataModel> GetSourcesForNetwork(IPDNADocument document, INetworkDataModel network);
        IEnumerable<IComponentPinDataModel> GetLoadsForNetwork(IPDNADocument document, INetworkDataModel model);
        /// <summary>
        /// This GetVRMsForNetwork overload takes an extra bool and returns component pins, while
        /// the two-argument overload further down returns IVoltageRegulatorDataModel items; the
        /// overloads differ in parameter count and in return type.
        /// </summary>
        IEnumerable<IComponentPinDataModel> GetVRMsForNetwork(IPDNADocument document, INetworkDataModel model, bool isInNetwork);
        IEnumerable<IVoltageRegulatorDataModel> GetVRMsForNetworks(IPDNADocument document, IEnumerable<INetworkDataModel> networks);
        IEnumerable<IVoltageRegulatorDataModel> GetVRMsForNetwork(IPDNADocument document, INetworkDataModel network);
        /// <summary>
        /// Selections are passed as IReadOnlyList, so through this contract the implementation
        /// receives an ordered, indexable view it cannot add to or remove from.
        /// </summary>
        void UpdateNetworkSources(IPDNADocument document, INetworkDataModel network, IReadOnlyList<IComponentDataModel> selectedSources);
        void UpdateNetworkLoads(IPDNADocument document, INetworkDataModel model, IReadOnlyList<IComponentDataModel> selectedLoads);
        IEnumerable<IComponentDataModel> GetAvailableComponentSourcesForNetwork(IPDNADocument document, INetworkDataModel model);
        IEnumerable<IComponentDataModel> GetAvailableComponentLoadsForNetwork(IPDNADocument document, INetworkDataModel model);
        double GetResistanceFromPinModel(IComponentPinDataModel model);
        double GetVoltageFromPinModel(IComponentPinDataModel model);
        void SetVoltageForSourcePinModel(IPDNADocument pdnaDocument, IComponentPinDataModel model, double voltage);
        double GetCurrentForLoadCurrent(IComponentPinDataModel model);
        void SetCurrentForPinModel(IPDNADocument pdnaDocument, IComponentPinDataModel model, double value);
        double GetResistanceForLoadResistor(IComponentPinDataModel model);
        void SetResistanceForLoadResistor(IPDNADocument pdnaDocument, IComponentPinDataModel model, double value);
        double GetVoltageForLoadVRM(IComponentPinDataModel model);
        void SetVoltageForLoadVRM(IPDNADocument pdnaDocument, IComponentPinDataModel model, double value);
        /// <summary>
        /// removeChildren defaults to true; C# compiles an optional parameter's default into each
        /// call site, so a caller that omits it always passes true even if an implementation
        /// declares another default. The bool result lets callers branch on the outcome.
        /// </summary>
        bool RemoveNetworks(IPDNADocument document, INetworkDataModel[] networks, bool removeChildren = true);
        void RemoveEmptyNetworkChildren(IPDNADocument document, INetworkDataModel network);
        void RemoveEmptyNetworkChildren(IPDNADocument document, INetworkDataModel network, IVoltageRegulatorDataModel voltageRegulator);
        bool RemoveEmptyNetwork(IPDNADocument document, INetworkDataModel network);
        /// <summary>
        /// Three DetachVrmNetworks overloads exist; this one returns its affected networks through
        /// an out IEnumerable that every implementation must assign before returning, while the
        /// other two return nothing and instead take a new DeviceType or a regulator plus an
        /// isSourceComponent flag.
        /// </summary>
        void DetachVrmNetworks(IPDNADocument document, INetworkDataModel removedNetwork, out IEnumerable<INetworkDataModel> modifiedNetworks);
        void DetachVrmNetworks(IPDNADocument document, INetworkDataModel network, DeviceType newDeviceType);
        void DetachVrmNetworks(IPDNADocument document, INetworkDataModel network, IVoltageRegulatorDataModel voltageRegulator, bool isSourceComponent);
        void DetachVrmOutNetwork(IPDNADocument document, IVoltageRegulatorDataModel voltageRegulator);
        /// <summary>
        /// Returns an IComponentPinDataModel, so a caller that changes a component's type should
        /// use the returned model rather than keep the componentPin it passed in.
        /// </summary>
        IComponentPinDataModel ChangeComponentType(IPDNADocument document, INetworkDataModel network, IComponentPinDataModel componentPin, DeviceType newDeviceType, bool isSourceComponent);
        /// <summary>
        /// Looks up by a string name and returns a single model, so a name matching several items
        /// cannot be represented by the return type.
        /// </summary>
        INetworkDataModel GetNetworkByName(IPDNADocument document, string name);
        INetDataModel GetNetByName(IPDNADocument document, string name);
        void AddLayerToResults(ISimulationResultsDataModel model, ILayerDataModel matchedLayerObject);
        /// <summary>
        /// AddSynteticLayerToResults takes only a layer name string, whereas AddLayerToResults
        /// above takes an ILayerDataModel.
        /// </summary>
        void AddSynteticLayerToResults(ISimulationResultsDataModel model, string layerName);
        void SetLayerInfo(IMeshItemResultDataModel meshItem, ILayerDataModel layer);
        void SetNetInfo(IMeshItemResultDataModel meshItem, INetDataModel net);
        double GetMaxCurrentResultForNetwork(IPDNADocument document, INetworkDataModel model);
        IMeshItemResultDataModel[] GetMeshResultsForNetwork(IPDNADocument document, INetworkDataModel model);
        double GetVoltageResultForNetwork(IPDNADocument document, INetworkDataModel model);
        void CrossProbe(IComponentDataModel model);
        void RestoreFocusIfRequired(IPDNADocument document);
        void SetDropLimitKind(IPDNADocument pdnaDocument, INetworkDataModel model, DropLimits value);
        void SetDcDropLimit(IPDNADocument document, INetworkDataModel network, double value);
        bool IsPassedResultForNetwork(IPDNADocument document, INetworkDataModel model);
        double GetNetworkPower(IPDNADocument document, INetworkDataModel network);
        /// <summary>
        /// The Remove*ForNetworks members take an explicit network array, while the Clear* members
        /// that follow take only the document and apply at document scope.
        /// </summary>
        void RemoveNetSimulationResultForNetworks(IPDNADocument document, INetworkDataModel[] networks);
        void RemoveNetworkSimulationResultForNetworks(IPDNADocument document, INetworkDataModel[] networks);
        void ClearNetSimulationResult(IPDNADocument document);
        void ClearNetworkSimulationResult(IPDNADocument document);
        void ClearTotalPowerConsumption(IPDNADocument document);
        /// <summary>
        /// networks is a params array, so a call can list networks inline, pass an array, or pass
        /// none; in the expanded form with none the method receives an empty array, not null.
        /// </summary>
        void ResetSimulationResults(IPDNADocument document, ISimulatorInfo model, params INetworkDataModel[] networks);
        double GetMinimumExpectedVoltage(IPDNADocument document, INetworkDataModel network);
        double GetNominalVoltage(IPDNADocument document, INetworkDataModel model);
        double GetMinExpectedVoltage(IPDNADocument document, IComponentPinDataModel load);
        double GetMaxExpectedVoltage(IPDNADocument document, IComponentPinDataModel load);
        void ShowHeatMapForNetAndNavigateToPcb(IPDNADocument document, IEnumerable<INetDataModel> nets);
        void UpdateVisualDisplayMode(IPDNADocument document);
        /// <summary>
        /// isSaveVisualState and identifyVisualDisplayMode both default to true in
        /// ShowHeatMapForNet and ShowHeatMap, so a caller must pass false explicitly to turn either
        /// off.
        /// </summary>
        void ShowHeatMapForNet(IPDNADocument document, IEnumerable<INetDataModel> nets, bool isSaveVisualState = true, bool identifyVisualDisplayMode = true);
        void ShowHeatMap(IPDNADocument document, bool isSaveVisualState = true, bool identifyVisualDisplayMode = true);
        void UpdateHeatMapView(IPDNADocument document);
        void HideHeatMap(IPDNADocument document);
        void SetConductivitySourceType(IPDNADocument document, ConductivitySourceType value);
        void SetCustomBaseTemperature(IPDNADocument document, double value);
        void SetCustomBaseConductivity(IPDNADocument document, double value);
        void SetSurfaceLayersMaxCurrentDensity(IPDNADocument document, double value);
        void SetViaCurrentDensity(IPDNADocument document, double value);
        void SetMinViaSize(IPDNADocument document, double value);
        void SetMaxViaSize(IPDNADocument document, double value);
        void SetTemperatureCompensation(IPDNADocument document, double value);
        void SetSimulatorInfo(IPDNADocument document, string value);
        void GetDataSheetsForComponent(IComponentDataModel model);
        void OpenDatasheetLink(string link);
        /// <summary>
        /// The visualisation setters take an IVisualisationSettings instead of a document, so they
        /// act on whatever settings object the caller supplies.
        /// </summary>
        void SetCurrentDensityUnit(IVisualisationSettings settings, CurrentDensityUnit value);
        void SetVisualDisplayMode(IVisualisationSettings settings, VisualDisplayMode value);
        void SetVisualOverlayMode(IVisualisationSettings settings, VisualOverlayMode value);
        void SetDensityVisualScaleType(IVisualisationSettings settings, VisualScaleType value);
        void SetVoltageVisualScaleType(IVisualisationSettings settings, VisualScaleType value);
        void ResetScaleValues(IVisualisationSettings settings);
        void SetUseLogarithmicScale(IVisualisationSettings settings, bool value);
        void SetDensityManualScaleMinValue(IVisualisationSettings settings, double value);
        void SetDensityManualScaleMaxValue(IVisualisationSettings settings, double value);
        void SetVoltageManualScaleMinValue(IVisualisationSettings settings, double value);
        void SetVoltageManualScaleMaxValue(IVisualisationSettings settings, double value);
        void SetMeshKind(IVisualisationSettings settings, MeshKind value);
        void SetXOffsetMils(IVisualisationSettings settings, double value);
        void SetYOffsetMils(IVisualisationSettings settings, double value);
        void SetCurrentNetsDataModel(IVisualisationSettings settings, IEnumerable<INetDataModel> value);
        void SetCurrentDensityArrowsType(IVisualisationSettings settings, CurrentDirectionArrowsType value);
        void SetColorFocusPdnResult(IVisualisationSettings settings, bool value);
        void SetDrawEquipotentialLines(IVisualisationSettings settings, bool value);
        void SetVoltageHeatmapDisplayMode(IVisualisationSettings settings, VoltageHeatmapDisplayMode value);
        /// <summary>
        /// Takes the points as a raw double array with no count or unit parameter, so any
        /// constraint on their length or order rests with the implementation.
        /// </summary>
        void SetEquipotentialLinesPoints(IVisualisationSettings settings, double[] value);
        void DeleteComponentFromNetwork(IPDNADocument document, INetworkDataModel network, IComponentDataModel model, bool isSourceComponent);
        /// <summary>
        /// Accepts several component pins at once as an IReadOnlyList, while
        /// DeleteComponentFromNetwork above removes one component and carries an isSourceComponent
        /// flag.
        /// </summary>
        void DeleteComponentPinFromNetwork(IPDNADocument document, INetworkDataModel network, IReadOnlyList<IComponentPinDataModel> componentPins);
        double GetCurrentFromSourcePinModel(IComponentPinDataModel model);
        IAnalysisResultDataModel GetAnalyzeResults(IPDNADocument document, INetworkDataModel model);
        /// <summary>
        /// Keyed by TerminalKind, so the result holds at most one ITerminalDataModel for each kind.
        /// </summary>
        Dictionary<TerminalKind, ITerminalDataModel> GetAvailableTerminals(IComponentPinDataModel model);
        IEnumerable<IComponentDataModel> GetAvailableComponentsForTerminalNet(IPDNADocument document, INetDataModel net);
        IEnumerable<INetDataModel> GetAvailableNetsForTerminalKind(IPDNADocument document, TerminalKind kind, INetworkDataModel network, IComponentPinDataModel componentPin);
        void SetTerminalPins(IComponentPinDataModel model, TerminalKind kind, IEnumerable<IPinDataModel> pins);
        double GetBiasCurrentFromPinModel(IComponentPinDataModel model);
        bool GetUseEfficiencyFromPinModel(IComponentPinDataModel model);
        double GetRelativeEfficiencyFromPinModel(IComponentPinDataModel model);
        double GetFixedEfficiencyFromPinModel(IComponentPinDataModel model);
        /// <summary>
        /// Takes only a DeviceType, with no document or model, so the returned kinds depend on the
        /// device type argument alone.
        /// </summary>
        IEnumerable<TerminalKind> GetTerminalKinds(DeviceType device);
        double GetCurrentFromPinModel(IComponentPinDataModel model);
        double GetCurrentCriteriaFromPinModel(IComponentPinDataModel model);
        double GetMaxPowerPinsCriteriaFromPinModel(IComponentPinDataModel model);
        double GetMaxPowerDissipationCriteriaFromPinModel(IComponentPinDataModel model);
        /// <summary>
        /// SaveDocumentTemplateAsync accepts a CancellationToken placed before its optional
        /// saveCopy flag, while LoadDocumentTemplateAsync takes none and cannot be cancelled
        /// through this contract.
        /// </summary>
        Task LoadDocumentTemplateAsync(IPDNADocument document, string filePath);
        Task SaveDocumentTemplateAsync(IPDNADocument document, string filePath, CancellationToken cancellationToken, bool saveCopy = false);
        /// <summary>
        /// GetAllNetworkChildren and GetNetworkChildren share identical parameters and return type,
        /// so the two can only be told apart by name; GetParentNetwork returns a single network
        /// instead of a sequence.
        /// </summary>
        IEnumerable<INetworkDataModel> GetAllNetworkChildren(IPDNADocument document, INetworkDataModel rootNetwork);
        IEnumerable<INetworkDataModel> GetNetworkChildren(IPDNADocument document, INetworkDataModel network);
        INetworkDataModel GetParentNetwork(IPDNADocument document, INetworkDataModel network);
        IEnumerable<INetworkDataModel> GetRootNetworks(IPDNADocument document);
        string GetLoadPowerPinName(IComponentPinDataModel componentPin);
        string GetSourcePowerPinName(IComponentPinDataModel componentPin);
        /// <summary>
        /// Get-only property declared among the methods; it exposes one IAnalyzeFullReport for the
        /// whole repository rather than one per network.
        /// </summary>
        IAnalyzeFullReport AnalyzeFullReport { get; }
        /// <summary>
        /// Only the load call takes a CancellationToken; UpdateNetworkAnalyzeReportAsync takes a
        /// ReportProperty instead and cannot be cancelled through this contract.
        /// </summary>
        Task LoadNetworkAnalyzeReportAsync(IPDNADocument document, INetworkDataModel[] networkDataModels, DimPreferences dimPreferences, CancellationToken cancelToken);
        Task UpdateNetworkAnalyzeReportAsync(IPDNADocument document, INetworkDataModel[] networkDataModels, DimPreferences dimPreferences, ReportProperty reportProperty);
        /// <summary>
        /// Synchronous lookup taking only the network, so a caller reads a per-network report
        /// without passing a document.
        /// </summary>
        IAnalyzeReport GetAnalyzeReport(INetworkDataModel networkDataModel);
        Task ExportToHtmlAndOpenTargetDirectoryAsync(IPDNADocument document, INetworkDataModel networkDataModel);
        Task ExportFullReportToHtmlAndOpenTargetDirectoryAsync(IPDNADocument document, CancellationToken cancellationToken);
        /// <summary>
        /// Returns Task&lt;string&gt;, so awaiting it gives a string result, unlike the two export
        /// members above, which return a plain Task.
        /// </summary>
        Task<string> ExportToHtmlAsync(IPDNADocument document, IAnalyzeReport analyzeReport);
        IEnumerable<ILayerInfoItem> GetLayersInfo(DimPreferences dimPreferences);
        /// <summary>
        /// The report section getters from here on share one shape, document plus network returning
        /// a sequence; GetWorstMarginsInfo adds an inPercent flag that selects percentage output.
        /// </summary>
        IEnumerable<IVoltageSourcePerformanceSummary> GetVoltageSourcePerformanceSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<IVoltageSourcePinVoltageCurrentDetails> GetVoltageSourcePinVoltageCurrentDetailsInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<ILoadPerformanceSummary> GetLoadPerformanceSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<ILoadPinVoltageCurrentDetails> GetLoadPinVoltageCurrentDetailsInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<ISeriesElementPerformanceSummary> GetSeriesElementPerformanceSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<ISeriesElementPinVoltageCurrentDetails> GetSeriesElementPinVoltageCurrentDetailsInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<IComponentDefinitionSummary> GetComponentDefinitionSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<IFailedViaSummary> GetFailedViaSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<IExcessiveNonViaCurrentDensity> GetExcessiveNonViaCurrentDensityInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<IWorstMargins> GetWorstMarginsInfo(IPDNADocument document, INetworkDataModel networkDataModel, bool inPercent);
        IEnumerable<IListOfViolations> GetListOfViolationsInfo(IPDNADocument document, INetworkDataModel networkDataModel);
        IEnumerable<IComponentDataModel> GetAvailableComponentsForSeriesElement(IPDNADocument document, INetDataModel startNet, INetDataModel endNet);
        double GetMinVoltageCriteriaFromPinModel(IComponentPinDataModel model);
        double GetMaxVoltageCriteriaFromPinModel(IComponentPinDataModel model);
        IEnumerable<IComponentDataModel> GetAvailableSenseComponents(IPDNADocument document, IComponentDataModel component, INetDataModel net);
        /// <summary>
        /// Returns an array of ISeriesElementDataModel covering the given components array and
        /// ExtendNetType, while CleanUpNetworkExtensions below takes only the network.
        /// </summary>
        ISeriesElementDataModel[] SaveNetworkExtensions(INetworkDataModel network, INetDataModel startNet, INetDataModel endNet, IComponentDataModel[] components, ExtendNetType type);
        void CleanUpNetworkExtensions(INetworkDataModel network);
        void UpdateSeriesElement(ISeriesElementDataModel element, double resistance, double voltageDrop, double maxCurrent);
        /// <summary>
        /// The Save*ToPinModel members write one value into a pin model and take no document,
        /// unlike the Set* pin setters above, which do.
        /// </summary>
        void SaveVoltageToPinModel(IComponentPinDataModel model, double value);
        void SaveResistanceToPinModel(IComponentPinDataModel model, double value);
        void SaveBiasCurrentToPinModel(IComponentPinDataModel model, double value);
        void SaveUseEfficiencyToPinModel(IComponentPinDataModel model, bool value);
        void SaveRelativeEfficiencyToPinModel(IComponentPinDataModel model, double value);
        void SaveFixedEfficiencyToPinModel(IComponentPinDataModel model, double value);
        void SaveCurrentCriteriaToPinModel(IComponentPinDataModel model, double value);
        void SaveMaxPowerPinsCriteriaToPinModel(IComponentPinDataModel model, double value);
        void SaveMaxPowerDissipationCriteriaToPinModel(IComponentPinDataModel model, double value);
        void SaveMaxVoltageCriteriaToPinModel(IComponentPinDataModel model, double value);
        void SaveMinVoltageCriteriaToPinModel(IComponentPinDataModel model, double value);
        void UpdateTerminalForModel(IComponentPinDataModel model, TerminalKind kind, INetDataModel net, IComponentDataModel component);
        /// <summary>
        /// AddNetworkComponent and AddNetwork return the model they create, so callers can pass it
        /// straight on to further edits.
        /// </summary>
        IComponentPinDataModel AddNetworkComponent(IPDNADocument document, INetworkDataModel network, IComponentDataModel component, DeviceType deviceType, bool isSource);
        INetworkDataModel AddNetwork(IPDNADocument document, string name, INetDataModel powerNet, INetDataModel groundNet);
        void UpdateVRMOutputNet(IComponentPinDataModel model, INetworkDataModel network);
        void UpdateVRMInputNet(IComponentPinDataModel model, INetworkDataModel network);
        IResistorLoadDataModel AddResistor(IPDNADocument document, INetworkDataModel network, IComponentDataModel component, double resistance);
        ICurrentLoadDataModel AddICCurrent(IPDNADocument document, INetworkDataModel network, IComponentDataModel component, double current);
        /// <summary>
        /// Takes no document; it receives a network and an IVoltageRegulatorDataModel and returns
        /// an IBatterySourceDataModel.
        /// </summary>
        IBatterySourceDataModel CreateFakeVoltageRegulator(INetworkDataModel network, IVoltageRegulatorDataModel voltageRegulator);
        /// <summary>
        /// AddLinearVRM, AddSwitchVRM and AddSenseVRM share an identical parameter list and return
        /// type, differing only by name, so callers select the regulator variant by choosing the
        /// method.
        /// </summary>
        IVoltageRegulatorDataModel AddLinearVRM(IPDNADocument document, IComponentDataModel model, IVRMCreationParameters parameters);
        IVoltageRegulatorDataModel AddSwitchVRM(IPDNADocument document, IComponentDataModel model, IVRMCreationParameters parameters);
        IVoltageRegulatorDataModel AddSenseVRM(IPDNADocument document, IComponentDataModel model, IVRMCreationParameters parameters);
        void SetNetVoltage(INetDataModel net, double nominalVoltage);
        /// <summary>
        /// Maps each key net to a List of nets; since the input is an array, it may contain
        /// repeats, but the result cannot contain a key twice.
        /// </summary>
        Dictionary<INetDataModel, List<INetDataModel>> GetNetToExtendExisting(IPDNADocument document, INetDataModel[] netDataModels);
        Task SyncNetsAndComponents(IPDNADocument document);
        void ClearDocumentData(IPDNADocument document);
        /// <summary>
        /// The Switch* members toggle one bool on an IAutoRecognitionSettings, and the Set* members
        /// that follow replace a string collection on the same settings type.
        /// </summary>
        void SwitchAutoRecognitionUsePowerPortState(IAutoRecognitionSettings settings, bool enabled);
        void SwitchAutoRecognitionUseSupplyNetState(IAutoRecognitionSettings settings, bool enabled);
        void SwitchAutoRecognitionUseNetNameState(IAutoRecognitionSettings settings, bool enabled);
        void SetAutoRecognitionNetMasks(IAutoRecognitionSettings settings, IEnumerable<string> collection);
        void SetAutoRecognitionResistorDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection);
        void SetAutoRecognitionDefaultConnectorsDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection);
        void SetAutoRecognitionCapacitors(IAutoRecognitionSettings settings, IEnumerable<string> collection);
        void SetAutoRecognitionInductorsDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection);
        void SetAutoRecognitionCustomSeriesDesignators(IAutoRecognitionSettings settings, IEnumerable<string> collection);
        void SetAutoRecognitionVRMKeywords(IAutoRecognitionSettings settings, IEnumerable<string> collection);
        Task LoadDCNetworkSettingsAsync(IPDNADocument document);
        double GetMaxVoltageSourceFromNetwork(IPDNADocument document, INetworkDataModel network);
        /// <summary>
        /// Declared with params, so it can be called with no arguments; in that form it receives an
        /// empty array rather than null.
        /// </summary>
        void ClearReportsByNetworks(params INetworkDataModel[] networks);
        void NavigateToPcb();
        void NavigateToPdnAnalyzer(IPDNADocument document);
        void SwitchUnitsSystem();
        /// <summary>
        /// Screenshot getters return arrays of IImageDescription, and the Make* members return one
        /// new descriptor, which is the value RemoveScreenshot later takes.
        /// </summary>
        IImageDescription[] GetScreenshotsForNetwork(INetworkDataModel network);
        IImageDescription[] GetScreenshotsForProbes(INetworkDataModel network);
        IImageDescription MakeScreenshotForNetwork(INetworkDataModel network);
        IImageDescription MakeScreenshotForProbe(INetworkDataModel network, IProbeDescription probeDescription, string description);
        void RemoveScreenshot(IImageDescription descriptor);
        /// <summary>
        /// networks is an optional array defaulting to null, not a params array, so a call that
        /// omits it passes null rather than an empty array.
        /// </summary>
        void RefreshViolations(IPDNADocument document, INetworkDataModel[] networks = null);
        /// <summary>
        /// nets is a params array, so a call may list nets inline or pass none, which yields an
        /// empty array.
        /// </summary>
        IEnumerable<IViolationDataModel> GetViolationsForNets(IPDNADocument document, params INetDataModel[] nets);
        /// <summary>
        /// invokeViewUpdate defaults to true on the show and hide members for violations and
        /// probes, so a caller batching several changes must pass false explicitly.
        /// </summary>
        void ShowViolationOnPcb(IPDNADocument document, IViolationDataModel violation, bool invokeViewUpdate = true);
        void HideViolations(bool invokeViewUpdate = true);
        void RemoveProbe(IPDNADocument document, INetworkDataModel network, IProbeDescription probe);
        /// <summary>
        /// AddProbe returns the new IProbeDescription, which is the handle RemoveProbe and
        /// ShowProbe expect.
        /// </summary>
        IProbeDescription AddProbe(IPDNADocument document, INetworkDataModel network);
        IProbeDescription[] GetAvailableProbes(INetworkDataModel network);
        void ShowProbe(IPDNADocument document, IProbeDescription probe, bool invokeViewUpdate = true);
        void HideProbes(bool invokeViewUpdate = true);
        /// <summary>
        /// IsInternalLayer and IsSurfaceLayer are separate checks on the same argument type, so a
        /// caller wanting both answers makes two calls.
        /// </summary>
        bool IsInternalLayer(IMeshItemBaseResultDataModel child);
        bool IsSurfaceLayer(IMeshItemBaseResultDataModel child);
        double ConvertCoordinate(double coordinate);
        /// <summary>
        /// Returns the fully qualified WPF System.Windows.Point, whose coordinates are doubles,
        /// built from int x and y.
        /// </summary>
        System.Windows.Point ConvertToLocalCoordinate(int x, int y);
        void SelectElectricLayer(string layerName);
        /// <summary>
        /// Synchronous counterpart of SaveDocumentTemplateAsync, with no CancellationToken and the
        /// same saveCopy default of false.
        /// </summary>
        void SaveDocumentTemplate(IPDNADocument pdnaDocument, string getFileName, bool saveCopy = false);
        void SwitchViewMode(VisualDisplayMode visualDisplayMode);
        IEnumerable<INetDataModel> GetExtendedPowerNets(INetworkDataModel network);
        IEnumerable<INetDataModel> GetExtendedGroundNets(INetworkDataModel network);
        /// <summary>
        /// Takes only a feature string and returns nothing, so callers get no result from this
        /// call.
        /// </summary>
        void TrackState(string feature);
        bool IsConnectedToWorkspace();
        /// <summary>
        /// Awaitable export taking the document and a string mode; any allowed values for mode are
        /// not expressed by this contract.
        /// </summary>
        Task ExportToServerAsync(IPDNADocument pdnaDocument, string mode);
        /// <summary>
        /// Takes a document name, an image file name and int width and height, and returns nothing.
        /// </summary>
        void CreateOrUpdateSchDocumentWithImage(string documentName, string imageFilename, int width, int height);
        /// <summary>
        /// Returns a bool that a caller can check before calling
        /// CreateOrUpdateSchDocumentWithImage.
        /// </summary>
        bool CanExportDataToSch();
    }
}
