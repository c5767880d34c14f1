/*
 * Drives a WPF tab of simulation results: it binds a SimulatorManager's visualisation settings to
 * controls for mesh kind, colour scale, overlay, voltage contour lines, worst-case highlighting
 * and net and layer filters, and adds result-table tabs to the parent window. Init attaches a
 * simulator and subscribes to its calculation-state event, and each state change is marshalled to
 * the UI thread and rebuilds the view through ReinitVisial. Every PropertyChanged of this object
 * is routed into a PropertyChangesSuppressor that was handed AfterPropertyChanges, which calls
 * FilterMeshResult to redraw. Many notifications are raised between BlockEvents and UnblockEvents
 * instead. Mesh work is bracketed by PrepareToUpdateMeshes and FinalisateAfterMeshesUpdating.
 */
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.CurrentDirectionArrows;
using PDNAnalyzer.Source_Code.EquipotentialLines;
using static PDNAnalyzer.Source_Code.EquipotentialLines.Settings;
using PDNAnalyzer.Source_Code.EquipotentialLines.Utils;
using static PDNAnalyzer.Source_Code.WorstCasesHighlighting.Helper;
using PDNAnalyzer.WPF.ElementControl.CheckBoxTreeList;
using PDNAnalyzer.WPF.Tools;
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.WPF.ViewModel.ResultTables;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using DocumentBuilder = PDNAnalyzer.WPF.ViewModel.HTML.DocumentBuilder;
using PDNAnalyzer.Data.Settings;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Source_Code.WorstCasesHighlighting;

namespace PDNAnalyzer.WPF.ResultTab
{
    /// <summary>
    /// Most properties read or write simulator.Settings.Visualisation or the simulator's worst-case
    /// helper directly, and their getters dereference simulator without a null check, so the
    /// simulator passed to Init must be set before bindings read them.
    /// </summary>
    public class ResultTabViewModel : ViewModelBase
    {
        /// <summary>
        /// Bounds passed to the slider text conversions. Slider units are a tenth of the value
        /// written to EquipotentialLinesPercentGroup, so 1 and 999 correspond to stored values 0.1
        /// and 99.9.
        /// </summary>
        private const int MinEquipotentialLineSliderDecPercents = 1;
        private const int MaxEquipotentialLineSliderDecPercents = 999;

        private bool isResultReceived;
        private bool showCurrentDirection;
        private bool needVoltageContourBySlider;
        private bool needVoltageContourBySpecificPoints;
        private int voltageContourSliderValue;
        private EquipotentialLinesDisplayInfo voltageContourDisplayUnitsOption;

        /// <summary>
        /// UI-thread dispatcher from the constructor; SimulationStateChanged uses it to run the
        /// rebuild synchronously on that thread.
        /// </summary>
        private Dispatcher dispatcher;
        /// <summary>
        /// Re-entry guard for FilterMeshResult: set just before the redraw starts and cleared in
        /// its finally block, so a redraw requested while one is under way returns at once.
        /// </summary>
        private bool isUpdatingMesh = false;

        private SimulatorManager simulator;
        /// <summary>
        /// Receives every PropertyChanged raised by this object, subscribed in the constructor. The
        /// BlockEvents/UnblockEvents and OpenSuppression/CloseSuppression pairs used below must
        /// stay balanced, including on early returns such as the one in OnNetlistItemCheckChanged.
        /// </summary>
        private PropertyChangesSuppressor changesSuppressor;

        private ResultTab ownView;
        /// <summary>
        /// Created on the first probe click; the callback given to its Init sets this back to null,
        /// after which the next click builds a new window.
        /// </summary>
        private PickProbeWindowViewModel ppwViewModel;
        private MainViewModel parentWindowViewModel;
        private SimulatorViewModel simulatorVM;
        
        private ResultTable viasTabResultTable;
        /// <summary>
        /// The Pins and Vias tables are rebuilt with every tab refresh, but the sorting controllers
        /// outlive them and carry the column sort from one rebuild to the next (see ClearTabItems
        /// and CreateResultTablesTabs).
        /// </summary>
        private ResultTableSotringController viasTabResultTableSortingController;
        
        private ResultTable pinsTabResultTable;
        private ResultTableSotringController pinsTabResultTableSortingController;
        
        public bool IsResultReceived
        {
            get => isResultReceived;
            set => SetProperty(ref isResultReceived, value);
        }

        public VisualisationSettings.MeshKind DisplayMeshKind
        {
            get => simulator.Settings.Visualisation.LoadMeshKind;
            set
            {
                // An equal value returns early, so a binding that pushes the same kind again
                // causes no scale reload or notifications.
                if (simulator.Settings.Visualisation.LoadMeshKind == value)
                    return;

                // Switching kind reloads the scale text from the auto-mode range. In Manual mode
                // the ScaleOptionMin/Max setters then parse that text and store it as the manual
                // range. The DisplayMeshKind notification below is raised outside any block; the
                // unit and worst-case value strings depend on the kind and are re-announced with
                // it.
                simulator.Settings.Visualisation.LoadMeshKind = value;
                simulator.Settings.Visualisation.GetMinMaxDisplayedValueRangeForAutoMode(out double minValue, out double maxValue, null);
                ScaleOptionMin = StringUtils.DoubleToTextValueString(minValue, StringUtils.NumberTextType.Decimal);
                ScaleOptionMax = StringUtils.DoubleToTextValueString(maxValue, StringUtils.NumberTextType.Decimal);
                OnPropertyChanged(nameof(DisplayMeshKind));
                OnPropertyChanged(nameof(DisplayValuesUnit));
                OnPropertyChanged(nameof(HighlightWorstCasesValue));
                OnPropertyChanged(nameof(ColorScaleDisplayValuesUnit));
            }
        }

        public string DisplayValuesUnit
        {
            get
            {
                return DisplayMeshKind == VisualisationSettings.MeshKind.Voltage ? "V" : simulator.Settings.Visualisation.GetCurrentDensityUnitString();
            }
        }

        public string ColorScaleDisplayValuesUnit
        {
            // SplitRange shows percent because ReinitScaleOptionsVisual fills the scale boxes with
            // 0 and 100 in that mode; otherwise the unit follows the mesh kind as in
            // DisplayValuesUnit.
            get => ColorScaleOption == VisualisationSettings.ValueScaleType.SplitRange ? "%"
                : DisplayMeshKind == VisualisationSettings.MeshKind.Voltage ? "V" : simulator.Settings.Visualisation.GetCurrentDensityUnitString();
        }

        public bool ShowCurrentDirection
        {
            get => showCurrentDirection;
            set => SetProperty(ref showCurrentDirection, value);
        }

        public bool UseNoiseSuppression
        {
            get => useNoiseSuppression;
            set => SetProperty(ref useNoiseSuppression, value);
        }

        /// <summary>
        /// Has no field of its own, so both contour setters re-announce it when either source
        /// changes.
        /// </summary>
        public bool NeedVoltageContourByAnySource => NeedVoltageContourBySlider || NeedVoltageContourBySpecificPoints;
        
        public bool NeedVoltageContourBySlider
        {
            get => needVoltageContourBySlider;
            set
            {
                changesSuppressor.BlockEvents();
                SetProperty(ref needVoltageContourBySlider, value);
                OnPropertyChanged(nameof(NeedVoltageContourByAnySource));
                changesSuppressor.UnblockEvents();
                // The notifications are raised while the suppressor is blocked, and the contour
                // lines are then refreshed directly. When the suppressor reports
                // SuppressionEnabled the refresh is skipped and the caller, as ReinitView does,
                // refreshes once after setting every contour value.
                if (!changesSuppressor.SuppressionEnabled)
                    RefreshEquipotentialLines();
            }
        }
        
