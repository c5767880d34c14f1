/*
 * Drives the analyzer's main window: it keeps the tree of root network view-models in Items,
 * mirrors the document's simulation settings into bindable properties, and runs the load,
 * auto-recognition, template, analysis and export workflows through the repository. Loading
 * follows one path: the repository fills the document, LoadGeneralSettings copies settings into
 * fields while isInternalUpdate suppresses write-back, LoadNetworks rebuilds the tree, and
 * UpdateStateProperties recomputes the status banners. After that, each user edit of a simulation
 * parameter is written to the document, and ResetAnalysisStates marks existing results outdated.
 * Messenger messages about geometry, structure, simulation state and units trigger refreshes. The
 * tree view is drawn by walking chains of series elements from each network's power net to its
 * loads into a NetGraph, and unit changes rebuild DimPreferences and the global
 * DimPreferences.Current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Data.Dimensional;
using AutomaticGraphLayout.Drawing;
using Infrastructure.Messaging.Interfaces;
using Microsoft.Msagl.WpfGraphControl;
using Microsoft.Msagl.WpfGraphControl.ViewModels;
using Microsoft.Win32;
using PDNAnalyzer.Contracts;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Enums;
using PDNAnalyzer.UI.Fabrics;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.View;
using Resource = PDNAnalyzer.UI.Properties.Resource;

namespace PDNAnalyzer.UI.ViewModels
{
    /// <summary>
    ///     Model of main window for displaing tree: root power nets/components and their children
    /// </summary>
    public sealed class PDNAnalyzerViewModel : BaseItemsViewModel<NetworkViewModel>, IMainViewModel, INetworkTreeManager
    {
        /// <summary>
        /// Indexed by the ChangeMeasurementUnits command parameter, so index 0 selects "mil" and 1
        /// selects "mm"; any other index throws IndexOutOfRangeException. The same order feeds the
        /// names and activation lists in GetChangeMeasurementUnitsState, so both stay aligned only
        /// while this array is the single source.
        /// </summary>
        private readonly string[] defaultMeasurementUnits = { "mil", "mm" };

        /// <summary>
        /// Display texts for the conductivity selector, exposed through ConductivitySourceTypes.
        /// Because this is a static initializer, the resource strings are read once, when the type
        /// is first used; a later UI culture change does not alter them.
        /// </summary>
        private static readonly Dictionary<ConductivitySourceType, string> conductivityTypes = new Dictionary<ConductivitySourceType, string>
        {
            { ConductivitySourceType.PureCopper, Resource.PDNAnalyzer_PureCopper },
            { ConductivitySourceType.PCBCopper, Resource.PDNAnalyzer_PCBCopper },
            { ConductivitySourceType.Custom, Resource.PDNAnalyzer_Custom },
        };

        /// <summary>
        /// Every persisted setting goes through the repository together with this document; the
        /// setters below never assign document settings directly.
        /// </summary>
        private readonly IPDNARepository repository;
        private readonly IPDNADocument document;
        private DimPreferences dimPreferences;
        /// <summary>
        /// Set by OutdatedGeometryMessage and cleared only after DoDocumentSynchronization reloads
        /// the document. While true, analysis and the full report are disabled, and
        /// UpdateStatusMessages leaves every banner hidden.
        /// </summary>
        private bool isGeometryOutdated;
        /// <summary>
        /// Cached copies of the document's simulation settings. LoadGeneralSettings fills them
        /// under isInternalUpdate. User edits go through their setters, which convert unit-bearing
        /// values to mil, ampere or Celsius before storing them.
        /// </summary>
        private TemperatureValue workingTemperature;
        private double internalLayersMaxCurrentDensity;
        private double surfaceLayersMaxCurrentDensity;
        private double temperatureCompensation;
        private double viaCurrentDensity;
        private ConductivitySourceType conductivitySourceType;
        private ElectricCurrentValue viaCurrentTo;
        private ElectricCurrentValue viaCurrentFrom;
        private LengthValue viaPlatingThickness;
        /// <summary>
        /// A new source is created by each AnalyzeAllAction run and cancelled by CancelAnalyze. It
        /// stays null until the first full analysis, which the null-conditional cancel tolerates.
        /// </summary>
        private CancellationTokenSource analyzeCancellationTokenSource;
        /// <summary>
        /// Name of the chosen simulator. UpdateSelectedAnalyzingTool resolves it against
        /// AnalyzingTools and throws when no tool carries this name.
        /// </summary>
        private string selectedSolverName;
        private bool useSimulationMeshSize;
        private LengthValue simulationMeshSize;
        private bool skipGround;
        private NetViewType selectedView;
        /// <summary>
        /// Set once an explicit designator arrives from the user or from a unit-system message.
        /// After that, ChangeUnitSystem called without a designator returns at once, so the board's
        /// own unit no longer overrides the choice.
        /// </summary>
        private bool isUnitSystemManuallyChanged;
        private bool isInternalUpdate; //Flag indicating current data sets via internal logic or via interface
        private bool isCommonParametersExpanded;
        /// <summary>
        /// Gates CanCancelAnalyze. AnalyzeAllAction and ReportSimulationStart set it;
        /// AnalyzeAllAction's finally block and ReportSimulationEnd clear it.
        /// </summary>
        private bool isAnalyzeInProgress;
        /// <summary>
        /// The command properties below create these fields lazily on first access and then reuse
        /// them, so RaiseCanExecuteChanged calls reach the same instance the view and the command
        /// proxy hold.
        /// </summary>
        private ICommand manageNetsCommand;
        private AnalyzeLibraryViewModel selectedAnalyzingTool;
        private string simulationMessage;
        private SimpleCommand analyzeAllCommand;
        private LengthValue minViaSize;
        private LengthValue maxViaSize;
        private ICommand exportToSchematicCommand;
        private ICommand switchToTreeViewCommand;
        private ICommand switchToPlaneViewCommand;
        private ICommand switchToReportViewCommand;
        private RelayCommand<FrameworkElement> switchToFullReportViewCommand;
        private ICommand cancelAnalyzeCommand;
        private ICommand synchronizeOutdatedDataCommand;
        private ICommand autoRecognizeCommand;
        private string currentNetName;
        private NetGraph treeViewNetGraph;
        private NetworkReportViewModel currentReportViewModel;
        private FullReportViewModel fullReportViewModel;
        /// <summary>
        /// Designators of the sources of the network last opened in tree view; an entry is null for
        /// a source without a component.
        /// </summary>
        private string[] selectedNetworkSourceNodeNames;
        /// <summary>
        /// The banner visibility flags and count texts below are recomputed by UpdateStatusMessages
        /// and its Show* helpers, while OnOutdatedGeometry hides all four banners at once.
        /// </summary>
        private bool isVisibleDefineAnalyzeInfoMessage;
        private bool isVisibleOutdatedComponentsMessage;
        private bool isVisibleOutdatedNetsMessage;
        private bool isVisibleSimulationMessage;
        private bool isSimulationPassed;
        private bool isSimulationFailed;
        private string countOutdatedComponentsString;
        private string countMissingNetsString;
        private string countOutdatedNetsString;
        private string countFailedSimulationResults;
        private string failedNetsString;
        private string missingNetsString;
        /// <summary>
        /// SimulationOutdated marks the whole simulation stale because of geometry, and
        /// SimulationNetsOutdated marks stale results on individual networks. After
        /// ShowSimulationMessage runs, at most one of the two is true.
        /// </summary>
        private bool simulationOutdated;
        private bool simulationNetsOutdated;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDNAnalyzerViewModel"/> class.
        /// </summary>
        /// <param name="repository">Repository.</param>
        /// <param name="document">The document.</param>
        /// <param name="commandProxy">Proxy helping register commands.</param>
        /// <param name="messenger">Messenger, which give us opportunity to receive messages from another components</param>
        public PDNAnalyzerViewModel(
            IPDNARepository repository,
            IPDNADocument document,
            ICommandProxyManager commandProxy,
            IMessenger messenger)
            : base(messenger)
        {
            // Order matters here. DimPreferences must exist before ChangeUnitSystem copies it, and
            // CommandProxy must be set before RegisterExternalCommand uses it.
            this.repository = repository;
            this.document = document;
            this.CommandProxy = commandProxy;
            this.DimPreferences = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
            // The repository receives the initial auto-precision preferences before any unit
            // system is applied.
            this.repository.SetPrecisions(this.DimPreferences);
            // With no designator this applies the board's unit system, or "mil" when the board
            // reports none.
            this.ChangeUnitSystem();
            // Stays zero until LoadGeneralSettings reads the document's working temperature.
            this.workingTemperature = TemperatureValue.Zero;
            // Shares the document, repository and messenger with this view-model;
            // LoadGeneralSettings calls its ResetSettings on every load.
            this.AutoRecognitionSettings = new AutoRecognitionSettingsViewModel(document, repository, messenger);
            // One tool view-model per simulator reported by the repository, kept in the
            // repository's order.
            this.AnalyzingTools = new ObservableCollectionEx<AnalyzeLibraryViewModel>(
                repository.GetAvailableSimulators()
                    .Select(simulatorInfo => new AnalyzeLibraryViewModel(simulatorInfo)));

            // The simulator stored in the document wins. An empty or null name falls back to the
            // first available tool, and with no tools at all the name stays null.
            this.selectedSolverName = document.SimulationSettings.SimulatorName;
            if (string.IsNullOrEmpty(this.selectedSolverName))
            {
                this.selectedSolverName = this.AnalyzingTools.Select(t => t.Name).FirstOrDefault();
            }

            // Throws when the name matches no entry in AnalyzingTools, so construction fails if
            // the document names an unknown simulator or the list is empty.
            this.UpdateSelectedAnalyzingTool();

            // Registers the host-facing commands by name. This reads the lazy command properties,
            // so those command instances exist from this point on.
            this.RegisterExternalCommand();
            this.RegisterMessages();
        }

        /// <summary>
        /// Gets or sets provides running proxy commands.
        /// </summary>
        /// <value>
        /// The command proxy.
        /// </value>
        public ICommandProxyManager CommandProxy { get; set; }

        public NetGraph TreeViewNetGraph
        {
            get => this.treeViewNetGraph;
            set => this.Set(ref this.treeViewNetGraph, value);
        }

        /// <summary>
        /// Created once here; the settings it shows are reset by LoadGeneralSettings after each
        /// load.
        /// </summary>
        public AutoRecognitionSettingsViewModel AutoRecognitionSettings { get; }

        /// <summary>
        /// Gets or sets the preferences for application.
        /// </summary>
        /// <value>
        /// The dim preferences.
        /// </value>
        public DimPreferences DimPreferences
        {
            get => this.dimPreferences;
            set
            {
                if (Equals(this.dimPreferences, value))
                {
                    return;
                }

                this.dimPreferences = value;
                this.OnPropertyChanged(nameof(this.DimPreferences));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [view components geometry is outdated].
        /// </summary>
        /// <value>
        /// <c>true</c> if [view components geometry is outdated]; otherwise, <c>false</c>.
        /// </value>
        public bool IsGeometryOutdated
        {
            get => this.isGeometryOutdated;
            set => this.Set(ref this.isGeometryOutdated, value);
        }

        /// <summary>
        /// Has no setter, so OnOutdatedGeometry raises its change notification explicitly after
        /// setting IsGeometryOutdated. While geometry is current it yields an empty string.
        /// </summary>
        public string OutdatedDescription
        {
            get
            {
                if (!this.IsGeometryOutdated)
                {
                    return string.Empty;
                }

                return this.isGeometryOutdated ? Resource.PDNAnalyzer_CopperGeometryIsOutdated :
                                                 Resource.PDNAnalyzer_ComponentsDataIsOutdated;
            }
        }

        public bool IsVisibleDefineAnalyzeInfoMessage
        {
            get => this.isVisibleDefineAnalyzeInfoMessage;
            set => this.Set(ref this.isVisibleDefineAnalyzeInfoMessage, value);
        }

        public bool IsVisibleOutdatedComponentsMessage
        {
            get => this.isVisibleOutdatedComponentsMessage;
            set => this.Set(ref this.isVisibleOutdatedComponentsMessage, value);
        }

        public bool IsVisibleOutdatedNetsMessage
        {
            get => this.isVisibleOutdatedNetsMessage;
            set => this.Set(ref this.isVisibleOutdatedNetsMessage, value);
        }

        public string CountMissingNetsString
        {
            get => this.countMissingNetsString;
            set => this.Set(ref this.countMissingNetsString, value);
        }

        public string MissingNetsString
        {
            get => this.missingNetsString;
            set => this.Set(ref this.missingNetsString, value);
        }

        public string CountOutdatedComponentsString
        {
            get => this.countOutdatedComponentsString;
            set => this.Set(ref this.countOutdatedComponentsString, value);
        }

        public bool IsVisibleSimulationMessage
        {
            get => this.isVisibleSimulationMessage;
            set => this.Set(ref this.isVisibleSimulationMessage, value);
        }

        public bool IsSimulationPassed
        {
            get => this.isSimulationPassed;
            set => this.Set(ref this.isSimulationPassed, value);
        }

        public bool IsSimulationFailed
        {
            get => this.isSimulationFailed;
            set => this.Set(ref this.isSimulationFailed, value);
        }

        public string CountFailedSimulationResults
        {
            get => this.countFailedSimulationResults;
            set => this.Set(ref this.countFailedSimulationResults, value);
        }

        public string FailedNetsString
        {
            get => this.failedNetsString;
            set => this.Set(ref this.failedNetsString, value);
        }

        public bool SimulationOutdated
        {
            get => this.simulationOutdated;
            set => this.Set(ref this.simulationOutdated, value);
        }

        public string CountOutdatedNetsString
        {
            get => this.countOutdatedNetsString;
            set => this.Set(ref this.countOutdatedNetsString, value);
        }

        public bool SimulationNetsOutdated
        {
            get => this.simulationNetsOutdated;
            set => this.Set(ref this.simulationNetsOutdated, value);
        }

        /// <summary>
        /// Looks only at root items. UpdateStateProperties raises its notification after the tree
        /// changes.
        /// </summary>
        public bool IsVisibleAnalyzeAllNetsButton => this.Items.Any();

        public ObservableCollectionEx<AnalyzeLibraryViewModel> AnalyzingTools { get; }

        /// <summary>
        /// The backing field is assigned only in UpdateSelectedAnalyzingTool, and this property
        /// raises no notification of its own.
        /// </summary>
        public AnalyzeLibraryViewModel SelectedAnalyzingTool => this.selectedAnalyzingTool;

        /// <summary>
        /// Gets or sets minimal via size.
        /// </summary>
        public LengthValue MinViaSize
        {
            get => this.minViaSize;
            set
            {
                // Set returns false when the value is unchanged. Together with isInternalUpdate,
                // this limits repository writes and result resets to real user edits.
                if (!this.Set(ref this.minViaSize, value)
                    || this.isInternalUpdate)
                {
                    return;
                }

                // The document stores via sizes in mils, so 0.254 mm is written as 10.
                this.repository.SetMinViaSize(this.document, value.ConvertTo(LengthUnit.Mil).Value);
                // Any change to a simulation input invalidates existing results; the other
                // parameter setters follow the same pattern.
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets maximum via size.
        /// </summary>
        public LengthValue MaxViaSize
        {
            get => this.maxViaSize;
            set
            {
                if (!this.Set(ref this.maxViaSize, value)
                    || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetMaxViaSize(this.document, value.ConvertTo(LengthUnit.Mil).Value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// The workflows below switch this to Loading while busy and then to PlaneView or back to
        /// the previously active view.
        /// </summary>
        public NetViewType SelectedView
        {
            get => this.selectedView;
            set => this.Set(ref this.selectedView, value);
        }

        /// <summary>
        /// Derived from CurrentNetName; SwitchToTreeViewAction raises its notification explicitly
        /// after setting the name.
        /// </summary>
        public string CurrentNetTreeViewName => $"{this.CurrentNetName} {Resource.PDNAnalyzer_NetTreeView}";

        public string CurrentNetName
        {
            get => this.currentNetName;
            set => this.Set(ref this.currentNetName, value);
        }

        public string SimulationMessage
        {
            get => this.simulationMessage;
            set => this.Set(ref this.simulationMessage, value);
        }

        public FullReportViewModel FullReportViewModel
        {
            get => this.fullReportViewModel;
            set => this.Set(ref this.fullReportViewModel, value);
        }

        public NetworkReportViewModel CurrentReportViewModel
        {
            get => this.currentReportViewModel;
            set => this.Set(ref this.currentReportViewModel, value);
        }

        /// <summary>
        /// Gets or sets maximal current density for internal layers.
        /// </summary>
        public double InternalLayersMaxCurrentDensity
        {
            get => this.internalLayersMaxCurrentDensity;
            set
            {
                if (!this.Set(ref this.internalLayersMaxCurrentDensity, value) || this.isInternalUpdate)
                {
                    return;
                }

                // The combined density text depends on both layer limits, so it is refreshed here.
                // During LoadGeneralSettings the early return skips this, and that method raises
                // the notification once at the end.
                this.OnPropertyChanged(nameof(this.CurrentDensityStr));
                this.repository.SetInternalLayersMaxCurrentDensity(this.document, value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [view is common parameters expanded].
        /// </summary>
        /// <value>
        /// <c>true</c> if [view is common parameters expanded]; otherwise, <c>false</c>.
        /// </value>
        public bool IsCommonParametersExpanded
        {
            get => this.isCommonParametersExpanded;
            set => this.Set(ref this.isCommonParametersExpanded, value);
        }

        /// <summary>
        /// Gets or sets maximal current density for surface layers.
        /// </summary>
        public double SurfaceLayersMaxCurrentDensity
        {
            get => this.surfaceLayersMaxCurrentDensity;
            set
            {
                if (!this.Set(ref this.surfaceLayersMaxCurrentDensity, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.OnPropertyChanged(nameof(this.CurrentDensityStr));
                this.repository.SetSurfaceLayersMaxCurrentDensity(this.document, value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets temperature compensation value.
        /// </summary>
        public double TemperatureCompensation
        {
            get => this.temperatureCompensation;
            set
            {
                if (!this.Set(ref this.temperatureCompensation, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetTemperatureCompensation(this.document, value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets all available conductivity sources.
        /// </summary>
        public Dictionary<ConductivitySourceType, string> ConductivitySourceTypes => conductivityTypes;

        /// <summary>
        /// Gets or sets conductivity source type.
        /// </summary>
        public ConductivitySourceType ConductivitySourceType
        {
            get => this.conductivitySourceType;
            set
            {
                // The copper values behind BaseTemperature, Resistivity and BaseConductivity are
                // read back from the document, and whether they are editable depends on the
                // source. All four notifications are therefore raised after the repository write.
                if (!this.Set(ref this.conductivitySourceType, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetConductivitySourceType(this.document, value);
                this.ResetAnalysisStates();
                this.OnPropertyChanged(nameof(this.CanManualChangeCopperSettings));
                this.OnPropertyChanged(nameof(this.BaseTemperature));
                this.OnPropertyChanged(nameof(this.Resistivity));
                this.OnPropertyChanged(nameof(this.BaseConductivity));
            }
        }

        /// <summary>
        /// Gets available simulator engines.
        /// </summary>
        public List<string> AvailableSolverNames => this.AnalyzingTools.Select(s => s.Name).ToList();

        /// <summary>
        /// Gets or sets selected simulator engine.
        /// </summary>
        public string SelectedSolverName
        {
            get => this.selectedSolverName;
            set
            {
                if (!this.Set(ref this.selectedSolverName, value) || this.isInternalUpdate)
                {
                    return;
                }

                // Resolving the tool also writes the simulator name into the document. An unknown
                // name throws from inside this setter after the field has already been assigned.
                this.UpdateSelectedAnalyzingTool();
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets value indicating if copper settings can be manually changed.
        /// </summary>
        public bool CanManualChangeCopperSettings => this.ConductivitySourceType == ConductivitySourceType.Custom;

        /// <summary>
        /// Gets or sets base temperature.
        /// </summary>
        public TemperatureValue BaseTemperature
        {
            // Not cached: each read builds the value from the document's Celsius figure.
            get => new TemperatureValue(this.document.SimulationSettings.BaseTemperature, TemperatureUnit.Celsius);
            set
            {
                // Only the custom conductivity source accepts a base temperature; with other
                // sources the assignment is ignored and nothing is raised.
                if (this.ConductivitySourceType != ConductivitySourceType.Custom)
                {
                    return;
                }

                // Stored in Celsius, so 68 °F is written as 20. No equality check comes first, so
                // assigning the same value still writes it and resets results.
                this.repository.SetCustomBaseTemperature(this.document, value.ConvertTo(TemperatureUnit.Celsius).Value);
                this.ResetAnalysisStates();
                this.OnPropertyChanged(nameof(this.BaseTemperature));
            }
        }

        /// <summary>
        /// Gets or sets working temperature.
        /// </summary>
        public TemperatureValue WorkingTemperature
        {
            get => this.workingTemperature;
            set
            {
                if (!this.Set(ref this.workingTemperature, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetWorkingTemperature(this.document, value.ConvertTo(TemperatureUnit.Celsius).Value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets resistivity.
        /// </summary>
        public ElectricResistanceValue Resistivity
        {
            // The reciprocal of the document's conductivity in ohms: 5.8e7 gives about 1.72e-8. A
            // conductivity of zero gives positive infinity under double arithmetic rather than an
            // exception.
            get => new ElectricResistanceValue(1 / this.document.SimulationSettings.BaseConductivity, ElectricResistanceUnit.Ohm);

            set
            {
                if (this.ConductivitySourceType != ConductivitySourceType.Custom)
                {
                    return;
                }

                // Input of zero or below keeps the current custom conductivity instead of dividing
                // by it; an input of 2e-8 ohm becomes a conductivity of 5e7.
                var valueOhm = value.Value > 0
                    ? 1 / value.ConvertTo(ElectricResistanceUnit.Ohm).Value
                    : this.document.SimulationSettings.CustomBaseConductivity;

                this.repository.SetCustomBaseConductivity(this.document, valueOhm);
                this.ResetAnalysisStates();

                // CustomBaseConductivity is correct now, set changes to view. CustomBaseConductivity remains old if newValue = 0.
                this.OnPropertyChanged(nameof(this.BaseConductivity));
            }
        }

        /// <summary>
        /// Gets or sets base conductivity.
        /// </summary>
        public double BaseConductivity
        {
            // Read straight from the document. Assignments are ignored unless the source is
            // Custom; after a write, Resistivity is notified because it is the reciprocal of this
            // value.
            get => this.document.SimulationSettings.BaseConductivity;
            set
            {
                if (this.ConductivitySourceType != ConductivitySourceType.Custom)
                {
                    return;
                }

                this.repository.SetCustomBaseConductivity(this.document, value);
                this.OnPropertyChanged(nameof(this.Resistivity));
            }
        }

        /// <summary>
        /// Gets or sets current density visualization unit.
        /// </summary>
        public CurrentDensityUnit CurrentDensityUnit
        {
            // Stored in the document's visualisation settings. The setter has no equality check,
            // so every assignment writes and notifies; ChangeUnitSystem sets this value from the
            // chosen unit system.
            get => this.document.VisualisationSettings.CurrentDensityUnit;
            set
            {
                this.repository.SetCurrentDensityUnit(this.document.VisualisationSettings, value);
                this.OnPropertyChanged(nameof(this.CurrentDensityUnit));
            }
        }

        /// <summary>
        /// Gets or sets via maximum allowed current density.
        /// </summary>
        public double ViaCurrentDensity
        {
            get => this.viaCurrentDensity;
            set
            {
                if (!this.Set(ref this.viaCurrentDensity, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetViaCurrentDensity(this.document, value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets maximum allowed from.
        /// </summary>
        public ElectricCurrentValue ViaCurrentFrom
        {
            get => this.viaCurrentFrom;

            set
            {
                if (!this.Set(ref this.viaCurrentFrom, value) || this.isInternalUpdate)
                {
                    return;
                }

                // The maximum currents for Via1 and Via2 are stored in amperes, so 500 mA is
                // written as 0.5.
                this.repository.SetVia1MaxCurrent(this.document, value.ConvertTo(ElectricCurrentUnit.Ampere).Value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets maximum allowed to.
        /// </summary>
        public ElectricCurrentValue ViaCurrentTo
        {
            get => this.viaCurrentTo;

            set
            {
                if (!this.Set(ref this.viaCurrentTo, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetVia2MaxCurrent(this.document, value.ConvertTo(ElectricCurrentUnit.Ampere).Value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets via plating thickness.
        /// </summary>
        public LengthValue ViaPlatingThickness
        {
            get => this.viaPlatingThickness;
            set
            {
                if (!this.Set(ref this.viaPlatingThickness, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetViaPlatingThickness(this.document, value.ConvertTo(LengthUnit.Mil).Value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets current density string.
        /// </summary>
        public string CurrentDensityStr
        {
            get
            {
                string densityText;
                // Two limits whose difference is below double.Epsilon count as equal and are shown
                // once, formatted with the invariant culture. Otherwise both appear as
                // surface/internal: limits that convert to 35 and 20 show as "35/20" followed by
                // the unit text. The interpolated pair uses the current culture's number format.
                if (Math.Abs(this.SurfaceLayersMaxCurrentDensity - this.InternalLayersMaxCurrentDensity) < double.Epsilon)
                {
                    densityText = DensityValueHelper.ConvertDensityFromSystemToDisplay(this.SurfaceLayersMaxCurrentDensity, this.CurrentDensityUnit).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    double surfaceDensity = DensityValueHelper.ConvertDensityFromSystemToDisplay(this.SurfaceLayersMaxCurrentDensity, this.CurrentDensityUnit);
                    double internalDensity = DensityValueHelper.ConvertDensityFromSystemToDisplay(this.InternalLayersMaxCurrentDensity, this.CurrentDensityUnit);
                    densityText = $"{surfaceDensity}/{internalDensity}";
                }

                return $"{densityText} {DensityValueHelper.GetDisplayUnits(this.CurrentDensityUnit)}";
            }
        }

        /// <summary>
        /// Gets or sets mesh size for simulation.
        /// </summary>
        public LengthValue SimulationMeshSize
        {
            get => this.simulationMeshSize;
            set
            {
                if (!this.Set(ref this.simulationMeshSize, value) || this.isInternalUpdate)
                {
                    return;
                }

                // Stored in mils, like the via sizes.
                this.repository.SetSimulationMeshSize(this.document, value.ConvertTo(LengthUnit.Mil).Value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets whether mesh size will be used for simulation.
        /// </summary>
        public bool UseSimulationMeshSize
        {
            get => this.useSimulationMeshSize;
            set
            {
                if (!this.Set(ref this.useSimulationMeshSize, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetUseSimulationMeshSize(this.document, value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets or sets whether ground plane will be taken into account.
        /// </summary>
        public bool SkipGround
        {
            get => this.skipGround;
            set
            {
                if (!this.Set(ref this.skipGround, value) || this.isInternalUpdate)
                {
                    return;
                }

                this.repository.SetSkipGround(this.document, value);
                this.ResetAnalysisStates();
            }
        }

        /// <summary>
        /// Gets value indicating if output data can be exported to schematic.
        /// </summary>
        public bool CanExportDataToSchematic => this.repository.CanExportDataToSch();

        /// <summary>
        /// Gets or sets current UI theme.
        /// </summary>
        public string CurrentUiTheme { get; set; }

        /// <summary>
        /// Gets command that synchronize outdated data.
        /// </summary>
        public ICommand SynchronizeOutdatedDataCommand => this.synchronizeOutdatedDataCommand ?? (this.synchronizeOutdatedDataCommand = new SimpleCommand(this.DoDocumentSynchronization));

        /// <summary>
        /// Gets command that initializes auto recognizing.
        /// </summary>
        public ICommand AutoRecognizeCommand => this.autoRecognizeCommand ?? (this.autoRecognizeCommand = new SimpleCommand(this.AutoRecognize, this.CanAutoRecognize));

        /// <summary>
        /// Gets command that initializes managing of DC networks.
        /// </summary>
        public ICommand ManageNetsCommand => this.manageNetsCommand ?? (this.manageNetsCommand = new SimpleCommand(this.ManageNetsAction, this.CanManageNetsAction));

        /// <summary>
        /// Gets command that initializes analyze for all DC networks.
        /// </summary>
        public SimpleCommand AnalyzeAllCommand => this.analyzeAllCommand ?? (this.analyzeAllCommand = new SimpleCommand(this.AnalyzeAllAction, this.CanAnalyzeAction));

        /// <summary>
        /// Gets command that starts exporting simulation results data to schematic.
        /// </summary>
        public ICommand ExportToSchematicCommand => this.exportToSchematicCommand ?? (this.exportToSchematicCommand = new RelayCommand<FrameworkElement>(this.ExportToSchematicAction));

        /// <summary>
        /// Gets command that changes current main view to tree view.
        /// </summary>
        public ICommand SwitchToTreeViewCommand => this.switchToTreeViewCommand ?? (this.switchToTreeViewCommand = new RelayCommand<TreeViewCommandData>(this.SwitchToTreeViewAction, this.CanSwitchToTreeViewAction));

        /// <summary>
        /// Gets command that changes current main view to report view.
        /// </summary>
        public ICommand SwitchToReportViewCommand => this.switchToReportViewCommand ?? (this.switchToReportViewCommand =
                 new RelayCommand<Tuple<TreeViewCommandData, bool>>(this.SwitchToReportViewAction));

        /// <summary>
        /// Gets command that changes current main view to full report view.
        /// </summary>
        public RelayCommand<FrameworkElement> SwitchToFullReportViewCommand => this.switchToFullReportViewCommand ?? (this.switchToFullReportViewCommand = new RelayCommand<FrameworkElement>(this.SwitchToFullReportViewAction, this.CanExecuteSwitchToFullReportViewCommand));

        /// <summary>
        /// Gets command that changes current main view to plane view.
        /// </summary>
        public ICommand SwitchToPlaneViewCommand => this.switchToPlaneViewCommand ?? (this.switchToPlaneViewCommand = new SimpleCommand(this.SwitchToPlaneViewAction));

        /// <summary>
        /// Gets command that cancel simulations.
        /// </summary>
        public ICommand CancelAnalyzeCommand => this.cancelAnalyzeCommand ?? (this.cancelAnalyzeCommand = new SimpleCommand(this.CancelAnalyze, this.CanCancelAnalyze));

        /// <summary>
        /// Starts from a copy of the existing preferences for the dimension, or from defaults when
        /// none exist. It then forces the given unit, turns automatic unit selection off and sets
        /// the exponential threshold to 9. Because the result is a copy, the caller must replace
        /// the collection entry itself.
        /// </summary>
        private static DimUnitPreferences UpdateUnitPreferences(
            DimPreferences newDimPreferences,
            Dimension dimension,
            DimUnitId unitid)
        {
            var dimUnitPreferences = newDimPreferences.UnitPreferences.Dictionary.GetOrDefault(dimension) is { } pref
                ? new DimUnitPreferences(pref)
                : new DimUnitPreferences(dimension);

            dimUnitPreferences.DimUnitId = unitid;
            dimUnitPreferences.AutoUnitSelection = false;
            dimUnitPreferences.ExponentialThreshold = 9;
            return dimUnitPreferences;
        }

        /// <summary>
        /// Uses the same lookup as UpdateUnitPreferences but leaves the copy unchanged;
        /// ChangeUnitSystem only switches automatic unit selection back on.
        /// </summary>
        private static DimUnitPreferences GetOrCreateUnitPreferences(
            DimPreferences newDimPreferences,
            Dimension dimension)
        {
            return newDimPreferences.UnitPreferences.Dictionary.GetOrDefault(dimension) is { } pref
                ? new DimUnitPreferences(pref)
                : new DimUnitPreferences(dimension);
        }

        /// <summary>
        /// Picks the reference net given to nets that are not yet managed. Each common ground bus
        /// name is tried in list order, and the first net whose name contains it (case-sensitive)
        /// wins. Failing that, it takes the first DC net with a nominal voltage of exactly zero,
        /// then the first net; an empty array yields null.
        /// </summary>
        private static INetDataModel GetDefaultReferenceNet(INetDataModel[] netDataModels)
        {
            INetDataModel data = null;
            foreach (var commonGroundBusName in Consts.CommonGroundBusNames)
            {
                data = netDataModels.FirstOrDefault(
                       netViewModel => netViewModel.Name.Contains(commonGroundBusName));
                if (data != null)
                {
                    break;
                }
            }

            if (data is null)
            {
                data = netDataModels.FirstOrDefault(netViewModel => netViewModel.IsDcNet && netViewModel.NominalVoltage == 0)
                    ?? netDataModels.FirstOrDefault();
            }

            return data;
        }

        /// <summary>
        /// Depth-first search starting from the given list. A direct match is disposed before it is
        /// removed. Otherwise each child's list is checked and then searched recursively. The
        /// search stops at the first removal and returns false when the item is not in the subtree.
        /// </summary>
        private static bool FindAndDeleteItem(IList<NetworkViewModel> items, NetworkViewModel item)
        {
            if (items.Contains(item))
            {
                item.Dispose();
                items.Remove(item);
                return true;
            }

            foreach (var viewModel in items)
            {
                if (viewModel.Items.Contains(item))
                {
                    item.Dispose();
                    viewModel.Items.Remove(item);
                    return true;
                }

                if (FindAndDeleteItem(viewModel.Items, item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A geometry change invalidates everything shown. Both command states re-query because
        /// their CanExecute checks IsGeometryOutdated, every item re-raises its properties, and all
        /// banners stay hidden until synchronization.
        /// </summary>
        private void OnOutdatedGeometry(OutdatedGeometryMessage message)
        {
            this.IsGeometryOutdated = true;
            this.OnPropertyChanged(nameof(this.OutdatedDescription));
            this.AnalyzeAllCommand.RaiseCanExecuteChanged();
            this.SwitchToFullReportViewCommand.RaiseCanExecuteChanged();
            this.RaisePropertiesChangedForAllItems();
            this.IsVisibleDefineAnalyzeInfoMessage = false;
            this.IsVisibleOutdatedNetsMessage = false;
            this.IsVisibleSimulationMessage = false;
            this.IsVisibleOutdatedComponentsMessage = false;
        }

        /// <summary>
        /// Diffs the tree against the repository. This view-model sends this message itself after
        /// the manage-nets dialog, so that path also ends here.
        /// </summary>
        private void OnNetworksStructureChanged(NetworksStructureChangedMessage message)
        {
            this.UpdateItems();
        }

        /// <summary>
        /// Banners and the full-report command both depend on per-network results, so both are
        /// refreshed.
        /// </summary>
        private void OnSimulationResultChanged(SimulationStateChangedMessage message)
        {
            this.UpdateStatusMessages();
            this.SwitchToFullReportViewCommand.RaiseCanExecuteChanged();
        }

        private void NetworkOutdated(NetworkOutdatedMessage message)
        {
            this.UpdateStatusMessages();
        }

        /// <summary>
        /// When the board reports a designator, passing it explicitly sets
        /// isUnitSystemManuallyChanged and applies the board unit even after a manual choice. A
        /// null designator falls back to the manual-choice check. The heat map is redrawn in either
        /// case.
        /// </summary>
        private void UnitSystemChanged(UnitSystemChangedMessage message)
        {
            var unitDesignator = this.repository.GetBoardUnitSystemDesignator();
            this.ChangeUnitSystem(unitDesignator);
            this.repository.UpdateHeatMapView(this.document);
        }

        /// <summary>
        /// Entry point for the host. Because it is async void, an exception from loading is raised
        /// on the synchronization context instead of being returned to the caller.
        /// </summary>
        public async void LoadData()
        {
            await this.LoadDataAsync();
        }

        private async Task LoadDataAsync()
        {
            // BeginLoading is paired with EndLoading in the finally block, so the repository
            // leaves loading mode even when a step throws.
            this.repository.BeginLoading();
            // The view switch is queued on the application dispatcher and awaited, so the loading
            // view is set before any data is loaded.
            await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() => this.SelectedView = NetViewType.Loading));

            try
            {
                this.Messenger.Send(new SimulationTextMessage(this, Resource.PDNAnalyzer_LoadingDocumentData));
                // Document data is loaded before the DC network settings, and both are loaded
                // before settings and networks are copied into this view-model.
                await this.repository.LoadDocumentData(this.document);
                this.Messenger.Send(new SimulationTextMessage(this, Resource.PDNAnalyzer_LoadingDCNetSettings));
                await this.repository.LoadDCNetworkSettingsAsync(this.document);

                this.LoadGeneralSettings();
                this.LoadNetworks();

                // Results count as successful only when the mesh results have at least one child.
                // A null anywhere in the chain makes the lifted comparison null > 0 false.
                this.UpdateSimulationResults(this.document.SimulationResults?.MeshResults?.Children?.Count() > 0);
            }
            finally
            {
                // The finally block returns to plane view whether or not loading succeeded; the
                // view shown before loading is not restored.
                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                                 new Action(
                                                                  () => this.SelectedView = NetViewType.PlaneView));
                this.AnalyzeAllCommand?.RaiseCanExecuteChanged();
                this.repository.EndLoading();
            }
        }

        /// <summary>
        /// Releases allocated resources.
        /// </summary>
        public void UnloadData()
        {
            this.Messenger?.Unregister<SimulationStateChangedMessage>(this, this.OnSimulationResultChanged);
            this.Messenger?.Unregister<NetworksStructureChangedMessage>(this, this.OnNetworksStructureChanged);
            this.Messenger?.Unregister<OutdatedGeometryMessage>(this, this.OnOutdatedGeometry);
            this.Messenger?.Unregister<NetworkOutdatedMessage>(this, this.NetworkOutdated);
            this.Messenger?.Unregister<UnitSystemChangedMessage>(this, this.UnitSystemChanged);
        }
            
        public INetworkTreeManager GetTreeManager()
        {
            return this;
        }
            
        /// <summary>
        /// Replaces the network hierarchy through topology detection. Confirmation is requested
        /// only when networks already exist, and declining leaves everything unchanged.
        /// </summary>
        private async void AutoRecognize()
        {
            if (this.Items.Count > 0
                && !Melnotro.Controls.Wpf.MessageBox.ConfirmNoYes(
                    Resource.PDNAnalyzer_DataHierarchyWillBeReplaced,
                    "Confirm",
                    null))
            {
                return;
            }

            await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() => this.SelectedView = NetViewType.Loading));

            try
            {
                this.Messenger.Send(new SimulationTextMessage(this, Resource.PDNAnalyzer_AutoRecognizing));
                // All stored net, network, power and virtual pin results and the document data are
                // cleared before detection starts.
                this.repository.ClearNetSimulationResult(this.document);
                this.repository.ClearNetworkSimulationResult(this.document);
                this.repository.ClearTotalPowerConsumption(this.document);
                this.repository.ClearVirtualPinResult(this.document);
                this.repository.ClearDocumentData(this.document);
                await this.repository.TryDetectTopology(this.document);
                this.LoadGeneralSettings();
                this.LoadNetworks();

                // Results are applied again only for read-only documents; otherwise the detected
                // networks start without results.
                if (this.document.IsReadOnly)
                {
                    this.UpdateSimulationResults(this.document.SimulationResults?.MeshResults?.Children?.Count() > 0);
                }
            }
            finally
            {
                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() => this.SelectedView = NetViewType.PlaneView));
            }
        }

        /// <summary>
        /// Uses the same read-only rule as CanEditDocument and CanManageNetsAction.
        /// </summary>
        private bool CanAutoRecognize()
        {
            return !this.document.IsReadOnly;
        }

        /// <summary>
        /// Reloads the whole document only when geometry is outdated; otherwise it just recomputes
        /// the banners. The outer loading/plane switch wraps LoadDataAsync, which also switches
        /// views itself.
        /// </summary>
        private async void DoDocumentSynchronization()
        {
            if (this.isGeometryOutdated)
            {
                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                                 new Action(() => this.SelectedView = NetViewType.Loading));
                try
                {
                    await this.LoadDataAsync();
                    // After the reload, every network in the tree is marked outdated, re-notified
                    // and revalidated before the flag is cleared, so the banners computed below
                    // reflect the outdated results.
                    this.UpdateSimulationOutdatedStatusForAllItems();
                    this.RaisePropertiesChangedForAllItems();
                    this.ValidateItems();
                    this.IsGeometryOutdated = false;
                }
                finally
                {
                    await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                                     new Action(() => this.SelectedView = NetViewType.PlaneView));
                    // Sent from the finally block, so listeners learn that synchronization ended
                    // even when loading threw. In that case the exception then propagates, and the
                    // banners below are not recomputed.
                    this.Messenger.Send(new OutdatedGeometrySynchronizedMessage(this));
                }
            }

            this.UpdateStatusMessages();
        }

        private void RaisePropertiesChangedForAllItems()
        {
            foreach (var item in this.GetAllItems())
            {
                item.RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Returns true at once when a license exists; otherwise it shows the request dialog, and a
        /// dialog closed without a result counts as false.
        /// </summary>
        public bool RequestLicense()
        {
            if (this.repository.IsLicenseExist())
            {
                return true;
            }

            return new RequestLicenseWindow(this.repository).ShowDialog().GetValueOrDefault();
        }

        private void LoadGeneralSettings()
        {
            // Without simulation settings nothing is copied, and isInternalUpdate is left
            // untouched.
            if (this.document.SimulationSettings is null)
            {
                return;
            }

            // While this flag is set, each guarded setter stores its field but skips the
            // repository write and ResetAnalysisStates, so copying loaded values does not mark
            // fresh results outdated.
            this.isInternalUpdate = true;

            this.ConductivitySourceType = this.document.SimulationSettings.ConductivitySource;
            this.TemperatureCompensation = this.document.SimulationSettings.TemperatureCompensation;
            this.ViaCurrentDensity = this.document.SimulationSettings.ViaMaxCurrentDensity;
            this.InternalLayersMaxCurrentDensity = this.document.SimulationSettings.InternalLayersMaxCurrentDensity;
            this.SurfaceLayersMaxCurrentDensity = this.document.SimulationSettings.SurfaceLayersMaxCurrentDensity;
            this.ViaCurrentFrom = new ElectricCurrentValue(this.document.SimulationSettings.Via1MaxCurrent, ElectricCurrentUnit.Ampere);
            this.ViaCurrentTo = new ElectricCurrentValue(this.document.SimulationSettings.Via2MaxCurrent, ElectricCurrentUnit.Ampere);
            this.WorkingTemperature = new TemperatureValue(this.document.SimulationSettings.WorkTemperature, TemperatureUnit.Celsius);
            this.ViaPlatingThickness = new LengthValue(this.document.SimulationSettings.ViaPlatingThickness, LengthUnit.Mil);
            this.MinViaSize = new LengthValue(this.document.SimulationSettings.Via1Size, LengthUnit.Mil);
            this.MaxViaSize = new LengthValue(this.document.SimulationSettings.Via2Size, LengthUnit.Mil);
            this.SimulationMeshSize = new LengthValue(this.document.SimulationSettings.SimulationMeshSize, LengthUnit.Mil);
            this.UseSimulationMeshSize = this.document.SimulationSettings.UseSimulationMeshSize;
            this.SkipGround = this.document.SimulationSettings.SkipGround;
            this.AutoRecognitionSettings.ResetSettings();

            this.isInternalUpdate = false;

            // Guarded setters return before raising dependent notifications, so the derived and
            // document-backed properties are refreshed once here.
            this.OnPropertyChanged(nameof(this.CurrentDensityStr));
            this.OnPropertyChanged(nameof(this.CanManualChangeCopperSettings));
            this.OnPropertyChanged(nameof(this.BaseTemperature));
            this.OnPropertyChanged(nameof(this.Resistivity));
            this.OnPropertyChanged(nameof(this.BaseConductivity));
        }

        private void RegisterMessages()
        {
            this.Messenger?.Register<SimulationStateChangedMessage>(this, this.OnSimulationResultChanged);
            this.Messenger?.Register<NetworksStructureChangedMessage>(this, this.OnNetworksStructureChanged);
            this.Messenger?.Register<OutdatedGeometryMessage>(this, this.OnOutdatedGeometry);
            this.Messenger?.Register<NetworkOutdatedMessage>(this, this.NetworkOutdated);
            this.Messenger?.Register<UnitSystemChangedMessage>(this, this.UnitSystemChanged);
            this.Messenger?.Register<SimulationTextMessage>(this, this.SimulationTextChanged);
        }

        /// <summary>
        /// Exposes commands to the host under string names. The measurement-units command carries
        /// the state dictionary built by GetChangeMeasurementUnitsState, and the template commands
        /// are enabled only for editable documents.
        /// </summary>
        private void RegisterExternalCommand()
        {
            this.CommandProxy.RegisterCommand(
                "ChangeMeasurementUnits",
                new RelayCommand<int>(this.ChangeMeasurementUnits, this.ChangeMeasurementUnitsCommandState),
                this.GetChangeMeasurementUnitsState());

            this.CommandProxy.RegisterCommand("SwitchToTreeView", this.SwitchToTreeViewCommand, null);
            this.CommandProxy.RegisterCommand("SwitchToReportView", this.SwitchToReportViewCommand, null);
            this.CommandProxy.RegisterCommand("SwitchToFullReportView", this.SwitchToFullReportViewCommand, null);
            this.CommandProxy.RegisterCommand("SwitchToPlainView", this.SwitchToPlaneViewCommand, null);

            this.CommandProxy.RegisterCommand(
                "SwitchToReportView",
                new RelayCommand<Tuple<TreeViewCommandData, bool>>(this.SwitchToReportViewAction),
                null);

            this.CommandProxy.RegisterCommand(
                "SaveTemplateToFile",
                new AsyncCommand(() => this.SaveTemplateToFileAsync(false), this.CanEditDocument, false),
                null);

            this.CommandProxy.RegisterCommand(
                "LoadTemplateFromFile",
                new AsyncCommand(this.LoadTemplateFromFileAsync, this.CanEditDocument, false),
                null);

            this.CommandProxy.RegisterCommand("ManageNets", this.ManageNetsCommand, null);
            this.CommandProxy.RegisterCommand("AutorecognitionTopology", this.AutoRecognizeCommand, null);

            this.CommandProxy.RegisterCommand(
                "SaveTemplateCopyToFile",
                new AsyncCommand(() => this.SaveTemplateToFileAsync(true), this.CanEditDocument, false),
                null);

            this.CommandProxy.RegisterCommand(
                "AnalyzeNetwork",
                new RelayCommand<INetworkDataModel>(this.AnalyzeNetwork, this.CanAnalyzeNetwork),
                null);

            this.CommandProxy.RegisterCommand(
                "CancelAnalyze",
                new SimpleCommand(this.CancelAnalyze, this.CanCancelAnalyze),
                null);

            // The export mode string from the host is passed through unchanged to the repository.
            this.CommandProxy.RegisterCommand(
                "ExportToServer",
                new AsyncCommand<string>(mode => this.ExportToServerAsync(mode), this.CanExportToServer, false),
                null);
        }

        /// <summary>
        /// Enabled only with a workspace connection, at least one successful analysis, and at least
        /// one network that is neither erroneous nor outdated. Network A successful plus network B
        /// outdated: enabled. A successful but outdated as the only network: disabled. The mode
        /// argument is not consulted.
        /// </summary>
        private bool CanExportToServer(string mode)
        {
            if (!this.repository.IsConnectedToWorkspace())
            {
                return false;
            }
            
            NetworkViewModel[] allNetworks = this.GetAllItems().ToArray();
            return allNetworks.Any(
                       networkViewModel =>
                           networkViewModel.AnalyzeResult is { } && networkViewModel.AnalyzeResult.Success)
                   && !allNetworks.All(
                       networkViewModel =>
                           networkViewModel.HasErrors
                           || networkViewModel.SimulationOutdated);
        }

        private async Task ExportToServerAsync(string mode)
        {
            // Unlike loading, export restores whichever view was active before, and it assigns
            // SelectedView directly instead of through the dispatcher.
            var view = this.SelectedView;
            this.SelectedView = NetViewType.Loading;
            this.Messenger.Send(new Messages.SimulationTextMessage(this, Resource.PDNAnalyzer_ExportSimulationResultsToServerMessage));

            try
            {
                await this.repository.ExportToServerAsync(this.document, mode);
            }
            finally
            {
                this.SelectedView = view;
            }
        }

        private bool CanEditDocument()
        {
            return !this.document.IsReadOnly;
        }

        /// <summary>
        /// Cancelling the file dialog leaves the document untouched and sends no message.
        /// </summary>
        private async Task LoadTemplateFromFileAsync()
        {
            var openFileDialog = new OpenFileDialog { Filter = Resource.PDNAnalyzer_ExtentsionsFilter };
            if (!openFileDialog.ShowDialog().GetValueOrDefault())
            {
                return;
            }

            try
            {
                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() => this.SelectedView = NetViewType.Loading));

                this.Messenger.Send(new SimulationTextMessage(this, Resource.PDNAnalyzer_LoadingDocumentData));
                await this.repository.LoadDocumentTemplateAsync(this.document, openFileDialog.FileName);
                this.Messenger.Send(new SimulationTextMessage(this, Resource.PDNAnalyzer_LoadingDCNetSettings));
                await this.repository.LoadDCNetworkSettingsAsync(this.document);

                this.LoadGeneralSettings();
                this.LoadNetworks();

                // Any over a null chain gives null, and GetValueOrDefault turns that into false,
                // so results are applied only when mesh results have children.
                bool? simulationResultExist = this.document.SimulationResults?.MeshResults?.Children?.Any();
                if (simulationResultExist.GetValueOrDefault())
                {
                    this.UpdateSimulationResults(true);
                }
            }
            finally
            {
                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() => this.SelectedView = NetViewType.PlaneView));
                // Sent even when loading failed, after the view has returned to plane view.
                this.Messenger.Send(new OpenedPdnaFileMessage(this));
                this.AnalyzeAllCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Finds the view-model anywhere in the tree whose model equals the given one and runs that
        /// view-model's own analyze command; no match does nothing.
        /// </summary>
        private void AnalyzeNetwork(INetworkDataModel model)
        {
            this.GetAllItems()
                .FirstOrDefault(networkViewModel => object.Equals(networkViewModel.Model, model))
                ?.AnalyzeCommand.Execute(null);
        }

        /// <summary>
        /// Mirrors AnalyzeNetwork and returns false when no view-model in the tree wraps the model.
        /// </summary>
        private bool CanAnalyzeNetwork(INetworkDataModel network)
        {
            NetworkViewModel networkViewModel = this.GetAllItems().FirstOrDefault(x => Equals(x.Model, network));
            return networkViewModel != null && networkViewModel.AnalyzeCommand.CanExecute(null);
        }

        private async Task SaveTemplateToFileAsync(bool saveCopy)
        {
            // A normal save writes in place when the file exists or the name ends in ".$$$". A
            // copy, or a document without such a file, goes through the save dialog instead.
            if (!saveCopy && (File.Exists(this.document.DocumentFileName) || this.document.DocumentFileName?.EndsWith(".$$$") == true))
            {
                await this.repository.SaveDocumentTemplateAsync(this.document, this.document.DocumentFileName, CancellationToken.None, saveCopy);
                return;
            }

            var proposedName = string.IsNullOrEmpty(this.document.DocumentFileName)
                          ? string.Empty
                          : Path.GetFileNameWithoutExtension(this.document.DocumentFileName);

            // Two extensions are stripped, so "board.dat.bak" becomes "board.dat" and then
            // "board". The dialog then proposes the bare name and appends its default extension.
            if (!string.IsNullOrEmpty(Path.GetExtension(proposedName)))
            {
                proposedName = Path.GetFileNameWithoutExtension(proposedName);
            }

            var saveFileDialog = new SaveFileDialog
            {
                Filter = Resource.PDNAnalyzer_ExtentsionsFilter,
                AddExtension = true,
                DefaultExt = ".pdnaK",
                FileName = proposedName
            };

            if (saveFileDialog.ShowDialog().GetValueOrDefault())
            {
                await this.repository.SaveDocumentTemplateAsync(this.document, saveFileDialog.FileName, CancellationToken.None, saveCopy);
            }
        }

        private async void SwitchToReportViewAction(Tuple<TreeViewCommandData, bool> arguments)
        {
            this.CurrentNetName = arguments.Item1.NetworkViewModel.PowerNetName;
            // Item2 is passed to the report view-model unchanged.
            this.CurrentReportViewModel = new NetworkReportViewModel(arguments.Item1, this, this.document, this.repository, this.Messenger, arguments.Item2);

            // The report view is shown before InitReportAsync completes, so the view fills in
            // while the report initializes.
            this.SelectedView = NetViewType.Report;
            await this.CurrentReportViewModel.InitReportAsync();
        }

        private void SwitchToFullReportViewAction(FrameworkElement view)
        {
            // Only networks with a successful result, no errors and an up-to-date simulation go
            // into the full report, and the per-network report is dropped.
            NetworkViewModel[] networkViewModelsWithSimulationResults = this.GetAllItems().Where(
                                                                                networkViewModel =>
                                                                                    networkViewModel.AnalyzeResult != null &&
                                                                                    networkViewModel.AnalyzeResult.Success &&
                                                                                    !networkViewModel.HasErrors && !networkViewModel.SimulationOutdated)
                                                                            .ToArray();
            this.FullReportViewModel = new FullReportViewModel(
                this,
                networkViewModelsWithSimulationResults,
                view,
                this.document,
                this.repository,
                this.Messenger);
            this.SelectedView = NetViewType.FullReport;
            this.CurrentReportViewModel = null;
        }

        /// <summary>
        /// Disabled while geometry is outdated; otherwise it applies the same rule as
        /// CanExportToServer, without the workspace check.
        /// </summary>
        private bool CanExecuteSwitchToFullReportViewCommand(FrameworkElement obj)
        {
            if (this.IsGeometryOutdated)
            {
                return false;
            }

            NetworkViewModel[] networkViewModelsWithSimulationResults = this.GetAllItems().ToArray();
            return networkViewModelsWithSimulationResults.Any(
                       networkViewModel =>
                           networkViewModel.AnalyzeResult is not null && networkViewModel.AnalyzeResult.Success)
                   && !networkViewModelsWithSimulationResults.All(
                       networkViewModel =>
                           networkViewModel.HasErrors
                           || networkViewModel.SimulationOutdated);
        }

        private void SwitchToPlaneViewAction()
        {
            this.SelectedView = NetViewType.PlaneView;
            this.CurrentReportViewModel = null;
        }

        /// <summary>
        /// Cancels the full-analysis source and each network's own source in the tree, which covers
        /// both full runs and single-network runs.
        /// </summary>
        private void CancelAnalyze()
        {
            this.analyzeCancellationTokenSource?.Cancel();

            foreach (var item in this.GetAllItems())
            {
                item.AnalyzeCancellationTokenSource?.Cancel();
            }
        }

        private bool CanCancelAnalyze()
        {
            return this.isAnalyzeInProgress;
        }

        /// <summary>
        /// Recomputes the banners in a fixed priority: nothing while geometry is outdated, then
        /// missing nets, then component validation errors, then simulation results. Each Show*
        /// helper hides the lower banners and returns true to stop the chain. The count texts are
        /// cleared first, so an old count does not survive a change of banner.
        /// </summary>
        private void UpdateStatusMessages()
        {
            var allNetworks = this.GetAllItems().ToArray();
            // In this method, "outdated" networks are those with missing nets.
            var outdatedNetworks = allNetworks.Where(component => component.HasMissingNets).ToArray();

            this.CountOutdatedComponentsString = string.Empty;
            this.CountOutdatedComponentsString = string.Empty;
            this.CountOutdatedNetsString = string.Empty;
            this.CountFailedSimulationResults = string.Empty;

            if (this.IsGeometryOutdated)
            {
                return;
            }

            if (this.ShowOutdatedNetsMessage(outdatedNetworks))
            {
                return;
            }

            if (this.ShowOutdatedComponentsMessage(allNetworks))
            {
                return;
            }

            this.ShowSimulationMessage(allNetworks);

            // The define-analysis hint appears only when no network has a result yet and at least
            // one network has errors.
            this.IsVisibleDefineAnalyzeInfoMessage = allNetworks.All(networkViewModel => networkViewModel.AnalyzeResult == null)
                                                     && allNetworks.Any(networkViewModel => networkViewModel.HasErrors);
        }

        private void ShowSimulationMessage(NetworkViewModel[] allNetworks)
        {
            // The simulation banner shows as soon as any network has a result.
            NetworkViewModel[] networkViewModelsWithAnalyzeResult = allNetworks.Where(networkViewModel => networkViewModel.AnalyzeResult != null).ToArray();
            this.IsVisibleSimulationMessage = networkViewModelsWithAnalyzeResult.Any();

            if (!this.IsVisibleSimulationMessage)
            {
                return;
            }

            this.IsVisibleDefineAnalyzeInfoMessage = false;

            // Document-wide staleness from geometry takes precedence, so per-net staleness and
            // pass/fail are both cleared.
            this.SimulationOutdated = this.IsGeometryOutdated;
            if (this.SimulationOutdated)
            {
                this.SimulationNetsOutdated = false;
                this.IsSimulationPassed = false;
                this.IsSimulationFailed = false;
                return;
            }

            // Stale results are searched for among all networks, with or without results. Three
            // stale networks give "3 " followed by the plural net text; one gives the singular.
            NetworkViewModel[] networkViewModelsWithOutdatedResults = allNetworks.Where(
                                                                                      networkViewModel =>
                                                                                          networkViewModel
                                                                                              .SimulationOutdated)
                                                                                  .ToArray();

            this.SimulationNetsOutdated = networkViewModelsWithOutdatedResults.Any();
            if (this.SimulationNetsOutdated)
            {
                this.IsSimulationPassed = false;
                this.IsSimulationFailed = false;
                this.SimulationOutdated = false;

                string netsWord = networkViewModelsWithOutdatedResults.Length > 1 ? Resource.PDNAnalyzer_NetsText : Resource.PDNAnalyzer_NetText;
                this.CountOutdatedNetsString = $"{networkViewModelsWithOutdatedResults.Length} {netsWord}";

                return;
            }

            // Passing requires every network with a result to have passed. Otherwise the failed
            // networks are counted and listed as "[power | ground]" pairs joined by commas.
            this.IsSimulationPassed = networkViewModelsWithAnalyzeResult.All(
                networkViewModel => networkViewModel.AnalyzeResult.Passed);
            this.IsSimulationFailed = !this.IsSimulationPassed;

            if (!this.IsSimulationPassed)
            {
                NetworkViewModel[] notPassedNetworkViewModels = networkViewModelsWithAnalyzeResult.Where(
                                                                                                       networkViewModel =>
                                                                                                           !networkViewModel
                                                                                                               .AnalyzeResult.Passed)
                                                                                                   .ToArray();

                string netsWord = notPassedNetworkViewModels.Length > 1 ? Resource.PDNAnalyzer_NetsText : Resource.PDNAnalyzer_NetText;
                this.CountFailedSimulationResults = $"{notPassedNetworkViewModels.Length} {netsWord}";

                this.FailedNetsString = string.Join(
                    ", ",
                    notPassedNetworkViewModels.Select(networkViewModel => $"[{networkViewModel.PowerNetName} | {networkViewModel.GroundNetName}]"));
            }
        }

        /// <summary>
        /// Shows the message about components with validation errors.
        /// </summary>
        /// <returns>true if there is at least one outdated component</returns>
        private bool ShowOutdatedComponentsMessage(NetworkViewModel[] allNetworks)
        {
            // Checks load view-models and the sources that are ComponentViewModel instances. Any
            // validation error shows this banner and hides the define and simulation banners.
            this.IsVisibleOutdatedComponentsMessage = allNetworks.SelectMany(networkViewModel => networkViewModel.LoadViewModels)
                                                                 .Concat(
                                                                      allNetworks.SelectMany(networkViewModel => networkViewModel.SourceViewModels).OfType<ComponentViewModel>())
                                                                 .Any(component => component.HasValidationErrors);

            if (!this.IsVisibleOutdatedComponentsMessage)
            {
                return false;
            }

            this.IsVisibleDefineAnalyzeInfoMessage = false;
            this.IsVisibleSimulationMessage = false;

            var outdatedSources = allNetworks.SelectMany(networkViewModel => networkViewModel.SourceViewModels)
                                             .Count(
                                                  component =>
                                                      component.HasValidationErrors);

            var outdatedLoads = allNetworks.SelectMany(networkViewModel => networkViewModel.LoadViewModels)
                                           .Count(
                                                component =>
                                                    component.HasValidationErrors);

            // Appends to the empty string set by UpdateStatusMessages. Two bad sources and one bad
            // load give "2 " plus the plural source text, then ", 1 " plus the singular load text;
            // loads alone get no leading comma.
            if (outdatedSources != 0)
            {
                string sourcesWord = outdatedSources > 1 ? Resource.PDNAnalyzer_SourcesText : Resource.PDNAnalyzer_SourceText;
                this.CountOutdatedComponentsString += $"{outdatedSources} {sourcesWord}";
            }

            if (outdatedLoads != 0)
            {
                string loadsWord = outdatedLoads > 1 ? Resource.PDNAnalyzer_LoadsText : Resource.PDNAnalyzer_LoadText;

                this.CountOutdatedComponentsString += outdatedSources != 0
                                                          ? $", {outdatedLoads} {loadsWord}"
                                                          : $"{outdatedLoads} {loadsWord}";
            }

            return true;
        }

        /// <summary>
        /// Highest priority after geometry: when any network has missing nets, every other banner
        /// is hidden.
        /// </summary>
        private bool ShowOutdatedNetsMessage(NetworkViewModel[] outdatedNetworks)
        {
            int outdatedNetworksCount = outdatedNetworks.Length;
            this.IsVisibleOutdatedNetsMessage = outdatedNetworksCount != 0;

            if (!this.IsVisibleOutdatedNetsMessage)
            {
                return false;
            }

            this.IsVisibleDefineAnalyzeInfoMessage = false;
            this.IsVisibleOutdatedComponentsMessage = false;
            this.IsVisibleSimulationMessage = false;

            string netsWord = outdatedNetworksCount > 1 ? Resource.PDNAnalyzer_NetsText : Resource.PDNAnalyzer_NetText;
            this.CountMissingNetsString = $"{outdatedNetworksCount} {netsWord}";
            this.MissingNetsString = GetMissingNetsString(outdatedNetworks);
            return true;
        }

        /// <summary>
        /// Builds the tooltip text: the header line, then for each network a blank line, a "[power
        /// | ground]" line and one line per missing net. TrimEnd drops the trailing newline.
        /// </summary>
        private string GetMissingNetsString(IReadOnlyList<NetworkViewModel> outdatedNetworks)
        {
            var builder = new StringBuilder();

            builder.Append(Resource.PDNAnalyzer_MissingNetsToolTip);
            builder.Append(Environment.NewLine);

            for (var i = 0; i < outdatedNetworks.Count; i++)
            {
                var networkViewModel = outdatedNetworks[i];

                builder.Append(Environment.NewLine);
                builder.Append($"[{networkViewModel.PowerNetName} | {networkViewModel.GroundNetName}]");
                builder.Append(Environment.NewLine);

                foreach (var missingNet in networkViewModel.MissingNets)
                {
                    builder.Append("・");
                    builder.Append(missingNet.Name);
                    builder.Append(Environment.NewLine);
                }
            }

            return builder.ToString().TrimEnd();
        }

        /// <summary>
        /// Flattens the whole tree, whereas Items holds only the root networks.
        /// </summary>
        private IEnumerable<NetworkViewModel> GetAllItems()
        {
            return this.Items.GetItemsRecursively();
        }

        /// <summary>
        /// Disposes every existing view-model before rebuilding the roots from the repository, then
        /// validates the new tree and refreshes banners and command state.
        /// </summary>
        private void LoadNetworks()
        {
            this.ClearItems();
            this.Items.AddRange(
                 this.repository.GetRootNetworks(this.document)
                     .Select(
                          network => new NetworkViewModel(this.document, network, this.repository, this,
                                                          this.Messenger,
                                                          new ComponentColorGenerator("todo"), null)));
            this.ValidateItems();
            this.UpdateStateProperties();
        }

        private void ValidateItems()
        {
            foreach (var viewModel in this.GetAllItems())
            {
                viewModel.ValidateModels();
            }
        }

        /// <summary>
        /// Brings the tree in line with the repository without a full rebuild. All three sets are
        /// computed before any removal: view-models anywhere in the tree whose model is no longer
        /// in the document; repository roots without a root view-model of the same name, compared
        /// ordinally; and view-models whose name matches a root but whose ground nets differ in
        /// content or order.
        /// </summary>
        public void UpdateItems()
        {
            var updatingRootNetworks = this.repository.GetRootNetworks(this.document).ToArray();

            NetworkViewModel[] rootNetworks = this.GetAllItems().ToArray();
            var rootsForDeletion = rootNetworks.Where(
                                                    networkDataModel =>
                                                        !this.document.Networks.Contains(networkDataModel.Model))
                                                .ToArray();

            INetworkDataModel[] networksForAdding = updatingRootNetworks.Where(
                                                                             networkDataModel =>
                                                                                 !this.Items.Any(
                                                                                      networkViewModel =>
                                                                                          networkViewModel.Model.Name
                                                                                                          .Equals(
                                                                                                               networkDataModel
                                                                                                                   .Name,
                                                                                                               StringComparison
                                                                                                                   .Ordinal)))
                                                                        .ToArray();

            var networksWithReparentingGroundNet = rootNetworks.Where(
                                                                   networkDataModel =>
                                                                       updatingRootNetworks.Any(
                                                                            dataModel =>
                                                                                dataModel.Name.Equals(
                                                                                     networkDataModel.Model.Name,
                                                                                     StringComparison.Ordinal) &&
                                                                                !networkDataModel.Model.GroundNets
                                                                                                 .SequenceEqual(
                                                                                                      dataModel
                                                                                                          .GroundNets)))
                                                               .ToArray();

            // Items with a changed parent are removed first, then deleted networks. Networks with
            // new ground nets are recreated, and new roots are appended last. For example, a root
            // VCC whose ground changes from GND1 to GND2 is deleted and rebuilt from the
            // repository model.
            this.RemoveReparentItems();
            this.RemoveItems(rootsForDeletion);
            this.UpdateItems(networksWithReparentingGroundNet, updatingRootNetworks);
            this.AddItems(networksForAdding);
            this.UpdateStateProperties();
        }

        /// <summary>
        /// Shared tail of loading and diffing: it refreshes the banners, the full-report command
        /// state and the visibility of the analyze-all button.
        /// </summary>
        private void UpdateStateProperties()
        {
            this.UpdateStatusMessages();
            this.SwitchToFullReportViewCommand.RaiseCanExecuteChanged();
            this.OnPropertyChanged(nameof(this.IsVisibleAnalyzeAllNetsButton));
        }

        private NetworkViewModel GetNetworkViewModel(INetworkDataModel networkDataModel)
        {
            // Component colors come from the current UI theme.
            return new NetworkViewModel(this.document, networkDataModel, this.repository, this, this.Messenger, new ComponentColorGenerator(this.CurrentUiTheme), null);
        }

        public void DeleteItem(NetworkViewModel networkViewModel)
        {
            _ = FindAndDeleteItem(this.Items, networkViewModel);
        }

        /// <summary>
        /// Iterates a snapshot because removing from Items while enumerating it would throw. Only
        /// root items are checked, and a root whose recorded parent differs from the repository's
        /// current parent is removed.
        /// </summary>
        private void RemoveReparentItems()
        {
            var memberwiseCloneItems = this.Items.ToArray();
            foreach (var item in memberwiseCloneItems)
            {
                var parentNetwork = item.ParentNetwork?.Model;
                var actualParentNetwork = this.repository.GetParentNetwork(this.document, item.Model);

                if (!Equals(parentNetwork, actualParentNetwork))
                {
                    this.RemoveItems(item);
                }
            }
        }

        /// <summary>
        /// A child item is removed from its parent's list, and the parent is announced with
        /// NetworkUpdatedMessage. An item without a parent is searched for from the root.
        /// </summary>
        private void RemoveItems(params NetworkViewModel[] removeItems)
        {
            foreach (var item in removeItems)
            {
                if (item.HasParentNetwork)
                {
                    _ = FindAndDeleteItem(item.ParentNetwork.Items, item);
                    this.Messenger?.Send(new NetworkUpdatedMessage(this, item.ParentNetwork.Model));
                    continue;
                }

                this.DeleteItem(item);
            }
        }

        /// <summary>
        /// Each item arrives here because a repository root with its name exists, so the lookup
        /// finds the fresh model. The rebuilt view-model is appended to the end of the root list
        /// and validated.
        /// </summary>
        private void UpdateItems(IEnumerable<NetworkViewModel> updateItems, INetworkDataModel[] rootNetworks)
        {
            foreach (var networkViewModel in updateItems)
            {
                this.DeleteItem(networkViewModel);
                var dataModel = rootNetworks.FirstOrDefault(dataModel => dataModel.Name.Equals(networkViewModel.Model.Name, StringComparison.Ordinal));
                var newNetworkViewModel = this.GetNetworkViewModel(dataModel);
                this.Items.Add(newNetworkViewModel);
                newNetworkViewModel.ValidateModels();
            }
        }

        private void AddItems(IEnumerable<INetworkDataModel> addItems)
        {
            foreach (var networkDataModel in addItems)
            {
                var networkViewModel = this.GetNetworkViewModel(networkDataModel);
                this.Items.Add(networkViewModel);
                networkViewModel.ValidateModels();
            }
        }

        /// <summary>
        /// Disposes the whole tree, not only the roots, before clearing the root list.
        /// </summary>
        private void ClearItems()
        {
            foreach (var viewModel in this.GetAllItems())
            {
                viewModel.Dispose();
            }

            this.Items.Clear();
        }

        private void ManageNetsAction()
        {
            var manageNetsViewModel = new ManageNetsViewModel(this.GetNetViewModels());
            var manageNetsView = new ManageNetsView { DataContext = manageNetsViewModel };

            // The dialog returns true on confirmation. Only then are the selected networks written
            // and the structure change broadcast, which reaches this view-model's own
            // OnNetworksStructureChanged.
            if (DialogContentPresenter.Show(
                manageNetsView,
                Resource.PDNAnalyzer_ManageNets,
                height: 490,
                minWidth: 440))
            {
                this.repository.UpdateNetworks(this.document, manageNetsViewModel.GetSelectedNetworks());
                this.Messenger.Send(new NetworksStructureChangedMessage(this));
            }
        }

        private bool CanManageNetsAction()
        {
            return !this.document.IsReadOnly;
        }

        /// <summary>
        /// Offers every available net. Nets without a managed network get the default reference.
        /// Managed nets are preselected, and their reference is the net whose name matches the
        /// network's first ground net, ignoring case, or the default when none matches.
        /// </summary>
        private SelectableNetViewModel[] GetNetViewModels()
        {
            var viewModels = this.document.AvailableNets
                                 .Select(netDataModel => new SelectableNetViewModel(this.Messenger, netDataModel))
                                 .ToArray();

            var defaultReferenceNet = GetDefaultReferenceNet(this.document.AvailableNets.ToArray());
            foreach (var netViewModel in viewModels)
            {
                var managedNetwork = this.repository.GetNetworkByName(this.document, netViewModel.Name);
                if (managedNetwork is null)
                {
                    netViewModel.ReferenceNet = defaultReferenceNet;
                    continue;
                }

                netViewModel.IsSelected = true;

                netViewModel.ReferenceNet = viewModels.FirstOrDefault(
                                                           netViewModel => string.Compare(
                                                                                                netViewModel.Model.Name,
                                                                                                managedNetwork
                                                                                                    .GroundNets.FirstOrDefault().Name,
                                                                                                StringComparison.OrdinalIgnoreCase) ==
                                                                            0)?.Model ?? defaultReferenceNet;
            }

            return viewModels;
        }

        private async void AnalyzeAllAction()
        {
            // Without a license, the request dialog is shown and the method returns; analysis is
            // not started in this call, whatever the dialog returns.
            if (!this.repository.IsLicenseExist())
            {
                this.RequestLicense();
                return;
            }

            // A fresh cancellation source per run, and the active view is remembered so the
            // finally block can restore it.
            this.analyzeCancellationTokenSource = new CancellationTokenSource();
            var viewCache = this.SelectedView;
            this.SelectedView = NetViewType.Loading;
            this.Messenger.Send(new SimulationTextMessage(this, Resource.PDNAnalyzer_AnalyzingPowerNets));
            this.isAnalyzeInProgress = true;

            try
            {
                this.Messenger.Send(new AnalyzeStartMessage(this));

                SimulationResultStatus simulationResult =
                    await this.repository.RunSimulationAsync(
                                        this.document,
                                        this.selectedAnalyzingTool?.Model,
                                        this.ReportSimulationProgress,
                                        this.analyzeCancellationTokenSource.Token);

                // Outdated flags on the root networks are reset before results are applied, and
                // the success flag decides how each root reads its results.
                this.ResetSimulationOutdatedForNetworks();
                this.UpdateSimulationResults(simulationResult == SimulationResultStatus.Success);
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
            finally
            {
                // Runs after success, cancellation or failure. Exceptions other than cancellation
                // still propagate after this block, and because the method is async void they
                // surface on the synchronization context.
                this.SelectedView = viewCache;
                this.isAnalyzeInProgress = false;
                this.Messenger.Send(new AnalyzeFinishMessage(this));
            }

            // Asks WPF to re-query the CanExecute state of every command now that the progress
            // flag has changed.
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanAnalyzeAction()
        {
            // Only root networks are checked. Analysis needs an editable document, current
            // geometry, at least one network, and no root with errors or validation errors.
            if (this.document.IsReadOnly
                || this.IsGeometryOutdated
                || !this.Items.Any()
                || !this.Items.All(
                    networkViewModel => !networkViewModel.HasErrors && !networkViewModel.HasValidationErrors))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only root view-models are reset here.
        /// </summary>
        private void ResetSimulationOutdatedForNetworks()
        {
            foreach (var networkViewModel in this.Items)
            {
                networkViewModel.ResetSimulationOutdated();
            }
        }

        /// <summary>
        /// Only root view-models receive the status here.
        /// </summary>
        private void UpdateSimulationResults(bool status)
        {
            foreach (var networkViewModel in this.Items)
            {
                networkViewModel.UpdateAnalysisResults(status);
            }
        }

        private void ResetAnalysisStates()
        {
            // Clears the stored results for the current simulator, passing an empty network array.
            // Each root then re-reads its results, and every network in the tree is marked
            // outdated.
            this.repository.ResetSimulationResults(this.document, this.GetSimulatorInfo(), Array.Empty<INetworkDataModel>());
            this.Items.ForEach(networkViewModel => networkViewModel.RefreshAnalysisResults());
            this.UpdateSimulationOutdatedStatusForAllItems();
        }

        private void UpdateSimulationOutdatedStatusForAllItems()
        {
            foreach (var networkViewModel in this.GetAllItems())
            {
                networkViewModel.UpdateSimulationOutdatedStatus(null);
            }
        }

        public ISimulatorInfo GetSimulatorInfo()
        {
            return this.SelectedAnalyzingTool?.Model;
        }

        /// <summary>
        /// Passed as the progress callback to RunSimulationAsync, so each report becomes the
        /// loading text.
        /// </summary>
        public void ReportSimulationProgress(string info)
        {
            this.Messenger.Send(new SimulationTextMessage(this, info));
        }

        /// <summary>
        /// Public hooks around a simulation that does not run through AnalyzeAllAction. Start shows
        /// the loading view and sets the flag that enables cancelling; end returns to plane view
        /// and clears it.
        /// </summary>
        public async Task ReportSimulationStart()
        {
            await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() => this.SelectedView = NetViewType.Loading));

            this.Messenger.Send(new SimulationTextMessage(this, Resource.PDNAnalyzer_StartingSimulating));
            this.isAnalyzeInProgress = true;
        }

        public async Task ReportSimulationEnd()
        {
            await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() => this.SelectedView = NetViewType.PlaneView));

            this.isAnalyzeInProgress = false;
        }

        /// <summary>
        /// Receives every SimulationTextMessage, including the ones this class sends, and shows its
        /// text; a null message is ignored.
        /// </summary>
        private void SimulationTextChanged(SimulationTextMessage message)
        {
            if (message != null)
            {
                this.SimulationMessage = message.MessageText;
            }        
        }

        private void UpdateSelectedAnalyzingTool()
        {
            // The name match is exact and case-sensitive. The first match is marked selected and
            // its name is written to the document; an unmatched name throws before anything is
            // written.
            this.selectedAnalyzingTool = this.AnalyzingTools.Where(t => t.Name == this.selectedSolverName).FirstOrDefault();
            if (this.selectedAnalyzingTool is null)
            {
                throw new Exception("Could not find simulator engine \"" + this.selectedSolverName + "\"");
            }

            this.selectedAnalyzingTool.IsSelected = true;
            this.repository.SetSimulatorInfo(this.document, this.selectedSolverName);
        }

        private bool CanSwitchToTreeViewAction(TreeViewCommandData data)
        {
            // Tree view needs both a source list and a load list, plus at least one real source.
            // An empty source list also fails, because All over no elements is true.
            if (data.NetworkViewModel?.SourceViewModels is null)
            {
                return false;
            }

            if (data.NetworkViewModel?.LoadViewModels is null)
            {
                return false;
            }

            if (data.NetworkViewModel.SourceViewModels.All(viewModel => viewModel is EmptySourceComponentViewModel))
            {
                return false;
            }

            return true;
        }

        private void SwitchToTreeViewAction(TreeViewCommandData data)
        {
            this.CurrentNetName = data.NetworkViewModel.PowerNetName;
            this.OnPropertyChanged(nameof(this.CurrentNetTreeViewName));
            // The graph holds all root networks, not only the chosen one; the chosen network's
            // source designators are stored separately.
            this.TreeViewNetGraph = this.GetNetGraph(data.View);
            this.SelectedNetworkSourceNodeNames =
                data.NetworkViewModel.SourceViewModels.Select(vm => vm.Component?.Designator).ToArray();

            // Records the action through the repository before showing the view.
            this.repository.TrackState("ShowInTree");
            this.SelectedView = NetViewType.TreeView;
        }

        private void ExportToSchematicAction(FrameworkElement graphView)
        {
            if (!(graphView is AutomaticGraphLayoutControl automaticGraphLayoutControl))
            {
                return;
            }

            // Selection and label color are saved, then labels turn black and the selection is
            // cleared for the image. Both are restored after the export.
            string[] nodes = automaticGraphLayoutControl.SelectedNetworkNodeNames;
            SolidColorBrush brush = automaticGraphLayoutControl.LabelColor;
            automaticGraphLayoutControl.LabelColor = Brushes.Black;
            automaticGraphLayoutControl.SelectedNetworkNodeNames = null;

            // Invoking an empty action at Render priority lets pending layout and rendering run
            // first, so the screenshot shows the changed colors.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Render, new Action(() => { }));

            // Fixed file name in the user's Documents folder; the schematic receives this path
            // along with the image's width and height.
            var saveImagePath = Path.Combine(
                Environment.GetFolderPath(
                    Environment.SpecialFolder.MyDocuments),
                "Power Delivery Tree.png");

            var image = ScreenShotHelper.TakeScreenShot(automaticGraphLayoutControl.Content as FrameworkElement);
            image.Save(saveImagePath);

            this.repository.CreateOrUpdateSchDocumentWithImage(
                "Power Delivery Tree",
                saveImagePath,
                image.Width,
                image.Height);

            automaticGraphLayoutControl.SelectedNetworkNodeNames = nodes;
            automaticGraphLayoutControl.LabelColor = brush;

            this.repository.TrackState("ExportPowerDeliveryTree");
        }

        public string[] SelectedNetworkSourceNodeNames
        {
            get => this.selectedNetworkSourceNodeNames;
            set => this.Set(ref this.selectedNetworkSourceNodeNames, value);
        }

        /// <summary>
        /// Only roots are iterated here, because PushNetworkDataToGraph descends into sub-networks
        /// itself.
        /// </summary>
        internal NetGraph GetNetGraph(FrameworkElement view)
        {
            var graph = new NetGraph();
            foreach (var network in this.Items)
            {
                this.PushNetworkDataToGraph(graph, network, view);
            }

            return graph;
        }

        /// <summary>
        /// Follows the chain of series elements from the network's first power net. Each step takes
        /// the first element whose input is on the current net and moves on to its output net, so
        /// VIN→R1→V1→L1→V2 yields [R1, L1]. Networks without power nets or series pins yield an
        /// empty array.
        /// </summary>
        private ISeriesElementDataModel[] GetSeriesElements(INetworkDataModel network)
        {
            ISeriesElementDataModel[] seriesComponentPins = network.ComponentPins.OfType<ISeriesElementDataModel>()
                                                                   .ToArray();

            if (!network.PowerNets.Any() || !seriesComponentPins.Any())
            {
                return new ISeriesElementDataModel[0];
            }

            var currentPowerNetName = network.PowerNets.First().Name;
            var roots = new List<ISeriesElementDataModel>();

            while (true)
            {
                var step = seriesComponentPins.FirstOrDefault(s => s.InTerminal.Net.Name == currentPowerNetName);
                if (step == null)
                {
                    break;
                }

                roots.Add(step);
                currentPowerNetName = step.OutTerminal.Net.Name;
            }

            return roots.ToArray();
        }

        private void PushNetworkDataToGraph(NetGraph graph, NetworkViewModel network, FrameworkElement view)
        {
            // Null when there are no simulation results or none for this network; loads then get
            // no voltage label and an Ok state.
            INetworkResultDataModel networkResultDataModel = this.document.SimulationResults?.NetworksResult
                                                                 .FirstOrDefault(
                                                                      networkResultDm =>
                                                                          Equals(networkResultDm.Network,
                                                                                 network.Model));

            // Placeholder sources add no node, and each real source node carries a callback that
            // cross-probes its component.
            foreach (var source in network.SourceViewModels)
            {
                if (source is EmptySourceComponentViewModel)
                {
                    continue;
                }

                graph.AddNode(NetGraphNodeFabric.CreateNodeData(
                                  source.Name,
                                  source.DesignItemId,
                                  null,
                                  NetInputConnectionState.Ok,
                                  () => { this.repository.CrossProbe(source?.Component); }));
            }

            ISeriesElementDataModel[] powerSeries = this.GetSeriesElements(network.Model);

            var componentsPowerSeries = new Dictionary<LoadComponentViewModel, ISeriesElementDataModel[]>();
            var componentConnectionStates = new Dictionary<LoadComponentViewModel, NetInputConnectionState>();

            // Loads without pin models are skipped here, and placeholder loads are skipped in the
            // loop below.
            var loadComponentViewModels = network.LoadViewModels.Where(
                                                      loadComponentVm => loadComponentVm.ComponentPinDataModels
                                                                                        != null)
                                                 .ToArray();

            foreach (LoadComponentViewModel load in loadComponentViewModels)
            {
                if (load is EmptyLoadComponentViewModel)
                {
                    continue;
                }

                IComponentPinResultDataModel loadComponentPinResult =
                    networkResultDataModel?.ComponentPinResults.FirstOrDefault(
                        componentPinResult => object.Equals(
                            componentPinResult.ComponentPin,
                            load.ComponentPinDataModels.FirstOrDefault()));

                var voltage = loadComponentPinResult is ILoadResultDataModel loadComponentResult
                                  ? loadComponentResult.ActualVoltage
                                  : default(double?);

                // The custom format drops insignificant zeros: 3.2999 shows as "3.3V" and 0.5 as
                // ".5V". A load without a result gets an empty label.
                var resultsWithEquipotentialTerminal = voltage.HasValue ? $"{voltage:##.##V}" : string.Empty;

                // The state is computed from the network's result, so every load of one network
                // gets the same state.
                var connectionState = networkResultDataModel != null
                                          ? this.GetConnectionState(networkResultDataModel)
                                          : NetInputConnectionState.Ok;

                graph.AddNode(
                    NetGraphNodeFabric.CreateNodeData(
                        load.Name,
                        load.DesignItemId,
                        resultsWithEquipotentialTerminal,
                        connectionState,
                        () => { this.repository.CrossProbe(load?.Component); }));

                componentsPowerSeries.Add(
                     load,
                     this.GetLoadSeriesElements(load, powerSeries));

                componentConnectionStates.Add(load, connectionState);
            }

            // Loads are ordered by path length, with null counting as zero, so shorter paths enter
            // roots before the longer paths that extend them.
            KeyValuePair<LoadComponentViewModel, ISeriesElementDataModel[]>[] componentsPowerSeriesArray = componentsPowerSeries.OrderBy(
                                                                                                                          keyValuePair =>
                                                                                                                              keyValuePair.Value?.Length ?? 0)
                                                                                                                          .ToArray();

            var roots = new List<ISeriesElementDataModel[]>();
            foreach (KeyValuePair<LoadComponentViewModel, ISeriesElementDataModel[]> keyValuePair in componentsPowerSeriesArray)
            {
                LoadComponentViewModel load = keyValuePair.Key;
                ISeriesElementDataModel[] series = keyValuePair.Value;
                var terminal =
                    series?.Any() == true ? series.First() : load.ComponentPinDataModels.FirstOrDefault();

                string loadPinName = this.repository.GetLoadPowerPinName(terminal);
                NetInputConnectionState connectionState = componentConnectionStates[keyValuePair.Key];

                // roots collects each distinct path once. While fewer than two are known, edges
                // run straight from source to load; once a second distinct path appears, the
                // remaining loads are routed through virtual nodes.
                if (series != null && roots.All(
                        seriesElements => !seriesElements.SequenceEqual(series)))
                {
                    roots.Add(series);
                }

                if (roots.Count < 2)
                {
                    this.AddConnections(graph, network, keyValuePair.Key, loadPinName, connectionState, keyValuePair.Value, view);
                }
                else
                {
                    this.AddConnectionsWithVirtual(graph, network, keyValuePair.Key, loadPinName, connectionState, roots, series, view);
                }
            }

            foreach (var subNetwork in network.Items)
            {
                this.PushNetworkDataToGraph(graph, subNetwork, view);
            }
        }

        /// <summary>
        /// Splits the current path into segments shared with the shorter known paths. With roots
        /// [[A], [A, B]] and current path [A, B], the second root has equal length and matches
        /// fully (nestedCount 2); the covered length is 1, so [B] is appended and the segments
        /// become [[A], [B]]. Each source then gets an edge to a virtual node named after A's power
        /// pin, and that node gets an edge to the load carrying B's symbol.
        /// </summary>
        private void AddConnectionsWithVirtual(
            NetGraph graph,
            NetworkViewModel network,
            LoadComponentViewModel load,
            string powerPinId,
            NetInputConnectionState state,
            List<ISeriesElementDataModel[]> roots,
            ISeriesElementDataModel[] currentPath,
            FrameworkElement view)
        {
            var trimmedNets = new List<ISeriesElementDataModel[]> { roots.First() };
            for (var i = 1; i < roots.Count; i++)
            {
                ISeriesElementDataModel[] seriesPath = roots[i];
                // Roots are ordered by length, so the first longer root ends the scan.
                if (currentPath.Length < seriesPath.Length)
                {
                    break;
                }

                // Counts the positions where the root agrees with the current path, not only a
                // common prefix.
                int nestedCount = seriesPath.Where((x, idx) => currentPath[idx].Equals(x)).Count();

                // An equal-length root that is a different path does not belong to this load, so
                // it is skipped.
                if (currentPath.Length == seriesPath.Length && nestedCount != currentPath.Length)
                {
                    continue;
                }

                int length = trimmedNets.Sum(x => x.Length);
                trimmedNets.Add(roots[i].Skip(length).Take(nestedCount - length).ToArray());
            }

            foreach (var sourceViewModel in network.SourceViewModels)
            {
                var source = sourceViewModel.Name;
                if (string.IsNullOrEmpty(source))
                {
                    continue;
                }

                string target = null;
                string voltage = sourceViewModel.Voltage.ToString();

                for (int i = 0; i < trimmedNets.Count - 1; i++)
                {
                    var pins = this.GetSymbols(trimmedNets[i], view);

                    NetConnectionData data = this.GetConnectionData(
                         powerPinId,
                         voltage,
                         pins,
                         state);

                    // The virtual node is named after the power pin of the segment's last element,
                    // or "{source}_{i}" for an empty segment. It is added with true as the second
                    // argument, and the chain continues from it.
                    target = trimmedNets[i].Any()
                                 ? this.repository.GetLoadPowerPinName(
                                          trimmedNets[i].Last() as IComponentPinDataModel)
                                 : $"{sourceViewModel.Name}_{i}";

                    graph.AddNode(
                         NetGraphNodeFabric.CreateNodeData(
                                                           target,
                                                           null,
                                                           null,
                                                           NetInputConnectionState.Ok),
                         true);

                    graph.AddNetEdge(source, target, data);
                    source = target;
                }

                var targetPins = this.GetSymbols(trimmedNets.Last(), view);

                NetConnectionData targetData = this.GetConnectionData(
                     powerPinId,
                     voltage,
                     targetPins,
                     state);

                // The last segment forms the final edge into the load.
                graph.AddNetEdge(target, load.Name, targetData);
            }
        }

        /// <summary>
        /// Single-path case: one edge per named source, straight to the load, carrying the symbols
        /// of the whole series path.
        /// </summary>
        private void AddConnections(
            NetGraph graph,
            NetworkViewModel network,
            LoadComponentViewModel load,
            string powerPinId,
            NetInputConnectionState state,
            ISeriesElementDataModel[] series,
            FrameworkElement view)
        {
            foreach (var sourceViewModel in network.SourceViewModels)
            {
                string voltage = sourceViewModel.Voltage.ToString();
                NetConnectionData data = this.GetConnectionData(
                    powerPinId,
                    voltage,
                    this.GetSymbols(series, view),
                    state);

                if (!string.IsNullOrEmpty(sourceViewModel.Name))
                {
                    graph.AddNetEdge(sourceViewModel.Name, load.Name, data);
                }
            }
        }

        /// <summary>
        /// Finds the load's input terminal and traces the series path that feeds it; returns null
        /// when the load has no input terminal.
        /// </summary>
        public ISeriesElementDataModel[] GetLoadSeriesElements(
            LoadComponentViewModel load,
            ISeriesElementDataModel[] series)
        {
            ITerminalDataModel loadInTerminal = this.GetInTerminal(load);
            return this.GetSeriesToTerminal(series, loadInTerminal);
        }

        private ITerminalDataModel GetInTerminal(LoadComponentViewModel load)
        {
            // Pins are checked in order, and for each pin the terminal kinds In, PassiveIn1,
            // PassiveIn2 and PassiveInOut in that priority; the first hit wins.
            foreach (var componentPin in load.ComponentPinDataModels)
            {
                var terminals = this.repository.GetAvailableTerminals(componentPin);

                if (terminals.ContainsKey(TerminalKind.In))
                {
                    return terminals[TerminalKind.In];
                }

                if (terminals.ContainsKey(TerminalKind.PassiveIn1))
                {
                    return terminals[TerminalKind.PassiveIn1];
                }

                if (terminals.ContainsKey(TerminalKind.PassiveIn2))
                {
                    return terminals[TerminalKind.PassiveIn2];
                }

                if (terminals.ContainsKey(TerminalKind.PassiveInOut))
                {
                    return terminals[TerminalKind.PassiveInOut];
                }
            }

            return null;
        }

        /// <summary>
        /// Walks backwards from the element whose output is on the terminal's net, each time taking
        /// the element whose output is on the previous element's input net, then reverses. For
        /// VIN→R1→V1→L1→V2 and a terminal on V2 it collects L1, then R1, and returns [R1, L1]. When
        /// nothing feeds the net the result is an empty array; net names are compared ordinally.
        /// </summary>
        private ISeriesElementDataModel[] GetSeriesToTerminal(ISeriesElementDataModel[] series, ITerminalDataModel terminal)
        {
            if (terminal is null)
            {
                return null;
            }

            var trace = new List<ISeriesElementDataModel>();
            var currentSeries = series.FirstOrDefault(x => string.Equals(x.OutTerminal.Net.Name, terminal.Net.Name));

            while (currentSeries is not null)
            {
                trace.Add(currentSeries);

                currentSeries = series.FirstOrDefault(
                    x => string.Equals(x.OutTerminal.Net.Name, currentSeries.InTerminal.Net.Name));
            }

            trace.Reverse();

            return trace.ToArray();
        }

        /// <summary>
        /// Maps each element to the resource whose key is its element type followed by "Geometry".
        /// FindResource throws when the key is missing, and a null view yields null entries.
        /// </summary>
        private object[] GetSymbols(IEnumerable<ISeriesElementDataModel> series, FrameworkElement view)
        {
            if (series is null)
            {
                return null;
            }

            return series.Select(
                    s => view?.FindResource($"{ElementTypeHelper.GetElementTypeByDesignator(s.Component?.Designator)}Geometry"))
                         .ToArray();
        }

        public NetConnectionData GetConnectionData(string tag, string voltage, object[] symbols, NetInputConnectionState state)
        {
            // The voltage text fills the first two slots, and the tag is the load's power pin name
            // passed in by the callers.
            return NetGraph.CreateConnectionData(
                voltage,
                voltage,
                tag,
                symbols,
                state);
        }

        public NetInputConnectionState GetConnectionState(INetworkResultDataModel networkResult)
        {
            double measuredValue = this.repository.GetVoltageResultForNetwork(this.document, networkResult.Network);
            double minimumExpectedValue = this.repository.GetMinimumExpectedVoltage(this.document, networkResult.Network);
            double nominalVoltage = this.repository.GetNominalVoltage(this.document, networkResult.Network);
            // Expresses the voltage drop as a percentage of the allowed drop. Nominal 3.3 V with a
            // 3.0 V minimum allows 0.3 V, so a measured 3.15 V drops 0.15 V, which is 50 %. A zero
            // allowed drop counts as 100 %. The helper maps the percentage to Ok, Warning or
            // Error, and any other result throws.
            var minExpectedOffset = nominalVoltage - minimumExpectedValue;
            var offset = Math.Abs(nominalVoltage - measuredValue);
            var resultPercent = Math.Abs(minExpectedOffset) < double.Epsilon ? 100.0 : (offset / minExpectedOffset) * 100;

            switch (AnalyzeResultHelper.GetResultFromPercentage(resultPercent))
            {
                case AnalyzeResult.Ok:
                    return NetInputConnectionState.Ok;
                case AnalyzeResult.Warning:
                    return NetInputConnectionState.Warning;
                case AnalyzeResult.Error:
                    return NetInputConnectionState.Error;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Always enabled, whatever the index.
        /// </summary>
        private bool ChangeMeasurementUnitsCommandState(int index)
        {
            return true;
        }

        private void ChangeMeasurementUnits(int index)
        {
            // The index comes from the host's unit buttons, and passing a designator marks the
            // unit system as manually chosen. The report refresh is started without being awaited.
            var unitDesignator = this.defaultMeasurementUnits[index];
            this.ChangeUnitSystem(unitDesignator);

            this.CurrentReportViewModel?.UpdatePropertiesAsync();
        }

        /// <summary>
        /// Rebuilds DimPreferences for a length unit. A null designator is ignored after a manual
        /// choice; otherwise the designator resolves to the argument, then the board's unit, then
        /// "mil". An unknown designator changes no preferences but still refreshes the unit-bearing
        /// properties.
        /// </summary>
        private void ChangeUnitSystem(string unitDesignator = null)
        {
            if (unitDesignator is null && this.isUnitSystemManuallyChanged)
            {
                return;
            }

            if (unitDesignator is not null)
            {
                this.isUnitSystemManuallyChanged = true;
            }

            var unitSystemDesignator = unitDesignator ?? this.repository.GetBoardUnitSystemDesignator() ?? "mil";

            var unit = DimUnitRepository.UnitsByDimension[Dimension.Length].FirstOrDefault(dimUnit => dimUnit.Designator == unitSystemDesignator);

            // Works on a copy, so the current preferences stay intact until the new ones are
            // assigned.
            var newDimPreferences = this.DimPreferences is not null
                                        ? new DimPreferences(this.DimPreferences)
                                        : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();

            if (unit is { })
            {
                // DimPreferences.Current is first set to the existing preferences, and later to
                // the new ones once they are complete.
                DimPreferences.Current = this.DimPreferences;
                newDimPreferences.System = unit.System;

                var lengthPref = UpdateUnitPreferences(newDimPreferences, Dimension.Length, unit.Id);
                lengthPref.System = unit.System;
                // Temperature follows the length system: imperial units select Fahrenheit, and
                // every other system selects Celsius.
                var temperatureUnit = unit.System == UnitSystem.Imperial ? TemperatureUnit.Fahrenheit : TemperatureUnit.Celsius;
                var temperaturePref = UpdateUnitPreferences(newDimPreferences, Dimension.Temperature, new DimUnitId { Dimension = Dimension.Temperature, UnitId = (int)temperatureUnit });
                temperaturePref.System = unit.System;
                var specificMassPref = GetOrCreateUnitPreferences(newDimPreferences, Dimension.SpecificMass);
                var densityPref = GetOrCreateUnitPreferences(newDimPreferences, Dimension.Density);
                var electricResistivityPref = GetOrCreateUnitPreferences(newDimPreferences, Dimension.ElectricResistivity);

                // Each edited preference is a copy, so its old entry is removed by key before the
                // new one is added. Specific mass, density and resistivity switch back to
                // automatic unit selection.
                newDimPreferences.UnitPreferences.RemoveByKey(Dimension.Length);
                newDimPreferences.UnitPreferences.Add(lengthPref);

                newDimPreferences.UnitPreferences.RemoveByKey(Dimension.Temperature);
                newDimPreferences.UnitPreferences.Add(temperaturePref);

                newDimPreferences.UnitPreferences.RemoveByKey(Dimension.SpecificMass);
                specificMassPref.AutoUnitSelection = true;
                newDimPreferences.UnitPreferences.Add(specificMassPref);

                newDimPreferences.UnitPreferences.RemoveByKey(Dimension.Density);
                densityPref.AutoUnitSelection = true;
                newDimPreferences.UnitPreferences.Add(densityPref);

                newDimPreferences.UnitPreferences.RemoveByKey(Dimension.ElectricResistivity);
                electricResistivityPref.AutoUnitSelection = true;
                newDimPreferences.UnitPreferences.Add(electricResistivityPref);

                DimPreferences.Current = newDimPreferences;

                this.DimPreferences = newDimPreferences;

                // A metric system selects amperes per square millimetre, and any other system
                // amperes per square mil.
                this.CurrentDensityUnit = unit.System == UnitSystem.Metric
                    ? CurrentDensityUnit.APerMM2
                    : CurrentDensityUnit.APerMil2;
            }
            
            this.OnUnitsChangedForProperties();
        }

        /// <summary>
        /// The stored values do not change; these notifications make bindings show them again under
        /// the new preferences.
        /// </summary>
        private void OnUnitsChangedForProperties()
        {
            this.OnPropertyChanged(nameof(this.ViaPlatingThickness));
            this.OnPropertyChanged(nameof(this.BaseTemperature));
            this.OnPropertyChanged(nameof(this.WorkingTemperature));
            this.OnPropertyChanged(nameof(this.MinViaSize));
            this.OnPropertyChanged(nameof(this.MaxViaSize));
            this.OnPropertyChanged(nameof(this.SimulationMeshSize));
        }

        /// <summary>
        /// Builds the state the host's unit buttons read: "names" holds the unit designators, and
        /// "activated" holds a matching list of checks in the same order. Each check runs later,
        /// against the DimPreferences current at that moment, and returns true when the length
        /// preference's unit id equals that button's unit.
        /// </summary>
        private Dictionary<string, object> GetChangeMeasurementUnitsState()
        {
            var result = new Dictionary<string, object>();

            var svgNames = new List<string>();
            var isActivatedStates = new List<Func<bool>>();

            foreach (var unit in this.defaultMeasurementUnits)
            {
                svgNames.Add(unit);
                // Each lambda captures its own iteration's unit, because a foreach variable is
                // fresh for every iteration.
                Func<bool> isActivated = () =>
                {
                    var lengthUnit = DimUnitRepository.UnitsByDimension[Dimension.Length].FirstOrDefault(x1 => x1.Designator == unit);

                    var preferences = this.DimPreferences is not null
                                          ? new DimPreferences(this.DimPreferences)
                                          : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();

                    DimUnitPreferences dimUnitPreferences = preferences.UnitPreferences.Dictionary.GetOrDefault(Dimension.Length);

                    // A missing length preference, an unknown unit or an unset unit id all read as
                    // not active.
                    if (dimUnitPreferences is not { } || lengthUnit is not { })
                    {
                        return false;
                    }

                    if (!dimUnitPreferences.DimUnitId.HasValue)
                    {
                        return false;
                    }

                    return dimUnitPreferences.DimUnitId.Value == lengthUnit.Id;
                };

                isActivatedStates.Add(isActivated);
            }

            result.Add("activated", isActivatedStates);
            result.Add("names", svgNames);
            return result;
        }
    }
}
