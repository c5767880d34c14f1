/*
 * Serves as the data layer behind a simulation dashboard for one schematic document. It edits the
 * schematic by placing and removing sources and probes and by assigning simulation and stress
 * models, tracks verification state, and launches analyses by sending commands to the workspace.
 * Much of the work is handed to subscribers through events: the raising method creates the event
 * arguments, lets handlers fill them in, then reads flags such as Successfull back. ConstructModel
 * must run before any member that reads simulationModel, because that model is created lazily and
 * many methods use it without a null check. Results come either from a loaded SDF document's
 * charts or, when none is loaded, straight from the SDF file on disk. Wave names such as v(net),
 * i(part) and name#branch are mapped back to nets, pins and components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Models.Profiles;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using static Melnotro.Simulation.Common.DocumentViews.Models.Verification.Messenger;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Views.Windows;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;
using SDFInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Repositories
{
    public class DataRepository : IRepository
    {
        /// <summary>
        /// Every access to SchDocument resolves through this reference, so the schematic is never
        /// cached beyond what SchDocument returns.
        /// </summary>
        private readonly DXP.ServerDocumentReference documentReference;
        /// <summary>
        /// Null until ConstructModel runs. SetDigitalNodes, CanShowResult, RenameResult,
        /// GetSourceDocument and GetUnlockedResultConfig all read CurrentDataSource or ResultsStep
        /// from it directly.
        /// </summary>
        private SimulationModel simulationModel;
        /// <summary>
        /// The one settings instance for this repository. ConstructAnalysisSettingsModel returns
        /// it, ApplyAnalysisSettings copies into it, and wave listing and smoke calculations read
        /// its reference net, global parameters and deratings.
        /// </summary>
        private AdvancedSettingsModel advancedSettings;
        /// <summary>
        /// StartVerification sets this true unconditionally. TryVerification and
        /// UpdateVerificationData set it true only when the handler did not report a time-limit
        /// overrun. SetNeedVerification clears it.
        /// </summary>
        private bool isDataInValidState;
        /// <summary>
        /// Starts true and is cleared by StartVerification, TryVerification or
        /// UpdateVerificationData, whatever their outcome.
        /// </summary>
        private bool beforeFirstVerification;

        /// <summary>
        /// Built once in the constructor from the SchDocument resolved at that moment.
        /// </summary>
        private InteractiveProbeManager interactiveProbeManager;
        /// <summary>
        /// Changed only through SetInteractiveProbeMode and read back through
        /// IsInteractiveProbeModeEnabled.
        /// </summary>
        private bool isInteractiveProbeModeEnabled;

        /// <summary>
        /// Static, so it is shared by every repository in the process. It is keyed by
        /// GetPathForDigitalNodes: the document's full path for DataSource.Document, the project's
        /// full path otherwise. A new repository for the same schematic therefore sees nodes stored
        /// earlier.
        /// </summary>
        private static readonly Dictionary<string, List<DigitalNode>> digitalNodes = new Dictionary<string, List<DigitalNode>>();

        /// <summary>
        /// Returns the focused workspace document when its kind is SCH (compared
        /// case-insensitively). Otherwise it returns the first SCH document among that document's
        /// siblings, or null when neither exists.
        /// </summary>
        public static IDocument GetSchematicDocument()
        {
            IDocument document = (DXP.GlobalVars.DXPWorkSpace as IWorkspace)?.DM_FocusedDocument();
            if (string.Equals(document?.DM_DocumentKind(), "SCH", StringComparison.OrdinalIgnoreCase))
            {
                return document;
            }

            foreach (IDocument sibling in DocumentHelper.GetSiblings(document))
            {
                if (string.Equals(sibling.DM_DocumentKind(), "SCH", StringComparison.OrdinalIgnoreCase))
                {
                    return sibling;
                }
            }

            return null;
        }

        /// <summary>
        /// documentReference must be assigned before the probe manager is created, because
        /// SchDocument reads it. A new repository always starts as unverified and before its first
        /// verification.
        /// </summary>
        public DataRepository(DXP.ServerDocumentReference documentReference)
        {
            this.documentReference = documentReference;
            advancedSettings = AnalysisModelsConstructor.CreateAdvancedSettingsModel();
            isDataInValidState = false;
            beforeFirstVerification = true;

            interactiveProbeManager = new InteractiveProbeManager(SchDocument);
            isInteractiveProbeModeEnabled = false;
        }

        /// <summary>
        /// Prefers the live schematic data behind the document reference. If the document is not a
        /// schematic interface, or yields null, it falls back to the schematic GlobalConfig last
        /// used in simulation for that document. The value is recomputed on every read.
        /// </summary>
        public ISchDocument SchDocument
        {
            get =>
                (documentReference.Document as ISCH_DocumentInterface)?.GetIData() ??
                GlobalConfig.GetLastUsedInSimulationSchDocument(documentReference.Document);
        }

        public event EventHandler<LaunchAnalysisEventArgs> OnAnalysisLaunching;
        public event EventHandler<SimulationResultType> OnAnalysisLaunched;
        public event EventHandler<SimulationResult> OnShowResult;
        public event EventHandler<SimulationResult> OnRemoveResult;
        public event EventHandler<SimulationResult> OnLoadProfile;
        public event EventHandler<SimulationResult> OnResultLockChanged;
        public event EventHandler<SimulationResultType> OnSaveAnalysisConfigToActiveProfile;

        public event EventHandler<VerificationEventArgs> OnStartVerification;
        public event EventHandler<VerificationEventArgs> OnTryVerification;
        public event EventHandler<VerificationEventArgs> OnGetVerificationSuccessful;
        public event EventHandler<VerificationEventArgs> OnUpdateVerificationData;
        public event EventHandler<VerificationEventArgs> OnUpdateVerificationDataForRelatedDashboards;
        public event EventHandler OnVerificationStatusChanged;
        public event EventHandler<VerificationEventArgs> OnRunAllAnalyzes;

        public event EventHandler<UpdateGlobalParametersEventArgs> OnUpdateParametricSweepList;
        public event EventHandler OnUpdateNodeList;
        public event EventHandler OnUpdateProbeDisplayValues;
        public event EventHandler OnClearSdf;
        public event EventHandler OnInteractiveProbesInitializing;
        public event EventHandler OnInteractiveProbesUpdating;
        public event EventHandler OnInteractiveProbesUpdated;

        /// <summary>
        /// Handlers set these flags; the raising method reads them after the invoke. With no
        /// subscriber every flag stays false, so verification reports failure.
        /// </summary>
        public class VerificationEventArgs : EventArgs
        {
            public bool Successfull { get; set; }
            public bool TimeLimitExceeded { get; set; }
            public bool UpdateRelatedDashboards { get; set; }
            public Dictionary<MessageGroup, Messages> Errors { get; set; }
            public Models.SimulationData.SimulationData SimulationData { get; set; }
        }

        /// <summary>
        /// HideAllCharts is true for single-analysis runs and only for the first analysis in
        /// RunAllAnalyzes.
        /// </summary>
        public class LaunchAnalysisEventArgs : EventArgs
        {
            public SimulationResultType ResultType { get; set; }
            public bool HideAllCharts { get; set; }
        }

        /// <summary>
        /// Carries the settings whose global parameters changed, so handlers can rebuild the
        /// parametric sweep list from them.
        /// </summary>
        public class UpdateGlobalParametersEventArgs : EventArgs
        {
            public AdvancedSettingsModel Settings { get; set; }
        }
        #region Model

        /// <summary>
        /// Idempotent. The first call builds a model with Document as the data source and empty
        /// step models, and later calls return that same instance, so callers' edits to it persist.
        /// </summary>
        public SimulationModel ConstructModel()
        {
            if (simulationModel == null)
            {
                simulationModel = new SimulationModel
                {
                    CurrentDataSource = DataSource.Document,
                    VerificationStep = new VerificationModel(),
                    PreparationStep = new PreparationModel(),
                    AnalysisSetupStep = AnalysisModelsConstructor.CreateAnalysisSetupModel(),
                    ResultsStep = new SimulationResultsModel(),
                };
            }

            return simulationModel;
        }
        #endregion

        #region Preparation

        /// <summary>
        /// Voltage maps to "VSRC" and any other type to "ISRC". Unless placement yields an
        /// ISch_Voltage object, the method stops without refreshing or marking the document.
        /// Otherwise it refreshes the SCH data and marks the document modified with
        /// re-verification.
        /// </summary>
        public SimulationSource AddSimulationSource(PreparationModel model, SimSourceType simSourceType)
        {
            string sourceKind = simSourceType == SimSourceType.Voltage ? "VSRC" : "ISRC";
            if (!(SchDocument?.PlaceSingleSource(sourceKind) is ISch_Voltage))
            {
                return null;
            }

            UpdateDataModel();
            DocumentModified(true);
            return null;
        }

        /// <summary>
        /// Deselects the component and unregisters it from the document that owns it, then
        /// refreshes, marks the document modified and re-verifies. When SchComponent is null the
        /// document steps are skipped, but removal from the model list still runs. The result is
        /// whether the list held the source.
        /// </summary>
        public bool RemoveSimulationSource(PreparationModel model, SimulationSource simulationSource)
        {
            simulationSource.SchComponent?.SetState_Selection(false);
            ISchDocument document = simulationSource.SchComponent?.GetDocument();
            document?.I_UnRegisterFromDocument(simulationSource.SchComponent);

            UpdateDataModel();
            DocumentModified(true);
            return model.SimulationSources.Remove(simulationSource);
        }

        /// <summary>
        /// Unlike source changes, probe changes mark the document modified with needVerification
        /// false, so no verification pass runs.
        /// </summary>
        public ProbeSource AddProbe(PreparationModel model, ProbeType probeType)
        {
            string measurementType = GetMeasurementType(probeType);
            if (SchDocument?.PlaceSingleProbe(measurementType) == null)
            {
                return null;
            }

            UpdateDataModel();
            DocumentModified(false);
            return null;
        }

        /// <summary>
        /// Any probe type other than Current, Power and VoltageDifference falls back to "Voltage".
        /// </summary>
        private string GetMeasurementType(ProbeType probeType)
        {
            switch (probeType)
            {
                case ProbeType.Current:
                    return "Current";
                case ProbeType.Power:
                    return "Power";
                case ProbeType.VoltageDifference:
                    return "VoltageDiff";
                default:
                    return "Voltage";
            }
        }

        /// <summary>
        /// Both probes are unregistered from the document of the first probe. The second probe is
        /// removed from the list whenever it is given, but the return value reflects only the
        /// removal of the first.
        /// </summary>
        public bool RemoveProbeSource(PreparationModel model, ProbeSource probeSource1, ProbeSource probeSource2)
        {
            ISchDocument document = probeSource1?.Probe?.GetDocument();
            if (probeSource2 != null)
            {
                probeSource2.Probe?.SetState_Selection(false);
                document?.I_UnRegisterFromDocument(probeSource2.Probe);
                model.Probes.Remove(probeSource2);
            }

            probeSource1?.Probe?.SetState_Selection(false);
            document?.I_UnRegisterFromDocument(probeSource1.Probe);

            UpdateDataModel();
            DocumentModified(false);
            return model.Probes.Remove(probeSource1);
        }
        #endregion

        #region Verification

        /// <summary>
        /// Only clears the valid flag and notifies listeners; beforeFirstVerification is left as it
        /// is.
        /// </summary>
        public void SetNeedVerification()
        {
            isDataInValidState = false;
            OnVerificationStatusChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Marks the data valid before raising the event, whatever the outcome. Related dashboards
        /// receive the same argument object when a handler asks for it. Listeners are told the
        /// status changed, and the handler's success flag is returned.
        /// </summary>
        public bool StartVerification()
        {
            isDataInValidState = true;
            beforeFirstVerification = false;

            VerificationEventArgs eventArgs = new VerificationEventArgs();
            OnStartVerification?.Invoke(this, eventArgs);
            if (eventArgs.UpdateRelatedDashboards)
            {
                OnUpdateVerificationDataForRelatedDashboards?.Invoke(this, eventArgs);
            }

            OnVerificationStatusChanged?.Invoke(this, null);
            return eventArgs.Successfull;
        }

        /// <summary>
        /// Runs the same steps as StartVerification, but validity follows the handler: true unless
        /// TimeLimitExceeded was set, even when verification failed. For example, Successfull false
        /// and TimeLimitExceeded false leave the data valid and return false.
        /// </summary>
        public bool TryVerification()
        {
            VerificationEventArgs eventArgs = new VerificationEventArgs();
            OnTryVerification?.Invoke(this, eventArgs);
            if (eventArgs.UpdateRelatedDashboards)
            {
                OnUpdateVerificationDataForRelatedDashboards?.Invoke(this, eventArgs);
            }

            isDataInValidState = !eventArgs.TimeLimitExceeded;
            beforeFirstVerification = false;
            OnVerificationStatusChanged?.Invoke(this, null);

            return eventArgs.Successfull;
        }

        /// <summary>
        /// Applies verification results produced elsewhere. The validity rule matches
        /// TryVerification, and there is no forwarding to related dashboards.
        /// </summary>
        public void UpdateVerificationData(VerificationEventArgs eventArgs)
        {
            OnUpdateVerificationData?.Invoke(this, eventArgs);
            isDataInValidState = !eventArgs.TimeLimitExceeded;
            beforeFirstVerification = false;
            OnVerificationStatusChanged?.Invoke(this, null);
        }

        public bool IsDataInValidState()
        {
            return isDataInValidState;
        }

        public bool BeforeFirstVerification()
        {
            return beforeFirstVerification;
        }

        /// <summary>
        /// Asks subscribers for the current result without changing any state. It returns false
        /// when nobody handles the event.
        /// </summary>
        public bool IsVerificationSuccessful()
        {
            VerificationEventArgs eventArgs = new VerificationEventArgs();
            OnGetVerificationSuccessful?.Invoke(this, eventArgs);
            return eventArgs.Successfull;
        }

        /// <summary>
        /// Stores the list under the path of the current data source, replacing any earlier list
        /// for that path. Nothing is stored when no path resolves, for example when there is no
        /// source document.
        /// </summary>
        public void SetDigitalNodes(List<DigitalNode> nodes)
        {
            string pathForDigitalNodes = GetPathForDigitalNodes(simulationModel.CurrentDataSource);
            if (string.IsNullOrEmpty(pathForDigitalNodes))
            {
                return;
            }

            if (!digitalNodes.ContainsKey(pathForDigitalNodes))
            {
                digitalNodes.Add(pathForDigitalNodes, nodes);
            }
            else
            {
                digitalNodes[pathForDigitalNodes] = nodes;
            }
        }

        /// <summary>
        /// Returns the stored list instance itself, so callers share it. When no path resolves or
        /// no list has been stored, a fresh empty list is returned.
        /// </summary>
        private List<DigitalNode> GetDigitalNodes(DataSource source)
        {
            string pathForDigitalNodes = GetPathForDigitalNodes(source);
            if (string.IsNullOrEmpty(pathForDigitalNodes) || !digitalNodes.TryGetValue(pathForDigitalNodes, out List<DigitalNode> nodes))
            {
                return new List<DigitalNode>();
            }

            return nodes;
        }

        /// <summary>
        /// The path is the key into the static digitalNodes map. Document sources use the
        /// document's own path; any other source uses the path of the project that owns the source
        /// document.
        /// </summary>
        private string GetPathForDigitalNodes(DataSource source)
        {
            IDocument document = GetSourceDocument(source);
            IProject project = document?.DM_Project();
            switch (source)
            {
                case DataSource.Document:
                    return document?.DM_FullPath();
                default:
                    return project?.DM_ProjectFullPath();
            }
        }
        #endregion

        #region Document
        /// <summary>
        /// The model kind comes from the first letter of the full physical designator. For example,
        /// "R12" gives Resistor and "c3" gives Capacitor, while "U1" returns false without touching
        /// the component.
        /// </summary>
        public bool AssignSingleModel(IComponent component)
        {
            string fullPhysicalDesignator = component?.DM_FullPhysicalDesignator();
            string subKind = GetSubKind(fullPhysicalDesignator);
            if (string.IsNullOrEmpty(subKind))
            {
                return false;
            }

            ISchComponent schComponent = ComponentHelper.GetSchComponent(component);
            return AssignSingleModel(schComponent, subKind);
        }

        /// <summary>
        /// Only the first character counts, uppercased. L, C and R map to the three passive kinds;
        /// anything else, or an empty name, gives null.
        /// </summary>
        private string GetSubKind(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            char firstChar = char.ToUpper(name[0]);

            switch (firstChar)
            {
                case 'L': return "Inductor";
                case 'C': return "Capacitor";
                case 'R': return "Resistor";
            }

            return null;
        }

        /// <summary>
        /// Reuses the component's current SIM implementation or adds one with an empty model name,
        /// then makes it current. The Value parameter is initialised before the model so that the
        /// parameter snapshot taken in InitComponentModel already includes it and restores it after
        /// the quick-type update.
        /// </summary>
        private bool AssignSingleModel(ISchComponent schComponent, string subKind)
        {
            IImplementation impl = schComponent?.GetState_ImplementationCurrentByModelType("SIM") ??
                                   schComponent?.AddImplementation(string.Empty, "SIM", string.Empty);

            IImplementation implementation = impl;
            if (implementation == null)
            {
                return false;
            }

            implementation.SetState_IsCurrent(true);
            InitComponentValue(schComponent, subKind);
            InitComponentModel(implementation, schComponent, subKind);
            return true;
        }

        /// <summary>
        /// An existing Value parameter is left unchanged. Otherwise, if the kind's parameter
        /// exists, a hidden string Value is added that refers to it by name; for a resistor the
        /// text is "=Resistance". If that parameter is missing, nothing is added.
        /// </summary>
        private void InitComponentValue(ISchComponent schComponent, string subKind)
        {
            ISchParameter paramValue = schComponent.GetState_ParameterByName("Value");
            if (paramValue != null)
            {
                return;
            }

            string paramName = GetComponentValueParamName(subKind);
            ISchParameter param = schComponent.GetState_ParameterByName(paramName);
            if (param == null)
            {
                return;
            }

            string value = "=" + param.GetState_Name();
            ISchParameter added = schComponent.AddParameter(TParameterType.eParameter_STRING, "Value", value);
            added?.SetState_IsHidden(true);
        }

        /// <summary>
        /// Unknown kinds return an empty name, and the lookup in InitComponentValue then usually
        /// finds nothing.
        /// </summary>
        private string GetComponentValueParamName(string subKind)
        {
            switch (subKind)
            {
                case "Resistor":
                    return "Resistance";
                case "Inductor":
                    return "Inductance";
                case "Capacitor":
                    return "Capacitance";
            }

            return string.Empty;
        }

        /// <summary>
        /// Snapshots the text of every parameter, applies the quick-type model update, then writes
        /// the saved texts back so the update does not overwrite user values. Only parameters that
        /// still exist by name are restored; none are recreated. The model editor initialises the
        /// implementation last.
        /// </summary>
        private void InitComponentModel(IImplementation implementation, ISchComponent schComponent, string subKind)
        {
            Dictionary<string, string> storedParams = GetComponentParameters(schComponent);

            // Update implementation params
            ExternalDllsHelper.UpdateModelByQuickType(schComponent, subKind);

            // Restore params
            RestoreComponentParameterValues(schComponent, storedParams);
            InitModel(implementation, schComponent);
        }

        /// <summary>
        /// Builds a name-to-text map of the component's parameters. List entries that are not
        /// ISchParameter are skipped, and when names repeat the first one seen is kept.
        /// </summary>
        private Dictionary<string, string> GetComponentParameters(ISchComponent schComponent)
        {
            Dictionary<string, string> storedParams = new Dictionary<string, string>();

            Melnotro.Edp.Classes.Utils.SafeInterfaceList paramList =
                new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);

            schComponent?.GetState_AllParameters(paramList);
            int count = paramList.GetCount_ISafeInterfaceList();
            for (int i = 0; i < count; i++)
            {
                ISchParameter param = paramList.Get_ISafeInterfaceList(i) as ISchParameter;
                if (param != null)
                {
                    string name = param.GetState_Name();
                    string text = param.GetState_Text();
                    if (!storedParams.ContainsKey(name))
                    {
                        storedParams.Add(name, text);
                    }
                }
            }

            return storedParams;
        }

        /// <summary>
        /// Parameters no longer present on the component are ignored.
        /// </summary>
        private void RestoreComponentParameterValues(ISchComponent schComponent, Dictionary<string, string> storedParams)
        {
            foreach (KeyValuePair<string, string> prm in storedParams)
            {
                ISchParameter param = schComponent.GetState_ParameterByName(prm.Key);
                param?.SetState_Text(prm.Value);
            }
        }

        /// <summary>
        /// Does nothing when no model editor is available.
        /// </summary>
        private void InitModel(IImplementation implementation, ISchComponent schComponent)
        {
            SimSupportImports.ModelEditor?.InitModel(implementation as ISch_Implementation,
                schComponent as ISch_Component);
        }

        /// <summary>
        /// Sends an SCH module command with no parameters to the client's current view. Every
        /// schematic edit in this class calls it before marking the document modified.
        /// </summary>
        private void UpdateDataModel()
        {
            DXP.Utils.MessageRouterSendCommandToModule("SCH:", string.Empty,
                DXP.GlobalVars.Client?.GetCurrentView());
        }

        /// <summary>
        /// Always flags the schematic as modified. A verification pass runs only when the change
        /// can affect the netlist check, as callers decide.
        /// </summary>
        public void DocumentModified(bool needVerification)
        {
            SchDocument?.ServerDocumentBasic().SetModified(true);
            if (needVerification)
            {
                TryVerification();
            }
        }

        /// <summary>
        /// Copies the params array into a list and returns early for a null document or no items.
        /// The workspace's highlight method set is used when the workspace preferences are
        /// available; otherwise selection alone is used.
        /// </summary>
        public void NavigateToObjectList(ISchDocument document, params object[] items)
        {
            if (document == null)
            {
                return;
            }

            List<object> objects = new List<object>();
            foreach (object item in items)
            {
                objects.Add(item);
            }

            if (objects.Count == 0)
            {
                return;
            }

            Melnotro.Edp.Classes.Utils.SafeInterfaceList safeList =
                new Melnotro.Edp.Classes.Utils.SafeInterfaceList(objects);
            IWorkspacePreferences wsp = DXP.GlobalVars.DXPWorkspacePreferences as IWorkspacePreferences;
            if (wsp != null)
            {
                THighlightMethodSet hms = wsp.GetHighlightMethodSet();
                document.Navigate_HighlightObjectList(safeList, hms, true);
            }
            else
            {
                THighlightMethodSet hms = new THighlightMethodSet(new THighlightMethod[]
                    { THighlightMethod.eHighlight_Select });
                document.Navigate_HighlightObjectList(safeList, hms, true);
            }
        }
        #endregion

        #region Operation Point

        /// <summary>
        /// The three Show calls run first with a null name and debug off, before any new value is
        /// set, and for None the method stops right after them. displayType acts as a flag set: an
        /// entry is shown when its Type shares a bit with it, so Voltage|Current shows both.
        /// Voltages go on nets with a "V" suffix, power on components with "W", and currents on
        /// pins with "A".
        /// </summary>
        public void SetOpDisplayMode(OperationPointDisplayType displayType)
        {
            IVirtualParametersManager pm = (DXP.GlobalVars.DXPWorkSpace as IWorkspace)?.DM_FocusedProject()
                ?.DM_GetVirtualParametersManager();
            if (pm == null)
            {
                return;
            }


            // A null name is passed to the Show calls below.
            const string All = null;
            const bool debugMode = false;

            pm.ShowNetsVirtualParameters(debugMode, All);
            pm.ShowComponentsVirtualParameters(debugMode, All);
            pm.ShowPinsVirtualParameters(debugMode, All);

            if (displayType == OperationPointDisplayType.None)
            {
                return;
            }

            foreach (OperationPointDisplayData displayData in GetUnlockedOpDataList())
            {
                if ((displayData.Type & displayType) != 0)
                {
                    string valueString = ExternalDllsHelper.DoubleToString(displayData.Value);
                    switch (displayData.Type)
                    {
                        case OperationPointDisplayType.Voltage:
                            pm.SetNetVirtualParameter(displayData.ElemName, valueString + "V", 0x416cf1u, debugMode);
                            break;
                        case OperationPointDisplayType.Power:
                            pm.SetComponentVirtualParameter(displayData.ElemName, valueString + "W", 0xff5457u,
                                debugMode);
                            break;
                        case OperationPointDisplayType.Current:
                            pm.SetPinVirtualParameter(displayData.ElemName, valueString + "A", 0x2f2fecu, debugMode);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds operating-point labels from the first unlocked operating-point result. If no SDF
        /// document is loaded, it reads last values from the SDF file and keeps only tuples whose
        /// chart id matches. If one is loaded, it reads that chart's source waves. Either way,
        /// entries with the same type and element name (case-insensitive) collapse to one.
        /// </summary>
        private List<OperationPointDisplayData> GetUnlockedOpDataList()
        {
            List<OperationPointDisplayData> displayDataList = new List<OperationPointDisplayData>();

            // Sdf document is not loaded
            if (!SdfUtils.IsSdfDocumentLoaded(SchDocument))
            {
                SdfUtils.ChartInfo chartInfo = GetUnlockedChartInfo(SimulationResultType.OperationPoint);
                if (chartInfo == null)
                {
                    return displayDataList;
                }

                string sdfPath = SdfUtils.GetSdfPath(SchDocument);
                if (string.IsNullOrEmpty(sdfPath))
                {
                    return null;
                }

                List<Tuple<string, string, double>> lastValues =
                    ExternalDllsHelper.LoadWavesLastRealYValues(sdfPath);

                // Scanning runs from the end, so the later of two entries for the same element
                // wins. With v(out) at positions 3 and 7, position 7 is added first and position 3
                // is then skipped.
                for (int i = lastValues.Count - 1; i >= 0; i--)
                {
                    Tuple<string, string, double> tuple = lastValues[i];
                    if (!string.Equals(tuple.Item1, chartInfo.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    string waveName = tuple.Item2;
                    // Values are narrowed to float to match the loaded-document path, which reads
                    // float samples.
                    float value = (float)tuple.Item3;
                    OperationPointDisplayData displayData = GetWaveData(waveName, value);
                    if (displayData != null
                        && displayDataList.FirstOrDefault(x =>
                            x.Type == displayData.Type && string.Equals(x.ElemName, displayData.ElemName,
                                StringComparison.OrdinalIgnoreCase)) == null)
                    {
                        displayDataList.Add(displayData);
                    }
                }

                return displayDataList;
            }

            // Sdf document is loaded
            IChart chart = GetUnlockedChart(SimulationResultType.OperationPoint);
            if (chart == null)
            {
                return displayDataList;
            }

            // The same backward scan with de-duplication, over the loaded chart's source waves.
            for (int i = chart.GetProperty_SourceWaveCount() - 1; i >= 0; i--)
            {
                ISourceWave sourceWave = chart.GetProperty_SourceWave(i);
                OperationPointDisplayData displayData = GetWaveData(sourceWave);
                if (displayData != null
                    && displayDataList.FirstOrDefault(x =>
                        x.Type == displayData.Type && string.Equals(x.ElemName, displayData.ElemName,
                            StringComparison.OrdinalIgnoreCase)) == null)
                {
                    displayDataList.Add(displayData);
                }
            }

            return displayDataList;
        }

        /// <summary>
        /// Operating-point waves are read at their first sample. Waves with no points give null and
        /// are skipped by callers.
        /// </summary>
        private OperationPointDisplayData GetWaveData(ISourceWave wave)
        {
            if (wave.GetProperty_PointCount() == 0)
            {
                return null;
            }

            string waveName = wave.GetProperty_Name();
            float value = wave.GetProperty_YReal(0);
            return GetWaveData(waveName, value);
        }

        /// <summary>
        /// The patterns are tried in order, and the first match decides. For example, "v1#branch"
        /// gives the current into pin 1 of V1 as an absolute value, "ib(Q1)" maps terminal b to
        /// model pin 2 of Q1, "v(out)" gives net out, and "p(R1)" gives the power of R1. Anything
        /// else is treated as a voltage on the wave's base name.
        /// </summary>
        private OperationPointDisplayData GetWaveData(string waveName, float value)
        {
            const RegexOptions ic = RegexOptions.IgnoreCase;

            Match match = Regex.Match(waveName, "(.*)#branch", ic);
            if (match.Success)
            {
                string elemName = match.Result("$1");
                string pinName = GetComponentPosPinName(elemName);
                value = Math.Abs(value);
                return new OperationPointDisplayData(OperationPointDisplayType.Current, pinName, value);
            }

            match = Regex.Match(waveName, @"\bi(.?)\((.*)\)", ic);
            if (match.Success)
            {
                string elemName = match.Result("$2");
                string modelPinName = match.Result("$1");
                string pinName = GetComponentPinName(elemName, modelPinName);
                // For two-pin parts only the magnitude is shown. Multi-pin currents keep their
                // sign, which tells the direction at that pin.
                if (GetComponentPinCount(elemName) == 2)
                {
                    value = Math.Abs(value);
                }

                return new OperationPointDisplayData(OperationPointDisplayType.Current, pinName, value);
            }

            match = Regex.Match(waveName, @"\bv\((.*)\)", ic);
            if (match.Success)
            {
                string netName = match.Result("$1");
                return new OperationPointDisplayData(OperationPointDisplayType.Voltage, netName, value);
            }

            match = Regex.Match(waveName, @"\bp\((.*)\)", ic);
            if (match.Success)
            {
                string elemName = match.Result("$1");
                return new OperationPointDisplayData(OperationPointDisplayType.Power, elemName, value);
            }

            waveName = GetWaveBaseName(waveName);
            return new OperationPointDisplayData(OperationPointDisplayType.Voltage, waveName, value);
        }

        /// <summary>
        /// Strips a trailing _p, _m, _t or _s followed by exactly one digit, ignoring case.
        /// "out_m2" becomes "out", while "out_p12" and "out_x2" are returned unchanged.
        /// </summary>
        private string GetWaveBaseName(string waveName)
        {
            Match match = Regex.Match(waveName, "(.*)(?:_p|_m|_t|_s)\\d$", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                return match.Result("$1");
            }

            return waveName;
        }

        /// <summary>
        /// Returns 0 when no component has that designator, which GetWaveData treats as not
        /// two-pin.
        /// </summary>
        private int GetComponentPinCount(string name)
        {
            return GetComponentByName(name)?.DM_PinCount() ?? 0;
        }

        /// <summary>
        /// Model pin "1" is the positive terminal for branch currents.
        /// </summary>
        private string GetComponentPosPinName(string elemName)
        {
            return GetComponentPinName(elemName, "1");
        }

        /// <summary>
        /// Maps a SPICE terminal to a schematic pin name through the component's SIM Spice Prefix
        /// and port map. Returns an empty string when the component is not found.
        /// </summary>
        private string GetComponentPinName(string name, string modelPinName)
        {
            IComponent component = GetComponentByName(name);
            if (component != null)
            {
                IComponentImplementation implementation = component.DM_CurrentImplementation("SIM");
                string spicePrefix = implementation?.DM_GetParameterByName("Spice Prefix")?.DM_Value() ?? string.Empty;
                string modelPin = GetModelPinByName(spicePrefix, modelPinName);
                return GetComponentPinNameByModelPin(component, implementation, modelPin);
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches the current schematic first, then its siblings, and returns the first component
        /// whose full physical designator matches case-insensitively.
        /// </summary>
        private IComponent GetComponentByName(string name)
        {
            IDocument document = GetCurrentSchematicDocument();
            foreach (IComponent comp in DocumentHelper.GetComponents(document, false))
            {
                if (string.Equals(comp.DM_FullPhysicalDesignator(), name, StringComparison.OrdinalIgnoreCase))
                {
                    return comp;
                }
            }

            foreach (IDocument sibling in DocumentHelper.GetSiblings(document))
            {
                foreach (IComponent comp in DocumentHelper.GetComponents(sibling, false))
                {
                    if (string.Equals(comp.DM_FullPhysicalDesignator(), name, StringComparison.OrdinalIgnoreCase))
                    {
                        return comp;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Follows SPICE node order: collector, base and emitter for a BJT; drain, gate and source
        /// for a FET. So "s" is node 4 (substrate) when the prefix is Q and node 3 otherwise. An
        /// empty or unknown terminal letter falls back to "1", as in "i(R3)".
        /// </summary>
        private string GetModelPinByName(string spicePrefix, string modelPinName)
        {
            if (string.IsNullOrEmpty(modelPinName))
            {
                return "1";
            }

            bool isBjt = string.Equals(spicePrefix, "Q", StringComparison.OrdinalIgnoreCase);

            switch (modelPinName.ToLower())
            {
                case "d": return "1";
                case "g": return "2";
                case "s": return isBjt ? "4" : "3";
                case "c": return "1";
                case "b": return "2";
                case "e": return "3";
            }

            return "1";
        }

        private string GetComponentPinNameByModelPin(
            IComponent component,
            IComponentImplementation implementation,
            string modelPin)
        {
            List<Tuple<string, string[]>> modelPinsBySchPin =
                ExternalDllsHelper.ParsePortMap(implementation?.DM_PortMap());
            return GetComponentPinByModelPin(component, modelPin, modelPinsBySchPin)?.DM_FullPinName() ?? string.Empty;
        }

        private string GetComponentNetNameByModelPin(
            IComponent component,
            string modelPin,
            List<Tuple<string, string[]>> modelPinsBySchPin)
        {
            return GetComponentPinByModelPin(component, modelPin, modelPinsBySchPin)?.DM_NetName() ?? string.Empty;
        }

        /// <summary>
        /// The port map is parsed into pairs of a schematic pin and its model pins. The first pair
        /// whose model pins contain modelPin gives the schematic pin number, which is compared
        /// exactly against each pin's number. For example, the pair ("2", ["1"]) with model pin "1"
        /// selects schematic pin 2. Returns null when nothing matches.
        /// </summary>
        private INetItem GetComponentPinByModelPin(
            IComponent component,
            string modelPin,
            List<Tuple<string, string[]>> modelPinsBySchPin)
        {
            string schPin = modelPinsBySchPin.Find(x => x.Item2.Contains(modelPin))?.Item1;

            int pinCount = component.DM_PinCount();
            for (int i = 0; i < pinCount; i++)
            {
                INetItem netItem = component.DM_Pins(i);
                if (string.Equals(netItem.DM_PinNumber(), schPin, StringComparison.Ordinal))
                {
                    return netItem;
                }
            }

            return null;
        }

        #endregion

        #region Transient

        public void ShowResult(SimulationResult result)
        {
            OnShowResult?.Invoke(this, result);
        }

        /// <summary>
        /// A result can be shown only if its config exists and at least one of its chart ids is
        /// present. With no SDF document loaded, the chart list read from the SDF file is checked.
        /// With one loaded, both visible charts (looked up by id) and hidden charts (compared by
        /// unique id) count.
        /// </summary>
        public bool CanShowResult(SimulationResult result)
        {
            ProjectConfig projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            ResultConfig resultConfig = GlobalConfig.GetResultConfig(projectConfig, SchDocument, result.Name,
                simulationModel.CurrentDataSource);
            if (resultConfig == null)
            {
                return false;
            }

            // Sdf document is not loaded
            if (!SdfUtils.IsSdfDocumentLoaded(SchDocument))
            {
                string sdfPath = SdfUtils.GetSdfPath(SchDocument);
                if (string.IsNullOrEmpty(sdfPath))
                {
                    return false;
                }

                List<SdfUtils.ChartInfo> chartInfos = SdfUtils.LoadChartsInfoFromSdfFile(sdfPath);
                foreach (ChartConfig chartConfig in resultConfig.Charts)
                {
                    if (chartInfos.Find(x => string.Equals(x.Id, chartConfig.Id, StringComparison.OrdinalIgnoreCase)) !=
                        null)
                    {
                        return true;
                    }
                }

                return false;
            }

            // Sdf document is loaded
            SDFInterfaces.IChartCollection chartCollection = SdfUtils.GetLoadedSdfDocument(SchDocument)
                ?.GetProperty_ChartCollection() as SDFInterfaces.IChartCollection;
            if (chartCollection == null)
            {
                return false;
            }

            foreach (ChartConfig chartConfig in resultConfig.Charts)
            {
                if (chartCollection.GetProperty_ChartById(chartConfig.Id) != null)
                {
                    return true;
                }

                int hiddenChartsCount = chartCollection.GetProperty_HiddenChartCount();
                for (int i = 0; i < hiddenChartsCount; i++)
                {
                    SDFInterfaces.IChart chart = chartCollection.GetProperty_HiddenChart(i);
                    if (string.Equals(chart.GetProperty_UniqueId(), chartConfig.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void LoadProfile(SimulationResult result)
        {
            OnLoadProfile?.Invoke(this, result);
        }

        /// <summary>
        /// Displays draw from the first unlocked result of each type, so the operating-point labels
        /// or probe values are rebuilt only when the removed result was unlocked.
        /// </summary>
        public void RemoveResult(SimulationResult result)
        {
            OnRemoveResult?.Invoke(this, result);
            if (result.Type == SimulationResultType.OperationPoint && !result.IsLocked)
            {
                SetOpDisplayMode(simulationModel.AnalysisSetupStep.OperationPoint.DisplayType);
            }
            else if (result.Type == SimulationResultType.Transient && !result.IsLocked)
            {
                UpdateProbeDisplayValues();
            }
        }

        /// <summary>
        /// Locking or unlocking changes which result counts as unlocked, so the matching display is
        /// rebuilt whatever the new state.
        /// </summary>
        public void LockResult(SimulationResult result)
        {
            OnResultLockChanged?.Invoke(this, result);
            if (result.Type == SimulationResultType.OperationPoint)
            {
                SetOpDisplayMode(simulationModel.AnalysisSetupStep.OperationPoint.DisplayType);
            }
            else if (result.Type == SimulationResultType.Transient)
            {
                UpdateProbeDisplayValues();
            }
        }

        /// <summary>
        /// Fails on an empty name, when the result has no config, or when a config with the new
        /// name already exists; for example, renaming to a name another result uses returns false.
        /// On success only the config's name changes, and the project config is flagged as
        /// modified.
        /// </summary>
        public bool RenameResult(SimulationResult result, string newName)
        {
            if (string.IsNullOrEmpty(newName))
            {
                return false;
            }

            ProjectConfig projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            ResultConfig resultConfig = GlobalConfig.GetResultConfig(projectConfig, SchDocument, result.Name,
                simulationModel.CurrentDataSource);
            ResultConfig newConfig = GlobalConfig.GetResultConfig(projectConfig, SchDocument, newName,
                simulationModel.CurrentDataSource);
            if (resultConfig == null || newConfig != null)
            {
                return false;
            }

            resultConfig.Name = newName;
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
            return true;
        }

        /// <summary>
        /// A missing config leaves everything unchanged. Otherwise the description is stored and
        /// the project config is flagged as modified.
        /// </summary>
        public void SetResultDescription(SimulationResult result, string description)
        {
            ProjectConfig projectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            ResultConfig resultConfig = GlobalConfig.GetResultConfig(projectConfig, SchDocument, result.Name,
                simulationModel.CurrentDataSource);
            if (resultConfig == null)
            {
                return;
            }

            resultConfig.Description = description;
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
        }

        private void UpdateProbeDisplayValues()
        {
            OnUpdateProbeDisplayValues?.Invoke(this, null);
        }

        /// <summary>
        /// Runs analyses only after StartVerification succeeds. Charts are cleared once, then
        /// operating point, DC sweep, transient and AC sweep run in that order, with hideAllCharts
        /// true only for the first. OnRunAllAnalyzes fires with the verification result in every
        /// case.
        /// </summary>
        public void RunAllAnalyzes()
        {
            bool verificationResult = StartVerification();
            if (verificationResult)
            {
                ClearSdf();
                RunAnalysis(SimulationResultType.OperationPoint, true);
                RunAnalysis(SimulationResultType.DCSweep, false);
                RunAnalysis(SimulationResultType.Transient, false);
                RunAnalysis(SimulationResultType.ACSweep, false);
            }

            OnRunAllAnalyzes?.Invoke(this, new VerificationEventArgs { Successfull = verificationResult });
        }

        public void RunOperationPointAnalysis(OperationPoint operationPoint, SimulationModel simulationModel)
        {
            ClearSdf();
            RunAnalysis(SimulationResultType.OperationPoint, true);
        }

        public void RunDCSweepAnalysis(DCSweep model, SimulationModel simulationModel)
        {
            ClearSdf();
            RunAnalysis(SimulationResultType.DCSweep, true);
        }

        /// <summary>
        /// The index is clamped to the range 0 to Count, so with 3 expressions an index of 10
        /// appends at 3 and -2 inserts at 0. The new expression has empty texts, zero numeric
        /// fields and a fixed colour.
        /// </summary>
        public OutputExpression AddDCSweepOutputExpression(DCSweep model, int index)
        {
            index = Math.Max(index, 0);
            index = Math.Min(index, model.OutputExpressions.Count);

            OutputExpression expression = new OutputExpression(string.Empty, string.Empty,
                string.Empty, string.Empty, 0, 0, 0x808080u);
            model.OutputExpressions.Insert(index, expression);
            return expression;
        }

        /// <summary>
        /// A starting parameter name is picked first so that default start, stop and step values
        /// can come from the matching component.
        /// </summary>
        public DCSweepParameter AddDCSweepParameter(DCSweep model)
        {
            DCSweepParameter parameter = new DCSweepParameter(GetParameterNameForSweep(model.AvailableParameters),
                new DefValueString(), new DefValueString(), new DefValueString());
            UpdateSweepParameterDefaultValues(parameter);
            model.Parameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Sweeps start as Linear, with defaults filled in the same way as for DC sweep parameters.
        /// </summary>
        public SweepParameter AddSweepParameter(AdvancedSettingsModel model)
        {
            SweepParameter parameter = new SweepParameter(
                GetParameterNameForSweep(model.AvailableParameters),
                new DefValueString(),
                new DefValueString(),
                new DefValueString(),
                SweepType.Linear);
            UpdateSweepParameterDefaultValues(parameter);
            model.Parameters.Add(parameter);
            return parameter;
        }

        public SensitivityParameter AddSensitivityParameter(AdvancedSettingsModel model)
        {
            SensitivityParameter parameter = new SensitivityParameter(
                GetParameterNameForSensitivity(model.AvailableParameters));
            model.SensitivityParameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Prefers the first parameter starting with V, then I, then R, else the first in the list;
        /// an empty list gives null. For ["R1","I2","V3"] the result is "V3".
        /// </summary>
        private string GetParameterNameForSweep(List<string> availableParameters)
        {
            string param = FindParameter(availableParameters, "V");
            if (param != null)
            {
                return param;
            }

            param = FindParameter(availableParameters, "I");
            if (param != null)
            {
                return param;
            }

            param = FindParameter(availableParameters, "R");
            if (param != null)
            {
                return param;
            }

            param = availableParameters.FirstOrDefault();
            return param;
        }

        /// <summary>
        /// Sensitivity prefers R, then C, then L, then the first entry; an empty list gives null.
        /// </summary>
        private string GetParameterNameForSensitivity(List<string> availableParameters)
        {
            string param = FindParameter(availableParameters, "R");
            if (param != null)
            {
                return param;
            }

            param = FindParameter(availableParameters, "C");
            if (param != null)
            {
                return param;
            }

            param = FindParameter(availableParameters, "L");
            if (param != null)
            {
                return param;
            }

            param = availableParameters.FirstOrDefault();
            return param;
        }

        /// <summary>
        /// A case-insensitive prefix test; the first match in list order wins.
        /// </summary>
        private string FindParameter(List<string> availableParameters, string type)
        {
            return availableParameters.Find(x =>
                x.StartsWith(type, StringComparison.OrdinalIgnoreCase));
        }

        public bool RemoveDCSweepOutputExpression(DCSweep model, OutputExpression expression)
        {
            return model.OutputExpressions.Remove(expression);
        }

        /// <summary>
        /// With smoke enabled, components lacking a STRESS implementation get one before the run
        /// starts.
        /// </summary>
        public void RunTransientAnalysis(Transient model, SimulationModel simulationModel)
        {
            ClearSdf();
            if (model.Smoke)
            {
                InitNotExistingSmokeModels();
            }

            RunAnalysis(SimulationResultType.Transient, true);
        }

        public OutputExpression AddTransientOutputExpression(Transient model, int index)
        {
            index = Math.Max(index, 0);
            index = Math.Min(index, model.OutputExpressions.Count);

            OutputExpression expression = new OutputExpression(string.Empty,
                string.Empty, string.Empty, string.Empty, 0, 0, 0x808080u);
            model.OutputExpressions.Insert(index, expression);
            return expression;
        }

        public bool RemoveTransientOutputExpression(Transient model, OutputExpression expression)
        {
            return model.OutputExpressions.Remove(expression);
        }

        public void RunACSweepAnalysis(ACSweep model, SimulationModel simulationModel)
        {
            ClearSdf();
            RunAnalysis(SimulationResultType.ACSweep, true);
        }

        /// <summary>
        /// Index clamping and defaults match AddDCSweepOutputExpression.
        /// </summary>
        public OutputExpression AddACSweepOutputExpression(ACSweep model, int index)
        {
            index = Math.Max(index, 0);
            index = Math.Min(index, model.OutputExpressions.Count);

            OutputExpression expression = new OutputExpression(string.Empty,
                string.Empty, string.Empty, string.Empty, 0, 0, 0x808080u);
            model.OutputExpressions.Insert(index, expression);
            return expression;
        }

        public bool RemoveACSweepOutputExpression(ACSweep model, OutputExpression expression)
        {
            return model.OutputExpressions.Remove(expression);
        }

        /// <summary>
        /// Numbers ports Count + 1 so they stay 1..n. The default name is the first noise source,
        /// or null when there is none.
        /// </summary>
        public SpPort AddACSweepSpPort(ACSweep model)
        {
            SpPort port = new SpPort(model.SpPorts.Count + 1)
            {
                Name = model.NoiseSources.FirstOrDefault()
            };

            model.SpPorts.Add(port);
            return port;
        }

        /// <summary>
        /// Ports after the removed one shift down by one, so removing port 2 of ports 1, 2 and 3
        /// leaves ports 1 and 2. Returns false when the port is not in the list.
        /// </summary>
        public bool RemoveACSweepSpPort(ACSweep model, SpPort port)
        {
            int index = model.SpPorts.IndexOf(port);
            if (index == -1)
            {
                return false;
            }

            model.SpPorts.RemoveAt(index);

            for (int i = index; i < model.SpPorts.Count; i++)
            {
                SpPort modelPort = model.SpPorts[i];
                modelPort.Number--;
            }

            return true;
        }
        #endregion

        #region Settings

        /// <summary>
        /// Puts the setup model's four sweep sub-models into the shared settings object and returns
        /// that same instance on every call.
        /// </summary>
        public AdvancedSettingsModel ConstructAnalysisSettingsModel(AnalysisSetupModel simulationModel)
        {
            advancedSettings.TempSweep = simulationModel.TempSweep;
            advancedSettings.Sweep = simulationModel.Sweep;
            advancedSettings.MonteCarlo = simulationModel.MonteCarlo;
            advancedSettings.Sensitivity = simulationModel.Sensitivity;
            return advancedSettings;
        }

        /// <summary>
        /// Both comparisons run before CopyTo, because the copy overwrites the previous values they
        /// need. A reference-net change (compared case-insensitively) rebuilds the node list and
        /// re-verifies. A change in global parameters rebuilds the sweep list, but verifies there
        /// only when the reference net did not also change, so verification runs once.
        /// </summary>
        public void ApplyAnalysisSettings(AdvancedSettingsModel settings)
        {
            string actualSpiceRefNetName = settings.SpiceRefNetName.ActualValue;
            string previousSpiceRefNetName = advancedSettings.SpiceRefNetName.ActualValue;
            bool spiceIsChanged = !string.Equals(actualSpiceRefNetName, previousSpiceRefNetName,
                StringComparison.OrdinalIgnoreCase);

            List<GlobalParameter> actualGlobalParameters = settings.GlobalParameters;
            List<GlobalParameter> previousGlobalParameters = advancedSettings.GlobalParameters;
            bool globalIsChanged = AreGlobalParametersChanged(actualGlobalParameters, previousGlobalParameters);

            settings.CopyTo(advancedSettings);
            SaveAdvancedConfig(advancedSettings);

            if (spiceIsChanged)
            {
                UpdateNodeListAndStartVerification();
            }

            if (globalIsChanged)
            {
                UpdateParametricSweepList(advancedSettings, !spiceIsChanged);
            }
        }

        /// <summary>
        /// The comparison depends on order. [A=1, B=2] against [B=2, A=1] counts as changed, as
        /// does any difference in count.
        /// </summary>
        private bool AreGlobalParametersChanged(List<GlobalParameter> actualGlobalParameters,
            List<GlobalParameter> previousGlobalParameters)
        {
            if (actualGlobalParameters.Count != previousGlobalParameters.Count)
            {
                return true;
            }

            for (int i = 0; i < actualGlobalParameters.Count; i++)
            {
                if (!GlobalParametersAreEqual(actualGlobalParameters[i], previousGlobalParameters[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Names and values are compared case-sensitively. A null parameter has a null name and
        /// value, so two nulls are equal.
        /// </summary>
        private bool GlobalParametersAreEqual(GlobalParameter x, GlobalParameter y)
        {
            if (!string.Equals(x?.Name, y?.Name))
            {
                return false;
            }

            return string.Equals(x?.Value, y?.Value);
        }

        private void UpdateNodeListAndStartVerification()
        {
            OnUpdateNodeList?.Invoke(this, null);
            TryVerification();
        }

        public void UpdateParametricSweepList(AdvancedSettingsModel settings, bool needVerification)
        {
            UpdateGlobalParametersEventArgs eventArgs = new UpdateGlobalParametersEventArgs {Settings = settings};
            OnUpdateParametricSweepList?.Invoke(this, eventArgs);
            if (needVerification)
            {
                TryVerification();
            }
        }

        /// <summary>
        /// Reloads the profiles and stops when none is active. Each Set call rewrites its own
        /// section of the config string in place. The string is then stored in the active profile,
        /// the profiles are saved, and the string is written to the project config for the current
        /// data source.
        /// </summary>
        private void SaveAdvancedConfig(AdvancedSettingsModel settings)
        {
            SimulationProfileManager.UpdateProfiles();
            if (SimulationProfileManager.ActiveProfile == null)
            {
                return;
            }

            string config = SimulationProfileManager.ActiveProfile.Config;
            SweepConfig.SetTempSweep(ref config, settings, ParamSaveLoadType.Save);
            SweepConfig.SetParamSweep(ref config, settings, ParamSaveLoadType.Save);
            SweepConfig.SetMonteCarlo(ref config, settings, ParamSaveLoadType.Save);
            SweepConfig.SetSensitivity(ref config, settings, ParamSaveLoadType.Save);
            SpiceOptionsConfig.SetOptions(ref config, settings, ParamSaveLoadType.Save);
            StressDeratingsConfig.SetStressDeratings(ref config, settings, ParamSaveLoadType.Save);
            GlobalParametersConfig.SetGlobalParameters(ref config, settings, ParamSaveLoadType.Save);

            SimulationProfileManager.ActiveProfile.Config = config;
            SimulationProfileManager.SaveProfiles();
            GlobalConfig.SetConfigString(GlobalConfig.GetProjectConfig(SchDocument), SchDocument,
                simulationModel.CurrentDataSource, config);
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
        }
        #endregion

        #region Sweep Settings

        public bool RemoveDCSweepParameter(DCSweep model, DCSweepParameter parameter)
        {
            return model.Parameters.Remove(parameter);
        }

        public bool RemoveSweepParameter(AdvancedSettingsModel model, SweepParameter parameter)
        {
            return model.Parameters.Remove(parameter);
        }

        public bool RemoveSensitivityParameter(AdvancedSettingsModel model, SensitivityParameter parameter)
        {
            return model.SensitivityParameters.Remove(parameter);
        }

        /// <summary>
        /// The parameter name is looked up as a component designator. With no match the generic
        /// defaults apply; sources and other components get defaults based on their own values.
        /// </summary>
        public void UpdateSweepParameterDefaultValues(SweepParameterBase parameter)
        {
            IComponent paramComp = GetComponentByName(parameter.Name);
            if (paramComp == null)
            {
                SetParamDefaultValues(parameter);
                return;
            }

            if (ComponentHelper.IsSource(paramComp))
            {
                SetSourceParamDefaultValues(paramComp, parameter);
            }
            else
            {
                SetComponentParamDefaultValues(paramComp, parameter);
            }
        }

        /// <summary>
        /// DC sources take their magnitude from Value, other sources from DC Magnitude. A nonzero
        /// value v gives a sweep from 0 to v in steps of 0.1v; for v = 5 that is 0, 5 and 0.5. A
        /// zero value gives 1 to 10 in steps of 1.
        /// </summary>
        private void SetSourceParamDefaultValues(IComponent component, SweepParameterBase parameter)
        {
            bool useValue = string.Equals(GetParameterValue(component, "SubKind"), "DC Source",
                StringComparison.OrdinalIgnoreCase);
            string value = GetParameterValue(component, "Value");
            string magnitude = GetParameterValue(component, "DC Magnitude");
            double v = ExternalDllsHelper.StringToDouble(useValue ? value : magnitude);
            if (!v.Equals(0))
            {
                parameter.SetDefaultValues(0.ToString(),
                    ExternalDllsHelper.DoubleToSpiceString(v),
                    ExternalDllsHelper.DoubleToSpiceString(0.1 * v));
            }
            else
            {
                parameter.SetDefaultValues(1.ToString(), 10.ToString(), 1.ToString());
            }
        }

        /// <summary>
        /// A nonzero Value sweeps from 50% to 150% in steps of 10%; a value of 10k gives 5k, 15k
        /// and 1k. At zero, resistors (Spice Prefix R) get 1K to 100K in steps of 10K, and anything
        /// else gets the generic defaults.
        /// </summary>
        private void SetComponentParamDefaultValues(IComponent component, SweepParameterBase parameter)
        {
            bool isResistor = string.Equals(GetParameterValue(component, "Spice Prefix"), "R",
                StringComparison.OrdinalIgnoreCase);
            double paramValue = ExternalDllsHelper.StringToDouble(GetParameterValue(component, "Value"));
            if (!paramValue.Equals(0))
            {
                parameter.SetDefaultValues(ExternalDllsHelper.DoubleToSpiceString(0.5 * paramValue),
                    ExternalDllsHelper.DoubleToSpiceString(1.5 * paramValue),
                    ExternalDllsHelper.DoubleToSpiceString(0.1 * paramValue));
            }
            else
            {
                if (isResistor)
                {
                    parameter.SetDefaultValues("1K", "100K", "10K");
                }
                else
                {
                    SetParamDefaultValues(parameter);
                }
            }
        }

        /// <summary>
        /// The generic start, stop and step are used when no component or value is available.
        /// </summary>
        private void SetParamDefaultValues(SweepParameterBase parameter)
        {
            parameter.SetDefaultValues("1n", "1u", "100n");
        }

        private string GetParameterValue(IComponent component, string name)
        {
            return GetParameter(component, name)?.DM_Value() ?? string.Empty;
        }

        /// <summary>
        /// Component-level parameters take precedence over those of the SIM implementation. A
        /// missing parameter becomes an empty string in GetParameterValue.
        /// </summary>
        private IParameter GetParameter(IComponent component, string name)
        {
            IParameter parameter = component?.DM_GetParameterByName(name);
            return parameter ?? component?.DM_CurrentImplementation("SIM")?.DM_GetParameterByName(name);
        }
        #endregion

        #region Global Parameters

        /// <summary>
        /// The index may equal Count, which appends; anything outside 0 to Count returns null. New
        /// parameters start with the value "0" and a unique name.
        /// </summary>
        public GlobalParameter AddGlobalParameter(AdvancedSettingsModel model, int index)
        {
            if (index < 0 || index > model.GlobalParameters.Count)
            {
                return null;
            }

            GlobalParameter parameter = new GlobalParameter
            {
                Name = GenerateGlobalParameterName(model),
                Value = "0"
            };

            model.GlobalParameters.Insert(index, parameter);
            return parameter;
        }

        /// <summary>
        /// Picks the smallest Parameter{n}, counting from 1, that is not already used, ignoring
        /// case. With Parameter1 and parameter2 present, the result is Parameter3.
        /// </summary>
        private string GenerateGlobalParameterName(AdvancedSettingsModel model)
        {
            int index = 1;
            while (true)
            {
                string name = $"Parameter{index}";
                if (!model.GlobalParameters.Any(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    return name;
                }

                index++;
            }
        }

        /// <summary>
        /// Returns false for any index outside 0 to Count - 1.
        /// </summary>
        public bool RemoveGlobalParameter(AdvancedSettingsModel model, int index)
        {
            if (index < 0 || index >= model.GlobalParameters.Count)
            {
                return false;
            }

            model.GlobalParameters.RemoveAt(index);
            return true;
        }
        #endregion

        #region Common

        public IDocument GetSourceDocument()
        {
            return GetSourceDocument(simulationModel.CurrentDataSource);
        }

        /// <summary>
        /// A schematic that belongs to no project (the free-documents project) is always its own
        /// source. Otherwise the Document source uses the schematic, and any other source uses the
        /// project's flattened document.
        /// </summary>
        private IDocument GetSourceDocument(DataSource dataSource)
        {
            IDocument schDocument = GetCurrentSchematicDocument();
            IProject schDocProject = schDocument?.DM_Project();
            if (schDocProject == DXP.GlobalVars.DXPWorkSpace.DM_FreeDocumentsProject() as IProject)
            {
                return schDocument;
            }

            switch (dataSource)
            {
                case DataSource.Document:
                    return schDocument;
                default:
                    return schDocProject?.DM_DocumentFlattened();
            }
        }

        /// <summary>
        /// Matches SchDocument's document name against the full paths of the focused schematic and
        /// its siblings. When nothing matches, it falls back to the focused schematic.
        /// </summary>
        private IDocument GetCurrentSchematicDocument()
        {
            string fileName = SchDocument?.GetState_DocumentName();

            IDocument schematicDoc = GetSchematicDocument();
            if (string.Equals(schematicDoc?.DM_FullPath(), fileName, StringComparison.OrdinalIgnoreCase))
            {
                return schematicDoc;
            }

            foreach (IDocument sibling in DocumentHelper.GetSiblings(schematicDoc))
            {
                if (string.Equals(sibling.DM_FullPath(), fileName, StringComparison.OrdinalIgnoreCase))
                {
                    return sibling;
                }
            }

            return schematicDoc;
        }
        #endregion

        #region Launch Analysis

        private void SaveAnalysisConfigToActiveProfile(SimulationResultType resultType)
        {
            OnSaveAnalysisConfigToActiveProfile?.Invoke(this, resultType);
        }

        private void BeforeLaunchAnalysis(SimulationResultType resultType, bool hideAllCharts)
        {
            LaunchAnalysisEventArgs eventArgs = new LaunchAnalysisEventArgs
            {
                ResultType = resultType,
                HideAllCharts = hideAllCharts,
            };

            OnAnalysisLaunching?.Invoke(this, eventArgs);
        }

        private void AfterLaunchAnalysis(SimulationResultType resultType)
        {
            OnAnalysisLaunched?.Invoke(this, resultType);
        }

        /// <summary>
        /// The config is saved to the active profile first so the run picks it up. Launching
        /// listeners are notified before the run command is sent, and launched listeners after it.
        /// </summary>
        private void RunAnalysis(SimulationResultType resultType, bool hideAllCharts)
        {
            SaveAnalysisConfigToActiveProfile(resultType);
            BeforeLaunchAnalysis(resultType, hideAllCharts);
            RunActiveProfileAnalysis();
            AfterLaunchAnalysis(resultType);
        }

        /// <summary>
        /// Builds a pipe-separated Key=Value command for the workspace report generator. The last
        /// key names the schematic document whose dashboard config applies; a null document leaves
        /// that value empty.
        /// </summary>
        private void RunActiveProfileAnalysis()
        {
            string cmdLine = string.Empty;
            cmdLine = cmdLine
                      + @"ObjectKind=Simulator|Kind=AdvSimNetlist"
                      + @"|DoEditProperties=False"
                      + @"|DoReportStatus=False"
                      + @"|Action=Run"
                      + @"|DefaultCaption=True"
                      + @"|ReturnGeneratedDocuments=False";

            cmdLine += "|SimulationDashboardConfig=Document=" + SchDocument?.GetState_DocumentName();
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:GenerateReport", cmdLine,
                DXP.GlobalVars.Client?.GetCurrentView());
        }
        #endregion

        #region Waves

        private void ClearSdf()
        {
            OnClearSdf?.Invoke(this, null);
        }

        /// <summary>
        /// Fills the shared wave-group object after clearing it. Digital nodes become d(name). Nets
        /// become v(name), except empty names, the SPICE reference net and nets already listed as
        /// digital nodes. Each component with a designator and a SIM Spice Prefix adds output names
        /// keyed on the prefix's first letter, complex for AC sweep. Constants follow, plus
        /// "frequency" for AC or "time" for transient. Empty categories are dropped before the map
        /// is returned.
        /// </summary>
        public Dictionary<string, List<string>> GetSimulationWaves(DataSource source, SimulationResultType resultType)
        {
            ExternalDllsHelper.WaveGroups waveGroups = ExternalDllsHelper.GetWaveGroups();
            waveGroups.ClearCategories();

            List<DigitalNode> allNodes = GetDigitalNodes(source);
            foreach (DigitalNode digitalNode in allNodes)
            {
                string digitalWaveName = GetDigitalWaveName(digitalNode.Name);
                waveGroups.All.Add(digitalWaveName);
                waveGroups.Digital.Add(digitalWaveName);
            }

            IDocument document = GetSourceDocument(source);

            string spiceRefNetName = advancedSettings.SpiceRefNetName.ActualValue;

            foreach (INet net in DocumentHelper.GetNets(document))
            {
                string netName = net.DM_FullNetName();
                if (!string.IsNullOrEmpty(netName)
                    && !string.Equals(netName, spiceRefNetName, StringComparison.OrdinalIgnoreCase)
                    && allNodes.Find(x => x.Kind == DigitalNode.KindDigital &&
                                          string.Equals(x.Name, netName, StringComparison.OrdinalIgnoreCase)) ==
                    null)
                {
                    string nodeVoltageWaveName = GetNodeVoltageWaveName(netName);
                    waveGroups.All.Add(nodeVoltageWaveName);
                    waveGroups.NodeVoltages.Add(nodeVoltageWaveName);
                }
            }

            bool isComplex = resultType == SimulationResultType.ACSweep;

            foreach (IComponent component in DocumentHelper.GetComponents(document, true))
            {
                string desName = component.DM_FullPhysicalDesignator();
                if (string.IsNullOrEmpty(desName))
                {
                    continue;
                }

                string prefix = component.DM_CurrentImplementation("SIM")?.DM_GetParameterByName("Spice Prefix")
                    ?.DM_Value();
                if (string.IsNullOrEmpty(prefix))
                {
                    continue;
                }

                char prefixChar = prefix.First();
                Tuple<IEnumerable<string>, IEnumerable<int>> outputParamNames = isComplex
                    ? ExternalDllsHelper.GetComplexOutputParamNames(prefixChar)
                    : ExternalDllsHelper.GetDoubleOutputParamNames(prefixChar);

                // The two sequences are walked in step, and the walk stops at the end of the
                // shorter one.
                using (IEnumerator<string> nameEnumerator = outputParamNames.Item1.GetEnumerator())
                using (IEnumerator<int> catEnumerator = outputParamNames.Item2.GetEnumerator())
                {
                    while (nameEnumerator.MoveNext() && catEnumerator.MoveNext())
                    {
                        int category = catEnumerator.Current;
                        string waveName = nameEnumerator.Current + "(" + desName + ")";
                        List<string> categoryWaves = waveGroups.GetCategoryByIndex(category);
                        // A name whose category is All itself is added only once. A category index
                        // that maps to null still puts the name in All.
                        if (!ReferenceEquals(categoryWaves, waveGroups.All))
                        {
                            waveGroups.All.Add(waveName);
                        }

                        categoryWaves?.Add(waveName);
                    }
                }
            }

            IEnumerable<string> constantsList = isComplex
                ? ExternalDllsHelper.GetComplexConstantsList()
                : ExternalDllsHelper.GetDoubleConstantsList();

            foreach (string constant in constantsList)
            {
                waveGroups.All.Add(constant);
                waveGroups.Constants.Add(constant);
            }

            if (resultType == SimulationResultType.ACSweep)
            {
                waveGroups.All.Add("frequency");
                waveGroups.Constants.Add("frequency");
            }
            else if (resultType == SimulationResultType.Transient)
            {
                waveGroups.All.Add("time");
                waveGroups.Constants.Add("time");
            }

            waveGroups.RemoveEmptyCategories();
            return waveGroups.WavesByCategories;
        }

        private string GetDigitalWaveName(string netName)
        {
            return "d(" + netName + ")";
        }

        private string GetNodeVoltageWaveName(string netName)
        {
            return "v(" + netName + ")";
        }

        /// <summary>
        /// Function categories are matched to their lists by position, and empty categories are
        /// skipped. Measurements are edited as copies, so cancelling leaves the caller's list
        /// untouched. On OK the expression data is written back through ref and the caller's
        /// measurements are replaced. ShowDialog returns a nullable bool, so only an explicit true
        /// counts as acceptance.
        /// </summary>
        public bool ShowOutputExpressionDialog(
            ref SDFInterfaces.TExpressionData data,
            Dictionary<string, List<string>> wavesByCategories,
            List<Measurement> measurements,
            SimulationResultType resultType,
            int totalPlots,
            int totalAxes,
            string argCaption,
            bool showAdvanced,
            bool disableExpr,
            bool activateMeasurements)
        {
            bool isComplex = resultType == SimulationResultType.ACSweep;

            Dictionary<string, List<string>> functionDictionary = new Dictionary<string, List<string>>();
            List<string> functionCategories = ExternalDllsHelper.GetFunctionCategories().ToList();
            for (int i = 0; i < functionCategories.Count; i++)
            {
                string category = functionCategories[i];
                List<string> functions = isComplex
                    ? ExternalDllsHelper.GetComplexFuncList(i).ToList()
                    : ExternalDllsHelper.GetDoubleFuncList(i).ToList();
                if (functions.Count > 0)
                {
                    functionDictionary.Add(category, functions.ToList());
                }
            }

            List<Measurement> measurementsCopy = measurements?.ConvertAll(x => x.Copy());
            List<string> measurementTypes = ExternalDllsHelper.GetMeasurementTypes();
            AddExpressionWindowModel model = new AddExpressionWindowModel(data, totalPlots, totalAxes, isComplex,
                showAdvanced, disableExpr, activateMeasurements, wavesByCategories, functionDictionary,
                measurementsCopy, measurementTypes);
            EditExpressionWindow window =
                new EditExpressionWindow(new AddExpressionWindowViewModel(model));
            if (!string.IsNullOrEmpty(argCaption))
            {
                window.Title = argCaption;
            }

            if (window.ShowDialog() == true)
            {
                data = model.GetExpressionData();
                measurements?.Clear();
                measurements?.AddRange(model.Measurements);
                return true;
            }

            return false;
        }

        #endregion

        #region Interactive Probes

        /// <summary>
        /// The initialising event fires only when the mode is switched on.
        /// </summary>
        public void SetInteractiveProbeMode(bool value)
        {
            isInteractiveProbeModeEnabled = value;
            if (value)
            {
                OnInteractiveProbesInitializing?.Invoke(this, null);
            }
        }

        public bool IsInteractiveProbeModeEnabled()
        {
            return isInteractiveProbeModeEnabled;
        }

        public void InitInteractiveProbes(List<ProbeSource> probeList)
        {
            interactiveProbeManager.Initialize(probeList);
        }

        /// <summary>
        /// The finally block pairs every Updating event with an Updated event, even when the
        /// manager throws.
        /// </summary>
        public void UpdateInteractiveProbes(List<ProbeSource> probeList)
        {
            OnInteractiveProbesUpdating?.Invoke(this, null);
            try
            {
                interactiveProbeManager.UpdateInteractiveProbes(probeList);
            }
            finally
            {
                OnInteractiveProbesUpdated?.Invoke(this, null);
            }
        }

        public void UpdateSingleInteractiveProbe(ProbeSource probe)
        {
            OnInteractiveProbesUpdating?.Invoke(this, null);
            try
            {
                interactiveProbeManager.UpdateSingleInteractiveProbe(probe);
            }
            finally
            {
                OnInteractiveProbesUpdated?.Invoke(this, null);
            }
        }

        #endregion

        #region Probing

        /// <summary>
        /// Reads OPTION_SpiceRefNode from the config of the unlocked transient result. A probe
        /// named "V_" plus that net, such as "V_0" for reference net 0, is the ground voltage
        /// probe; a missing option gives false.
        /// </summary>
        private bool IsVoltageGndProbe(string probeName)
        {
            ResultConfig resultConfig = GetUnlockedResultConfig(SimulationResultType.Transient);
            if (!Models.Config.Utils.GetParamValue(resultConfig?.Config, "OPTION_SpiceRefNode", out string spiceRefNetName, true))
            {
                return false;
            }

            string netNameForVoltageGnd = "V_" + spiceRefNetName;
            return string.Equals(probeName, netNameForVoltageGnd, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The chart id comes from the result config's chart whose Name equals the config's Type.
        /// That id is then looked up in the chart list read from the SDF file, or taken from the
        /// loaded chart when the SDF document is open.
        /// </summary>
        private SdfUtils.ChartInfo GetUnlockedChartInfo(SimulationResultType resultType)
        {
            ResultConfig resultConfig = GetUnlockedResultConfig(resultType);
            if (resultConfig == null)
            {
                return null;
            }

            // Sdf document is not loaded
            if (!SdfUtils.IsSdfDocumentLoaded(SchDocument))
            {
                string sdfPath = SdfUtils.GetSdfPath(SchDocument);
                if (string.IsNullOrEmpty(sdfPath))
                {
                    return null;
                }

                List<SdfUtils.ChartInfo> chartInfos = SdfUtils.LoadChartsInfoFromSdfFile(sdfPath);
                string tabName = resultConfig.Type;
                string chartIdToFind = resultConfig.Charts
                    .Find(x => string.Equals(x.Name, tabName, StringComparison.OrdinalIgnoreCase))?.Id;
                return chartInfos.Find(x => string.Equals(x.Id, chartIdToFind, StringComparison.OrdinalIgnoreCase));
            }

            // Sdf document is loaded
            IChart chart = GetUnlockedChart(resultType);
            return chart == null ? null : new SdfUtils.ChartInfo
            {
                Name = chart.GetProperty_Name(),
                Id = chart.GetProperty_UniqueId()
            };
        }

        /// <summary>
        /// Uses the same Name-to-Type match as GetUnlockedChartInfo, but searches only the charts
        /// of the loaded SDF document.
        /// </summary>
        private SDFInterfaces.IChart GetUnlockedChart(SimulationResultType resultType)
        {
            ResultConfig resultConfig = GetUnlockedResultConfig(resultType);
            if (resultConfig == null)
            {
                return null;
            }

            IEnumerable<SDFInterfaces.IChart> charts =
                SdfUtils.GetCurrentCharts(SdfUtils.GetLoadedSdfDocument(SchDocument));
            string tabName = resultConfig.Type;
            string chartIdToFind = resultConfig.Charts
                .Find(x => string.Equals(x.Name, tabName, StringComparison.OrdinalIgnoreCase))?.Id;
            return charts.FirstOrDefault(x =>
                string.Equals(x.GetProperty_UniqueId(), chartIdToFind, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Takes the first unlocked result of the type in ResultsStep order. When none exists, a
        /// null name is passed to GlobalConfig.
        /// </summary>
        private ResultConfig GetUnlockedResultConfig(SimulationResultType resultType)
        {
            SimulationResult resultToFind = simulationModel.ResultsStep.Results
                .FirstOrDefault(x => x.Type == resultType && !x.IsLocked);

            string resultNameToFind = resultToFind?.Name;
            return GlobalConfig.GetResultConfig(GlobalConfig.GetProjectConfig(SchDocument), SchDocument,
                resultNameToFind, simulationModel.CurrentDataSource);
        }

        /// <summary>
        /// Returns null when there is no unlocked transient config.
        /// </summary>
        public string GetUnlockedTransientLaunchDate()
        {
            ResultConfig resultConfig = GetUnlockedResultConfig(SimulationResultType.Transient);
            return resultConfig?.Date;
        }

        /// <summary>
        /// The ground probe gives a flat zero line from x = 0 to float.MaxValue. Returns null when
        /// there is no unlocked transient chart. Otherwise the probe's wave is looked up, with its
        /// sign flipped for _NEG pins.
        /// </summary>
        public List<Tuple<float, float>> GetProbeDataPoints(string probeName)
        {
            if (IsVoltageGndProbe(probeName))
            {
                return new List<Tuple<float, float>>
                {
                    new Tuple<float, float>(0, 0),
                    new Tuple<float, float>(float.MaxValue, 0)
                };
            }

            SdfUtils.ChartInfo chartInfo = GetUnlockedChartInfo(SimulationResultType.Transient);
            if (chartInfo == null)
            {
                return null;
            }

            string waveNameToFind = GetWaveNameByProbeName(probeName, out bool inverted);
            return GetWavePoints(chartInfo.Id, waveNameToFind, inverted);
        }

        /// <summary>
        /// Returns "0" for the ground probe and null when there is no unlocked transient chart.
        /// lastValues holds (chart id, wave name, value) tuples, as built by
        /// GetWavesLastValuesFromSdf.
        /// </summary>
        public string GetProbeDisplayValue(string probeName, List<Tuple<string, string, double>> lastValues)
        {
            if (IsVoltageGndProbe(probeName))
            {
                return 0.ToString();
            }

            SdfUtils.ChartInfo chartInfo = GetUnlockedChartInfo(SimulationResultType.Transient);
            if (chartInfo == null)
            {
                return null;
            }

            string waveNameToFind = GetWaveNameByProbeName(probeName, out bool inverted);
            return GetWaveLastPointValue(chartInfo.Id, waveNameToFind, inverted, lastValues);
        }

        /// <summary>
        /// The V_ form is tried first, so "V_net_NEG" gives "v(net_NEG)". Otherwise the lazy groups
        /// split on the first underscore and strip an optional _POS or _NEG: "I_R1_NEG" gives
        /// "I(R1)" with inverted true, and "P_R2" gives "P(R2)". A name without an underscore gives
        /// null.
        /// </summary>
        private string GetWaveNameByProbeName(string probeName, out bool inverted)
        {
            inverted = false;
            if (string.IsNullOrEmpty(probeName))
            {
                return null;
            }

            const RegexOptions ic = RegexOptions.IgnoreCase;

            Match match = Regex.Match(probeName, @"\bV_(.*)", ic);
            if (match.Success)
            {
                string netName = match.Result("$1");
                return "v(" + netName + ")";
            }

            const string PosPin = "_POS";
            const string NegPin = "_NEG";

            match = Regex.Match(probeName, $"(.*?)_(.*?)({PosPin}|{NegPin})?$", ic);
            if (match.Success)
            {
                string prefix = match.Result("$1");
                string pinName = match.Result("$2");
                string pinType = match.Result("$3");
                inverted = string.Equals(pinType, NegPin, StringComparison.OrdinalIgnoreCase);
                return prefix + "(" + pinName + ")";
            }

            return null;
        }

        /// <summary>
        /// The wrapper opens the schematic's SDF document and is disposed by the using block. Waves
        /// are scanned from last to first and compared by base name, so the latest matching wave is
        /// returned. Its points are negated when inverted. An empty list means the chart or wave
        /// was not found.
        /// </summary>
        private List<Tuple<float, float>> GetWavePoints(string chartId, string waveNameToFind, bool inverted)
        {
            using (SdfUtils.SdfDocumentWrapper wrapper = new SdfUtils.SdfDocumentWrapper(SchDocument))
            {
                IChart chart = SdfUtils.GetCurrentCharts(wrapper.SdfDocument)
                    .FirstOrDefault(x => string.Equals(x.GetProperty_UniqueId(), chartId,
                        StringComparison.OrdinalIgnoreCase));
                if (chart == null)
                {
                    return new List<Tuple<float, float>>();
                }

                for (int i = chart.GetProperty_SourceWaveCount() - 1; i >= 0; i--)
                {
                    ISourceWave sourceWave = chart.GetProperty_SourceWave(i);
                    if (string.Equals(GetWaveBaseName(sourceWave.GetProperty_Name()), waveNameToFind,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        List<Tuple<float, float>> wavePoints = new List<Tuple<float, float>>();

                        int pointCount = sourceWave.GetProperty_PointCount();
                        for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                        {
                            float x = sourceWave.GetProperty_XReal(pointIndex);
                            float y = sourceWave.GetProperty_YReal(pointIndex);
                            if (inverted)
                            {
                                y *= -1;
                            }

                            wavePoints.Add(Tuple.Create(x, y));
                        }

                        return wavePoints;
                    }
                }
            }

            return new List<Tuple<float, float>>();
        }

        /// <summary>
        /// Gives one (chart id, wave name, last y value) tuple per wave. When no SDF document is
        /// loaded, the values come from the file, and a missing path gives an empty list. When one
        /// is loaded, waves with no points are skipped.
        /// </summary>
        public List<Tuple<string, string, double>> GetWavesLastValuesFromSdf()
        {
            if (!SdfUtils.IsSdfDocumentLoaded(SchDocument))
            {
                string sdfPath = SdfUtils.GetSdfPath(SchDocument);
                if (string.IsNullOrEmpty(sdfPath))
                {
                    return new List<Tuple<string, string, double>>();
                }

                return ExternalDllsHelper.LoadWavesLastRealYValues(sdfPath);
            }

            List<Tuple<string, string, double>> lastValues = new List<Tuple<string, string, double>>();
            IEnumerable<IChart> charts = SdfUtils.GetCurrentCharts(SdfUtils.GetLoadedSdfDocument(SchDocument));
            foreach (IChart chart in charts)
            {
                string chartId = chart.GetProperty_UniqueId();
                int waveCount = chart.GetProperty_SourceWaveCount();
                for (int i = 0; i < waveCount; i++)
                {
                    ISourceWave wave = chart.GetProperty_SourceWave(i);
                    int pointCount = wave.GetProperty_PointCount();
                    if (pointCount == 0)
                    {
                        continue;
                    }

                    string waveName = wave.GetProperty_Name();
                    float value = wave.GetProperty_YReal(pointCount - 1);
                    lastValues.Add(Tuple.Create(chartId, waveName, (double)value));
                }
            }

            return lastValues;
        }

        /// <summary>
        /// FindLast picks the latest matching tuple, which matches the backward scans used
        /// elsewhere. Names are compared by base name, and the value is negated for inverted
        /// probes. Returns null when no tuple matches.
        /// </summary>
        private string GetWaveLastPointValue(
            string chartId,
            string waveNameToFind,
            bool inverted,
            List<Tuple<string, string, double>> lastValues)
        {
            Tuple<string, string, double> tuple = lastValues.FindLast(x =>
                string.Equals(x.Item1, chartId, StringComparison.OrdinalIgnoreCase)
                && string.Equals(GetWaveBaseName(x.Item2), waveNameToFind, StringComparison.OrdinalIgnoreCase));

            if (tuple == null)
            {
                return null;
            }

            double value = tuple.Item3;
            if (inverted)
            {
                value *= -1;
            }

            return ExternalDllsHelper.DoubleToString(value);
        }

        #endregion

        #region Analysis Control

        /// <summary>
        /// Abort is requested only when an SDF document is loaded and supports simulation commands;
        /// otherwise the call does nothing.
        /// </summary>
        public void StopCurrentAnalysis()
        {
            if (SdfUtils.IsSdfDocumentLoaded(SchDocument))
            {
                (SdfUtils.GetLoadedSdfDocument(SchDocument) as SDFInterfaces.ISimViewCommands)?.AbortSimulation(
                    new StringBuilder()
                );
            }
        }

        #endregion

        #region Smoke

        /// <summary>
        /// Only components without a current STRESS implementation are handled. A "Stress
        /// DeviceType" parameter on the SIM implementation decides the type directly; otherwise the
        /// type is inferred from the component's parameters.
        /// </summary>
        private void InitNotExistingSmokeModels()
        {
            IDocument document = GetSourceDocument();
            foreach (IComponent component in DocumentHelper.GetComponents(document, true))
            {
                IComponentImplementation smokeImpl = component.DM_CurrentImplementation("STRESS");
                if (smokeImpl == null)
                {
                    IComponentImplementation simImpl = component.DM_CurrentImplementation("SIM");
                    IParameter typeParam = simImpl?.DM_GetParameterByName("Stress DeviceType");
                    if (typeParam != null)
                    {
                        InitSmokeModelByServerSimModelParameters(component, typeParam);
                    }
                    else
                    {
                        InitSmokeModelByComponentParameters(component, simImpl);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the STRESS implementation for the named type, then moves each "Stress
        /// &lt;name&gt;" parameter of the SIM implementation into the &lt;name&gt; parameter of the
        /// new implementation and deletes it from SIM. The type parameter is removed last. If
        /// either implementation is missing, nothing is moved.
        /// </summary>
        private void InitSmokeModelByServerSimModelParameters(IComponent component, IParameter typeParam)
        {
            ISchComponent schComponent = ComponentHelper.GetSchComponent(component);
            SmokeUtils.SmokeDeviceType deviceType = SmokeUtils.GetSmokeDeviceTypeByName(typeParam.DM_Value());
            IImplementation smokeImpl = InitSmokeModel(schComponent, deviceType);
            IImplementation simImpl = schComponent?.GetState_ImplementationCurrentByModelType("SIM");
            if (smokeImpl == null || simImpl == null)
            {
                return;
            }

            List<SmokeUtils.SmokeDeviceParameterType> parameters = SmokeUtils.GetSmokeParameters(deviceType);
            foreach (SmokeUtils.SmokeDeviceParameterType parameterType in parameters)
            {
                string name = SmokeUtils.GetSmokeDeviceParameterTypeName(parameterType);
                string namePrefixed = "Stress " + name;
                ISchParameter paramPrefixed = simImpl.GetState_ParameterByName(namePrefixed);
                if (paramPrefixed != null)
                {
                    smokeImpl.GetState_ParameterByName(name)?.SetState_Text(paramPrefixed.GetState_Text());
                    simImpl.RemoveParameter(paramPrefixed);
                }
            }

            ISchParameter param = simImpl.GetState_ParameterByName(typeParam.DM_Name());
            simImpl.RemoveParameter(param);
        }

        /// <summary>
        /// Subcircuits (prefix X) get a type guessed from the parameter names and the port map.
        /// Other parts get the type for their prefix, but only when the component has at least one
        /// parameter named like that type's smoke parameters. The break ensures the model is
        /// created once.
        /// </summary>
        private void InitSmokeModelByComponentParameters(IComponent component, IComponentImplementation implementation)
        {
            List<string> nameList = new List<string>();

            int parameterCount = component.DM_ParameterCount();
            for (int i = 0; i < parameterCount; i++)
            {
                IParameter parameter = component.DM_Parameters(i);
                nameList.Add(parameter?.DM_Name());
            }

            string spicePrefix = implementation?.DM_GetParameterByName("Spice Prefix")?.DM_Value() ?? string.Empty;
            if (string.Equals(spicePrefix, "X", StringComparison.OrdinalIgnoreCase))
            {
                string portMap = implementation?.DM_PortMap();
                SmokeUtils.SmokeDeviceType subcktDeviceType = GetSubcktSmokeDeviceType(nameList, portMap);
                InitSmokeModel(ComponentHelper.GetSchComponent(component), subcktDeviceType);
            }
            else
            {
                SmokeUtils.SmokeDeviceType deviceType = SmokeUtils.SpicePrefixToDeviceType(spicePrefix);
                List<SmokeUtils.SmokeDeviceParameterType> parameters = SmokeUtils.GetSmokeParameters(deviceType);
                foreach (SmokeUtils.SmokeDeviceParameterType parameter in parameters)
                {
                    string name = SmokeUtils.GetSmokeDeviceParameterTypeName(parameter);
                    if (nameList.Contains(name, StringComparer.OrdinalIgnoreCase))
                    {
                        InitSmokeModel(ComponentHelper.GetSchComponent(component), deviceType);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unknown types give null. Any current STRESS implementation is replaced. The new one is
        /// made current, given an empty PortMap parameter, and given one string parameter per smoke
        /// parameter, copied from the component's parameter of the same name (null text when
        /// absent).
        /// </summary>
        public IImplementation InitSmokeModel(
            ISchComponent schComponent,
            SmokeUtils.SmokeDeviceType deviceType)
        {
            if (deviceType == SmokeUtils.SmokeDeviceType.Unknown)
            {
                return null;
            }

            string type = SmokeUtils.GetSmokeDeviceTypeName(deviceType);
            IImplementation implementation = schComponent?.GetState_ImplementationCurrentByModelType("STRESS");
            if (implementation != null)
            {
                schComponent.RemoveImplementation(implementation);
            }

            implementation = schComponent?.AddImplementation(type, "STRESS", string.Empty);
            if (implementation == null)
            {
                return null;
            }

            implementation.SetState_IsCurrent(true);
            implementation.AddParameter(TParameterType.eParameter_STRING, "PortMap", string.Empty);

            List<SmokeUtils.SmokeDeviceParameterType> parameters = SmokeUtils.GetSmokeParameters(deviceType);
            foreach (SmokeUtils.SmokeDeviceParameterType parameterType in parameters)
            {
                string name = SmokeUtils.GetSmokeDeviceParameterTypeName(parameterType);
                string text = schComponent.GetState_ParameterByName(name)?.GetState_Text();
                implementation.AddParameter(TParameterType.eParameter_STRING, name, text);
            }

            return implementation;
        }

        /// <summary>
        /// Non-subcircuit parts map directly from the SIM Spice Prefix; an empty prefix is passed
        /// through as an empty string.
        /// </summary>
        public SmokeUtils.SmokeDeviceType GetSmokeDeviceType(ISchComponent schComponent)
        {
            // Get the type from the spice prefix
            IImplementation simImpl = schComponent?.GetState_ImplementationCurrentByModelType("SIM");
            string spicePrefix = simImpl?.GetState_ParameterByName("Spice Prefix")?.GetState_Text() ?? string.Empty;
            if (!string.Equals(spicePrefix, "X", StringComparison.OrdinalIgnoreCase))
            {
                return SmokeUtils.SpicePrefixToDeviceType(spicePrefix);
            }

            // Guess the type for a subcircuit
            return GetSubcktSmokeDeviceType(schComponent);
        }

        private SmokeUtils.SmokeDeviceType GetSubcktSmokeDeviceType(ISchComponent schComponent)
        {
            List<string> parameterNames = GetComponentParameters(schComponent).Keys.ToList();
            IImplementation simImpl = schComponent?.GetState_ImplementationCurrentByModelType("SIM");
            string portMap = simImpl?.GetState_MapAsString();
            return GetSubcktSmokeDeviceType(parameterNames, portMap);
        }

        /// <summary>
        /// Counts only model pins that parse as integers, across all port-map entries. The entries
        /// (1,[1]), (2,[2]) and (3,[NC]) give a pin count of 2.
        /// </summary>
        private SmokeUtils.SmokeDeviceType GetSubcktSmokeDeviceType(List<string> parameterNames, string portMap)
        {
            int pinCount = ExternalDllsHelper.ParsePortMap(portMap).Sum(
                pair => pair.Item2.Count(pin => int.TryParse(pin, out _)));
            return SmokeUtils.GuessDeviceType(parameterNames, pinCount);
        }

        /// <summary>
        /// Covers each component that has a STRESS implementation whose model name gives the device
        /// type. A smoke parameter's value comes from the component first, then from the STRESS
        /// implementation, and only non-empty values count. Components with no such values are
        /// skipped. Without calculateValues the value and derating arrays stay empty while
        /// ParameterTypes is still filled; without collectNetNames, NetNames is empty.
        /// </summary>
        public List<SmokeUtils.SmokeParameterInfo> GetSmokeParameters(bool calculateValues, bool collectNetNames)
        {
            List<SmokeUtils.SmokeParameterInfo> allSmokeParameters = new List<SmokeUtils.SmokeParameterInfo>();
            IDocument document = GetSourceDocument();

            foreach (IComponent component in DocumentHelper.GetComponents(document, true))
            {
                IComponentImplementation smokeImpl = component.DM_CurrentImplementation("STRESS");
                if (smokeImpl == null)
                {
                    continue;
                }

                string sourceModelName = smokeImpl.DM_ModelName();
                SmokeUtils.SmokeDeviceType deviceType = SmokeUtils.GetSmokeDeviceTypeByName(sourceModelName);

                List<SmokeUtils.SmokeDeviceParameterType> paramTypes
                    = new List<SmokeUtils.SmokeDeviceParameterType>();
                List<string> smokeParamNamesUnique = new List<string>();
                List<string> smokeParamValues = new List<string>();
                List<double> derating = new List<double>();
                foreach (SmokeUtils.SmokeDeviceParameterType paramType in SmokeUtils.GetSmokeParameters(
                         deviceType))
                {
                    string smokeParamName = SmokeUtils.GetSmokeDeviceParameterTypeName(paramType);

                    IParameter parameter = component.DM_GetParameterByName(smokeParamName) ??
                                           smokeImpl.DM_GetParameterByName(smokeParamName);

                    string smokeParamValue = parameter?.DM_Value() ?? string.Empty;
                    if (!string.IsNullOrEmpty(smokeParamValue))
                    {
                        paramTypes.Add(paramType);
                        if (calculateValues)
                        {
                            smokeParamNamesUnique.Add(smokeParamName);
                            smokeParamValues.Add(smokeParamValue);

                            // A derating such as "80 %" is trimmed to "80" and stored as 0.8. A
                            // missing or unparsable percentage stores 1.
                            string percentString = advancedSettings.StressDeratings
                                .Find(x => x.DeviceType == deviceType && x.ParameterType == paramType)?.Value;
                            string trimmedValue = percentString?.Trim(' ', '%');
                            if (double.TryParse(trimmedValue, out double percent))
                            {
                                derating.Add(percent / 100);
                            }
                            else
                            {
                                derating.Add(1);
                            }
                        }
                    }
                }

                if (paramTypes.Count == 0)
                {
                    continue;
                }

                string desName = component.DM_FullPhysicalDesignator();

                List<double> calculatedSmokeParamValues = new List<double>();
                if (calculateValues)
                {
                    List<string> smokeUniqueParamNames = new List<string>();
                    foreach (string smokeParamName in smokeParamNamesUnique)
                    {
                        // Prefixing type and designator keeps the names unique across components.
                        // For example, the same parameter on R1 and R2 becomes two different
                        // expression names.
                        smokeUniqueParamNames.Add($"{deviceType} {desName} {smokeParamName}");
                    }

                    CalculateSmokeParameterValues(smokeUniqueParamNames, smokeParamValues,
                        out calculatedSmokeParamValues);
                }

                bool isSubckt = string.Equals(GetParameterValue(component, "Spice Prefix"), "X",
                    StringComparison.OrdinalIgnoreCase);
                List<string> netNames = collectNetNames ? GetSmokeNetNames(component, smokeImpl) : new List<string>();
                allSmokeParameters.Add(new SmokeUtils.SmokeParameterInfo
                {
                    IsSubckt = isSubckt,
                    DeviceType = deviceType,
                    DeviceName = desName,
                    ParameterTypes = paramTypes.ToArray(),
                    ParameterValues = calculatedSmokeParamValues.ToArray(),
                    ParameterDeratings = derating.ToArray(),
                    NetNames = netNames.ToArray()
                });
            }

            return allSmokeParameters;
        }

        /// <summary>
        /// Smoke expressions are evaluated together with the global and Nsx global parameters, so
        /// they can refer to those names. Smoke entries come first, which is why the first Count
        /// results are theirs. Null global names and values become empty strings.
        /// </summary>
        private void CalculateSmokeParameterValues(
            List<string> smokeUniqueParamNames,
            List<string> smokeParamValues,
            out List<double> calculatedSmokeParamValues)
        {
            List<GlobalParameter> globalParameters = Enumerable.Concat(advancedSettings.GlobalParameters,
                advancedSettings.NsxGlobalParameters).ToList();

            IEnumerable<string> globalParamNames = globalParameters.Select(x => x.Name ?? string.Empty);
            IEnumerable<string> globalParamValues = globalParameters.Select(x => x.Value ?? string.Empty);

            string[] allParamNames = smokeUniqueParamNames.Concat(globalParamNames).ToArray();
            string[] allParamValues = smokeParamValues.Concat(globalParamValues).ToArray();

            double[] dArgParamValue = new double[allParamNames.Length];
            string[] sArgParamValue = new string[allParamNames.Length];
            ExternalDllsHelper.ParseSetOfExpressions(allParamNames, allParamValues, dArgParamValue, sArgParamValue);

            calculatedSmokeParamValues = new List<double>(smokeParamValues.Count);
            for (int i = 0; i < smokeParamValues.Count; i++)
            {
                calculatedSmokeParamValues.Add(dArgParamValue[i]);
            }
        }

        /// <summary>
        /// When the STRESS PortMap is set, its entries are ordered by key. Each entry's first model
        /// pin is resolved to a net through the SIM port map, and "NC" gives an empty name. Without
        /// it, nets are listed for model pins 1 up to the highest non-NC model pin in the SIM map,
        /// so a highest pin of "3" lists pins 1, 2 and 3. A non-numeric highest pin gives an empty
        /// list.
        /// </summary>
        private List<string> GetSmokeNetNames(IComponent component, IComponentImplementation smokeImplementation)
        {
            List<Tuple<string, string[]>> modelPinsBySchPin
                = ExternalDllsHelper.ParsePortMap(component.DM_CurrentImplementation("SIM")?.DM_PortMap());
            string portMap = smokeImplementation.DM_GetParameterByName("PortMap")?.DM_Value();
            if (!string.IsNullOrEmpty(portMap))
            {
                IEnumerable<string> modelPins =
                    ExternalDllsHelper.ParsePortMap(portMap)
                        .OrderBy(x => x.Item1)
                        .Select(x => x.Item2.FirstOrDefault());

                List<string> netNames = new List<string>();
                foreach (string modelPin in modelPins)
                {
                    string netName = modelPin != "NC"
                        ? GetComponentNetNameByModelPin(component, modelPin, modelPinsBySchPin)
                        : string.Empty;
                    netNames.Add(netName);
                }

                return netNames;
            }

            string maxSchPin = modelPinsBySchPin.Max(x => x.Item2.Where(y => y != "NC").Max());
            if (!int.TryParse(maxSchPin, out int maxSchPinValue))
            {
                return new List<string>();
            }

            List<string> netNamesByNum = new List<string>();
            for (int modelPinNum = 1; modelPinNum <= maxSchPinValue; modelPinNum++)
            {
                string modelPin = modelPinNum.ToString();
                string netName = GetComponentNetNameByModelPin(component, modelPin, modelPinsBySchPin);
                netNamesByNum.Add(netName);
            }

            return netNamesByNum;
        }
        #endregion
    }
}