        public bool NeedVoltageContourBySpecificPoints
        {
            get => needVoltageContourBySpecificPoints;
            set
            {
                changesSuppressor.BlockEvents();
                SetProperty(ref needVoltageContourBySpecificPoints, value);
                OnPropertyChanged(nameof(NeedVoltageContourByAnySource));
                changesSuppressor.UnblockEvents();
                if (!changesSuppressor.SuppressionEnabled)
                    RefreshEquipotentialLines();
            }
        }

        public int VoltageContourSliderValue
        {
            get => voltageContourSliderValue;
            set
            {
                // The equality check also stops VoltageContourSliderValueStr from triggering a
                // refresh when the typed text converts back to the current number.
                if (value == VoltageContourSliderValue)
                    return;

                changesSuppressor.BlockEvents();
                SetProperty(ref voltageContourSliderValue, value);
                // The string form is computed from this integer, so it is re-announced with it.
                OnPropertyChanged(nameof(VoltageContourSliderValueStr));
                changesSuppressor.UnblockEvents();
                if (!changesSuppressor.SuppressionEnabled)
                    RefreshEquipotentialLines();
            }
        }

        /// <summary>
        /// Text form of the slider: the getter formats and the setter parses through CommonUtils
        /// with the 1 and 999 bounds. The setter goes through VoltageContourSliderValue, so a
        /// changed number triggers the same refresh as moving the slider.
        /// </summary>
        public string VoltageContourSliderValueStr
        {
            get => CommonUtils.DecPercentsToStr(VoltageContourSliderValue, MinEquipotentialLineSliderDecPercents, MaxEquipotentialLineSliderDecPercents);
            set => VoltageContourSliderValue = CommonUtils.PercentsStrToDec(value, MinEquipotentialLineSliderDecPercents, MaxEquipotentialLineSliderDecPercents);

        }

        /// <summary>
        /// Unlike the other contour setters this one does not refresh. Typed text takes effect on
        /// the refresh command, the reset command or any later RefreshEquipotentialLines call,
        /// which copies it into EquipotentialLinesTextGroups.
        /// </summary>
        public string VoltageContourSpecificPointsText
        {
            get => voltageContourSpecificPointsText;
            set
            {
                changesSuppressor.BlockEvents();
                SetProperty(ref voltageContourSpecificPointsText, value);
                changesSuppressor.UnblockEvents();
            }
        }

        public EquipotentialLinesDisplayInfo VoltageContourDisplayUnitsOption
        {
            get => voltageContourDisplayUnitsOption;
            set
            {
                changesSuppressor.BlockEvents();
                SetProperty(ref voltageContourDisplayUnitsOption, value);
                changesSuppressor.UnblockEvents();
                if (!changesSuppressor.SuppressionEnabled)
                    RefreshEquipotentialLines();
            }
        }

        /// <summary>
        /// Reads false when there is no simulator or no worst-case helper, so bindings can read it
        /// before Init; the setter does nothing in that case.
        /// </summary>
        public bool HighlightWorstCases
        {
            get => simulator?.WorstCasesHighlightingHelper?.HighlightingSettings.NeedHighlight ?? false;
            set
            {
                if (simulator?.WorstCasesHighlightingHelper == null)
                    return;

                changesSuppressor.BlockEvents();
                // Only a real change is applied: the flag goes into the helper's settings,
                // RefreshWorstCasesMesh rebuilds the highlighting, and the highlight controls are
                // re-announced. The whole block runs with the suppressor blocked.
                if (simulator.WorstCasesHighlightingHelper.HighlightingSettings.NeedHighlight != value)
                {
                    simulator.WorstCasesHighlightingHelper.HighlightingSettings.NeedHighlight = value;
                    OnPropertyChanged(nameof(HighlightWorstCases));
                    RefreshWorstCasesMesh();
                    ReinitWorstCasesVisual();
                }
                changesSuppressor.UnblockEvents();
            }
        }

        /// <summary>
        /// These worst-case properties dereference the helper without null checks;
        /// ReinitWorstCasesVisual announces them only while HighlightWorstCases is true, which
        /// requires the helper to exist.
        /// </summary>
        public string WorstCaseSelectedNetName => simulator.WorstCasesHighlightingHelper.CurrentLocationNet;

        public string WorstCaseSelectedLayerName => simulator.WorstCasesHighlightingHelper.CurrentLocationLayer;

        public bool CanShowPrev
        {
            // The index is zero-based, so Previous is disabled at index 0 and whenever the list is
            // empty.
            get => simulator.WorstCasesHighlightingHelper.TotalLocationsCount > 0 && simulator.WorstCasesHighlightingHelper.CurrentLocationIndex > 0;
        }

        public bool CanShowNext
        {
            // With TotalLocationsCount 3, index 2 fails 2 < 3 - 1 and Next is disabled, while
            // index 0 or 1 passes. An empty list fails through CanShowFirst.
            get => CanShowFirst && simulator.WorstCasesHighlightingHelper.CurrentLocationIndex < simulator.WorstCasesHighlightingHelper.TotalLocationsCount - 1;
        }

        public bool CanShowFirst
        {
            get => simulator.WorstCasesHighlightingHelper.TotalLocationsCount > 0;
        }

        public string HighlightWorstCasesValue
        {
            get
            {
                // The helper's value is in system units; only current density is converted for
                // display, and voltage is shown as stored. The suffix comes from
                // DisplayValuesUnit, so number and unit follow the same mesh kind.
                var unitsShowedValue = simulator.WorstCasesHighlightingHelper.CurrentLocationValue;
                if (DisplayMeshKind == VisualisationSettings.MeshKind.CurrentDensity)
                    unitsShowedValue = simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(unitsShowedValue);
                return $"{StringUtils.DoubleToEngineerString(unitsShowedValue)} {DisplayValuesUnit}";
            }
        }

        public string HighlightWorstCasesNavigateButtonText => HighlightWorstCasesScopeOption == WorstCasesHighlightingSettings.Scope.Design ? "Locate" : "Locate";

        public WorstCasesHighlightingSettings.Filter HighlightWorstCasesFilterOption
        {
            get => simulator.WorstCasesHighlightingHelper.HighlightingSettings.FilterBy;
            set
            {
                if (simulator.WorstCasesHighlightingHelper.HighlightingSettings.FilterBy != value)
                {
                    // The position is reset with GoToFirst before the new filter is stored.
                    // RefreshWorstCasesMesh then rebuilds with ResetMode.NotReset, so the move to
                    // the first location comes from this call.
                    simulator.WorstCasesHighlightingHelper.GoToFirst();
                    simulator.WorstCasesHighlightingHelper.HighlightingSettings.FilterBy = value;
                    RefreshWorstCasesMesh();
                }
            }
        }

        public WorstCasesHighlightingSettings.Scope HighlightWorstCasesScopeOption
        {
            get => simulator.WorstCasesHighlightingHelper.HighlightingSettings.ScopeFrom;
            set
            {
                if (simulator.WorstCasesHighlightingHelper.HighlightingSettings.ScopeFrom != value)
                {
                    // The scope is stored first, so the button text notification and the refresh
                    // both see the new scope. In the click handlers the scope also decides between
                    // calling Navigate and running a helper Refresh.
                    simulator.WorstCasesHighlightingHelper.HighlightingSettings.ScopeFrom = value;
                    changesSuppressor.BlockEvents();
                    OnPropertyChanged(nameof(HighlightWorstCasesNavigateButtonText));
                    changesSuppressor.UnblockEvents();
                    RefreshWorstCasesMesh();
                }
            }
        }

