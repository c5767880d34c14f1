/*
 * Drives a simulation dashboard panel for one server document. Initialize builds one
 * SimulationModel, gives it to several helper updaters, and creates the verification, preparation,
 * analysis and results step view models in that order. Repository events, host notifications
 * through ReceiveNotification, and postprocessor callbacks from the chart document all act on that
 * shared model through the helpers. Many edits end in OnDashboardDataChanged, which saves the
 * config and pushes it to other dashboards of the same project. A static per-project dashboard
 * list, a static active dashboard and a static current analysis type are shared by every instance.
 * Several handlers use simulationModel or the step view models without null checks, so they assume
 * Initialize has already run.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Models.SimulationData;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Results;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification;
using RT_AnalyticsMonitorInterface;
using RT_Workspace;
using SCHInterfaces;
using SDFInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DXP;
using RT_ClientServerInterface;
using BasicTypes;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels
{
    /// <summary>
    /// The host delivers document and view notifications through the IServerViewNotificationHandler
    /// members, GetRegisteredViewNotificationCodes and ReceiveNotification.
    /// </summary>
    public class SimulationDashboardViewModel : Melnotro.Controls.Wpf.NotifyPropertyChangedBase, IServerViewNotificationHandler
    {
        #region Construction

        /// <summary>
        /// The server document this dashboard belongs to. Notification documents are compared with
        /// it by reference to filter notifications, and the closing handler uses it to find which
        /// dashboard to drop from the project list.
        /// </summary>
        private DXP.ServerDocumentReference documentReference;

        /// <summary>
        /// Returns the static dashboard last marked by SetActiveSimulationDashboard. It is shared
        /// by all instances, so it can be a different dashboard from the caller. It is null until
        /// some dashboard has been initialized.
        /// </summary>
        public static SimulationDashboardViewModel GetActiveSimulationDashboard()
        {
            return activeSimulationDashboard;
        }

        #region Sim data updaters

        /// <summary>
        /// Null until Initialize assigns it from Repository.ConstructModel and hands the same
        /// instance to each updater. While it is null, CurrentDataSource reads as Project and
        /// ignores writes.
        /// </summary>
        private SimulationModel simulationModel;
        private SimulationModelUpdater simulationModelUpdater;
        private SimulationResultsUpdater simulationResultsUpdater;
        private PostprocessorExpressionsUpdater postprocessorExpressionsUpdater;
        private SimulationDashboardConfigManager simulationDashboardConfigManager;
        private SimulationDataChecker simulationDataChecker;

        #endregion

        #region Misc fields

        /// <summary>
        /// Static map from project to its open dashboards. GetCurrentDashboardList adds entries
        /// lazily, document activation appends dashboards, and document closing removes them. Keys
        /// use the dictionary's default equality on IProject, so a lookup only hits when the same
        /// project object comes back.
        /// </summary>
        private static readonly Dictionary<RT_Workspace.IProject, List<SimulationDashboardViewModel>> dashboardsByProject = new Dictionary<RT_Workspace.IProject, List<SimulationDashboardViewModel>>();
        private ICommand startVerificationCommand;
        /// <summary>
        /// Fixed at construction from the document type. When true, verification and preparation
        /// stay disabled, the panel opens on analysis, changed and closing notifications stop
        /// early, and verification always reports success.
        /// </summary>
        private bool isSdfPanel;
        /// <summary>
        /// Recomputed by UpdateIsFreeDocument. When true, LoadData is skipped and the steps are
        /// disabled until a later activation finds the document in a real project.
        /// </summary>
        private bool isFreeDocument;
        private static SimulationDashboardViewModel activeSimulationDashboard = null;
        /// <summary>
        /// Makes Initialize run once. The activation notification uses it to choose between a full
        /// Initialize and a relabel of the data sources.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Set only by LoadData. It lets activation load data later when Initialize ran while the
        /// document was still a free document.
        /// </summary>
        private bool dataLoaded;
        /// <summary>
        /// Static, so it is shared across dashboards. It is set to the launching type in
        /// OnAnalysisLaunching and reset to None in OnAnalysisLaunched. A dashboard activated or
        /// loaded during a run can then mark the running analysis, and GetActiveChart uses it to
        /// pick the chart set.
        /// </summary>
        private static SimulationResultType currentAnalysis = SimulationResultType.None;

        #endregion

        /// <summary>
        /// Subscribes to the repository events before any helper exists. The helpers get the
        /// document reference and repository here, but they get the SimulationModel and the step
        /// view models only in Initialize.
        /// </summary>
        public SimulationDashboardViewModel(DXP.ServerDocumentReference documentReference)
        {
            this.documentReference = documentReference;
            Repository = new DataRepository(documentReference);
            Repository.OnAnalysisLaunching += OnAnalysisLaunching;
            Repository.OnAnalysisLaunched += OnAnalysisLaunched;
            Repository.OnShowResult += OnShowResult;
            Repository.OnLoadProfile += OnLoadProfile;
            Repository.OnRemoveResult += OnRemoveResult;
            Repository.OnResultLockChanged += OnResultLockChanged;
            Repository.OnStartVerification += OnStartVerification;
            Repository.OnTryVerification += OnTryVerification;
            Repository.OnGetVerificationSuccessful += OnGetVerificationSuccessful;
            Repository.OnUpdateVerificationData += OnUpdateVerificationData;
            Repository.OnUpdateVerificationDataForRelatedDashboards += OnUpdateVerificationDataForRelatedDashboards;
            Repository.OnVerificationStatusChanged += OnVerificationStatusChanged;
            Repository.OnRunAllAnalyzes += OnRunAllAnalyzes;
            Repository.OnUpdateParametricSweepList += UpdateParametricSweepList;
            Repository.OnUpdateNodeList += UpdateNodeList;
            Repository.OnUpdateProbeDisplayValues += UpdateProbeDisplayValues;
            Repository.OnClearSdf += ClearSdf;
            Repository.OnInteractiveProbesInitializing += OnInteractiveProbesInitializing;
            Repository.OnInteractiveProbesUpdating += OnInteractiveProbesUpdating;
            Repository.OnInteractiveProbesUpdated += OnInteractiveProbesUpdated;
            simulationModelUpdater = new SimulationModelUpdater(documentReference) { Repository = Repository };
            simulationDashboardConfigManager = new SimulationDashboardConfigManager(Repository, documentReference) { DashboardViewModel = this };
            simulationDataChecker = new SimulationDataChecker(Repository);
            SimulationSteps = new ObservableCollectionEx<BaseStepViewModel>();
            DataSourceTypes = new ObservableCollectionEx<KeyValuePair<string, DataSource>>();
            simulationResultsUpdater = new SimulationResultsUpdater(documentReference);
            postprocessorExpressionsUpdater = new PostprocessorExpressionsUpdater(Repository, documentReference);
            // The document type is checked once. A dashboard never switches between SDF-panel
            // behaviour and schematic behaviour afterwards.
            isSdfPanel = documentReference.Document is SDFInterfaces.ISDFDocument;
            isFreeDocument = false;
            initialized = false;
            dataLoaded = false;
            suppressDataChangedEvents = false;
            suppressDataSourceChanged = false;
            suppressConfigFileCreation = false;
        }

        /// <summary>
        /// Has a routed event handler signature, and ReceiveNotification also calls it directly
        /// with null arguments. It creates the model, the settings and the step view models, then
        /// loads data unless the document is a free document.
        /// </summary>
        public void Initialize(object sender, RoutedEventArgs e)
        {
            if (initialized)
                return;

            // Blocks OnDashboardDataChanged while the steps are built and the config is loaded.
            // Otherwise the half-built state would be saved and pushed to related dashboards. The
            // flag is cleared near the end.
            suppressDataChangedEvents = true;

            simulationModel = Repository.ConstructModel();
            simulationModelUpdater.SimulationModel = simulationModel;
            simulationResultsUpdater.SimulationModel = simulationModel;
            postprocessorExpressionsUpdater.SimulationModel = simulationModel;
            // The same analysis settings object goes to both the model updater and the config
            // manager, so both read and write one settings instance.
            var analysisSettings = Repository.ConstructAnalysisSettingsModel(simulationModel.AnalysisSetupStep);
            simulationModelUpdater.AdvancedSettings = analysisSettings;
            simulationDashboardConfigManager.AdvancedSettings = analysisSettings;

            UpdateDataSourceTypes();

            // The four steps are added as one batch with change events suppressed. Their order is
            // verification, preparation, analysis, results.
            using (SimulationSteps.DeclareSuppressChangeEventsBlock())
            {
                SimulationSteps.Clear();

                VerificationViewModel verificationViewModel = new VerificationViewModel(simulationModel.VerificationStep, Repository);
                SimulationSteps.Add(verificationViewModel);
                simulationModelUpdater.VerificationViewModel = verificationViewModel;

                PreparationViewModel preparationViewModel = new PreparationViewModel(simulationModel.PreparationStep, Repository);
                SimulationSteps.Add(preparationViewModel);
                simulationModelUpdater.PreparationViewModel = preparationViewModel;
                simulationDashboardConfigManager.PreparationViewModel = preparationViewModel;

                AnalysisViewModel analysisViewModel = new AnalysisViewModel(simulationModel.AnalysisSetupStep, simulationModel, Repository);
                SimulationSteps.Add(analysisViewModel);
                simulationModelUpdater.AnalysisViewModel = analysisViewModel;
                postprocessorExpressionsUpdater.AnalysisViewModel = analysisViewModel;
                simulationDashboardConfigManager.AnalysisViewModel = analysisViewModel;
                simulationResultsUpdater.AnalysisViewModel = analysisViewModel;
                // Edits inside the analysis step reach OnDashboardDataChanged through this
                // subscription, which saves the config and syncs related dashboards.
                analysisViewModel.CollectionChanged += OnAnalysisViewModelCollectionChanged;

                SimulationResultsViewModel simulationResultsViewModel = new SimulationResultsViewModel(simulationModel.ResultsStep, Repository);
                SimulationSteps.Add(simulationResultsViewModel);
                simulationResultsUpdater.SimulationResultsViewModel = simulationResultsViewModel;

                // SDF panels disable the first two steps and open on analysis. Other panels open
                // on verification.
                if (isSdfPanel)
                {
                    verificationViewModel.IsEnabled = false;
                    preparationViewModel.IsEnabled = false;
                    analysisViewModel.IsActive = true;
                }
                else
                    verificationViewModel.IsActive = true;
            }

            // StepActivated is subscribed only after the batch, so the initial IsActive
            // assignments above never reach OnStepActivated.
            foreach (var step in SimulationSteps)
            {
                step.StepActivated += OnStepActivated;
            }

            // The step view models now exist, so this call also sets their enabled state. Data is
            // loaded only for documents in a real project.
            if (!UpdateIsFreeDocument())
            {
                LoadData();
            }

            SetActiveSimulationDashboard();

            suppressDataChangedEvents = false;

            initialized = true;
        }

        /// <summary>
        /// The order matters: the config is loaded first, the steps are rebuilt from it, then
        /// results are refreshed and the analysis step's enabled state and running analysis are
        /// restored. CurrentDataSourceUI is raised because the loaded config can change the data
        /// source.
        /// </summary>
        private void LoadData()
        {
            simulationDashboardConfigManager.LoadConfig();
            UpdatePreparationAndAnalysisSteps();
            simulationResultsUpdater.Update();
            simulationModelUpdater.AnalysisViewModel?.UpdateEnabled();
            simulationModelUpdater.AnalysisViewModel?.UpdateCurrentAnalysis(currentAnalysis);
            OnPropertyChanged(nameof(CurrentDataSourceUI));

            dataLoaded = true;
        }

        /// <summary>
        /// Keeps one step active. Every step except the one passed in is set inactive. For example,
        /// activating analysis clears IsActive on verification, preparation and results.
        /// </summary>
        private void OnStepActivated(object sender, BaseStepViewModel viewModel)
        {
            foreach (var vm in SimulationSteps)
            {
                if (vm != viewModel)
                    vm.IsActive = false;
            }
        }

        #endregion


        /// <summary>
        /// Set on a dashboard while it applies changes coming from another dashboard, and during
        /// Initialize. OnDashboardDataChanged then neither saves nor propagates, which prevents
        /// ping-pong between dashboards.
        /// </summary>
        private bool suppressDataChangedEvents;
        /// <summary>
        /// Set on a dashboard while another dashboard pushes its data source to it. This stops the
        /// pushed change from fanning out again and skips verification when the pushed value is
        /// Project.
        /// </summary>
        private bool suppressDataSourceChanged;

        /// <summary>
        /// True only while UpdatePreparationAndAnalysisSteps runs. It is passed to SaveConfig and
        /// SaveDataSource, so saves triggered by a step rebuild carry that flag.
        /// </summary>
        private bool suppressConfigFileCreation;
        /// <summary>
        /// True between the interactive-probes updating and updated events. During that window the
        /// add, set and remove expression callbacks are ignored, while the plot and chart callbacks
        /// still apply.
        /// </summary>
        private bool suppressWaveChangesCallback;

        /// <summary>
        /// Uses the document's own schematic data when the document is a schematic. Otherwise, as
        /// for an SDF panel, it falls back to the schematic that GlobalConfig last recorded, which
        /// OnAnalysisLaunching sets. So two dashboards can resolve to the same schematic.
        /// </summary>
        public ISchDocument SchDocument =>
            (documentReference.Document as ISCH_DocumentInterface)?.GetIData()
            ?? GlobalConfig.GetLastUsedInSimulationSchDocument(documentReference.Document);


        public IRepository Repository { get; }

        #region Data Source

        /// <summary>
        /// Display-name and value pairs for the data source selector, rebuilt by
        /// UpdateDataSourceTypes.
        /// </summary>
        public ObservableCollectionEx<KeyValuePair<string, DataSource>> DataSourceTypes { get; }
        /// <summary>
        /// Builds one label per value. If the source document and its project exist, the project
        /// file name without extension is appended. For example, project Filter.prj and document
        /// Main.sch give "&lt;name&gt; (Filter/Main.sch)" for Document and "&lt;name&gt; (Filter)"
        /// for Project. Without them the bare display name is used.
        /// </summary>
        void UpdateDataSourceTypes()
        {
            using (DataSourceTypes.DeclareSuppressChangeEventsBlock())
            {
                DataSourceTypes.Clear();

                var dataSourceTypes = EnumHelper<DataSource>.GetValues(DataSource.Document);
                var doc = Repository.GetSourceDocument();
                var prj = doc?.DM_Project();
                foreach (var dataSource in dataSourceTypes)
                {
                    var dataSourceName = EnumHelper.GetDisplayValue(dataSource);
                    if (doc != null && prj != null)
                    {
                        string prjFileName = Path.GetFileNameWithoutExtension(prj.DM_ProjectFileName());
                        if (dataSource == DataSource.Document)
                            prjFileName += "/" + doc.DM_FileName();
                        dataSourceName += " (" + prjFileName + ")";
                    }
                    DataSourceTypes.Add(new KeyValuePair<string, DataSource>(dataSourceName, dataSource));
                }
            }

            // The items were replaced, so the selector's bound value is raised again to reselect
            // it.
            OnPropertyChanged(nameof(CurrentDataSourceUI));
        }

        /// <summary>
        /// Stored on the model. There is no equality check in the setter, so assigning the current
        /// value still saves, reloads, rebuilds, may verify and propagates.
        /// </summary>
        public DataSource CurrentDataSource
        {
            get => simulationModel?.CurrentDataSource ?? DataSource.Project;
            set
            {
                if (simulationModel == null)
                    return;

                simulationModel.CurrentDataSource = value;
                OnDashboardDataSourceChanged();
                OnPropertyChanged(nameof(CurrentDataSourceUI));
            }
        }

        /// <summary>
        /// Entry point for the UI binding. It records "Affect.Document" or "Affect.Project" (with
        /// an empty suffix for other values) and then sets CurrentDataSource. Values pushed from
        /// other dashboards go straight to CurrentDataSource, so they are not tracked.
        /// </summary>
        public DataSource CurrentDataSourceUI
        {
            get => CurrentDataSource;
            set
            {
                Helpers.Utils.TrackUserInterfaceFeature("Affect." + GetDataSourceNameForAnalytics(value));
                this.CurrentDataSource = value;
            }
        }

        public bool ShowFreeDocumentsWarning
        {
            get => isFreeDocument;
        }

        /// <summary>
        /// The data source choice is available only for schematic panels of documents in a real
        /// project.
        /// </summary>
        public bool EnableAffectTo
        {
            get => !isSdfPanel && !isFreeDocument;
        }

        /// <summary>
        /// Both warnings need invalid data, and BeforeFirstVerification decides which one shows, so
        /// at most one is true. OnVerificationStatusChanged raises both.
        /// </summary>
        public bool ShowVerificationWarning
        {
            get => !Repository.IsDataInValidState() && !Repository.BeforeFirstVerification();
        }

        public bool ShowVerificationWarningFirstLauch
        {
            get => !Repository.IsDataInValidState() && Repository.BeforeFirstVerification();
        }

        public ICommand StartVerificationCommand
        {
            get
            {
                // Created lazily on first read and then reused.
                return startVerificationCommand ?? (startVerificationCommand = new SimpleCommand(StartVerification));
            }
        }

        /// <summary>
        /// Rebuilds the steps with suppressConfigFileCreation set, so any config save the rebuild
        /// triggers passes true to SaveConfig.
        /// </summary>
        private void UpdatePreparationAndAnalysisSteps()
        {
            suppressConfigFileCreation = true;
            simulationModelUpdater.UpdatePreparationAndAnalysisSteps();
            suppressConfigFileCreation = false;
        }

        private void SetNeedVerification()
        {
            Repository.SetNeedVerification();
        }

        /// <summary>
        /// Records "StartFirstVerification" or "UpdateVerification" depending on whether
        /// verification has run before. It then refreshes the checker's simulation data before the
        /// repository starts verification.
        /// </summary>
        private void StartVerification()
        {
            Helpers.Utils.TrackUserInterfaceFeature(Repository.BeforeFirstVerification() ? "StartFirstVerification" : "UpdateVerification");
            simulationDataChecker.UpdateSimulationData();
            Repository.StartVerification();
            
        }

        /// <summary>
        /// The document-changed path passes false and calls IsSimulationDataChanged just before.
        /// The data source change path passes true so the checker is refreshed first.
        /// </summary>
        private void TryVerification(bool updateSimulationData)
        {
            if (updateSimulationData)
                simulationDataChecker.UpdateSimulationData();
            Repository.TryVerification();
        }

        #endregion

        #region Step View Models

        public ObservableCollectionEx<BaseStepViewModel> SimulationSteps { get; }

        #endregion

        #region Message Handling

        /// <summary>
        /// These three codes are compared with IDocumentNotification codes. The two public codes
        /// below are the view codes this dashboard registers.
        /// </summary>
        private const int CodeDocumentActivated = 3;
        private const int CodeDocumentChanged = 51;
        private const int CodeDocumentClosing = 8;
        public const int CodeEditGlobalParameters = 32768;
        public const int CodeRunAllAnalyzes = 32769;

        /// <summary>
        /// The codes of the view notifications the dashboard handles, as the host's callbacks name them.
        /// </summary>
        public enum EDashboardViewNotification : uint
        {
            EditSourceParameters = CodeEditGlobalParameters,
            RunAnalysis = CodeRunAllAnalyzes
        }

        /// <summary>
        /// Only the two dashboard view codes are returned. The document codes are handled in
        /// ReceiveNotification without being listed here.
        /// </summary>
        public int[] GetRegisteredViewNotificationCodes()
        {
            return new int[]
                {
                    SimulationDashboardViewModel.CodeEditGlobalParameters,
                    SimulationDashboardViewModel.CodeRunAllAnalyzes
                };
        }

        /// <summary>
        /// Handles nothing unless the focused document kind is SCH or SIMDATA, compared
        /// case-insensitively. If the workspace is not an IDXPWorkspace2, the kind is null and the
        /// method returns. Document notifications and view notifications go through separate
        /// branches below.
        /// </summary>
        public void ReceiveNotification(RT_ClientServerInterface.INotification notification)
        {
            var focusedDocKind = (GlobalVars.DXPWorkSpace as RT_ClientServerInterface.IDXPWorkspace2)?.DM_FocusedDocumentKind();
            if (!string.Equals(focusedDocKind, "SCH", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(focusedDocKind, "SIMDATA", StringComparison.OrdinalIgnoreCase))
                return;

            // Document notifications
            var docNotification = notification as IDocumentNotification;
            if (docNotification != null)
            {
                int code = docNotification.GetCode();

                // ignore notifications other than CodeDocumentChanged for documents other than this document
                var serverDocument = docNotification.GetServerDocument();
                // Every code except CodeDocumentChanged must concern this dashboard's own
                // document. Changed notifications from any document pass here and are filtered
                // later by the project file name.
                if (code != CodeDocumentChanged && serverDocument != documentReference.Document)
                    return;

                // While the panel is closed, nothing is handled, including first-time
                // initialization on activation.
                if (!IsPanelOpen())
                    return;

                switch (code)
                {
                    case CodeDocumentActivated:
                        #region CodeDocumentActivated
                        {
                            // The first activation runs the full Initialize. Later activations
                            // only relabel the data source entries, since project or document
                            // names may have changed.
                            if (!initialized)
                            {
                                Initialize(this, null);
                            }
                            else
                            {
                                UpdateDataSourceTypes();
                            }
                            UpdateIsFreeDocument();
                            // Covers a dashboard that was initialized while it was a free document
                            // and whose document now belongs to a project.
                            if (!dataLoaded && !isFreeDocument)
                            {
                                LoadData();
                            }
                            // Registers this dashboard in its project's list on activation. When
                            // the source document has no project, the list is null and
                            // registration is skipped.
                            var currentDashboardList = GetCurrentDashboardList();
                            if (currentDashboardList?.Contains(this) == false)
                                currentDashboardList.Add(this);

                            // The dashboard that is already active skips the refresh below.
                            // Switching to a different document's dashboard refreshes the document
                            // list, steps, results and running analysis, and for schematic panels
                            // also the enabled state and operating-point display, before marking
                            // it active.
                            if (GetActiveSimulationDashboard() == this)
                                return;

                            if (isFreeDocument)
                                return;

                            simulationDashboardConfigManager.UpdateDocumentList();
                            UpdatePreparationAndAnalysisSteps();
                            simulationResultsUpdater.Update();
                            simulationModelUpdater.AnalysisViewModel?.UpdateCurrentAnalysis(currentAnalysis);
                            if (!isSdfPanel)
                            {
                                simulationModelUpdater.AnalysisViewModel?.UpdateEnabled();
                                simulationModelUpdater.AnalysisViewModel?.OperationPointSimulation?.UpdateDisplayOnSchematicData();
                            }
                            SetActiveSimulationDashboard();
                        }
                        #endregion
                        break;
                    case CodeDocumentChanged:
                        #region CodeDocumentChanged
                        {
                            // Changes are handled only by the active schematic dashboard of a
                            // document in a real project.
                            if (isSdfPanel || GetActiveSimulationDashboard() != this)
                                return;

                            if (UpdateIsFreeDocument())
                                return;

                            var project = Repository.GetSourceDocument()?.DM_Project();
                            var projectFullPath = project?.DM_ProjectFullPath();
                            // Goes on only when the notification's file name equals the full path
                            // of the source document's project, compared case-insensitively.
                            if (!string.Equals(docNotification.GetFileName(), projectFullPath, StringComparison.OrdinalIgnoreCase))
                                return;

                            bool simulationDataChanged = simulationDataChecker.IsSimulationDataChanged();
                            // After the first verification, changed simulation data starts a
                            // silent TryVerification without refreshing the checker's snapshot
                            // again.
                            if (!Repository.BeforeFirstVerification() && simulationDataChanged)
                                TryVerification(false);

                            bool interactiveProbesActive = Repository.IsInteractiveProbeModeEnabled();
                            // Parsed as (!simulationDataChanged || interactiveProbesActive) ?
                            // check : false. Probes are checked when the simulation data did not
                            // change or interactive probes are on. For example, changed data with
                            // probes off gives false, and the steps are still rebuilt once below.
                            bool probeDataChanged = !simulationDataChanged || interactiveProbesActive ? simulationDataChecker.IsProbeDataChanged() : false;
                            if (simulationDataChanged || probeDataChanged)
                            {
                                UpdatePreparationAndAnalysisSteps();
                            }
                            // Running interactive probes are sent the new probe list only when
                            // probe data actually changed.
                            if (probeDataChanged && interactiveProbesActive)
                            {
                                ProbeData probeData = simulationDataChecker.GetProbeData();
                                Repository.UpdateInteractiveProbes(probeData.Probes.ConvertAll(x => x.Probe));
                            }
                        }
                        #endregion
                        break;
                    case CodeDocumentClosing:
                        #region CodeDocumentClosing
                        {
                            if (!initialized)
                                return;

                            // Runs before the active-dashboard checks, so any initialized
                            // dashboard drops a closing document's dashboard when that path
                            // belongs to its source project. If no dashboard matches the document,
                            // nothing is removed.
                            var docPrj = Repository.GetSourceDocument()?.DM_Project();
                            var serverFileName = docNotification.GetServerDocument()?.GetFileName();
                            //If the document belongs to the current project, remove its dashboard
                            //from the static project dashboard list
                            if (docPrj?.DM_GetDocumentFromPath(serverFileName) != null && dashboardsByProject.TryGetValue(docPrj, out var dashboards))
                            {
                                var doc = docNotification.GetServerDocument();
                                var dashboardViewModel = dashboards.Find(x => x.documentReference.Document == doc);
                                dashboards.RemoveAll(x => x == dashboardViewModel);
                            }


                            // Only the active schematic dashboard of a document in a real project
                            // reports unsupported-model analytics on close.
                            if (isSdfPanel || GetActiveSimulationDashboard() != this)
                                return;

                            if (UpdateIsFreeDocument())
                                return;

                            SendUnsupportedPspiceAnalytics();
                        }
                        #endregion
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // View notifications
                IViewNotification viewNotification = notification as IViewNotification;
                if (viewNotification != null)
                {
                    if (!IsPanelOpen())
                        return;

                    int code = viewNotification.GetCode();
                    switch (code)
                    {
                        case CodeEditGlobalParameters:
                            // Opens analysis settings in GlobalParameters mode through the
                            // analysis step's command, if that step and command exist.
                            simulationModelUpdater.AnalysisViewModel?.RunAnalysisSettingsCommand?.Execute(AdvancedSettingsOpenMode.GlobalParameters);
                            break;
                        case CodeRunAllAnalyzes:
                            Repository.RunAllAnalyzes();
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #endregion

        #region SDF PostprocessorDelegate implementation

        /// <summary>
        /// The chart document calls this when an expression is added. The change is mirrored into
        /// the model through postprocessorExpressionsUpdater and then saved and propagated. It is
        /// skipped while interactive probes are updating.
        /// </summary>
        public void PostprocessorAddExpression(string chartId, TExpressionData expressionData, IMeasurementInfo measurementData)
        {
            if (suppressWaveChangesCallback)
                return;
            postprocessorExpressionsUpdater.AddExpression(chartId, expressionData, measurementData);
            OnDashboardDataChanged();
        }

        public void PostprocessorSetExpression(string chartId, TExpressionData oldExpressionData, TExpressionData newExpressionData, IMeasurementInfo oldMeasurementData, IMeasurementInfo newMeasurementData)
        {
            if (suppressWaveChangesCallback)
                return;
            postprocessorExpressionsUpdater.SetExpression(chartId, oldExpressionData, newExpressionData, oldMeasurementData, newMeasurementData);
            OnDashboardDataChanged();
        }

        public void PostprocessorRemoveExpression(string chartId, TExpressionData expressionData, IMeasurementInfo measurementData)
        {
            if (suppressWaveChangesCallback)
                return;
            postprocessorExpressionsUpdater.RemoveExpression(chartId, expressionData, measurementData);
            OnDashboardDataChanged();
        }

        /// <summary>
        /// Plot moves are not gated by suppressWaveChangesCallback, unlike the expression
        /// callbacks.
        /// </summary>
        public void PostprocessorMovePlot(string chartId, int from, int to)
        {
            postprocessorExpressionsUpdater.MovePlot(chartId, from, to);
            OnDashboardDataChanged();
        }

        public void PostprocessorRemovePlot(string chartId, int index)
        {
            postprocessorExpressionsUpdater.RemovePlot(chartId, index);
            OnDashboardDataChanged();
        }

        public void PostprocessorAddMeasurementHistogram(string chartId, string newChartId, TExpressionData argExpressionData, IMeasurementInfo argMeasurements, MeasurementHistoInfo histoInfo)
        {
            // AddChartToResult reports whether newChartId is a chart the result did not have yet.
            // The updater returns the expression index, or -1 when none applies, together with the
            // result type.
            bool isNewChart = simulationResultsUpdater.AddChartToResult(chartId, newChartId);
            postprocessorExpressionsUpdater.AddMeasurementHistogram(newChartId, isNewChart, argExpressionData, argMeasurements, histoInfo, out int exprNum, out SimulationResultType resultType);
            if (exprNum != -1)
            {
                // Other dashboards (the whole project for Project source, otherwise only those
                // sharing SchDocument) get histoInfo appended at the same expression index. For a
                // new chart, every expression's histogram list is cleared first. For example,
                // exprNum 2 with two expressions adds nothing.
                UpdateRelatedDashboardsBasedOnDataSource(dashboard =>
                {
                    var analysisModel = dashboard.simulationModel.AnalysisSetupStep;
                    // Types other than transient, DC sweep and AC sweep map to a throwaway empty
                    // list, so only the clearing step has any effect there, and it touches
                    // nothing.
                    List<OutputExpression> outExpressions = resultType == SimulationResultType.Transient ? analysisModel.Transient.OutputExpressions :
                                    resultType == SimulationResultType.DCSweep ? analysisModel.DcSweep.OutputExpressions :
                                    resultType == SimulationResultType.ACSweep ? analysisModel.AcSweep.OutputExpressions :
                                    new List<OutputExpression>();

                    if (isNewChart)
                    {
                        foreach (var expr in outExpressions)
                        {
                            expr.MeasHistoInfoList.Clear();
                        }
                    }

                    if (exprNum < outExpressions.Count)
                    {
                        outExpressions[exprNum].MeasHistoInfoList.Add(histoInfo);
                    }
                });
            }
        }

        /// <summary>
        /// Follows the same steps as the histogram callback, but on MeasPlotInfoList with plotInfo.
        /// </summary>
        public void PostprocessorAddMeasurementPlot(string chartId, string newChartId, TExpressionData argExpressionData, IMeasurementInfo argMeasurements, MeasurementPlotInfo plotInfo)
        {
            bool isNewChart = simulationResultsUpdater.AddChartToResult(chartId, newChartId);
            postprocessorExpressionsUpdater.AddMeasurementPlot(newChartId, isNewChart, argExpressionData, argMeasurements, plotInfo, out int exprNum, out SimulationResultType resultType);
            if (exprNum != -1)
            {
                UpdateRelatedDashboardsBasedOnDataSource(dashboard =>
                {
                    var analysisModel = dashboard.simulationModel.AnalysisSetupStep;
                    List<OutputExpression> outExpressions = resultType == SimulationResultType.Transient ? analysisModel.Transient.OutputExpressions :
                                    resultType == SimulationResultType.DCSweep ? analysisModel.DcSweep.OutputExpressions :
                                    resultType == SimulationResultType.ACSweep ? analysisModel.AcSweep.OutputExpressions :
                                    new List<OutputExpression>();

                    if (isNewChart)
                    {
                        foreach (var expr in outExpressions)
                        {
                            expr.MeasPlotInfoList.Clear();
                        }
                    }

                    if (exprNum < outExpressions.Count)
                    {
                        outExpressions[exprNum].MeasPlotInfoList.Add(plotInfo);
                    }
                });
            }
        }

        /// <summary>
        /// Finds the analysis from the name of the chart the table belongs to and turns its table
        /// flag on. Names that map to no supported type only register the chart.
        /// </summary>
        public void PostprocessorAddMeasurementTable(string chartId, string newChartId)
        {
            simulationResultsUpdater.AddChartToResult(chartId, newChartId);
            var chart = Helpers.SdfUtils.GetLoadedSdfDocument(SchDocument)?.GetProperty_ChartCollection() as IChartCollection;
            SimulationResultType resultType = Models.Config.Utils.GetResultTypeByName(chart?.GetProperty_ChartById(chartId)?.GetProperty_Name());
            SetShowMeasTableChart(resultType, true);
        }

        public void PostprocessorAddMeasurementSensitivity(string chartId, string newChartId, TExpressionData argExpressionData, IMeasurementInfo argMeasurements, MeasurementSensInfo sensInfo)
        {
            simulationResultsUpdater.AddChartToResult(chartId, newChartId);

            postprocessorExpressionsUpdater.AddMeasurementSensitivity(newChartId, argExpressionData, argMeasurements, sensInfo);
            OnDashboardDataChanged();
        }

        /// <summary>
        /// Only registers the chart with the result and saves.
        /// </summary>
        public void PostprocessorAddSmokeTable(string chartId, string newChartId)
        {
            simulationResultsUpdater.AddChartToResult(chartId, newChartId);
            OnDashboardDataChanged();
        }

        /// <summary>
        /// Returns when no SDF document is loaded or the id is empty. A measurement table clears
        /// the table flag of the analysis named by its related chart. Sensitivity charts go to
        /// RemoveSensitivityChart. Anything else, including an id that no longer resolves, goes to
        /// RemoveChart.
        /// </summary>
        public void PostprocessorRemoveChart(string chartId)
        {
            var chartCollection = Helpers.SdfUtils.GetLoadedSdfDocument(SchDocument)?.GetProperty_ChartCollection() as IChartCollection;
            if (chartCollection == null || string.IsNullOrEmpty(chartId))
                return;

            var chart = chartCollection.GetProperty_ChartById(chartId);
            if (chart != null && chart.GetProperty_IsMeasurementTableChart())
            {
                SimulationResultType resultType = Models.Config.Utils.GetResultTypeByName(chartCollection.GetProperty_ChartById(chart.GetProperty_RelatedChartId())?.GetProperty_Name());
                SetShowMeasTableChart(resultType, false);
            }
            else if (chart != null && chart.GetProperty_IsSensitivityChart())
            {
                postprocessorExpressionsUpdater.RemoveSensitivityChart(chartId);
                OnDashboardDataChanged();
            }
            else
            {
                postprocessorExpressionsUpdater.RemoveChart(chartId);
                OnDashboardDataChanged();
            }
        }

        /// <summary>
        /// Only DC sweep, AC sweep and transient have the flag. Any other type returns before
        /// saving. It uses simulationModel directly, so it needs Initialize to have run.
        /// </summary>
        void SetShowMeasTableChart(SimulationResultType resultType, bool value)
        {
            switch (resultType)
            {
                case SimulationResultType.DCSweep:
                    simulationModel.AnalysisSetupStep.DcSweep.ShowMeasTableChart = value;
                    break;
                case SimulationResultType.ACSweep:
                    simulationModel.AnalysisSetupStep.AcSweep.ShowMeasTableChart = value;
                    break;
                case SimulationResultType.Transient:
                    simulationModel.AnalysisSetupStep.Transient.ShowMeasTableChart = value;
                    break;
                default:
                    // do nothing
                    return;
            }

            OnDashboardDataChanged();
        }

        #endregion



        #region Other

        /// <summary>
        /// Central save point. The config is saved first. With Project source, every other
        /// dashboard of the project reloads its config while its own suppress flag is set, so the
        /// reload neither saves nor echoes back. With Document source, only the one related
        /// dashboard on the same schematic is refreshed.
        /// </summary>
        public void OnDashboardDataChanged()
        {
            if (suppressDataChangedEvents)
                return;

            simulationDashboardConfigManager.SaveConfig(suppressConfigFileCreation);

            if (CurrentDataSource == DataSource.Project)
            {
                DoForAllRelatedDashboards(dashboard =>
                {
                    dashboard.suppressDataChangedEvents = true;
                    dashboard.simulationDashboardConfigManager.UpdateConfig();
                    dashboard.suppressDataChangedEvents = false;
                });
            }
            else
                UpdateRelatedDashboard();
        }

        private void UpdateRelatedDashboard()
        {
            // Takes the first other dashboard in the project list that resolves to the same
            // SchDocument, such as an SDF panel whose schematic falls back to this one.
            var dashboard = GetCurrentDashboardList()?.Find(x => x.SchDocument == SchDocument && x != this);
            if (dashboard == null)
                return;
            dashboard.suppressDataChangedEvents = true;
            dashboard.simulationDashboardConfigManager.UpdateConfig();
            dashboard.suppressDataChangedEvents = false;
        }

        /// <summary>
        /// Saves the new source, reloads the config for it, refreshes results and the
        /// operating-point display, and rebuilds the steps. After the first verification it
        /// verifies with fresh data, unless this is a pushed change to Project.
        /// </summary>
        private void OnDashboardDataSourceChanged()
        {
            simulationDashboardConfigManager.SaveDataSource(suppressConfigFileCreation);
            simulationDashboardConfigManager.UpdateConfig();
            simulationResultsUpdater.Update();
            simulationModelUpdater.AnalysisViewModel?.OperationPointSimulation?.UpdateDisplayOnSchematicData();
            UpdatePreparationAndAnalysisSteps();
            if (!(suppressDataSourceChanged && CurrentDataSource == DataSource.Project) && !Repository.BeforeFirstVerification())
            {
                TryVerification(true);
            }

            // Only a change made on this dashboard is pushed on. For example, switching dashboard
            // A to Document verifies A, then sets B to Document with B's flag set. B saves,
            // reloads and verifies but does not push further.
            if (!suppressDataSourceChanged)
            {
                DoForAllRelatedDashboards(dashboard =>
                {
                    dashboard.suppressDataSourceChanged = true;
                    dashboard.CurrentDataSource = CurrentDataSource;
                    dashboard.suppressDataSourceChanged = false;
                });
            }
        }

        private void SetActiveSimulationDashboard()
        {
            activeSimulationDashboard = this;
        }

        /// <summary>
        /// Acts on whichever dashboard is active, not necessarily on the one whose repository
        /// raised the launch.
        /// </summary>
        private void NotifyAnalysisStarted()
        {
            
            activeSimulationDashboard?.simulationModelUpdater.AnalysisViewModel?.UpdateCurrentAnalysis(SimulationDashboardViewModel.currentAnalysis);
            activeSimulationDashboard?.simulationResultsUpdater.Update();
        }

        private void NotifyAnalysisFinished()
        {
            activeSimulationDashboard?.simulationModelUpdater.AnalysisViewModel?.UpdateCurrentAnalysis(SimulationResultType.None);
        }

        #endregion

        /// <summary>
        /// Schematic dashboards record their schematic as last used, which is what an SDF panel's
        /// SchDocument falls back to, and refresh the related dashboard. The results updater is
        /// then prepared, the static analysis type is set, and the active dashboard is updated.
        /// </summary>
        private void OnAnalysisLaunching(object sender, DataRepository.LaunchAnalysisEventArgs e)
        {
            if (!isSdfPanel)
            {
                GlobalConfig.SetLastUsedInSimulationSchDocument(SchDocument);
                UpdateRelatedDashboard();
            }

            simulationResultsUpdater.BeforeLaunchAnalysis(e.ResultType, e.HideAllCharts);
            SimulationDashboardViewModel.currentAnalysis = e.ResultType;
            NotifyAnalysisStarted();
        }

        /// <summary>
        /// Clears the static analysis type once the run is launched, so later activations show no
        /// running analysis.
        /// </summary>
        private void OnAnalysisLaunched(object sender, SimulationResultType resultType)
        {
            simulationResultsUpdater.AfterLaunchAnalysis(resultType);
            SimulationDashboardViewModel.currentAnalysis = SimulationResultType.None;
            NotifyAnalysisFinished();
        }

        /// <summary>
        /// Shows the result on this dashboard first. If the active dashboard is an SDF panel, the
        /// result with the same name and date is then found there, unlocked, its profile loaded and
        /// its analysis page opened. With no match, or a non-SDF active dashboard, only the first
        /// step happens.
        /// </summary>
        private void OnShowResult(object sender, SimulationResult result)
        {
            simulationResultsUpdater.ShowResult(result);

            if (!(activeSimulationDashboard?.isSdfPanel ?? false))
                return;

            var selectResult = activeSimulationDashboard.simulationResultsUpdater.Results?
                .FirstOrDefault(x => x.Name == result.Name && x.Date == result.Date);
            if (selectResult != null)
            {
                selectResult.IsLocked = false;
                activeSimulationDashboard.simulationResultsUpdater.ResultLockChanged(selectResult);
                activeSimulationDashboard.simulationDashboardConfigManager.LoadResult(selectResult.Name);
                activeSimulationDashboard.OpenAnalysisByType(selectResult.Type);
            }
        }

        /// <summary>
        /// Locks any unlocked result of the same type, then loads the named result's profile and
        /// switches to that analysis page.
        /// </summary>
        private void OnLoadProfile(object sender, SimulationResult result)
        {
            simulationResultsUpdater.LockUnlockedResultByType(result.Type);
            simulationDashboardConfigManager.LoadResult(result.Name);
            OpenAnalysisByType(result.Type);
        }

        /// <summary>
        /// Activates the analysis step, then the sub-page for the type. Types not listed leave the
        /// current sub-page as it is.
        /// </summary>
        private void OpenAnalysisByType(SimulationResultType resultType)
        {
            var analysisModel = simulationModelUpdater.AnalysisViewModel;
            analysisModel.IsActive = true;
            switch (resultType)
            {
                case SimulationResultType.OperationPoint:
                    analysisModel.OperationPointSimulation.IsActive = true; break;
                case SimulationResultType.DCSweep:
                    analysisModel.DcSweepSimulation.IsActive = true; break;
                case SimulationResultType.ACSweep:
                    analysisModel.AcSweepSimulation.IsActive = true; break;
                case SimulationResultType.Transient:
                    analysisModel.TransientSimulation.IsActive = true; break;
            }
        }

        private void OnRemoveResult(object sender, SimulationResult result)
        {
            simulationResultsUpdater.RemoveResult(result);
        }

        private void OnResultLockChanged(object sender, SimulationResult result)
        {
            simulationResultsUpdater.ResultLockChanged(result);
        }

        /// <summary>
        /// Fills the repository's event args. Success comes from OnGetVerificationSuccessful,
        /// TimeLimitExceeded is false, related dashboards are updated only for Project source, and
        /// the errors and simulation data snapshot are attached.
        /// </summary>
        private void OnStartVerification(object sender, DataRepository.VerificationEventArgs e)
        {
            simulationModelUpdater.UpdateVerificationStep(false, out var errors, out var updateSimulationData); // Update VerificationStep from damaged profile sources and open them
            if (updateSimulationData)
                simulationDataChecker.UpdateSimulationData(); // Update SimulationData
            OnGetVerificationSuccessful(sender, e);
            e.TimeLimitExceeded = false;
            e.UpdateRelatedDashboards = CurrentDataSource == DataSource.Project;
            e.Errors = errors;
            e.SimulationData = simulationDataChecker.GetSimulationData();
        }

        private void OnTryVerification(object sender, DataRepository.VerificationEventArgs e)
        {
            // Refused outright while auto-assign is in progress. Only Successfull is set in that
            // case.
            if (simulationModelUpdater.VerificationViewModel.IsAutoAssignInProgress)
            {
                e.Successfull = false;
                return;
            }
            bool success = simulationModelUpdater.UpdateVerificationStep(true, out var errors, out var updateSimulationData); // Update VerificationStep from damaged profile sources without opening them
            if (updateSimulationData)
                simulationDataChecker.UpdateSimulationData(); // Update SimulationData
            // If the step update fails, verification is marked as needed and reported as
            // unsuccessful with the time limit exceeded. Otherwise success is computed as usual.
            if (success)
            {
                OnGetVerificationSuccessful(sender, e);
                e.TimeLimitExceeded = false;
            }
            else
            {
                SetNeedVerification();
                e.Successfull = false;
                e.TimeLimitExceeded = true;
            }
            e.UpdateRelatedDashboards = CurrentDataSource == DataSource.Project;
            e.Errors = errors;
            e.SimulationData = simulationDataChecker.GetSimulationData();
        }

        /// <summary>
        /// Success requires that neither warning shows and that both the electrical and component
        /// checks are Done. A null verification view model makes the comparisons false, and SDF
        /// panels always succeed.
        /// </summary>
        private void OnGetVerificationSuccessful(object sender, DataRepository.VerificationEventArgs e)
        {
            var verificationModel = simulationModelUpdater.VerificationViewModel;
            e.Successfull = !ShowVerificationWarningFirstLauch && !ShowVerificationWarning
                            && verificationModel?.ElectricalCheckStepStatus == StepStatus.Done
                            && verificationModel?.ComponentCheckStepStatus == StepStatus.Done;
            e.Successfull = e.Successfull || isSdfPanel;
        }

        /// <summary>
        /// Applies another dashboard's verification outcome. The data snapshot is copied into the
        /// checker and the errors into the verification step.
        /// </summary>
        private void OnUpdateVerificationData(object sender, DataRepository.VerificationEventArgs e)
        {
            simulationDataChecker.UpdateSimulationData(e.SimulationData);
            simulationModelUpdater.UpdateVerificationStep(e.Errors);
        }

        /// <summary>
        /// Hands the same event args to the repository of every other dashboard in the project.
        /// </summary>
        private void OnUpdateVerificationDataForRelatedDashboards(object sender, DataRepository.VerificationEventArgs e)
        {
            DoForAllRelatedDashboards(dashboard =>
            {
                dashboard.Repository.UpdateVerificationData(e);
            });
        }

        /// <summary>
        /// Refreshes both warning bindings, the verification status and the analysis step's enabled
        /// state.
        /// </summary>
        private void OnVerificationStatusChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(ShowVerificationWarning));
            OnPropertyChanged(nameof(ShowVerificationWarningFirstLauch));
            simulationModelUpdater.VerificationViewModel?.UpdateStatus();
            simulationModelUpdater.AnalysisViewModel?.UpdateEnabled();
        }

        /// <summary>
        /// Switches to the verification step when the run was not verified successfully.
        /// </summary>
        private void OnRunAllAnalyzes(object sender, DataRepository.VerificationEventArgs e)
        {
            // Show Verification step
            if (!e.Successfull && simulationModelUpdater.VerificationViewModel != null)
                simulationModelUpdater.VerificationViewModel.IsActive = true;
        }

        /// <summary>
        /// Applies the new settings here first. Each other dashboard then gets a settings model
        /// built through its own repository, with e.Settings copied into it, before its source list
        /// and sweep list are refreshed.
        /// </summary>
        private void UpdateParametricSweepList(object sender, DataRepository.UpdateGlobalParametersEventArgs e)
        {
            simulationModelUpdater.UpdateSourceDocumentList();
            simulationModelUpdater.UpdateParametricSweepList(e.Settings);
            DoForAllRelatedDashboards(dashboard =>
            {
                var analysisSettings = dashboard.Repository.ConstructAnalysisSettingsModel(simulationModel.AnalysisSetupStep);
                e.Settings.CopyTo(analysisSettings);
                dashboard.simulationModelUpdater.UpdateSourceDocumentList();
                dashboard.simulationModelUpdater.UpdateParametricSweepList(analysisSettings);
            });
        }

        private void UpdateNodeList(object sender, EventArgs e)
        {
            simulationModelUpdater.UpdateSourceDocumentList();
            simulationModelUpdater.UpdateAnalyzesNodeList();
        }

        private void UpdateProbeDisplayValues(object sender, EventArgs e)
        {
            simulationModelUpdater.UpdateSourceDocumentList();
            simulationModelUpdater.UpdateProbeDisplayValues();
        }

        void ClearSdf(object sender, EventArgs e)
        {
            simulationResultsUpdater.ClearSdf();
        }

        /// <summary>
        /// When no probe data is cached yet (null or empty), IsProbeDataChanged is called only for
        /// its effect, and its result is discarded. The cached probes are then handed to the
        /// repository.
        /// </summary>
        private void OnInteractiveProbesInitializing(object sender, EventArgs e)
        {
            if ((simulationDataChecker.GetProbeData()?.Probes.Count ?? 0) == 0)
                simulationDataChecker.IsProbeDataChanged();
            List<ProbeInfo> probes = simulationDataChecker.GetProbeData().Probes;
            Repository.InitInteractiveProbes(probes.ConvertAll(x => x.Probe));
        }

        /// <summary>
        /// Opens the window in which postprocessor expression callbacks are ignored.
        /// OnInteractiveProbesUpdated closes it.
        /// </summary>
        private void OnInteractiveProbesUpdating(object sender, EventArgs e)
        {
            suppressWaveChangesCallback = true;
        }

        private void OnInteractiveProbesUpdated(object sender, EventArgs e)
        {
            suppressWaveChangesCallback = false;
        }

        private void OnAnalysisViewModelCollectionChanged(object sender, EventArgs e)
        {
            OnDashboardDataChanged();
        }

        /// <summary>
        /// The project is taken from the schematic's document name, or else from the focused
        /// project. The document is free when that project is the workspace's free documents
        /// project. Before the step view models exist, only the flag is computed. After that,
        /// verification and preparation need a project and a schematic panel, while analysis and
        /// results need only a project.
        /// </summary>
        private bool UpdateIsFreeDocument()
        {
            var project = DXP.Utils.GetProjectOfDocument(SchDocument?.GetState_DocumentName(), false)
                          ?? DXP.GlobalVars.DXPWorkSpace.DM_FocusedProject();
            isFreeDocument = project == DXP.GlobalVars.DXPWorkSpace.DM_FreeDocumentsProject();

            if (simulationModelUpdater.VerificationViewModel == null ||
                simulationModelUpdater.PreparationViewModel == null ||
                simulationModelUpdater.AnalysisViewModel == null ||
                simulationResultsUpdater.SimulationResultsViewModel == null)
            {
                return isFreeDocument;
            }
            
            simulationModelUpdater.VerificationViewModel.IsEnabled = !isFreeDocument && !isSdfPanel;
            simulationModelUpdater.PreparationViewModel.IsEnabled = !isFreeDocument && !isSdfPanel;
            simulationModelUpdater.AnalysisViewModel.IsEnabled = !isFreeDocument;
            simulationResultsUpdater.SimulationResultsViewModel.IsEnabled = !isFreeDocument;

            OnPropertyChanged(nameof(ShowFreeDocumentsWarning));
            OnPropertyChanged(nameof(EnableAffectTo));

            return isFreeDocument;
        }

        public bool ShowEditExpressionWindow(ref TExpressionData data,
            List<Measurement> measurements, List<string> waves, List<TVariableType> waveTypes,
            bool isComplex, int totalPlots, int totalAxes, string caption, bool tableExpr, bool disableExpr,
            bool activateMeasurements)
        {
            // A complex result means AC sweep and anything else transient. When clauses are
            // allowed only for non-table expressions.
            var resultType = isComplex ? SimulationResultType.ACSweep : SimulationResultType.Transient;
            var allowWhen = !tableExpr;
            var simulationWaves = GetSimulationWaves(waves, waveTypes, isComplex);
            return Repository.ShowOutputExpressionDialog(ref data,
                simulationWaves, measurements, resultType, totalPlots, totalAxes, caption, allowWhen,
                disableExpr, activateMeasurements);
        }

        /// <summary>
        /// Reuses the shared category object from ExternalDllsHelper and clears it first. waveTypes
        /// must be at least as long as waves. Digital and node voltage waves are grouped by type,
        /// and the rest by name, as traced below. Constants are appended, and empty categories are
        /// removed before returning.
        /// </summary>
        private Dictionary<string, List<string>> GetSimulationWaves(List<string> waves, List<TVariableType> waveTypes,
            bool isComplex)
        {
            var categories = ExternalDllsHelper.GetWaveGroups();
            categories.ClearCategories();

            string xWaveName = isComplex ? "frequency" : "time";

            for (int i = 0; i < waves.Count; i++)
            {
                string wave = waves[i];
                switch (waveTypes[i])
                {
                    case TVariableType.Digital:
                        categories.Digital.Add(wave);
                        break;
                    case TVariableType.NodeVoltage:
                        categories.NodeVoltages.Add(wave);
                        break;
                    default:
                        // The x-axis name is checked before the no-parenthesis rule, which would
                        // otherwise file it as a voltage. For example, in a transient run "time"
                        // goes to Constants, "R1" to Voltages, "I(R1)" to Currents, and "x(n1)"
                        // only to All.
                        if (string.Equals(wave, xWaveName, StringComparison.OrdinalIgnoreCase))
                        {
                            categories.Constants.Add(wave);
                        }
                        else if (wave.StartsWith("v", StringComparison.OrdinalIgnoreCase) || !wave.Contains('('))
                        {
                            categories.Voltages.Add(wave);
                        }
                        else if (wave.StartsWith("i", StringComparison.OrdinalIgnoreCase))
                        {
                            categories.Currents.Add(wave);
                        }
                        else if (wave.StartsWith("p", StringComparison.OrdinalIgnoreCase))
                        {
                            categories.Powers.Add(wave);
                        }
                        else if (wave.StartsWith("g", StringComparison.OrdinalIgnoreCase))
                        {
                            categories.Conductivities.Add(wave);
                        }
                        else if (wave.StartsWith("f", StringComparison.OrdinalIgnoreCase) || wave.StartsWith("q", StringComparison.OrdinalIgnoreCase))
                        {
                            categories.ChargesAndFluxes.Add(wave);
                        }
                        break;
                }

                categories.All.Add(wave);
            }

            var constants = isComplex
                ? ExternalDllsHelper.GetComplexConstantsList()
                : ExternalDllsHelper.GetDoubleConstantsList();
            foreach (var constant in constants)
            {
                categories.All.Add(constant);
                categories.Constants.Add(constant);
            }

            categories.RemoveEmptyCategories();

            return categories.WavesByCategories;
        }

        private bool IsPanelOpen()
        {
            // Every handler in ReceiveNotification depends on this panel name being open.
            return GlobalVars.GUIManager.GetPanelIsOpen("SchSimulationDashboard");
        }

        /// <summary>
        /// With Project source all other dashboards of the project are updated, otherwise only
        /// those sharing SchDocument. Each one's data-changed events are suppressed during the
        /// update, so the change is neither saved nor propagated from there.
        /// </summary>
        private void UpdateRelatedDashboardsBasedOnDataSource(Action<SimulationDashboardViewModel> update)
        {
            // iterate through all related dashboards
            IEnumerable<SimulationDashboardViewModel> dashboards = GetCurrentDashboardList();
            if (CurrentDataSource != DataSource.Project)
                dashboards = dashboards?.Where(x => x.SchDocument == SchDocument);

            if (dashboards != null)
            {
                foreach (var dashboard in dashboards)
                {
                    if (dashboard != this)
                    {
                        dashboard.suppressDataChangedEvents = true;
                        update(dashboard);
                        dashboard.suppressDataChangedEvents = false;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no project list. Unlike the method above, it sets no suppress
        /// flag, so callers set their own.
        /// </summary>
        private void DoForAllRelatedDashboards(Action<SimulationDashboardViewModel> action)
        {
            var dashboardsList = GetCurrentDashboardList();
            if (dashboardsList == null)
            {
                return;
            }
            foreach (var dashboard in dashboardsList)
            {
                if (dashboard != this)
                    action(dashboard);
            }
        }

        /// <summary>
        /// Returns null when the source document has no project. The first lookup for a project
        /// adds an empty list, even if nothing is ever added to it.
        /// </summary>
        private List<SimulationDashboardViewModel> GetCurrentDashboardList()
        {
            var project = Repository.GetSourceDocument()?.DM_Project();
            if (project == null)
                return null;

            if (!dashboardsByProject.ContainsKey(project))
            {
                dashboardsByProject.Add(project, new List<SimulationDashboardViewModel>());
            }
            return dashboardsByProject[project];
        }

        /// <summary>
        /// These names form the suffix of the "Affect." analytics feature. Values other than the
        /// two listed give an empty suffix.
        /// </summary>
        private string GetDataSourceNameForAnalytics(DataSource dataSource)
        {
            switch (dataSource)
            {
                case DataSource.Document:
                    return "Document";
                case DataSource.Project:
                    return "Project";
                default:
                    return string.Empty;
            }
        }

        public IChart GetActiveChart(string chartname)
        {
            // Uses the static analysis type, so the chart lookup follows the run in progress, or
            // None when none is running.
            return simulationResultsUpdater.GetActiveChart(currentAnalysis, chartname);
        }

        /// <summary>
        /// Sends one value per model name, equal to the number of entries collected for that name.
        /// </summary>
        private void SendUnsupportedPspiceAnalytics()
        {
            IAnalyticsMonitor analyticsMonitor = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            foreach (var kvp in simulationModelUpdater.UnsupportedPspiceModels)
            {
                string modelName = kvp.Key;
                int unsupportedModelCount = kvp.Value.Count;
                analyticsMonitor.TrackFeatureValue("Simulation", $"Element.UnsupportedPSPICE.{modelName}.Count", unsupportedModelCount);
            }
        }
    }
}
