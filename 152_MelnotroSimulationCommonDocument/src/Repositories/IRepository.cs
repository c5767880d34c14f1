using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using RT_Workspace;
using SCHInterfaces;
using SDFInterfaces;
using SDFReader;
using System;
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Helpers;

namespace Melnotro.Simulation.Common.DocumentViews.Repositories
{
    /// <summary>
    /// The dashboard's contract for editing models, running analyses, verifying the schematic and
    /// managing results. Progress is reported through events as well as return values.
    /// </summary>
    public interface IRepository
    {
        /// <summary>
        /// Raised before a launch and carries its arguments; OnAnalysisLaunched follows with only
        /// the result type.
        /// </summary>
        event EventHandler<DataRepository.LaunchAnalysisEventArgs> OnAnalysisLaunching;
        event EventHandler<SimulationResultType> OnAnalysisLaunched;

        event EventHandler<SimulationResult> OnShowResult;
        event EventHandler<SimulationResult> OnRemoveResult;
        event EventHandler<SimulationResult> OnLoadProfile;
        event EventHandler<SimulationResult> OnResultLockChanged;
        event EventHandler<SimulationResultType> OnSaveAnalysisConfigToActiveProfile;

        /// <summary>
        /// The verification events all share VerificationEventArgs, so a handler can serve more
        /// than one stage.
        /// </summary>
        event EventHandler<DataRepository.VerificationEventArgs> OnStartVerification;
        event EventHandler<DataRepository.VerificationEventArgs> OnTryVerification;
        event EventHandler<DataRepository.VerificationEventArgs> OnGetVerificationSuccessful;
        event EventHandler<DataRepository.VerificationEventArgs> OnUpdateVerificationData;
        /// <summary>
        /// Passes verification data on to other dashboards on the same source, separate from the
        /// local update.
        /// </summary>
        event EventHandler<DataRepository.VerificationEventArgs> OnUpdateVerificationDataForRelatedDashboards;
        event EventHandler OnVerificationStatusChanged;

        event EventHandler<DataRepository.VerificationEventArgs> OnRunAllAnalyzes;
        event EventHandler<DataRepository.UpdateGlobalParametersEventArgs> OnUpdateParametricSweepList;
        event EventHandler OnUpdateNodeList;
        event EventHandler OnUpdateProbeDisplayValues;
        event EventHandler OnClearSdf;

        /// <summary>
        /// Interactive probe events follow the order initializing, updating, updated.
        /// </summary>
        event EventHandler OnInteractiveProbesInitializing;
        event EventHandler OnInteractiveProbesUpdating;
        event EventHandler OnInteractiveProbesUpdated;

        /// <summary>
        /// Builds a fresh simulation model from the current state.
        /// </summary>
        SimulationModel ConstructModel();

        SimulationSource AddSimulationSource(PreparationModel model, SimSourceType simSourceType);

        bool RemoveSimulationSource(PreparationModel model, SimulationSource simulationSource);

        ProbeSource AddProbe(PreparationModel model, ProbeType probeType);

        /// <summary>
        /// Takes two probe sources so that a VoltageDifference probe's pair can be removed
        /// together. The second may go unused for single probes.
        /// </summary>
        bool RemoveProbeSource(PreparationModel model, ProbeSource probeSource1, ProbeSource probeSource2);

        void StopCurrentAnalysis();

        /// <summary>
        /// Runs every analysis. OnRunAllAnalyzes is the event raised for this.
        /// </summary>
        void RunAllAnalyzes();

        void RunOperationPointAnalysis(OperationPoint operationPoint, SimulationModel simulationModel);

        void RunDCSweepAnalysis(DCSweep dcsweep, SimulationModel simulationModel);

        /// <summary>
        /// The index gives the position for the new expression; the same holds for the Transient
        /// and ACSweep variants.
        /// </summary>
        OutputExpression AddDCSweepOutputExpression(DCSweep model, int index);

        /// <summary>
        /// Adds DC sweep parameter
        /// </summary>
        /// <param name="model">DC sweep model</param>
        /// <returns>Parameter instance</returns>
        DCSweepParameter AddDCSweepParameter(DCSweep model);

        /// <summary>
        /// Adds sweep parameter to the settings
        /// </summary>
        /// <param name="model">Settings model</param>
        /// <returns>Parameter instance</returns>
        SweepParameter AddSweepParameter(AdvancedSettingsModel model);

        /// <summary>
        /// Adds sensitivity to analysis settings
        /// </summary>
        /// <param name="model">Parent model</param>
        /// <returns>Sensitivity instance</returns>
        SensitivityParameter AddSensitivityParameter(AdvancedSettingsModel model);

        /// <summary>
        /// Removes DC sweep output expression
        /// </summary>
        /// <param name="model">DCsweep model</param>
        /// <param name="expression">Output expression</param>
        /// <returns>TRUE - if removed</returns>
        bool RemoveDCSweepOutputExpression(DCSweep model, OutputExpression expression);