        public int HighlightWorstCasesPlaceNum
        {
            // Shown 1-based: index 0 shows 1, and any index below 0, such as -1, shows 0 rather
            // than a negative number.
            get => System.Math.Max(simulator.WorstCasesHighlightingHelper.CurrentLocationIndex + 1, 0);
            set
            {
                // Entering 3 selects index 2. Nothing is rebuilt when that index is already
                // current.
                var newIndex = value - 1;
                if (simulator.WorstCasesHighlightingHelper.CurrentLocationIndex != newIndex)
                {
                    simulator.WorstCasesHighlightingHelper.SetCurrentLocationIndex(newIndex);
                    RefreshWorstCasesMesh();
                }
            }
        }

        public string ScaleOptionMin
        {
            get => scaleOptionMin;
            set
            {
                changesSuppressor.BlockEvents();
                SetProperty(ref scaleOptionMin, value);
                changesSuppressor.UnblockEvents();

                // In Manual mode the typed text is parsed and stored as the manual minimum,
                // converted from display to system units for current density. The parse status is
                // discarded, so whatever TextValueStringToDouble returns for unparseable text is
                // stored. In other modes the text is only displayed.
                if (ColorScaleOption == VisualisationSettings.ValueScaleType.Manual)
                    simulator.Settings.Visualisation.ManualScaleMinValue = (DisplayMeshKind == VisualisationSettings.MeshKind.CurrentDensity) ? 
                        simulator.Settings.Visualisation.ConvertCurrentDensityFromDisplayToSystem(StringUtils.TextValueStringToDouble(ScaleOptionMin, out _)) 
                        : StringUtils.TextValueStringToDouble(ScaleOptionMin, out _);
            }
        }

        public string ScaleOptionMax
        {
            get { return scaleOptionMax; }
            set
            {
                changesSuppressor.BlockEvents();
                SetProperty(ref scaleOptionMax, value);
                changesSuppressor.UnblockEvents();

                // Same conversion as ScaleOptionMin, applied to the manual maximum. The pair is
                // checked only when a redraw runs, in IsManualMinMaxValid.
                if (ColorScaleOption == VisualisationSettings.ValueScaleType.Manual)
                    simulator.Settings.Visualisation.ManualScaleMaxValue = (DisplayMeshKind == VisualisationSettings.MeshKind.CurrentDensity) ? 
                        simulator.Settings.Visualisation.ConvertCurrentDensityFromDisplayToSystem(StringUtils.TextValueStringToDouble(ScaleOptionMax, out _)) 
                        : StringUtils.TextValueStringToDouble(ScaleOptionMax, out _);
            }
        }

        public bool CanManualSetColorScaling
        {
            get { return ColorScaleOption == VisualisationSettings.ValueScaleType.Manual; }
        }

        public VisualisationSettings.ValueScaleType ColorScaleOption
        {
            get => simulator.Settings.Visualisation.ValueScaleBy;
            set
            {
                // There is no equality check: assigning the current value still re-announces and
                // reloads the scale boxes, which is what ReinitView's self-assignment uses.
                // ColorScaleOption is announced unblocked and CanManualSetColorScaling blocked.
                simulator.Settings.Visualisation.ValueScaleBy = value;
                OnPropertyChanged(nameof(ColorScaleOption));
                changesSuppressor.BlockEvents();
                OnPropertyChanged(nameof(CanManualSetColorScaling));
                changesSuppressor.UnblockEvents();
                ReinitScaleOptionsVisual();
            }
        }

        public bool OverlayModeEnabled
        {
            get => simulator.Settings.Visualisation.CurrentOverlayMode == VisualisationSettings.OverlayMode.Enabled;
            set
            {
                // SetView is called only when the state changes. Both helpers record the new state
                // in lastDrawingOverlayEnabled, so the next FilterMeshResult finds no difference
                // and does not call ResetView for this toggle. No PropertyChanged is raised here.
                if (OverlayModeEnabled != value)
                {
                    if (value)
                    {
                        SetOverlayModeClearOverPCBClick();
                    }
                    else
                    {
                        SetOverlayModeClear();
                    }
                }
            }
        }

        public CheckBoxTreeListViewModel NetsListDataContext { get; set; } = new CheckBoxTreeListViewModel("Net");

        public CheckBoxTreeListViewModel LayersListDataContext { get; set; } = new CheckBoxTreeListViewModel("Layer");

        /// <summary>
        /// Each command is bound in the constructor to one private handler below.
        /// </summary>
        public ICommand View2DCommand { get; }
        public ICommand View3DCommand { get; }
        public ICommand SetOverlayStandard2DViewCommand { get; }
        public ICommand ProbeValueCommand { get; }
        public ICommand VoltageContourRefreshCommand { get; }
        public ICommand VoltageContourResetCommand { get; }
        public ICommand HighlightWorstCasesShowMinMaxCommand { get; }
        public ICommand HighlightWorstCasesShowPreviousCommand { get; }
        public ICommand HighlightWorstCasesShowNextCommand { get; }
        public ICommand HighlightWorstCasesNavigateCommand { get; }
        public ICommand UpdateColorScalingCommand { get; }
        public ICommand MakeReportCommand { get; }
        public ICommand CaptureImageCommand { get; }

        /// <summary>
        /// Defaults used before any results exist; ReinitScaleOptionsVisual replaces the scale
        /// strings once results are received.
        /// </summary>
        private bool useNoiseSuppression = true;
        private string voltageContourSpecificPointsText = "";
        private string scaleOptionMin = "0";
        private string scaleOptionMax = "0";

        /// <summary>
        /// Tabs this view model added to the parent window's ResultTabs, so ClearTabItems removes
        /// exactly these and leaves other tabs in place.
        /// </summary>
        private List<System.Windows.Controls.TabItem> resultTabItems = new List<System.Windows.Controls.TabItem>();
        /// <summary>
        /// True while the modal report window is open; ReinitVisial does nothing during that time.
        /// </summary>
        private bool isMakingReport = false;
        /// <summary>
        /// Overlay state at the last FilterMeshResult. Null makes that method call ResetView on its
        /// next run; SetOverlayStandard2DView sets it to null for that purpose.
        /// </summary>
        private bool? lastDrawingOverlayEnabled;

        public ResultTabViewModel(Dispatcher dispatcher, MainViewModel parentWindowViewModel)
        {
            this.dispatcher = dispatcher;
            this.parentWindowViewModel = parentWindowViewModel;

            this.ProbeValueCommand = new PDNA.Common.RelayCommand(OnButtonProbeValueClick);
            this.View2DCommand = new PDNA.Common.RelayCommand(OnButonView2DClick);
            this.View3DCommand = new PDNA.Common.RelayCommand(OnButonView3DClick);
            this.SetOverlayStandard2DViewCommand = new PDNA.Common.RelayCommand(SetOverlayStandard2DView);
            this.UpdateColorScalingCommand = new PDNA.Common.RelayCommand(OnUpdateColorScalingWithMinMaxClick);
            this.VoltageContourRefreshCommand = new PDNA.Common.RelayCommand(VoltageContourRefreshClick);
            this.VoltageContourResetCommand = new PDNA.Common.RelayCommand(VoltageContourResetClick);
            this.HighlightWorstCasesShowMinMaxCommand = new PDNA.Common.RelayCommand(HighlightWorstCasesShowMinMaxClick);
            this.HighlightWorstCasesShowPreviousCommand = new PDNA.Common.RelayCommand(HighlightWorstCasesShowPreviousClick);
            this.HighlightWorstCasesShowNextCommand = new PDNA.Common.RelayCommand(HighlightWorstCasesShowNextClick);
            this.HighlightWorstCasesNavigateCommand = new PDNA.Common.RelayCommand(HighlightWorstCasesNavigateClick);
            this.MakeReportCommand = new PDNA.Common.RelayCommand(MakeReportCommandClick);
            this.CaptureImageCommand = new PDNA.Common.RelayCommand(CaptureImageClick);

            changesSuppressor = new PropertyChangesSuppressor(AfterPropertyChanges);
            // The suppressor is subscribed after the commands are built. From here on each
            // notification raised by this class also reaches changesSuppressor.OnPropertyChanged.
            PropertyChanged += changesSuppressor.OnPropertyChanged;
        }

