/*
 * Keeps a simulation document's model and view models in step with the schematic it simulates,
 * across verification, preparation and analysis setup. The caller first resolves the source
 * document through UpdateSourceDocumentList, which both main entry points call themselves. Every
 * later component, net, source and probe query reads that cached document. Verification checks net
 * names, generates and verifies a netlist through ExternalDllsHelper, turns the returned message
 * groups into paired model and view-model warnings, and sends usage analytics. The preparation and
 * analysis path rebuilds source and probe lists, dims unused parts on the schematic, refreshes
 * sweep parameter lists and derives transient defaults from source frequencies.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Models.Profiles;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using static Melnotro.Simulation.Common.DocumentViews.Models.Verification.Messenger;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification;
using DevExpress.Mvvm.Native;
using Rt_AdvSim;
using Rt_Schematic;
using Rt_UnifiedDataModel;
using RT_AnalyticsMonitorInterface;
using RT_IntegratedLibrary;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SCHInterfaces;
using static Melnotro.Simulation.Common.DocumentViews.Models.Verification.Messenger;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

namespace Melnotro.Simulation.Common.DocumentViews.Models
{
    /// <summary>
    /// Instances hold per-document state: the resolved source document and the generics cache. The
    /// model and view-model properties are assigned by the owner, and most methods dereference them
    /// without checks, so they must be set before the matching update runs.
    /// </summary>
    public class SimulationModelUpdater
    {
        // Holds flag if usage analytics of Measurement
        // was already sent to network during lifetime of the application.
        // This flag should be static to prevent its changes between document closing and next opening.
        private static bool measurementUsageAnalyticsSent;
        // Holds flag if sensitivity analytics of Measurement
        // was already sent to network during lifetime of the application.
        // This flag should be static to prevent its changes between document closing and next opening.
        private static bool measurementSensitivityAnalyticsSent;

        /// <summary>
        /// SchDocument reads this reference's Document on every access rather than caching the
        /// schematic.
        /// </summary>
        private readonly DXP.ServerDocumentReference documentReference;
        /// <summary>
        /// Document that netlisting and component queries run against. It is null until
        /// UpdateSourceDocumentList runs, and again whenever the repository returns none; the query
        /// helpers then receive null.
        /// </summary>
        private RT_Workspace.IDocument sourceDocument;
        /// <summary>
        /// Lazily built map from SIM model name to the generics-library component that lists it;
        /// see GetModelsCache.
        /// </summary>
        private Dictionary<string, string> simulationGenericsModelsCache;

        private Dictionary<string, string> SimulationGenericsModelsCache
        {
            get
            {
                // Built on first read and kept for the life of this instance. Components added to
                // the generics library later are not seen until a new updater is created.
                return simulationGenericsModelsCache ?? (simulationGenericsModelsCache = GetModelsCache());
            }
        }

        /// <summary>
        /// Characters that make a net name fail VerifyNetNames, together with any whitespace
        /// character.
        /// </summary>
        private readonly char[] invalidNetNameSymbols = new char[] { '(', ')', '{', '}', '"', '\'', ',', ';' };

        public SimulationModelUpdater(DXP.ServerDocumentReference documentReference)
        {
            this.documentReference = documentReference;
            sourceDocument = null;
            simulationGenericsModelsCache = null;
            // Created once and only ever added to, so it gathers unsupported element types over
            // every verification this instance runs.
            UnsupportedPspiceModels = new Dictionary<string, HashSet<string>>();
        }

        public ISchDocument SchDocument
        {
            get
            {
                // Uses the document's own schematic data when the document is a schematic.
                // Otherwise it falls back to whatever GlobalConfig recorded as last used in
                // simulation for that document, which may be null.
                return (documentReference.Document as ISCH_DocumentInterface)?.GetIData()
                    ?? GlobalConfig.GetLastUsedInSimulationSchDocument(documentReference.Document);
            }
        }

        /// <summary>
        /// Supplies the source document, last wave values, probe display values, digital-node
        /// storage and sweep parameter defaults. UpdateProbes and SetDigitalNodes dereference it
        /// directly.
        /// </summary>
        public IRepository Repository { get; set; }

        public SimulationModel SimulationModel { get; set; }

        /// <summary>
        /// Its warning lists and status are written directly during every verification, so it must
        /// be assigned first.
        /// </summary>
        public VerificationViewModel VerificationViewModel { get; set; }

        public AdvancedSettingsModel AdvancedSettings { get; set; }

        public PreparationViewModel PreparationViewModel { get; set; }

        public AnalysisViewModel AnalysisViewModel { get; set; }

        /// <summary>
        /// Collect all unsupported models
        /// </summary>
        public Dictionary<string, HashSet<string>> UnsupportedPspiceModels { get; }

        /// <summary>
        /// Returns the netlist-generation result. With no schematic or no model it returns false,
        /// an empty errors map and componentsChanged false. Otherwise it returns what VerifyCircuit
        /// reports, where componentsChanged tells whether any SIM implementation got a generated
        /// netlist template.
        /// </summary>
        public bool UpdateVerificationStep(bool limitTime, out Dictionary<MessageGroup, Messages> errors, out bool componentsChanged)
        {
            if ((SchDocument == null) || (SimulationModel == null))
            {
                errors = new Dictionary<MessageGroup, Messages>();
                componentsChanged = false;
                return false;
            }

            // Must run first: it resolves sourceDocument, which every query inside VerifyCircuit
            // reads.
            UpdateSourceDocumentList();
            return VerifyCircuit(limitTime, out errors, out componentsChanged);
        }

        /// <summary>
        /// Rebuilds the verification warnings from an errors map the caller already has, without
        /// generating a netlist. It does not refresh sourceDocument, so it works on the document
        /// resolved by the last update.
        /// </summary>
        public void UpdateVerificationStep(Dictionary<MessageGroup, Messages> errors)
        {
            VerifyCircuit(errors);
        }

        /// <summary>
        /// Each step after UpdateSourceDocumentList reads sourceDocument, so that call comes first.
        /// AdvancedSettings is not part of the guard; UpdateParameters skips its parametric part
        /// when it is null.
        /// </summary>
        public void UpdatePreparationAndAnalysisSteps()
        {
            if ((SchDocument == null) || (SimulationModel == null) || (PreparationViewModel == null) || (AnalysisViewModel == null))
            {
                return;
            }

            UpdateSourceDocumentList();
            UpdateSources();
            UpdateProbes();
            UpdateAnalyzesSourcesAndNets();
            UpdateParameters();
            UpdateSignalFrequencies();
        }

        /// <summary>
        /// Used for Advanced Settings dialog
        /// </summary>
        /// <param name="settings">Advanced Settings model</param>
        public void UpdateParametricSweepList(AdvancedSettingsModel settings)
        {
            // The component list is built fresh on each call and is then extended in place with
            // parameter names before it reaches the settings.
            UpdateAdvancedSettingsParameters(settings, GetSortedComponentList());
        }

        public void UpdateAnalyzesNodeList()
        {
            // The node list comes from the cached sourceDocument; the reference net is swapped for
            // "0" inside UpdateAnalyzesNodes.
            UpdateAnalyzesNodes(GetSortedNodeList());
        }

        /// <summary>
        /// An S-parameter port whose name is no longer a voltage source is reassigned to the first
        /// source in sorted order, or to null when the document has none. Example: with sources V1
        /// and V3, a port named V2 becomes V1.
        /// </summary>
        private void UpdateSpAnalysisPorts()
        {
            // Voltage sources are taken across all variants, not just the active one.
            var sourceList = GetSortedVoltageSourceList();
            var firstSource = sourceList.FirstOrDefault();

            var ports = SimulationModel.AnalysisSetupStep.AcSweep.SpPorts;
            foreach (var port in ports)
            {
                if (!sourceList.Contains(port.Name))
                {
                    port.Name = firstSource;
                }
            }

            // Ports are repaired in the model list first; the view models are then rebuilt from
            // those same port objects.
            AnalysisViewModel.AcSweepSimulation.SpPorts.ReplaceAllSuppressChangeEvents(ports.Select(x => new SpPortViewModel(x)));

            // The S-parameter source list gets the same sorted voltage-source names that the ports
            // were checked against.
            UpdateAnalysisSourcesOrNodes(SimulationModel.AnalysisSetupStep.AcSweep.SpSources, AnalysisViewModel.AcSweepSimulation.VoltageSources, sourceList);
        }

        /// <summary>
        /// Re-reads probe values and dimming only; sources and analysis lists stay as they were.
        /// </summary>
        public void UpdateProbeDisplayValues()
        {
            UpdateProbes();
        }

        /// <summary>
        /// Find a free document to use for compiling the sim netlist.
        /// We need to compile each time as the schematic may have
        /// changed since it was last calculated.
        /// </summary>
        public void UpdateSourceDocumentList()
        {
            // With no repository, sourceDocument becomes null and all later queries run on null.
            sourceDocument = Repository?.GetSourceDocument();

            var workspace = DXP.GlobalVars.DXPWorkSpace as IWorkspace;
            // Compiles only a document held in the workspace's free-documents project. When both
            // sides are null the comparison is true, but the null-conditional call then does
            // nothing.
            if (sourceDocument?.DM_Project() == workspace?.DM_FreeDocumentsProject())
            {
                sourceDocument?.DM_Compile();
            }
        }

        #region Verification

        private bool VerifyCircuit(bool limitTime, out Dictionary<MessageGroup, Messages> errors, out bool componentsChanged)
        {
            var monitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            // Tracked before any check, so every verification attempt is counted whatever its
            // outcome.
            monitor.TrackFeature("Simulation", "Verification");

            // Component processing runs before the netlist is generated, so templates created here
            // are part of that netlist.
            ProcessComponentsOnVerification(out componentsChanged);
            SendComponentAnalytics();
            SendMeasurementAnalytics();

            var result = true;
            // Netlist generation runs only when every net name is valid. Otherwise errors holds
            // just NetNameErrors and result stays true, because no netlist was attempted.
            if (VerifyNetNames(out errors))
            {
                var netlistText = GenerateNetlist(limitTime, out result);
                // The net-name errors map is replaced here by the netlist verifier's groups; the
                // net names were clean, so nothing is lost.
                errors = GetNetlistErrors(netlistText, out var digitalNodes);
                SetDigitalNodes(digitalNodes);
                CollectUnsupportedPspiceModels(errors);
            };

            // The analytics outcome needs both no handled message group and a SIM model on every
            // component. It is independent of the returned result.
            UpdateVerificationStatus(errors, out var noWarnings, out var allComponentsHaveModels);
            var noErrors = noWarnings && allComponentsHaveModels;

            monitor.TrackFeature("Simulation",
                noErrors ? "Verification.Succeeded" : "Verification.Failed");

            return result;
        }

        /// <summary>
        /// Same status rebuild without feature tracking, component analytics or netlist work;
        /// componentsChanged is computed and dropped.
        /// </summary>
        private void VerifyCircuit(Dictionary<MessageGroup, Messages> errors)
        {
            ProcessComponentsOnVerification(out var componentsChanged);
            SendMeasurementAnalytics();
            UpdateVerificationStatus(errors, out var noWarnings, out var allComponentsHaveModels);
        }

        /// <summary>
        /// Clearing comes first so warnings from an earlier run never stack up. The sections are
        /// then filled in a fixed order: electrical and component groups, missing model files,
        /// components without models, and auto-assigned models.
        /// </summary>
        private void UpdateVerificationStatus(Dictionary<MessageGroup, Messages> errors, out bool noWarnings, out bool allComponentsHaveModels)
        {
            ClearVerificationStep();
            AddVerificationWarnings(errors, out noWarnings);
            AddModelFileWarnings();
            SetNeedToAutoAssignModels(out allComponentsHaveModels);
            AddAutoAssignedWarnings();
            VerificationViewModel.UpdateStatus();
        }

        private void ProcessComponentsOnVerification(out bool componentsChanged)
        {
            componentsChanged = false;
            // Works only on a document that belongs to a project.
            if (!(sourceDocument?.DM_Project() is IProject project))
            {
                return;
            }

            // Free documents are skipped, so loose schematics never get their model cache updated
            // or templates generated.
            if (project == (DXP.GlobalVars.DXPWorkSpace as IWorkspace)?.DM_FreeDocumentsProject())
            {
                return;
            }

            var dataModel = project.DM_DataModel();
            // All variants are scanned, not only the active one.
            var components = GetComponents(false);
            foreach (var component in components)
            {
                var implCount = component.DM_ImplementationCount();
                for (var i = 0; i < implCount; i++)
                {
                    var impl = component.DM_Implementations(i);
                    // Only implementations of model type SIM take part; a null implementation is
                    // skipped as well.
                    if (impl?.DM_ModelType() != "SIM")
                    {
                        continue;
                    }

                    #region Models Cache Updating

                    UpdateModelsCache(dataModel, impl);

                    #endregion Models Cache Updating

                    #region Generic Template Generation

                    var generated = GenerateMissingNetlistTemplate(component, impl);
                    // OR-accumulated, so one generated template is enough to report a change.
                    componentsChanged |= generated;

                    #endregion Generic Template Generation
                }
            }
        }

        /// <summary>
        /// Refreshes the shared simulation model cache for one SIM implementation. Nothing happens
        /// when the implementation has no data file, when the data model cannot expose the
        /// schematic object behind its handle, or when the cache manager is absent.
        /// </summary>
        private static void UpdateModelsCache(IUnifiedDataModel dataModel, IComponentImplementation implementation)
        {
            if (implementation.DM_DatafileCount() == 0)
                return;

            if (!dataModel.SupportsInterface(implementation.DM_SchHandle(), out var obj))
                return;

            SimSupportImports.SimModelCacheManager?.UpdateCache(obj as ISch_Implementation);
        }

        /// <summary>
        /// Returns true only when the model editor reports that it initialised the model. An
        /// implementation that already has both a non-empty Spice Prefix and a non-empty Netlist is
        /// left alone and yields false. One missing either goes to InitModel, with null schematic
        /// objects passed through as null, and a missing editor gives false.
        /// </summary>
        private static bool GenerateMissingNetlistTemplate(IComponent component, IComponentImplementation implementation)
        {
            var prefix = implementation.DM_GetParameterByName("Spice Prefix")?.DM_Value() ?? string.Empty;
            var netlist = implementation.DM_GetParameterByName("Netlist")?.DM_Value() ?? string.Empty;
            if (!string.IsNullOrEmpty(prefix) && !string.IsNullOrEmpty(netlist))
            {
                return false;
            }

            var schComponent = ComponentHelper.GetSchComponent(component);
            var schImplementation = schComponent?.GetState_ImplementationCurrentByModelType("SIM");
            return SimSupportImports.ModelEditor?.InitModel(schImplementation as ISch_Implementation, schComponent as ISch_Component) ?? false;
        }

        /// <summary>
        /// Sends one template total when it is non-zero, then one value per library path for
        /// generic components and one per owning component name for generic models.
        /// </summary>
        private void SendComponentAnalytics()
        {
            TrackComponents(out var templateCount, out var genericsCount, out var genericModelsCount);

            var monitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            if (templateCount > 0)
            {
                monitor.TrackFeatureValue("Simulation.Models", "Template", templateCount);
            }

            foreach (var component in genericsCount)
            {
                var libraryPath = component.Key;
                var value = component.Value;
                monitor.TrackFeatureValue("Simulation.Generic.Component", libraryPath, value);
            }

            foreach (var genericModel in genericModelsCount)
            {
                var libraryPath = genericModel.Key;
                var value = genericModel.Value;
                monitor.TrackFeatureValue("Simulation.Generic.Model", libraryPath, value);
            }
        }

        /// <summary>
        /// Produces three counts over active-variant components that have a current SIM
        /// implementation. Templates have Kind "General" and SubKind "Generic Editor"
        /// (case-insensitive). Generic components are keyed by library reference, and generic
        /// models by the name of the owning generics-library component.
        /// </summary>
        private void TrackComponents(out int templateCount, out Dictionary<string, int> genericComponents, out Dictionary<string, int> genericModels)
        {
            templateCount = 0;
            genericComponents = new Dictionary<string, int>();
            genericModels = new Dictionary<string, int>();

            var components = GetComponents();
            foreach (var component in components)
            {
                var implementation = component.DM_CurrentImplementation("SIM");
                if (implementation == null)
                {
                    continue;
                }

                var kindAsString = implementation.DM_GetStringParameterValue("Kind");
                var subKindAsString = implementation.DM_GetStringParameterValue("SubKind");
                if (string.Equals(kindAsString, "General", StringComparison.OrdinalIgnoreCase)
                    && string.Equals(subKindAsString, "Generic Editor", StringComparison.OrdinalIgnoreCase))
                {
                    templateCount++;
                }

                // A component carrying a SimulationGenericComponent parameter counts under its
                // library reference and is then skipped. It is never also counted as a generic
                // model, though it may already have been counted as a template above.
                if (component.DM_GetParameterByName("SimulationGenericComponent") != null)
                {
                    var libraryPath = component.DM_LibraryReference();
                    if (!genericComponents.ContainsKey(libraryPath))
                    {
                        genericComponents.Add(libraryPath, 1);
                    }
                    else
                    {
                        genericComponents[libraryPath]++;
                    }
                    continue;
                }

                // No data file gives an empty path, which then fails the prefix test below.
                var technologyPath = implementation.DM_DatafileCount() == 0 ? string.Empty : implementation.DM_DatafileLocation(0);
                if (!technologyPath.StartsWith("Simulation Generic Components:", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var modelName = implementation.DM_ModelName();
                // The model name is mapped through the generics library; an unknown model yields
                // empty and is skipped. Example: two parts whose models are both listed by library
                // component X give genericModels["X"] = 2.
                var genericComponentName = SimulationGenericsModelsCache.ContainsKey(modelName) ? SimulationGenericsModelsCache[modelName] : string.Empty;
                if (string.IsNullOrEmpty(genericComponentName))
                {
                    continue;
                }

                if (!genericModels.ContainsKey(genericComponentName))
                {
                    genericModels.Add(genericComponentName, 1);
                }
                else
                {
                    genericModels[genericComponentName]++;
                }
            }
        }

        private void SendMeasurementAnalytics()
        {
            var monitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

            var setup = SimulationModel.AnalysisSetupStep;
            // Each event is sent at most once per process. Until it is sent, every call checks all
            // three analyses again.
            if (!measurementUsageAnalyticsSent)
            {
                var hasDcMeasurements = setup.DcSweep.OutputExpressions.Exists(x => x.Measurements.Count > 0);
                var hasAcMeasurements = setup.AcSweep.OutputExpressions.Exists(x => x.Measurements.Count > 0);
                var hasTranMeasurements = setup.Transient.OutputExpressions.Exists(x => x.Measurements.Count > 0);
                if (hasDcMeasurements || hasAcMeasurements || hasTranMeasurements)
                {
                    monitor.TrackFeature("Simulation", "Measurement.Usage");
                    measurementUsageAnalyticsSent = true;
                }
            }

            if (!measurementSensitivityAnalyticsSent)
            {
                var hasDcMeasurementsWithSensitivity = setup.DcSweep.OutputExpressions.Exists(x => x.MeasSensInfo != null);
                var hasAcMeasurementsWithSensitivity = setup.AcSweep.OutputExpressions.Exists(x => x.MeasSensInfo != null);
                var hasTranMeasurementsWithSensitivity = setup.Transient.OutputExpressions.Exists(x => x.MeasSensInfo != null);
                if (hasDcMeasurementsWithSensitivity || hasAcMeasurementsWithSensitivity || hasTranMeasurementsWithSensitivity)
                {
                    monitor.TrackFeature("Simulation", "Measurement.Sensitivity");
                    measurementSensitivityAnalyticsSent = true;
                }
            }
        }

        /// <summary>
        /// Files each message's element name under its UnsupportedElemType, keeping names distinct
        /// per type; messages with no type are skipped. Example: messages of type Q for Q1, Q1 and
        /// Q2 give Q → {Q1, Q2}.
        /// </summary>
        private void CollectUnsupportedPspiceModels(Dictionary<MessageGroup, Messages> errors)
        {
            foreach (var group in errors)
            {
                foreach (var message in group.Value)
                {
                    var type = message.UnsupportedElemType;
                    if (string.IsNullOrEmpty(type))
                    {
                        continue;
                    }

                    if (!UnsupportedPspiceModels.ContainsKey(type))
                    {
                        UnsupportedPspiceModels.Add(type, new HashSet<string>());
                    }

                    UnsupportedPspiceModels[type].Add(message.ElemName);
                }
            }
        }

        /// <summary>
        /// Model lists and their view-model mirrors are cleared together so both stay the same
        /// length and order.
        /// </summary>
        private void ClearVerificationStep()
        {
            var model = SimulationModel.VerificationStep;
            model.ElectricalWarnings.Clear();
            VerificationViewModel.ElectricalCheckWarnings.Clear();
            model.ComponentWarnings.Clear();
            VerificationViewModel.ComponentCheckWarnings.Clear();
        }

        /// <summary>
        /// Builds its own errors map, so any earlier contents are discarded, and returns true when
        /// no net was flagged. Example: "OUT(1)" and "N 2" each add one message under
        /// NetNameErrors, while "VCC" passes.
        /// </summary>
        private bool VerifyNetNames(out Dictionary<MessageGroup, Messages> errors)
        {
            errors = new Dictionary<MessageGroup, Messages>();

            var nets = GetSortedNodeList();
            foreach (var net in nets)
            {
                if (net.Any(symbol => char.IsWhiteSpace(symbol) || invalidNetNameSymbols.Contains(symbol)))
                {
                    if (!errors.ContainsKey(MessageGroup.NetNameErrors))
                    {
                        errors.Add(MessageGroup.NetNameErrors, new Messages());
                    }

                    var errorText = "Net " + net + ": Invalid symbol is found";

                    // Net-name messages carry no component, element or model, only the text.
                    var message = new Message(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, errorText, MessageType.Error);
                    errors[MessageGroup.NetNameErrors].Add(message);
                }
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// noWarnings turns false for any group handled below; a group key with no case here is
        /// neither shown nor counted. GlobalParamErrors is the only group shown in both the
        /// electrical and the component sections.
        /// </summary>
        private void AddVerificationWarnings(Dictionary<MessageGroup, Messages> errors, out bool noWarnings)
        {
            noWarnings = true;
            foreach (var error in errors)
            {
                switch (error.Key)
                {
                    case MessageGroup.DuplicateDesignators:
                        AddElectricalCheckWarning(ElectricalCheckType.DuplicateDesignators, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.NoReferenceNode:
                        AddElectricalCheckWarning(ElectricalCheckType.NoReferenceNode, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.NoElements:
                        AddElectricalCheckWarning(ElectricalCheckType.NoElements, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.VoltageSourceInductorLoop:
                        AddElectricalCheckWarning(ElectricalCheckType.VoltageSourceInductorLoop, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.NetNameErrors:
                        AddElectricalCheckWarning(ElectricalCheckType.NetNameErrors, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.GlobalParamErrors:
                        AddElectricalCheckWarning(ElectricalCheckType.GlobalParamErrors, error.Value);
                        AddComponentCheckWarnings(ComponentCheckType.ModelSyntaxErrors, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.UnsupportedModels:
                        AddComponentCheckWarnings(ComponentCheckType.UnsupportedModels, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.ModelSyntaxErrors:
                        AddComponentCheckWarnings(ComponentCheckType.ModelSyntaxErrors, error.Value);
                        noWarnings = false;
                        break;

                    case MessageGroup.ComponentPinMappingErrors:
                        AddComponentCheckWarnings(ComponentCheckType.ComponentPinMappingErrors, error.Value);
                        noWarnings = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one row per component whose model description could not be found; null entries from
        /// the helper are skipped.
        /// </summary>
        private void AddModelFileWarnings()
        {
            var componentsWithUnfoundModels = ExternalDllsHelper.GetComponentsWithUnfoundModels();
            foreach (var component in componentsWithUnfoundModels)
            {
                if (component == null)
                {
                    continue;
                }

                var errorMessage = new Message(component, "Model description is not found", MessageType.Error);
                AddSingleComponentCheckWarning(ComponentCheckType.ModelFileErrors, new Messages { errorMessage }, component);
            }
        }

        /// <summary>
        /// allComponentsHaveModels becomes false when any active-variant component has no current
        /// SIM implementation, and each such component gets its own "No model" row.
        /// </summary>
        private void SetNeedToAutoAssignModels(out bool allComponentsHaveModels)
        {
            allComponentsHaveModels = true;

            var componentsWithoutModels = GetComponentsWithoutModels();
            foreach (var component in componentsWithoutModels)
            {
                var errorMessage = new Message(component, "No model", MessageType.Error);
                AddSingleComponentCheckWarning(ComponentCheckType.MissingModels, new Messages { errorMessage }, component);
                allComponentsHaveModels = false;
            }
        }

        /// <summary>
        /// An AutoAssigned parameter marks an auto-assigned model. An empty value means full
        /// assignment (Information), and any non-empty value means partial pin mapping (Error). The
        /// mandatory message is inserted first, ahead of the search history lines.
        /// </summary>
        private void AddAutoAssignedWarnings()
        {
            var autoAssigned = new List<Tuple<IComponent, Messages>>();
            var partlyAutoAssigned = new List<Tuple<IComponent, Messages>>();
            var components = GetComponents();
            foreach (var component in components)
            {
                var implementation = component.DM_CurrentImplementation("SIM");
                var paramAutoAssigned = implementation?.DM_GetParameterByName("AutoAssigned");
                if (paramAutoAssigned == null)
                {
                    continue;
                }

                var historyList = VerificationViewModel.GetAutoAssignSearchHistory(component);
                var messages = new Messages();
                messages.AddRange(historyList.Select(x => new Message(component, x, MessageType.Information)));
                if (string.IsNullOrEmpty(paramAutoAssigned.DM_Value()))
                {
                    var mandatory = new Message(component, "Model is Auto-Assigned", MessageType.Information);
                    messages.Insert(0, mandatory);
                    autoAssigned.Add(Tuple.Create(component, messages));
                }
                else
                {
                    var mandatory = new Message(component, "Model is Auto-Assigned with partial Pin Mapping", MessageType.Error);
                    messages.Insert(0, mandatory);
                    partlyAutoAssigned.Add(Tuple.Create(component, messages));
                }
            }

            // Partial assignments are added before full ones, so they come first in the component
            // section.
            foreach (var component in partlyAutoAssigned)
            {
                AddSingleComponentCheckWarning(ComponentCheckType.PartlyAutoAssignedModels, component.Item2, component.Item1);
            }

            foreach (var component in autoAssigned)
            {
                AddSingleComponentCheckWarning(ComponentCheckType.AutoAssignedModels, component.Item2, component.Item1);
            }
        }

        private void AddElectricalCheckWarning(ElectricalCheckType checkType, Messages messages)
        {
            // Each warning goes into the model list and, wrapped in a view model, into the view
            // list, so the two keep the same order.
            var warning = new ElectricalCheckWarning(SchDocument, checkType, messages);
            SimulationModel.VerificationStep.ElectricalWarnings.Add(warning);

            var viewWarning = new ElectricalCheckWarningViewModel(warning);
            VerificationViewModel.ElectricalCheckWarnings.Add(viewWarning);
        }

        /// <summary>
        /// To show check with component info.
        /// Single row in Component Check section.
        /// </summary>
        /// <param name="checkType">Component Check type</param>
        /// <param name="messages">Messages to show</param>
        /// <param name="component">Component</param>
        private void AddSingleComponentCheckWarning(ComponentCheckType checkType, Messages messages, IComponent component)
        {
            var warning = new ComponentCheckWarning(SchDocument, checkType, messages, component);
            SimulationModel.VerificationStep.ComponentWarnings.Add(warning);

            var viewWarning = new ComponentCheckWarningViewModel(warning);
            VerificationViewModel.ComponentCheckWarnings.Add(viewWarning);
        }

        /// <summary>
        /// To collect messages of the same type into the single group in Component Check (AKA Detailed Verification Results).
        /// </summary>
        /// <param name="checkType">Component Check type</param>
        /// <param name="messages">Messages to show</param>
        private void AddComponentCheckWarnings(ComponentCheckType checkType, Messages messages)
        {
            // Groups are keyed by element name with the dictionary's default case-sensitive
            // comparison, so "R1" and "r1" form separate rows. Each group becomes one row with no
            // component reference.
            var groups = new Dictionary<string, Messages>();
            foreach (var msg in messages)
            {
                // replace Spice error text with standard
                if (!string.IsNullOrEmpty(msg.ModelName))
                {
                    // The element name is replaced by the designator found for the model, or by an
                    // empty string when none matches, which drops the message below. The text gets
                    // a "Model <name>: " prefix, and this changes the message objects themselves.
                    msg.ElemName = GetComponentNameByModelName(msg.ModelName);
                    msg.Text = $"Model {msg.ModelName}: " + msg.Text;
                }

                // Messages still without an element name are dropped.
                if (string.IsNullOrEmpty(msg.ElemName))
                {
                    continue;
                }

                if (!groups.ContainsKey(msg.ElemName))
                {
                    groups.Add(msg.ElemName, new Messages());
                }
                groups[msg.ElemName].Add(msg);
            }

            foreach (var group in groups)
            {
                AddSingleComponentCheckWarning(checkType, group.Value, null);
            }
        }

        /// <param name="modelName">Name of model in MODEL directive</param>
        /// <returns>Name of the component found by it's <c>modelName</c></returns>
        private string GetComponentNameByModelName(string modelName)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return string.Empty;
            }

            var generatedModelPrefix = "GENERATED_MODEL_";
            if (modelName.StartsWith(generatedModelPrefix))
            {
                // Strips the prefix and the one character after it. Example: "GENERATED_MODEL_xR5"
                // has 19 characters, and Remove(0, 17) leaves "R5".
                var generatedModelDesignator = modelName.Remove(0, generatedModelPrefix.Length + 1);
                return generatedModelDesignator;
            }

            // Otherwise the designator comes from the first active-variant component that has any
            // implementation whose model name matches case-insensitively. The result is empty when
            // none matches.
            var components = GetComponents();
            foreach (var component in components)
            {
                var implCount = component.DM_ImplementationCount();
                for (var i = 0; i < implCount; i++)
                {
                    var modelNameFromComponent = component.DM_Implementations(i)?.DM_ModelName();
                    if (string.Equals(modelNameFromComponent, modelName, StringComparison.OrdinalIgnoreCase))
                    {
                        return component.DM_FullPhysicalDesignator();
                    }
                }
            }

            return string.Empty;
        }

        #endregion Verification

        private void UpdateSources()
        {
            // Both lists are emptied and refilled in step, with one view model per source.
            SimulationModel.PreparationStep.SimulationSources.Clear();
            PreparationViewModel.SimulationSources.Clear();

            var sourceComponents = GetSources();
            foreach (var component in sourceComponents)
            {
                var simulationElement = new SimulationSource(component);
                SimulationModel.PreparationStep.SimulationSources.Add(simulationElement);

                var viewSource = new SimulationSourceViewModel(simulationElement, Repository);
                PreparationViewModel.SimulationSources.Add(viewSource);

                // Only components on loaded documents are touched: a source is dimmed when its
                // Used flag is false and undimmed otherwise.
                if (ComponentHelper.IsOwnerDocumentLoaded(component))
                {
                    ComponentHelper.GetSchComponent(component)?.SetState_Dimmed(!simulationElement.Used);
                }
            }

            // Redraws the schematic once after the loop so all dimming changes show.
            SchDocument.GraphicallyInvalidate();

            PreparationViewModel.UpdateStatus();
        }

        private void UpdateProbes()
        {
            // Dimming goes through the focused project's data model, which may differ from
            // sourceDocument's project. Without it, probes still get values but are not dimmed.
            var sourceProject = (DXP.GlobalVars.DXPWorkSpace as IWorkspace)?.DM_FocusedProject();
            var datamodel = sourceProject?.DM_DataModel();

            // Last wave values are read once and shared by every probe lookup below. Repository
            // must already be set, since it is dereferenced directly.
            var dataFromSdf = Repository.GetWavesLastValuesFromSdf();

            SimulationModel.PreparationStep.Probes.Clear();

            var probes = GetProbes();
            foreach (var probe in probes)
            {
                var simulationProbe = new ProbeSource(probe);
                SimulationModel.PreparationStep.Probes.Add(simulationProbe);

                simulationProbe.Value = Repository.GetProbeDisplayValue(simulationProbe.GeneratedName, dataFromSdf);

                if (probe.DM_OwnerDocument().DM_DocumentIsLoaded() && datamodel != null)
                {
                    datamodel.SupportsInterface(probe.DM_SchHandle(), out var intf);
                    (intf as IProbe)?.SetState_Dimmed(!simulationProbe.Used);
                }
            }

            SchDocument.GraphicallyInvalidate();

            // View models are rebuilt after the model list is complete. Probes for which
            // ProbeViewModel.Create returns null stay in the model but get no view row.
            PreparationViewModel.Probes.Clear();
            foreach (var probe in SimulationModel.PreparationStep.Probes)
            {
                var p = ProbeViewModel.Create(probe, SimulationModel.PreparationStep, Repository);
                if (p == null)
                {
                    continue;
                }

                PreparationViewModel.Probes.Add(p);
            }
        }

        /// <summary>
        /// Sources go to the operating-point and noise lists, and nodes to the operating-point and
        /// AC lists. S-parameter ports are then repaired against the voltage sources.
        /// </summary>
        private void UpdateAnalyzesSourcesAndNets()
        {
            var sourceList = GetSortedSourceList();
            UpdateAnalyzesSources(sourceList);

            UpdateAnalyzesNodeList();

            UpdateSpAnalysisPorts();
        }

        /// <summary>
        /// "Temp" and non-L/C components feed the DC sweep; the parametric list is refreshed only
        /// when AdvancedSettings is set.
        /// </summary>
        private void UpdateParameters()
        {
            UpdateDcSweepParameters(GetDcSweepList());

            if (AdvancedSettings != null)
                UpdateParametricSweepList(AdvancedSettings);
        }

        private void UpdateSignalFrequencies()
        {
            GetMaxFrequency(out var maxFrequency, out var maxPeriod);
            SetTransientDefaults(maxFrequency, maxPeriod);
        }

        /// <summary>
        /// Tracks the highest frequency and, separately, the longest period over active-variant
        /// sources; sources with zero or negative frequency contribute nothing. Example: 1 kHz and
        /// 50 Hz sources give maxFrequency 1000 and maxPeriod 0.02.
        /// </summary>
        private void GetMaxFrequency(out double maxFrequency, out double maxPeriod)
        {
            maxFrequency = 0.0;
            maxPeriod = 0.0;

            var components = GetSources();
            foreach (var component in components)
            {
                var actualFrequency = ComponentHelper.GetSignalFrequency(component);
                maxFrequency = Math.Max(actualFrequency, maxFrequency);
                if (actualFrequency > 0)
                {
                    var actualPeriod = 1.0 / actualFrequency;
                    maxPeriod = Math.Max(actualPeriod, maxPeriod);
                }
            }
        }

        /// <summary>
        /// Start time and harmonic count defaults are fixed. With a positive frequency, maxPeriod
        /// is positive too, so both divisions are defined. Stop time covers five of the longest
        /// periods, and the step is a twenty-fifth of the shortest period, so the fastest signal
        /// gets 25 points per cycle. Example from above: stop 0.1 s, step 40 µs, fundamental 50 Hz.
        /// </summary>
        private void SetTransientDefaults(double maxFrequency, double maxPeriod)
        {
            var transient = AnalysisViewModel.TransientSimulation;
            transient.StartTime.DefaultValue = "0";
            transient.NumberOfHarmonics.DefaultValue = "10";

            if (maxFrequency > 0)
            {
                transient.StopTime.DefaultValue = ExternalDllsHelper.DoubleToSpiceString(5.0 * maxPeriod);
                transient.Step.DefaultValue = ExternalDllsHelper.DoubleToSpiceString(1.0 / (25.0 * maxFrequency));
                transient.FundamentalFrequency.DefaultValue = ExternalDllsHelper.DoubleToSpiceString(1.0 / maxPeriod);
                return;
            }

            // With no periodic source, the fixed SPICE-suffixed defaults apply.
            transient.StopTime.DefaultValue = "5u";
            transient.Step.DefaultValue = "0.1u";
            transient.FundamentalFrequency.DefaultValue = "1Meg";
        }

        /// <summary>
        /// Lists distinct source designators across all variants, sorted with the default string
        /// comparer; repeated designators collapse to one entry.
        /// </summary>
        private List<string> GetSortedSourceList()
        {
            var sourceList = new List<string>();
            var sources = GetSources(onlyForActiveVariant: false);
            foreach (var source in sources)
            {
                var designator = source?.DM_FullPhysicalDesignator();
                if (sourceList.Contains(designator))
                {
                    continue;
                }

                sourceList.Add(designator);
            }

            sourceList.Sort();
            return sourceList;
        }

        private List<string> GetSortedVoltageSourceList()
        {
            var sourceList = new List<string>();
            var sources = DocumentHelper.GetComponents(sourceDocument, false);
            foreach (var source in sources)
            {
                if (!ComponentHelper.IsVoltageSource(source))
                {
                    continue;
                }

                var designator = source?.DM_FullPhysicalDesignator();
                if (sourceList.Contains(designator))
                {
                    continue;
                }

                sourceList.Add(designator);
            }

            sourceList.Sort();
            return sourceList;
        }

        /// <summary>
        /// Net names are not de-duplicated, whereas the designator lists are.
        /// </summary>
        private List<string> GetSortedNodeList()
        {
            var sourceList = new List<string>();
            var nets = GetNets();
            foreach (var net in nets)
            {
                var designator = net.DM_FullNetName();
                sourceList.Add(designator);
            }

            sourceList.Sort();
            return sourceList;
        }

        private List<string> GetSortedComponentList()
        {
            var sourceList = new List<string>();
            var sources = GetComponents(false);
            foreach (var source in sources)
            {
                var designator = source.DM_FullPhysicalDesignator();
                if (sourceList.Contains(designator))
                {
                    continue;
                }

                sourceList.Add(designator);
            }

            sourceList.Sort();
            return sourceList;
        }

        /// <summary>
        /// Builds the DC sweep choices from all-variant components with a non-empty Spice Prefix
        /// other than L or C (case-insensitive). Designators are made distinct and sorted, and
        /// "Temp" is put first after sorting so it stays at the top.
        /// </summary>
        private List<string> GetDcSweepList()
        {
            var sourceList = new List<string>();

            var components = GetComponents(false);
            foreach (var component in components)
            {
                var prefix = component.DM_CurrentImplementation("SIM")?.DM_GetStringParameterValue("Spice Prefix");
                if (string.IsNullOrEmpty(prefix))
                {
                    continue;
                }

                if (string.Equals(prefix, "L", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(prefix, "C", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var designator = component.DM_FullPhysicalDesignator();
                if (sourceList.Contains(designator))
                {
                    continue;
                }

                sourceList.Add(designator);
            }

            sourceList.Sort();
            sourceList.Insert(0, "Temp");
            return sourceList;
        }

        /// <summary>
        /// Replaces the available list, then drops each configured sweep parameter whose name is no
        /// longer offered and refreshes the defaults of the rest. If none remain, one new parameter
        /// is added.
        /// </summary>
        private void UpdateDcSweepParameters(List<string> list)
        {
            var viewModel = AnalysisViewModel.DcSweepSimulation;
            var model = SimulationModel.AnalysisSetupStep.DcSweep;
            model.AvailableParameters.Clear();
            model.AvailableParameters.AddRange(list);

            //O(n*m) - rude, but simple
            for (var i = 0; i < model.Parameters.Count; i++)
            {
                var modelParameter = model.Parameters[i];
                var viewParameter = viewModel.Parameters[i];

                if (!list.Contains(modelParameter.Name))
                {
                    viewModel.RemoveParameter(viewParameter, false);
                    i--;
                    continue;
                }

                using (viewParameter.AvailableParameters.DeclareSuppressChangeEventsBlock())
                {
                    viewParameter.AvailableParameters.Clear();
                    viewParameter.AvailableParameters.AddRange(list);
                }

                viewParameter.UpdateDefaultValues();
            }

            if (model.Parameters.Count < 1)
            {
                AnalysisViewModel?.DcSweepSimulation.AddParameter(false);
            }
        }

        /// <summary>
        /// The passed list is extended in place. Each insertion at index 0 goes in front of the
        /// previous one, so the final order is "Temp", NSX global parameter names, model global
        /// parameter names, then component designators.
        /// </summary>
        private void UpdateAdvancedSettingsParameters(AdvancedSettingsModel settings, List<string> list)
        {
            //appending "model parameters" names into Parameter combobox list
            var mpNames = settings.GlobalParameters.Select(x => x.Name).ToList();
            list.InsertRange(0, mpNames);

            // NsxGlobalParameters is reloaded from sourceDocument on every call.
            settings.NsxGlobalParameters = ExternalDllsHelper.GetNsxGlobalParameters(sourceDocument);
            var nsxNames = settings.NsxGlobalParameters.Select(x => x.Name).ToList();
            list.InsertRange(0, nsxNames);

            list.Insert(0, "Temp");

            settings.AvailableParameters.Clear();
            settings.AvailableParameters.AddRange(list);

            // Parameters whose names are gone are removed, and i is stepped back so the entry that
            // moves into slot i is still checked. Surviving parameters get fresh defaults from the
            // repository.
            for (var i = 0; i < settings.Parameters.Count; i++)
            {
                var param = settings.Parameters[i];
                if (!list.Contains(param.Name))
                {
                    settings.Parameters.Remove(param);
                    i--;
                    continue;
                }

                Repository.UpdateSweepParameterDefaultValues(param);
            }

            // Sensitivity parameters are filtered the same way but get no default refresh.
            for (var i = 0; i < settings.SensitivityParameters.Count; i++)
            {
                var param = settings.SensitivityParameters[i];
                if (!list.Contains(param.Name))
                {
                    settings.SensitivityParameters.Remove(param);
                    i--;
                    continue;
                }
            }

            // Keeps at least one sweep parameter and one sensitivity parameter; with no
            // repository, the lists may stay empty.
            if (settings.Parameters.Count < 1)
            {
                Repository?.AddSweepParameter(settings);
            }

            if (settings.SensitivityParameters.Count < 1)
            {
                Repository?.AddSensitivityParameter(settings);
            }
        }

        private void UpdateAnalyzesSources(List<string> sourceList)
        {
            // Operating-point sources and AC noise sources receive the same list.
            UpdateAnalysisSourcesOrNodes(SimulationModel.AnalysisSetupStep.OperationPoint.Sources, AnalysisViewModel.OperationPointSimulation.Sources, sourceList);
            UpdateAnalysisSourcesOrNodes(SimulationModel.AnalysisSetupStep.AcSweep.NoiseSources, AnalysisViewModel.AcSweepSimulation.Sources, sourceList);
        }

        private void UpdateAnalyzesNodes(List<string> nodeList)
        {
            // AdvancedSettings may be unassigned here, as UpdateParameters also allows; then no
            // configured reference net name is removed.
            var gndName = AdvancedSettings?.SpiceRefNetName.ActualValue;

            // The reference net is removed case-insensitively, then SPICE ground "0" is put first.
            // Example: nets GND, OUT and VCC with reference GND give "0", OUT, VCC.
            nodeList.RemoveAll(x => string.Equals(x, gndName, StringComparison.OrdinalIgnoreCase));
            nodeList.Insert(0, "0");

            UpdateAnalysisSourcesOrNodes(SimulationModel.AnalysisSetupStep.OperationPoint.Nodes, AnalysisViewModel.OperationPointSimulation.Nodes, nodeList);
            UpdateAnalysisSourcesOrNodes(SimulationModel.AnalysisSetupStep.AcSweep.Nodes, AnalysisViewModel.AcSweepSimulation.Nodes, nodeList);
        }

        /// <summary>
        /// Both lists end as copies of list in its order. The model list is replaced outright, and
        /// the view-model list is refilled inside the block from DeclareSuppressChangeEventsBlock,
        /// which is disposed once the whole list is in place.
        /// </summary>
        private void UpdateAnalysisSourcesOrNodes(List<string> modelList, ObservableCollectionEx<string> viewModelList, List<string> list)
        {
            modelList.Clear();
            modelList.AddRange(list);

            using (viewModelList.DeclareSuppressChangeEventsBlock())
            {
                viewModelList.Clear();
                viewModelList.AddRange(list);
            }
        }

        /// <summary>
        /// Lazy: the filter runs as the caller enumerates, so every enumeration queries the
        /// document again.
        /// </summary>
        private IEnumerable<IComponent> GetSources(bool onlyForActiveVariant = true)
        {
            var components = DocumentHelper.GetComponents(sourceDocument, onlyForActiveVariant);
            foreach (var component in components)
            {
                if (ComponentHelper.IsSource(component))
                {
                    yield return component;
                }
            }
        }

        /// <summary>
        /// Also lazy, so the probe manager loads from the project only when enumeration starts.
        /// With no project or no SIM probe manager, it yields nothing.
        /// </summary>
        private IEnumerable<INetItem> GetProbes()
        {
            var project = sourceDocument?.DM_Project();
            if (project == null)
            {
                yield break;
            }

            var plugin = DXP.GlobalVars.Client.GetServerModuleByName("SIM") as ISimSupportServerModule;
            var probeManager = plugin?.GetSimProbeManager();
            if (probeManager == null)
            {
                yield break;
            }

            probeManager.LoadFromProject(project);

            // When the data source is not the whole project, only probes whose owner document path
            // matches sourceDocument's (case-insensitive) are returned.
            var collectForProject = SimulationModel.CurrentDataSource == DataSource.Project;
            var sourceDocumentPath = sourceDocument?.DM_FullPath();
            var probesCount = probeManager.GetProbeCount();
            for (var i = 0; i < probesCount; i++)
            {
                var probe = probeManager.GetProbe(i);
                for (var j = 0; j < probe.GetProbeSchProbeCount(); j++)
                {
                    var probeItem = probe.GetProbeSchProbe(j);
                    if (!collectForProject && !string.Equals(sourceDocumentPath, probeItem?.DM_OwnerDocumentFullPath(), StringComparison.OrdinalIgnoreCase))
                        continue;

                    yield return probeItem;
                }
            }
        }

        private IEnumerable<IComponent> GetComponents(bool onlyForActiveVariant = true)
        {
            return DocumentHelper.GetComponents(sourceDocument, onlyForActiveVariant);
        }

        /// <summary>
        /// Yields active-variant components that have no current SIM implementation.
        /// </summary>
        private IEnumerable<IComponent> GetComponentsWithoutModels()
        {
            var components = GetComponents();
            foreach (var component in components)
            {
                if (component.DM_CurrentImplementation("SIM") == null)
                {
                    yield return component;
                }
            }
        }

        private IEnumerable<INet> GetNets()
        {
            return DocumentHelper.GetNets(sourceDocument);
        }

        /// <summary>
        /// The active profile's config string, or an empty one without a profile, gets DoLimitTime
        /// from the caller and ShowMessages forced to False before netlisting. result is false for
        /// an empty or null netlist.
        /// </summary>
        private string GenerateNetlist(bool limitTime, out bool result)
        {
            // set config params
            var config = SimulationProfileManager.ActiveProfile?.Config ?? string.Empty;
            Config.Utils.SetParamValue(ref config, "DoLimitTime", Config.Utils.BoolToString(limitTime));
            Config.Utils.SetParamValue(ref config, "ShowMessages", "False");

            var netlist = ExternalDllsHelper.GenerateNetlist(sourceDocument, config);
            result = !string.IsNullOrEmpty(netlist);
            return netlist;
        }

        private Dictionary<MessageGroup, Messages> GetNetlistErrors(string netlistText, out List<DigitalNode> digitalNodes)
        {
            // The verifier's return value becomes the digital-node list; its messages come back as
            // an unmanaged array of size string pointers.
            var errors = ExternalDllsHelper.VerifyNetlistTextWithDigitalNodes(netlistText, out var safeArrayPtr, out var size);
            digitalNodes = errors.ToList();

            var errorList = new Dictionary<MessageGroup, Messages>();
            if (size != 0)
            {
                //need to copy marshal.ptr array into simple array
                var stringPtrList = new IntPtr[size];
                // The pointers are copied into a managed array before each one is read as ANSI
                // text.
                Marshal.Copy(safeArrayPtr, stringPtrList, 0, stringPtrList.Length);

                // Entries are read in runs of six: group name, component designator, initial
                // element name, element name, model name and error text. Example: size 12 yields
                // two messages. A first string that is not a MessageGroup name skips only itself,
                // so the next string is tried as a group name.
                for (var i = 0; i < stringPtrList.Length; i++)
                {
                    if (!Enum.TryParse(Marshal.PtrToStringAnsi(stringPtrList[i]), out MessageGroup groupKey))
                    {
                        continue;
                    }

                    if (!errorList.ContainsKey(groupKey))
                    {
                        errorList.Add(groupKey, new Messages());
                    }

                    var componentName = Marshal.PtrToStringAnsi(stringPtrList[++i]);
                    // Each message triggers a fresh scan of the components to find its comment.
                    var componentComment = GetComponentComment(componentName);
                    var initialElemName = Marshal.PtrToStringAnsi(stringPtrList[++i]);
                    var elemName = Marshal.PtrToStringAnsi(stringPtrList[++i]);
                    var modelName = Marshal.PtrToStringAnsi(stringPtrList[++i]);
                    var errorText = Marshal.PtrToStringAnsi(stringPtrList[++i]);
                    errorList[groupKey].Add(new Message(componentName, componentComment, initialElemName, elemName, modelName, errorText, MessageType.Error));
                }
            }

            return errorList;
        }

        /// <summary>
        /// Returns the comment of the first active-variant component whose designator matches
        /// case-insensitively, or empty when none matches.
        /// </summary>
        private string GetComponentComment(string componentName)
        {
            var components = GetComponents();
            foreach (var component in components)
            {
                if (string.Equals(component.DM_FullPhysicalDesignator(), componentName, StringComparison.OrdinalIgnoreCase))
                {
                    return component.DM_Comment();
                }
            }

            return string.Empty;
        }

        private void SetDigitalNodes(List<DigitalNode> digitalNodes)
        {
            Repository.SetDigitalNodes(digitalNodes);
        }

        /// <summary>
        /// Walks the simulation generics library through the integrated library manager and maps
        /// each SIM model name to the first component that lists it. Later components listing the
        /// same model are ignored.
        /// </summary>
        private static Dictionary<string, string> GetModelsCache()
        {
            var pairs = new Dictionary<string, string>();

            var path = SimulationConsts.SimulationGenericsLibraryPath;
            var manager = EDP.Utils.LoadIntegratedLibraryManager();
            var componentCount = manager.GetComponentCount(path);
            for (var i = 0; i < componentCount; i++)
            {
                var component = manager.GetComponentName(path, i);
                var modelCount = manager.ModelCount(component, path, "SIM");
                for (var j = 0; j < modelCount; j++)
                {
                    var model = manager.ModelName(component, path, "SIM", j);
                    if (!pairs.ContainsKey(model))
                    {
                        pairs.Add(model, component);
                    }
                }
            }

            return pairs;
        }
    }
}