        /// <summary>
        /// Analyses run against the model they are given, so callers should build it first with
        /// ConstructModel.
        /// </summary>
        void RunTransientAnalysis(Transient model, SimulationModel simulationModel);

        OutputExpression AddTransientOutputExpression(Transient model, int index);

        bool RemoveTransientOutputExpression(Transient model, OutputExpression expression);

        void RunACSweepAnalysis(ACSweep model, SimulationModel simulationModel);

        OutputExpression AddACSweepOutputExpression(ACSweep model, int index);

        bool RemoveACSweepOutputExpression(ACSweep model, OutputExpression expression);

        /// <summary>
        /// S-parameter ports for AC sweep. Those features are gated by
        /// Utils.SParametersEnabledOption.
        /// </summary>
        SpPort AddACSweepSpPort(ACSweep model);

        bool RemoveACSweepSpPort(ACSweep model, SpPort port);

        /// <summary>
        /// Constructs general settings model from analysis setup model
        /// </summary>
        /// <param name="simulationModel">Analysis setup model to convert</param>
        /// <returns>Settings model</returns>
        AdvancedSettingsModel ConstructAnalysisSettingsModel(AnalysisSetupModel simulationModel);

        /// <summary>
        /// Apply settings to model and save it into a document
        /// </summary>
        /// <param name="settings">Settings model</param>
        void ApplyAnalysisSettings(AdvancedSettingsModel settings);

        /// <summary>
        /// Updates DC sweep parameters list to global parameters list
        /// </summary>
        /// <param name="settings">Settings model</param>
        /// <param name="needVerification">Do we need a verification after update</param>
        void UpdateParametricSweepList(AdvancedSettingsModel settings, bool needVerification);

        /// <summary>
        /// Removes dc sweep parameter
        /// </summary>
        /// <param name="model">Analysis model</param>
        /// <param name="parameter">Parameter to remove</param>
        /// <returns>TRUE - if removed</returns>
        bool RemoveDCSweepParameter(DCSweep model, DCSweepParameter parameter);
        
        /// <summary>
        /// Removes sweep parameter
        /// </summary>
        /// <param name="model">Settings model</param>
        /// <param name="parameter">Parameter to remove</param>
        /// <returns>TRUE - if removed</returns>
        bool RemoveSweepParameter(AdvancedSettingsModel model, SweepParameter parameter);
        
        /// <summary>
        /// Removes sensitivity parameter
        /// </summary>
        /// <param name="model">Settings model</param>
        /// <param name="parameter">Parameter to remove</param>
        /// <returns>TRUE - if removed</returns>
        bool RemoveSensitivityParameter(AdvancedSettingsModel model, SensitivityParameter parameter);
        
        /// <summary>
        /// Resets a sweep parameter's default values, which affects both DC and settings sweep
        /// parameters.
        /// </summary>
        void UpdateSweepParameterDefaultValues(SweepParameterBase parameter);
        
        /// <summary>
        /// Adds global parameter to the settings model
        /// </summary>
        /// <param name="model">Settings model</param>
        /// <param name="index">Global parameter index</param>
        /// <returns>Global parameter</returns>
        GlobalParameter AddGlobalParameter(AdvancedSettingsModel model, int index);

        /// <summary>
        /// Removes global parameter from the settings
        /// </summary>
        /// <param name="model">Settings model</param>
        /// <param name="index">Global parameter index</param>
        /// <returns>TRUE - if removed</returns>
        bool RemoveGlobalParameter(AdvancedSettingsModel model, int index);

        /// <summary>
        /// Callers check CanShowResult before showing; OnShowResult reports it.
        /// </summary>
        void ShowResult(SimulationResult result);

        /// <summary>
        /// By using var command states would this be allowed?
        /// </summary>
        /// <param name="result">Sim result to show</param>
        /// <returns>TRUE - if is allowed</returns>
        bool CanShowResult(SimulationResult result);
        
        /// <summary>
        /// Load a profile config into analysis inputs
        /// </summary>
        /// <param name="result">Sim results to load into inputs</param>
        void LoadProfile(SimulationResult result);
        
        /// <summary>
        /// Removal is reported through OnRemoveResult.
        /// </summary>
        void RemoveResult(SimulationResult result);

        /// <summary>
        /// Lock state changes are reported through OnResultLockChanged.
        /// </summary>
        void LockResult(SimulationResult result);

        /// <summary>
        /// Returns false when the new name is refused.
        /// </summary>
        bool RenameResult(SimulationResult result, string newName);

        void SetResultDescription(SimulationResult result, string description);