        public void SetView(ResultTab resultTabView)
        {
            ownView = resultTabView;
        }

        /// <summary>
        /// The Min/Max, Previous and Next handlers share one sequence: move the helper's current
        /// location, start flashing, call Navigate in Design scope, then re-announce the highlight
        /// controls. Here GoToFirst receives true, unlike the plain call in the filter setter.
        /// </summary>
        private void HighlightWorstCasesShowMinMaxClick()
        {
            simulator.WorstCasesHighlightingHelper.GoToFirst(true);
            simulator.WorstCasesHighlightingHelper.TurnOnFlashing();
            if (HighlightWorstCasesScopeOption == WorstCasesHighlightingSettings.Scope.Design)
                simulator.WorstCasesHighlightingHelper.Navigate();

            ReinitWorstCasesVisual();
        }

        private void HighlightWorstCasesShowPreviousClick()
        {
            simulator.WorstCasesHighlightingHelper.ShowPrev();
            simulator.WorstCasesHighlightingHelper.TurnOnFlashing();
            if (HighlightWorstCasesScopeOption == WorstCasesHighlightingSettings.Scope.Design)
                simulator.WorstCasesHighlightingHelper.Navigate();

            ReinitWorstCasesVisual();
        }

        private void HighlightWorstCasesShowNextClick()
        {
            simulator.WorstCasesHighlightingHelper.ShowNext();
            simulator.WorstCasesHighlightingHelper.TurnOnFlashing();
            if (HighlightWorstCasesScopeOption == WorstCasesHighlightingSettings.Scope.Design)
                simulator.WorstCasesHighlightingHelper.Navigate();

            ReinitWorstCasesVisual();
        }

        private void HighlightWorstCasesNavigateClick()
        {
            // Design scope calls Navigate on the current location. Other scopes rebuild the
            // highlighting with ResetMode.ResetIfChanged under a wait cursor, passing true where
            // RefreshWorstCasesMesh passes its needPrepareAndFinalisate flag.
            if (HighlightWorstCasesScopeOption == WorstCasesHighlightingSettings.Scope.Design)
            {
                simulator.WorstCasesHighlightingHelper.Navigate();
            }
            else
            {
                using (new OverrideCursor(Cursors.Wait))
                    simulator.WorstCasesHighlightingHelper.Refresh(ResetMode.ResetIfChanged, true);
            }
            simulator.WorstCasesHighlightingHelper.TurnOnFlashing();
            ReinitWorstCasesVisual();
        }

        /// <summary>
        /// Selects a location by zero-based index, starts flashing and re-announces the controls.
        /// Unlike the HighlightWorstCasesPlaceNum setter it does not rebuild the highlighting.
        /// </summary>
        private void HighlightWorstCasesWithIndex(int index)
        {
            simulator.WorstCasesHighlightingHelper.SetCurrentLocationIndex(index);
            simulator.WorstCasesHighlightingHelper.TurnOnFlashing();
            ReinitWorstCasesVisual();
        }

        /// <summary>
        /// needPrepareAndFinalisate is false only when called from FilterMeshResult, which has
        /// already called PrepareToUpdateMeshes and calls FinalisateAfterMeshesUpdating itself.
        /// Every other caller leaves the default true, which goes on to the helper's Refresh.
        /// </summary>
        private void RefreshWorstCasesMesh(bool needPrepareAndFinalisate = true)
        {
            using (new OverrideCursor(Cursors.Wait))
                simulator.WorstCasesHighlightingHelper.Refresh(ResetMode.NotReset, needPrepareAndFinalisate);
            simulator.WorstCasesHighlightingHelper.TurnOnFlashing();
            ReinitWorstCasesVisual();
        }

        private void ReinitWorstCasesVisual()
        {
            // HighlightWorstCases is re-announced on every call so the check box follows the
            // helper. The other properties are announced only while highlighting is on, because
            // their getters dereference the helper without null checks. All of them are raised
            // while the suppressor is blocked.
            changesSuppressor.BlockEvents();
            OnPropertyChanged(nameof(HighlightWorstCases));
            changesSuppressor.UnblockEvents();

            if (!HighlightWorstCases)
                return;

            changesSuppressor.BlockEvents();
            OnPropertyChanged(nameof(CanShowPrev));
            OnPropertyChanged(nameof(CanShowNext));
            OnPropertyChanged(nameof(CanShowFirst));
            OnPropertyChanged(nameof(HighlightWorstCasesValue));
            OnPropertyChanged(nameof(HighlightWorstCasesScopeOption));
            OnPropertyChanged(nameof(HighlightWorstCasesFilterOption));
            OnPropertyChanged(nameof(HighlightWorstCasesPlaceNum));
            OnPropertyChanged(nameof(WorstCaseSelectedNetName));
            OnPropertyChanged(nameof(WorstCaseSelectedLayerName));
            changesSuppressor.UnblockEvents();
        }

        /// <summary>
        /// Refreshes inside a full prepare/finalise bracket, then starts the equipotential lines
        /// flashing on the JSON result.
        /// </summary>
        private void VoltageContourRefreshClick()
        {
            RefreshEquipotentialLines();
            simulator.SimulateResult.JsonResult.TurnOnEquipotentialLinesFlashing();
        }

        /// <summary>
        /// Reset puts the three default levels into the text box and refreshes. The two check boxes
        /// and the slider are left as they are.
        /// </summary>
        private void VoltageContourResetClick()
        {
            VoltageContourSpecificPointsText = "45%; 50%; 55%";
            RefreshEquipotentialLines();
        }

        /// <summary>
        /// Copies all five contour values from this view model into EquipotentialLinesSettings,
        /// then asks each child of the JSON result to rebuild its lines, so every refresh uses the
        /// view model's current values. Slider 25 is stored as 0.1 * 25 = 2.5. With
        /// needPrepareAndFinalisate false, the caller must supply the PrepareToUpdateMeshes and
        /// FinalisateAfterMeshesUpdating pair, as FilterMeshResult does.
        /// </summary>
        private void RefreshEquipotentialLines(bool needPrepareAndFinalisate = true)
        {
            if (needPrepareAndFinalisate)
                simulator.PrepareToUpdateMeshes();

            simulator.Settings.Visualisation.EquipotentialLinesSettings.DrawEquipotentialLinesPercentGroup = NeedVoltageContourBySlider;
            simulator.Settings.Visualisation.EquipotentialLinesSettings.EquipotentialLinesPercentGroup = 0.1 * VoltageContourSliderValue;
            simulator.Settings.Visualisation.EquipotentialLinesSettings.DrawEquipotentialLinesBySpecificPoints = NeedVoltageContourBySpecificPoints;
            simulator.Settings.Visualisation.EquipotentialLinesSettings.EquipotentialLinesTextGroups = VoltageContourSpecificPointsText;
            simulator.Settings.Visualisation.EquipotentialLinesSettings.DisplayInfo = VoltageContourDisplayUnitsOption;
            foreach (var child in simulator.SimulateResult.JsonResult.Children)
                child.RefreshEquipotentialLines(simulator);

            if (needPrepareAndFinalisate)
                simulator.FinalisateAfterMeshesUpdating();
        }

        /// <summary>
        /// The window is created on first use and then reused until its close callback clears
        /// ppwViewModel.
        /// </summary>
        private void OnButtonProbeValueClick()
        {
            if (ppwViewModel == null)
            {
                PickProbeWindow wnd = new PickProbeWindow();
                ppwViewModel = wnd.DataContext as PickProbeWindowViewModel;
                ppwViewModel.Init(wnd, simulator, () => { ppwViewModel = null; });
            }

            // One command toggles the window: a hidden window is shown and given the current stale
            // flag, and a shown one is hidden.
            if (!ppwViewModel.IsShown)
                ppwViewModel.Show(IsResultInStale());
            else
                ppwViewModel.Hide();
        }

        private void ClosePickProbesWindow()
        {
            if (ppwViewModel != null)
                ppwViewModel.Close();
        }

        /// <summary>
        /// SetView reports whether the view changed. Only then are layer items re-enabled for the
        /// new mode, where 2D disables synthetic layers, and the mesh is redrawn.
        /// </summary>
        private void OnButonView2DClick()
        {
            if (simulator.Settings.Visualisation.SetView(VisualisationSettings.DisplayMode.PDN2D, simulator.Settings.Visualisation.CurrentOverlayMode))
            {
                UpdateLayerItemsEnables();
                FilterMeshResult();
            }
        }

        /// <summary>
        /// Same flow as the 2D handler; in 3D every layer item is enabled.
        /// </summary>
        private void OnButonView3DClick()
        {
            if (simulator.Settings.Visualisation.SetView(VisualisationSettings.DisplayMode.PDN3D, simulator.Settings.Visualisation.CurrentOverlayMode))
            {
                UpdateLayerItemsEnables();
                FilterMeshResult();
            }
        }

        private void SetOverlayStandard2DView()
        {
            changesSuppressor.BlockEvents();
            //Reset overlay mode flag to ensure FilterMeshResult() applies the overlay mode change.
            lastDrawingOverlayEnabled = null;
            // The board highlight filter is cleared, and the display is emptied and switched to
            // the standard view config inside one prepare/finalise bracket, with the suppressor
            // blocked throughout.
            PDNA.Services.PDNAServiceProvider.ADService.ClearHighlightFilter(simulator.Board);
            simulator.PrepareToUpdateMeshes();
            simulator.ClearMeshDisplay();
            simulator.ChangeToStandardViewConfig();
            simulator.FinalisateAfterMeshesUpdating();
            changesSuppressor.UnblockEvents();
        }

        private void SetOverlayModeClear()
        {
            simulator.Settings.Visualisation.SetView(simulator.Settings.Visualisation.CurrentDisplayMode, VisualisationSettings.OverlayMode.Disabled);
            lastDrawingOverlayEnabled = OverlayModeEnabled;
        }

        private void SetOverlayModeClearOverPCBClick()
        {
            simulator.Settings.Visualisation.SetView(simulator.Settings.Visualisation.CurrentDisplayMode, VisualisationSettings.OverlayMode.Enabled);
            lastDrawingOverlayEnabled = OverlayModeEnabled;
        }

        /// <summary>
        /// Runs the redraw path directly, which also validates a manual min/max pair before
        /// drawing.
        /// </summary>
        private void OnUpdateColorScalingWithMinMaxClick()
        {
            AfterPropertyChanges();
        }

        public void Init(SimulatorViewModel simulatorVM, SimulatorManager simulator, object selectedNode)
        {
            // Re-initialising with the same simulator and the same node does nothing. Otherwise
            // the state handler moves from the old simulator to the new one, so only the attached
            // simulator's events reach this object, and a probe window bound to another simulator
            // is closed.
            if (this.simulator == simulator && this.simulator.Settings.Visualisation.SelectedNode == selectedNode)
                return;

            if (this.simulator != null)
                this.simulator.CalculationStateChanged -= SimulationStateChanged;

            if (ppwViewModel != null && ppwViewModel.Simulator != simulator)
                ClosePickProbesWindow();

            this.simulator = simulator;
            // The node is selected in the settings before the handler is subscribed and before
            // ReinitVisial reads those settings.
            this.simulator.Settings.Visualisation.OnNodeSelected(selectedNode);
            this.simulator.CalculationStateChanged += SimulationStateChanged;
            this.simulatorVM = simulatorVM;

            ReinitVisial();
        }

        /// <summary>
        /// Skipped while the report window is open. With results, ReinitView is followed by
        /// rebuilding the table tabs; without them the tabs are removed and the mesh display is
        /// cleared inside a prepare/finalise bracket.
        /// </summary>
        private void ReinitVisial()
        {
            if (isMakingReport)
                return;

            ReinitView();
            if (IsResultReceived)
            {
                CreateResultTablesTabs();
            }
            else
            {
                ClearTabItems();
                simulator.PrepareToUpdateMeshes();
                simulator.ClearMeshDisplay();
                simulator.FinalisateAfterMeshesUpdating();
            }
        }

        private bool IsManualMinMaxValid()
        {
            // Both boxes are parsed as display values. Current density needs 0 <= min <= max and
            // max > 0: 0..0 fails, 5..5 passes and -1..2 fails. Other kinds need only min < max,
            // so -1..2 passes and 5..5 fails.
            double minValue = StringUtils.TextValueStringToDouble(ScaleOptionMin, out _);
            double maxValue = StringUtils.TextValueStringToDouble(ScaleOptionMax, out _);
            if (DisplayMeshKind == VisualisationSettings.MeshKind.CurrentDensity)
                return (minValue <= maxValue) && (minValue >= 0) && (maxValue > 0);

            return (minValue < maxValue);
        }

        private void SimulationStateChanged(bool isCalculationRunning)
        {
            // The event may arrive on another thread. Invoke with DispatcherPriority.Send runs the
            // UI work synchronously at the highest priority, so the caller waits until the rebuild
            // finishes.
            dispatcher.Invoke(DispatcherPriority.Send, (System.Action)SimulationStateChangedUIThread);
        }

        private void SimulationStateChangedUIThread()
        {
            // When no simulation is running, the first drawing is made and the mesh filtered
            // before ReinitVisial recomputes IsResultReceived, so FilterMeshResult sees the value
            // left by the previous rebuild.
            if (!simulator.IsRunningSimulation)
            {
                simulator.FirstDrawingAfterLoading();
                FilterMeshResult();
            }
            ReinitVisial();
        }

        private void ClearTabItems()
        {
            // Nothing is removed while the parent window's view is not available.
            if (parentWindowViewModel == null || parentWindowViewModel.OwnView == null)
                return;

            foreach (var tabItem in resultTabItems)
                parentWindowViewModel.OwnView.ResultTabs.Items.Remove(tabItem);

            // Before the tables are replaced, new sorting controllers capture the current tables'
            // sort state; CreateResultTablesTabs applies them to the rebuilt tables, so the column
            // sort carries over.
            if (pinsTabResultTable != null)
                pinsTabResultTableSortingController = new ResultTableSotringController(pinsTabResultTable.Header.Sotring);
            if (viasTabResultTable != null)
                viasTabResultTableSortingController = new ResultTableSotringController(viasTabResultTable.Header.Sotring);

            resultTabItems.Clear();
        }