        /// <summary>
        /// Gets simulation waves
        /// </summary>
        /// <param name="source">Source <see cref="DataSource"/></param>
        /// <param name="resultType">Analysis <see cref="SimulationResultType"/></param>
        /// <returns>Wave categories</returns>
        Dictionary<string, List<string>> GetSimulationWaves(DataSource source, SimulationResultType resultType);

        /// <summary>
        /// Shows the expression dialog.
        /// </summary>
        /// <param name="data">The data.</param>
        bool ShowOutputExpressionDialog (ref TExpressionData data, Dictionary<string, List<string>> wavesByCategories, List<Measurement> measurements, 
            SimulationResultType resultType,int totalPlots, int totalAxes, string argCaption, bool showAdvanced, bool disableExpr, bool activateMeasurements);

        /// <summary>
        /// Marks the data as stale so that the next check will verify it again.
        /// </summary>
        void SetNeedVerification();

        /// <summary>
        /// Verifies the source schematic.
        /// </summary>
        bool StartVerification();

        /// <summary>
        /// The non-forcing form of StartVerification; it raises OnTryVerification.
        /// </summary>
        bool TryVerification();

        void UpdateVerificationData(DataRepository.VerificationEventArgs eventArg);

        /// <summary>
        /// BeforeFirstVerification, IsDataInValidState and IsVerificationSuccessful are separate
        /// states. Before any check, the others say nothing about success.
        /// </summary>
        bool IsDataInValidState();

        bool BeforeFirstVerification();

        bool IsVerificationSuccessful();

        void SetDigitalNodes(List<DigitalNode> nodes);

        bool AssignSingleModel(IComponent component);

        /// <summary>
        /// needVerification chooses whether the edit makes the verification stale.
        /// </summary>
        void DocumentModified(bool needVerification);

        /// <summary>
        /// Shows the messages on a dedicated panel
        /// and moves corresponding object to the selection
        /// </summary>
        /// <param name="document">Document to show</param>
        /// <param name="items">Objects to select</param>
        void NavigateToObjectList(ISchDocument document, params object[] items);

        /// <summary>
        /// Takes combined OperationPointDisplayType flags.
        /// </summary>
        void SetOpDisplayMode(OperationPointDisplayType displayType);

        /// <summary>
        /// Only unlocked transient results count here.
        /// </summary>
        string GetUnlockedTransientLaunchDate();

        /// <summary>
        /// Gets probe data points from sdf file.
        /// </summary>
        /// <param name="probeName">Name of the probe.</param>
        List<Tuple<float, float>> GetProbeDataPoints(string probeName);

        /// <summary>
        /// Gets the probe display value.
        /// </summary>
        /// <param name="probeName">Name of the probe.</param>
        /// <param name="lastValues">Last VI values from sdf file.</param>
        string GetProbeDisplayValue (string probeName, List<Tuple<string, string, double>> lastValues);

        /// <summary>
        /// Gets last VI values.
        /// </summary>
        List<Tuple<string, string, double>> GetWavesLastValuesFromSdf ();

        /// <summary>
        /// The schematic document the dashboard was opened from.
        /// </summary>
        IDocument GetSourceDocument();

        /// <summary>
        /// Determines runtime changes of interactive probe mode and toggles it if necessary.
        /// </summary>
        /// <param name="value">setIteractiveProbeMode value</param>
        void SetInteractiveProbeMode(bool value);
        /// <summary>
        /// Pairs with SetInteractiveProbeMode. It also matters only when
        /// Utils.InteractiveProbesEnabledOption is on.
        /// </summary>
        bool IsInteractiveProbeModeEnabled();

        /// <summary>
        /// Prepares simulation and runs until it reaches the break point.
        /// <param name="probeList">List of probes to set break points on.</param>
        /// </summary>
        void InitInteractiveProbes(List<ProbeSource> probeList);

        /// <summary>
        /// Updates interactive probes
        /// <param name="probeList">List of probes to update.</param>
        /// </summary>
        void UpdateInteractiveProbes(List<ProbeSource> probeList);

        /// <summary>
        /// Updates single interactive probe
        /// <param name="probe">Probe to update.</param>
        /// </summary>
        void UpdateSingleInteractiveProbe(ProbeSource probe);

        /// <summary>
        /// Gets SMOKE device type for a schematic component
        /// </summary>
        SmokeUtils.SmokeDeviceType GetSmokeDeviceType(ISchComponent schComponent);

        /// <summary>
        /// Inits SmtkDevice instance by given schematic and device type
        /// </summary>
        /// <param name="schComponent">Schematic component</param>
        /// <param name="deviceType">Smoke device type</param>
        /// <returns>SmtkDevice</returns>
        IImplementation InitSmokeModel(ISchComponent schComponent, SmokeUtils.SmokeDeviceType deviceType);

        /// <summary>
        /// Gets schematic parameters for SMOKE
        /// </summary>
        List<SmokeUtils.SmokeParameterInfo> GetSmokeParameters(bool calculateValues, bool collectNetNames);
    }
}