        private void AddResultTabItem(string tabName, List<KeyValuePair<string, string>> header, params ResultTable[] tables)
        {
            // A null conversion adds no tab. With a SimulatorViewModel attached, the header
            // becomes the tab name plus a '*' whose visibility is bound to ResultInStale through
            // BooleanToVisibilityConverter: visible while the results are stale and collapsed
            // otherwise.
            var tabItem = ResultTableToWPFTabItem.ConvertToWPFTabItem(tabName, header, tables);
            if (tabItem == null)
                return;

            if (simulatorVM != null)
            {
                StackPanel tabHeaderPanel = new StackPanel();
                tabHeaderPanel.Orientation = Orientation.Horizontal;

                System.Windows.Controls.TextBlock tbHeaderTextBlock = new System.Windows.Controls.TextBlock();
                tbHeaderTextBlock.Text = tabName;
                tabHeaderPanel.Children.Add(tbHeaderTextBlock);

                System.Windows.Controls.TextBlock bStale = new System.Windows.Controls.TextBlock();
                bStale.Text = "*";
                tabHeaderPanel.Children.Add(bStale);

                Binding stateBinding = new Binding(nameof(SimulatorViewModel.ResultInStale));
                stateBinding.Source = simulatorVM;
                stateBinding.Converter = new BooleanToVisibilityConverter();
                bStale.SetBinding(UIElement.VisibilityProperty, stateBinding);

                tabItem.Header = tabHeaderPanel;
            }

            // Each added tab is also recorded in resultTabItems so that ClearTabItems can remove
            // it later.
            parentWindowViewModel.OwnView.ResultTabs.Items.Add(tabItem);
            resultTabItems.Add(tabItem);
        }

        /// <summary>
        /// Tabs are cleared first and then rebuilt in order: Pins, Vias, and one tab for each
        /// network in CurrentNodeFilter.AllNetworks with six detail tables. Without a node filter
        /// only the clearing happens.
        /// </summary>
        private void CreateResultTablesTabs()
        {
            ClearTabItems();

            if (simulator.Settings.Visualisation.CurrentNodeFilter == null)
                return;

            List<KeyValuePair<string, string>> header = new List<KeyValuePair<string, string>>();

            pinsTabResultTable = new ResultTablePins(simulator, "Pins Result");
            // The first build creates the controller from the new table's sorting; later builds
            // apply the saved sort to the new table.
            if (pinsTabResultTableSortingController == null)
                pinsTabResultTableSortingController = new ResultTableSotringController(pinsTabResultTable.Header.Sotring);
            else
                pinsTabResultTableSortingController.ApplyTo(pinsTabResultTable.Header.Sotring);
            AddResultTabItem("Pins", header, pinsTabResultTable);

            viasTabResultTable = new ResultTableVias(simulator, "Vias Result");
            if (viasTabResultTableSortingController == null)
                viasTabResultTableSortingController = new ResultTableSotringController(viasTabResultTable.Header.Sotring);
            else
                viasTabResultTableSortingController.ApplyTo(viasTabResultTable.Header.Sotring);
            AddResultTabItem("Vias", header, viasTabResultTable);

            foreach (NetworkModel network in simulator.Settings.Visualisation.CurrentNodeFilter.AllNetworks)
            {
                // One header list is cleared and refilled for each network and passed to
                // AddResultTabItem; the Pins and Vias tabs receive it empty. Each network tab
                // lists that network's power consumption and the system total, formatted as
                // engineering strings followed by "Watts".
                header.Clear();
                header.Add(new KeyValuePair<string, string>(
                    "Power Consumption for This Network",
                    StringUtils.DoubleToEngineerString(simulator.SimulateResult.GetNetworkResult(network).PowerConsumption) + " Watts"));
                header.Add(new KeyValuePair<string, string>(
                    "Total (System) Power Consumption",
                    StringUtils.DoubleToEngineerString(simulator.SimulateResult.TotalPowerConsumption) + " Watts"));

                AddResultTabItem(network.Name, header,
                    new ResultTableNetworkDetailsVoltageSourcePerformanceSummary(simulator, network, "Voltage Source Performance Summary"),
                    new ResultTableNetworkDetailsVoltageSourcePinVoltageCurrentDetails(simulator, network, "Voltage Source Pin Voltage Current Details"),
                    new ResultTableNetworkDetailsLoadPerformanceSummary(simulator, network, "Load Performance Summary"),
                    new ResultTableNetworkDetailsLoadPinVoltageCurrentDetails(simulator, network, "Load Pin Voltage Current Details"),
                    new ResultTableNetworkDetailsSeriesElementPerformanceSummary(simulator, network, "SeriesElementPerformanceSummary"),
                    new ResultTableNetworkDetailsSeriesElementPinVoltageCurrentDetails(simulator, network, "Series Element Pin Voltage Current Details"));
            }
        }

        /// <summary>
        /// Reloads the min/max text boxes from the settings, and does nothing before results exist.
        /// </summary>
        private void ReinitScaleOptionsVisual()
        {
            if (!IsResultReceived)
                return;

            // Manual shows the stored manual range, converted to display units for current
            // density. In this mode the ScaleOptionMin/Max setters parse the text and write it
            // back, so the stored range passes through its decimal text form.
            if (simulator.Settings.Visualisation.ValueScaleBy == VisualisationSettings.ValueScaleType.Manual)
            {
                if (DisplayMeshKind == VisualisationSettings.MeshKind.CurrentDensity)
                {
                    ScaleOptionMin = StringUtils.DoubleToTextValueString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(simulator.Settings.Visualisation.ManualScaleMinValue), StringUtils.NumberTextType.Decimal);
                    ScaleOptionMax = StringUtils.DoubleToTextValueString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(simulator.Settings.Visualisation.ManualScaleMaxValue), StringUtils.NumberTextType.Decimal);
                }
                else
                {
                    ScaleOptionMin = StringUtils.DoubleToTextValueString(simulator.Settings.Visualisation.ManualScaleMinValue, StringUtils.NumberTextType.Decimal);
                    ScaleOptionMax = StringUtils.DoubleToTextValueString(simulator.Settings.Visualisation.ManualScaleMaxValue, StringUtils.NumberTextType.Decimal);
                }
            }
            else
            {
                // Outside Manual, the auto-mode range is copied into the manual values, so a later
                // switch to Manual starts from that range.
                simulator.Settings.Visualisation.GetMinMaxDisplayedValueRangeForAutoMode(out double minValue, out double maxValue, null);
                simulator.Settings.Visualisation.ManualScaleMinValue = minValue;
                simulator.Settings.Visualisation.ManualScaleMaxValue = maxValue;
            }

            // SplitRange shows 0 and 100, matching the '%' unit of ColorScaleDisplayValuesUnit.
            // The manual values are untouched because the mode is not Manual.
            if (ColorScaleOption == VisualisationSettings.ValueScaleType.SplitRange)
            {
                ScaleOptionMin = "0";
                ScaleOptionMax = "100";
            }

            if (ColorScaleOption == VisualisationSettings.ValueScaleType.Auto)
            {
                // Auto shows the range from GetMinMaxDisplayedValueRange, a different call from
                // the auto-mode range stored above, converted for current density.
                simulator.Settings.Visualisation.GetMinMaxDisplayedValueRange(out double minValue, out double maxValue, null);
                if (DisplayMeshKind == VisualisationSettings.MeshKind.CurrentDensity)
                {
                    ScaleOptionMin = StringUtils.DoubleToTextValueString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(minValue), StringUtils.NumberTextType.Decimal);
                    ScaleOptionMax = StringUtils.DoubleToTextValueString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(maxValue), StringUtils.NumberTextType.Decimal);
                }
                else
                {
                    ScaleOptionMin = StringUtils.DoubleToTextValueString(minValue, StringUtils.NumberTextType.Decimal);
                    ScaleOptionMax = StringUtils.DoubleToTextValueString(maxValue, StringUtils.NumberTextType.Decimal);
                }
            }

            changesSuppressor.BlockEvents();
            OnPropertyChanged(nameof(DisplayValuesUnit));
            OnPropertyChanged(nameof(HighlightWorstCasesValue));
            OnPropertyChanged(nameof(ColorScaleDisplayValuesUnit));
            changesSuppressor.UnblockEvents();
        }

        /// <summary>
        /// Runs inside OpenSuppression/CloseSuppression. Results count as received only when they
        /// are fully loaded, no simulation is running and a node filter exists, and every step
        /// below reads that flag.
        /// </summary>
        private void ReinitView()
        {
            changesSuppressor.OpenSuppression();

            IsResultReceived = simulator.SimulateResult.FullyLoaded() && !simulator.IsRunningSimulation && simulator.Settings.Visualisation.CurrentNodeFilter != null;
            FillNetsListData();
            FillLayersListData();

            // The self-assignment runs the ColorScaleOption setter for its notifications and its
            // scale reload; the explicit call after it repeats the reload.
            ColorScaleOption = simulator.Settings.Visualisation.ValueScaleBy;
            ReinitScaleOptionsVisual();

            ReinitWorstCasesVisual();

            if (IsResultReceived)
            {
                // Settings are read back into the view model before any refresh. This depends on
                // the setters skipping their own refresh while the suppressor reports
                // SuppressionEnabled: each refresh copies all five view-model values into the
                // settings, so a run partway through would overwrite settings not yet read. The
                // single RefreshEquipotentialLines below then uses all five.
                VoltageContourSpecificPointsText = simulator.Settings.Visualisation.EquipotentialLinesSettings.EquipotentialLinesTextGroups;
                VoltageContourDisplayUnitsOption = simulator.Settings.Visualisation.EquipotentialLinesSettings.DisplayInfo;
                // Converts the stored value back to slider units: 2.5 * 10 + 0.1 = 25.1, truncated
                // to 25. The added 0.1 keeps a stored value such as 2.4999999 from truncating to
                // 24.
                VoltageContourSliderValue = (int)(simulator.Settings.Visualisation.EquipotentialLinesSettings.EquipotentialLinesPercentGroup * 10 + 0.1);
                NeedVoltageContourBySpecificPoints = simulator.Settings.Visualisation.EquipotentialLinesSettings.DrawEquipotentialLinesBySpecificPoints;
                NeedVoltageContourBySlider = simulator.Settings.Visualisation.EquipotentialLinesSettings.DrawEquipotentialLinesPercentGroup;
                RefreshEquipotentialLines();
            }
            // These are announced while suppression is open but not blocked, after all state is in
            // place.
            OnPropertyChanged(nameof(DisplayMeshKind));
            OnPropertyChanged(nameof(DisplayValuesUnit));
            OnPropertyChanged(nameof(HighlightWorstCasesValue));
            OnPropertyChanged(nameof(ColorScaleDisplayValuesUnit));
            OnPropertyChanged(nameof(OverlayModeEnabled));
            changesSuppressor.CloseSuppression();
        }

        /// <summary>
        /// Builds a flat list: each network row is followed by its power nets and then its ground
        /// nets. A net row is checked when the net is in FilterNets, network rows start unchecked,
        /// and networks without nets are left out.
        /// </summary>
        public void FillNetsListData()
        {
            List<CheckBoxTreeListViewModel.ItemData> items = new List<CheckBoxTreeListViewModel.ItemData>();
            if (simulator.Settings.Visualisation.CurrentNodeFilter != null)
            {
                foreach (var network in simulator.Settings.Visualisation.CurrentNodeFilter.AllNetworks)
                {
                    CheckBoxTreeListViewModel.ItemData parentItem = new CheckBoxTreeListViewModel.ItemData(network, network.Name, false, 0, OnNetlistItemCheckChanged);
                    List<CheckBoxTreeListViewModel.ItemData> childrenItems = new List<CheckBoxTreeListViewModel.ItemData>();
                    List<NetObject> allNetsInNetwork = new List<NetObject>();
                    allNetsInNetwork.AddRange(network.PowerNets);
                    allNetsInNetwork.AddRange(network.GroundNets);
                    foreach (var net in allNetsInNetwork)
                    {
                        CheckBoxTreeListViewModel.ItemData childItem = new CheckBoxTreeListViewModel.ItemData(net, net.Name, simulator.Settings.Visualisation.CurrentNodeFilter.FilterNets.Contains(net), 0, OnNetlistItemCheckChanged);
                        parentItem.Children.Add(childItem);
                        childItem.Parent = parentItem;
                        childrenItems.Add(childItem);
                    }
                    if (childrenItems.Count > 0)
                    {
                        items.Add(parentItem);
                        items.AddRange(childrenItems);
                    }
                }
            }
            NetsListDataContext.FillList(items);
        }

        private void OnNetlistItemCheckChanged(CheckBoxTreeListViewModel.ItemData item, bool? newState)
        {
            changesSuppressor.BlockEvents();
            // Net rows add the net to FilterNets or remove it; newState.Value is read, so a net
            // row must report true or false.
            if (item.ContentObject is NetObject)
            {
                if (newState.Value)
                    simulator.Settings.Visualisation.CurrentNodeFilter.FilterNets.Add(item.ContentObject as NetObject);
                else
                    simulator.Settings.Visualisation.CurrentNodeFilter.FilterNets.Remove(item.ContentObject as NetObject);
            }

            if (item.ContentObject is NetworkModel)
            {
                // An indeterminate state on a network item changes nothing; events are unblocked
                // before the early return.
                if (newState == null)
                {
                    changesSuppressor.UnblockEvents();
                    return;
                }
                //When we check the network checkbox, the checkboxes of children are also checked.
                item.SelectAllChildren(newState.Value);
            }
            // If SelectAllChildren calls back into this handler for each child, those calls run
            // while this one still holds its block. The list is rebuilt and the mesh redrawn only
            // when IsBlocked is false after unblocking.
            changesSuppressor.UnblockEvents();
            if (!changesSuppressor.IsBlocked)
            {
                FillNetsListData();
                FilterMeshResult();
            }
        }

        /// <summary>
        /// One row for each layer in AllLayers, checked when the layer is in FilterLayers; enabled
        /// states are reapplied after each refill.
        /// </summary>
        public void FillLayersListData()
        {
            List<CheckBoxTreeListViewModel.ItemData> items = new List<CheckBoxTreeListViewModel.ItemData>();
            if (simulator.Settings.Visualisation.CurrentNodeFilter != null)
            {
                foreach (var layer in simulator.Settings.Visualisation.CurrentNodeFilter.AllLayers)
                {
                    CheckBoxTreeListViewModel.ItemData item = new CheckBoxTreeListViewModel.ItemData(layer, layer.DisplayedName, simulator.Settings.Visualisation.CurrentNodeFilter.FilterLayers.Contains(layer), 0, OnLayerlistItemCheckChanged);
                    items.Add(item);
                }
            }
            LayersListDataContext.FillList(items);
            UpdateLayerItemsEnables();
        }

        /// <summary>
        /// Same flow as the net handler without a parent level; a layer row must report true or
        /// false.
        /// </summary>
        private void OnLayerlistItemCheckChanged(CheckBoxTreeListViewModel.ItemData item, bool? newState)
        {
            changesSuppressor.BlockEvents();
            if (item.ContentObject is LayerObject)
            {
                if (newState.Value)
                    simulator.Settings.Visualisation.CurrentNodeFilter.FilterLayers.Add(item.ContentObject as LayerObject);
                else
                    simulator.Settings.Visualisation.CurrentNodeFilter.FilterLayers.Remove(item.ContentObject as LayerObject);
            }
            changesSuppressor.UnblockEvents();
            if (!changesSuppressor.IsBlocked)
            {
                FillLayersListData();
                FilterMeshResult();
            }
        }

        /// <summary>
        /// In 3D every layer is enabled; in 2D only non-synthetic layers are. Every item is treated
        /// as a LayerObject.
        /// </summary>
        private void UpdateLayerItemsEnables()
        {
            foreach (var item in LayersListDataContext.Items)
            {
                bool newState = simulator.Settings.Visualisation.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN3D || !(item.ContentObject as LayerObject).IsSynthetic;
                item.SetEnabled(newState);
            }
        }

        /// <summary>
        /// Callback handed to the suppressor in the constructor; the update-colour-scaling command
        /// calls it as well.
        /// </summary>
        private void AfterPropertyChanges()
        {
            FilterMeshResult();
        }

        /// <summary>
        /// Collects the layers whose rows are selected; the set holds each layer once.
        /// </summary>
        private HashSet<LayerObject> GetSelectedLayers(ObservableCollection<CheckBoxItemData> list)
        {
            HashSet<LayerObject> res = new HashSet<LayerObject>();
            foreach (var item in list)
            {
                if (item.Selected)
                    res.Add(item.AssociatedObject as LayerObject);
            }
            return res;
        }

        /// <summary>
        /// Refills the list with only the layers marked PresentedInResults, each checked when it is
        /// in checkItems. Each row calls FilterMeshResult when its selection changes.
        /// </summary>
        private void FillLayersListView(ObservableCollection<CheckBoxItemData> list, IList<LayerObject> items, HashSet<LayerObject> checkItems)
        {
            list.Clear();
            foreach (var item in items)
                if (item.PresentedInResults)
                    list.Add(new CheckBoxItemData(item.DisplayedName, item, checkItems.Contains(item), FilterMeshResult));
        }

        public bool IsResultInStale()
        {
            return simulatorVM.ResultInStale;
        }

        /// <summary>
        /// Redraws the mesh from the current settings. It is skipped without results and while
        /// another redraw is under way.
        /// </summary>
        private void FilterMeshResult()
        {
            if (!IsResultReceived || isUpdatingMesh)
                return;

            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    // An invalid manual range shows an error and returns, but the finally block
                    // still runs its refreshes, FinalisateAfterMeshesUpdating and the probe-window
                    // close; only ReinitScaleOptionsVisual after the using block is skipped.
                    if (ColorScaleOption == VisualisationSettings.ValueScaleType.Manual && !IsManualMinMaxValid())
                    {
                        DXP.Utils.ShowError("The scale min and max values are invalid", "");
                        return;
                    }

                    isUpdatingMesh = true;

                    // ResetView runs on the first draw, after SetOverlayStandard2DView clears the
                    // record, and when the overlay state differs from the last draw.
                    if (!lastDrawingOverlayEnabled.HasValue || lastDrawingOverlayEnabled != OverlayModeEnabled)
                    {
                        lastDrawingOverlayEnabled = OverlayModeEnabled;
                        simulator.Settings.Visualisation.ResetView();
                    }

                    simulator.Settings.Visualisation.LoadMeshKind = DisplayMeshKind;
                    // The arrow type is derived from ShowCurrentDirection and UseNoiseSuppression;
                    // the 2D/3D mode follows the board's current view config.
                    simulator.Settings.Visualisation.DrawCurrentDensityArrowsType = PDNAnalyzer.Source_Code.CurrentDirectionArrows.Helper.GetCurrentDirectionArrowsType(ShowCurrentDirection, UseNoiseSuppression);
                    simulator.Settings.Visualisation.CurrentDisplayMode = simulator.Board.GetState_ViewConfigIs3D() ? VisualisationSettings.DisplayMode.PDN3D : VisualisationSettings.DisplayMode.PDN2D;

                    simulator.PrepareToUpdateMeshes();
                    simulator.ClearMeshDisplay();
                    simulator.RedrawMesh();
                }
                finally
                {
                    // The guard is cleared before the follow-up work. Contour and worst-case
                    // updates run with needPrepareAndFinalisate false inside the bracket opened by
                    // PrepareToUpdateMeshes above, one FinalisateAfterMeshesUpdating closes it,
                    // and any open probe window is closed after each redraw.
                    isUpdatingMesh = false;
                    RefreshEquipotentialLines(needPrepareAndFinalisate: false);
                    RefreshWorstCasesMesh(needPrepareAndFinalisate: false);
                    simulator.FinalisateAfterMeshesUpdating();
                    ClosePickProbesWindow();
                }
            }

            // The scale boxes are reloaded after the redraw, so Auto mode shows the range as it
            // stands after drawing.
            ReinitScaleOptionsVisual();
        }

        private void MakeReportCommandClick()
        {
            // Stale results stop the report with an error box.
            if (IsResultInStale())
            {
                Melnotro.Controls.Wpf.MessageBox.Show("Simulation Results Are Stale", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            try
            {
                // isMakingReport stops ReinitVisial while the modal window is open, and the
                // report's MainUI links are set only for that time; the finally block clears them
                // even if the window throws.
                isMakingReport = true;
                simulator.Report.MainUI = parentWindowViewModel.OwnView;
                simulator.Report.MainUIViewModel = parentWindowViewModel;

                HTMLReportWindow wnd = new HTMLReportWindow();
                HTMLReportWindowViewModel reportVM = wnd.DataContext as HTMLReportWindowViewModel;
                reportVM.Init(simulator);
                wnd.ShowDialog();
            }
            finally
            {
                simulator.Report.MainUI = null;
                simulator.Report.MainUIViewModel = null;
                isMakingReport = false;
            }
        }

        private void CaptureImageClick()
        {
            if (IsResultInStale())
            {
                Melnotro.Controls.Wpf.MessageBox.Show("Simulation Results Are Stale", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The screenshot is stored through ImagesHelper under the selected node using the
            // "Screenshot {0}" pattern, and the bitmap is disposed once added. The management
            // window then opens modally with the new image passed in.
            var bitmap = simulator.Report.ScreenshotsHelper.MakeScreenshot(simulator.Board);
            PDNAnalyzer.Source_Code.Report.ImagesHelper.ImageDescription newImageDescription = simulator.Report.ImagesHelper.AddImage(bitmap, "Screenshot {0}", simulator.Settings.Visualisation.SelectedNode, PDNAnalyzer.Source_Code.Report.ImagesHelper.ManagingType.ManagedAsScreenshot);
            bitmap.Dispose();

            ManageImageCapturesWindow wnd = new ManageImageCapturesWindow();
            var wndVM = wnd.DataContext as ManageImageCapturesWindowViewModel;
            wndVM.Init(simulator, () => { }, newImageDescription);
            wnd.ShowDialog();
        }

        /// <summary>
        /// Row type used by FillLayersListView: Selected calls the callback only when the value
        /// actually changes.
        /// </summary>
        public class CheckBoxItemData
        {
            private bool isselected;
            public string Text { get; set; }
            public object AssociatedObject { get; set; }
            public bool Selected
            {
                get => isselected;
                set
                {
                    if (isselected != value)
                    {
                        isselected = value;
                        onSelectionChanged.Invoke();
                    }
                }
            }

            private System.Action onSelectionChanged = () => { };

            public CheckBoxItemData(string text, object associatedObject, bool selected, System.Action onSelectionChanged)
            {
                Text = text;
                AssociatedObject = associatedObject;
                // The initial state is written straight to the field, so constructing a row does
                // not call the callback.
                isselected = selected;
                this.onSelectionChanged = onSelectionChanged;
            }
        }
    }
}
