/*
 * Holds the heatmap settings panel state and keeps it in step with the document's visualisation
 * settings. UpdateData pulls every setting from the document while isInternalUpdate is raised, so
 * the property setters neither write back nor redraw; after that, each user change in a setter or
 * command is written through the repository and the heatmap view is redrawn. Voltage scale bounds
 * and contour points can be shown either as absolute values or as percents, and switching the
 * display mode converts both sets of values between the two forms. A messenger subscription made
 * in the constructor lets other views change the selected mesh kind, and Dispose removes it.
 */
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace PDNAnalyzer.UI.ViewModels
{
    /// <summary>
    /// View model behind the heatmap settings; it must be disposed to drop its messenger
    /// registration.
    /// </summary>
    public sealed class HeatmapSettingsViewModel : ViewModelBase, IDisposable
    {
        #region Constants

        /// <summary>
        /// Number of decimal places used for voltage bounds and contour values in Absolute mode;
        /// Percent mode uses zero.
        /// </summary>
        public const int VoltageViewValuePrecision = 3;
        /// <summary>
        /// Lower bound of the voltage scale and contour range in Percent mode.
        /// </summary>
        private const double MinScaleValue = 0;
        /// <summary>
        /// Lower bound of the density range when the document has no mesh results.
        /// </summary>
        private const double DefaultPercentMinValue = 0;
        /// <summary>
        /// Upper bound of the percent range, and also the factor that turns a normalized value into
        /// a percent.
        /// </summary>
        private const double DefaultPercentMaxValue = 100;
        /// <summary>
        /// Tolerance used when checking whether the chosen scale bounds still match the full range,
        /// which decides between Auto and Manual scale type.
        /// </summary>
        private const double ScaleCompareEpsilon = 0.001;

        #endregion
        #region Fields

        private readonly IPDNADocument document;
        private readonly IPDNARepository repository;
      
        /// <summary>
        /// Raised while values are being loaded or converted in code. Setters then skip their range
        /// clamping, repository writes and heatmap redraws, so loading state never counts as a user
        /// edit.
        /// </summary>
        private bool isInternalUpdate;

        /// <summary>
        /// Options offered for mesh kind and for the voltage display mode, both filled from their
        /// enums in Initialize.
        /// </summary>
        private MeshKind[] meshKinds;
        private MeshKind selectedMeshKind;
        private bool colorFocusPdnResult;
        private bool showArrows;
        private bool useNoiseSuppression;
        private bool useLogarithmicScale;
        private CurrentDensityUnit currentDensityUnit;

        /// <summary>
        /// Full density range the user can choose from; the two value fields below hold the bounds
        /// actually chosen inside it.
        /// </summary>
        private double densityScaleOptionMinRange;
        private double densityScaleOptionMaxRange;

        /// <summary>
        /// Chosen density bounds. Outside internal updates their setters clamp them to the range
        /// and keep min at or below max.
        /// </summary>
        private double densityScaleOptionMinValue;
        private double densityScaleOptionMaxValue;

        private double voltageScaleOptionMinRange;
        private double voltageScaleOptionMaxRange;

        private double voltageScaleOptionMinValue;
        private double voltageScaleOptionMaxValue;

        /// <summary>
        /// Decimal places for the voltage scale editors: 0 in Percent mode and
        /// VoltageViewValuePrecision in Absolute mode.
        /// </summary>
        private int voltageRangePrecision;
        private bool isEnabledVoltageContourSettings;
        private VoltageHeatmapDisplayMode[] voltageHeatmapDisplayModes;
        private VoltageHeatmapDisplayMode selectedVoltageHeatmapDisplayMode;
        /// <summary>
        /// Contour (equipotential line) points in the current display mode's units, with their
        /// allowed range and precision in the following fields.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ContourPointItem> voltageContourPoints;
        private double voltageContourMinRange;
        private double voltageContourMaxRange;
        private int voltageContourValuePrecision;

        /// <summary>
        /// Command instances are created on first access and cached here, so every binding gets the
        /// same object.
        /// </summary>
        private System.Windows.Input.ICommand updateDensityScaleValuesCommand;
        private System.Windows.Input.ICommand updateVoltageScaleValuesCommand;
        private System.Windows.Input.ICommand updateVoltageContourPointsCommand;
        private System.Windows.Input.ICommand addVoltageContourPointCommand;
        private System.Windows.Input.ICommand deleteContourPointCommand;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the document and repository, subscribes to mesh kind change messages and builds
        /// the option lists. It does not load any settings; UpdateData has to be called for that.
        /// </summary>
        public HeatmapSettingsViewModel(
            PdnInspectorViewModel pdnInspectorViewModel,
            Contracts.DataModel.IPDNADocument document,
            IPDNARepository repository,
            IMessenger messenger)
            : base(messenger)
        {
            this.document = document;
            this.repository = repository;
            this.PdnInspectorViewModel = pdnInspectorViewModel;
            // The registration holds this instance until Dispose unregisters it.
            Messenger.Register<ChangeSelectedMeshKindMessage>(this, this.ChangeSelectedMeshKindHandler);
            Initialize();
        }

        #endregion

        #region Public Properties

        public PdnInspectorViewModel PdnInspectorViewModel { get; set; }

        /// <summary>
        /// Read from the document on each access, so every write goes to the document's current
        /// settings object.
        /// </summary>
        private IVisualisationSettings VisualisationSettings => this.document.VisualisationSettings;

        public MeshKind[] MeshKinds
        {
            get { return this.meshKinds; }
            set { this.Set(ref this.meshKinds, value); }
        }

        public MeshKind SelectedMeshKind
        {
            get { return this.selectedMeshKind; }
            set
            {
                // Writes to the repository and redraws only when Set reports a change and the
                // change does not come from UpdateData; reloading the same value, or loading in
                // code, leaves the document alone.
                if (this.Set(ref this.selectedMeshKind, value) &&
                    !this.isInternalUpdate)
                {
                    this.repository.SetMeshKind(this.VisualisationSettings, value);

                    this.UpdateHeatmap();
                }
            }
        }

        public bool ColorFocusPdnResult
        {
            get { return this.colorFocusPdnResult; }
            set
            {
                if (this.Set(ref this.colorFocusPdnResult, value) &&
                    !this.isInternalUpdate)
                {
                    this.repository.SetColorFocusPdnResult(
                        this.VisualisationSettings, value);

                    UpdateHeatmap();
                }
            }
        }

        public bool ShowArrows
        {
            get { return this.showArrows; }
            set
            {
                if (this.Set(ref this.showArrows, value) &&
                    !this.isInternalUpdate)
                {
                    // The two check boxes share one stored arrow type, so this setter combines its
                    // new value with the current UseNoiseSuppression value.
                    this.repository.SetCurrentDensityArrowsType(
                        this.VisualisationSettings, this.GetCurrentDirectionArrowsType(value, this.UseNoiseSuppression));

                    UpdateHeatmap();
                }
            }
        }

        public bool UseNoiseSuppression
        {
            get { return this.useNoiseSuppression; }
            set
            {
                if (this.Set(ref this.useNoiseSuppression, value) &&
                    !this.isInternalUpdate)
                {
                    // Mirror of ShowArrows: the new suppression flag is combined with the current
                    // ShowArrows value into one arrow type.
                    this.repository.SetCurrentDensityArrowsType(
                        this.VisualisationSettings, this.GetCurrentDirectionArrowsType(this.ShowArrows, value));

                    UpdateHeatmap();
                }
            }
        }

        public bool UseLogarithmicScale
        {
            get { return this.useLogarithmicScale; }
            set
            {
                if (this.Set(ref this.useLogarithmicScale, value) &&
                    !this.isInternalUpdate)
                {
                    this.repository.SetUseLogarithmicScale(
                        this.VisualisationSettings,
                        this.useLogarithmicScale);

                    this.UpdateHeatmap();
                }
            }
        }

        /// <summary>
        /// Display unit only; it is set by UpdateData and ChangeUnits and is never written to the
        /// repository.
        /// </summary>
        public CurrentDensityUnit CurrentDensityUnit
        {
            get { return this.currentDensityUnit; }
            set
            {
                this.Set(ref this.currentDensityUnit, value);
            }
        }

        /// <summary>
        /// Gets or sets the density value for scale option range1.
        /// </summary>
        /// <value>
        /// The density value for scale option range1.
        /// </value>
        public double DensityScaleOptionMinRange
        {
            get { return this.densityScaleOptionMinRange; }
            set { this.Set(ref this.densityScaleOptionMinRange, value); }
        }

        /// <summary>
        /// Gets or sets the density value for scale option range2.
        /// </summary>
        /// <value>
        /// The density value for scale option range2.
        /// </value>
        public double DensityScaleOptionMaxRange
        {
            get { return this.densityScaleOptionMaxRange; }
            set { this.Set(ref this.densityScaleOptionMaxRange, value); }
        }

        /// <summary>
        /// Gets or sets the density value for scale option value1.
        /// </summary>
        /// <value>
        /// The density value for scale option value1.
        /// </value>
        public double DensityScaleOptionMinValue
        {
            get { return this.densityScaleOptionMinValue; }
            set
            {
                // Clamping applies only to user input. Example with range 0..50 and max value 40:
                // input 45 becomes 40, and input -5 becomes 0. Because the current max value is
                // read, it must already be valid before the min is set.
                var newValue = value;

                if (!this.isInternalUpdate)
                {
                    if (newValue < this.DensityScaleOptionMinRange)
                    {
                        newValue = this.DensityScaleOptionMinRange;
                    }

                    if (newValue > this.DensityScaleOptionMaxValue)
                    {
                        newValue = this.DensityScaleOptionMaxValue;
                    }

                    if (newValue > this.DensityScaleOptionMaxRange)
                    {
                        newValue = this.DensityScaleOptionMaxRange;
                    }
                }

                this.Set(ref this.densityScaleOptionMinValue, newValue);
            }
        }

        /// <summary>
        /// Gets or sets the density value for scale option value2.
        /// </summary>
        /// <value>
        /// The density value for scale option value2.
        /// </value>
        public double DensityScaleOptionMaxValue
        {
            get { return this.densityScaleOptionMaxValue; }
            set
            {
                // Same clamping for the upper bound. With range 0..50 and min value 10, input 5
                // becomes 10 and input 70 becomes 50.
                var newValue = value;

                if (!this.isInternalUpdate)
                {
                    if (newValue < this.DensityScaleOptionMinRange)
                    {
                        newValue = this.DensityScaleOptionMinRange;
                    }

                    if (newValue < this.DensityScaleOptionMinValue)
                    {
                        newValue = this.DensityScaleOptionMinValue;
                    }

                    if (newValue > this.DensityScaleOptionMaxRange)
                    {
                        newValue = this.DensityScaleOptionMaxRange;
                    }
                }

                this.Set(ref this.densityScaleOptionMaxValue, newValue);
            }
        }

        /// <summary>
        /// Gets or sets the voltage value for scale option range1.
        /// </summary>
        /// <value>
        /// The voltage value for scale option range1.
        /// </value>
        public double VoltageScaleOptionMinRange
        {
            get { return this.voltageScaleOptionMinRange; }
            set { this.Set(ref this.voltageScaleOptionMinRange, value); }
        }

        /// <summary>
        /// Gets or sets the voltage value for scale option range2.
        /// </summary>
        /// <value>
        /// The voltage value for scale option range2.
        /// </value>
        public double VoltageScaleOptionMaxRange
        {
            get { return this.voltageScaleOptionMaxRange; }
            set { this.Set(ref this.voltageScaleOptionMaxRange, value); }
        }

        /// <summary>
        /// Gets or sets the voltage value for scale option value1.
        /// </summary>
        /// <value>
        /// The voltage value for scale option value1.
        /// </value>
        public double VoltageScaleOptionMinValue
        {
            get { return this.voltageScaleOptionMinValue; }
            set
            {
                // Voltage counterpart of the density min clamp. The range is in volts or percent
                // depending on the display mode, so the range must be switched before new values
                // are set.
                var newValue = value;

                if (!this.isInternalUpdate)
                {
                    if (newValue < this.VoltageScaleOptionMinRange)
                    {
                        newValue = this.VoltageScaleOptionMinRange;
                    }

                    if (newValue > this.VoltageScaleOptionMaxValue)
                    {
                        newValue = this.VoltageScaleOptionMaxValue;
                    }

                    if (newValue > this.VoltageScaleOptionMaxRange)
                    {
                        newValue = this.VoltageScaleOptionMaxRange;
                    }
                }

                this.Set(ref this.voltageScaleOptionMinValue, newValue);
            }
        }

        /// <summary>
        /// Gets or sets the voltage value for scale option value2.
        /// </summary>
        /// <value>
        /// The voltage value for scale option value2.
        /// </value>
        public double VoltageScaleOptionMaxValue
        {
            get { return this.voltageScaleOptionMaxValue; }
            set
            {
                // Upper voltage bound is clamped to the range and never allowed below the current
                // min value.
                var newValue = value;

                if (!this.isInternalUpdate)
                {
                    if (newValue < this.VoltageScaleOptionMinRange)
                    {
                        newValue = this.VoltageScaleOptionMinRange;
                    }

                    if (newValue < this.VoltageScaleOptionMinValue)
                    {
                        newValue = this.VoltageScaleOptionMinValue;
                    }

                    if (newValue > this.VoltageScaleOptionMaxRange)
                    {
                        newValue = this.VoltageScaleOptionMaxRange;
                    }
                }

                this.Set(ref this.voltageScaleOptionMaxValue, newValue);
            }
        }

        /// <summary>
        /// Gets or sets the precision of voltage range.
        /// </summary>
        /// <value>
        /// The voltage range precision.
        /// </value>
        public int VoltageRangePrecision
        {
            get { return this.voltageRangePrecision; }
            set { this.Set(ref this.voltageRangePrecision, value); }
        }

        public bool IsEnabledVoltageContourSettings
        {
            get { return this.isEnabledVoltageContourSettings; }
            set { 
                // Turning equipotential lines on or off is persisted and redrawn, but the contour
                // points themselves stay as they are.
                if (this.Set(ref this.isEnabledVoltageContourSettings, value) &&
                    !this.isInternalUpdate)
                {
                    this.repository.SetDrawEquipotentialLines(this.VisualisationSettings, value);
                    UpdateHeatmap();
                }
            }
        }

        public VoltageHeatmapDisplayMode[] VoltageHeatmapDisplayModes
        {
            get { return this.voltageHeatmapDisplayModes; }
            set { this.Set(ref this.voltageHeatmapDisplayModes, value); }
        }

        public VoltageHeatmapDisplayMode SelectedVoltageHeatmapDisplayMode
        {
            get { return this.selectedVoltageHeatmapDisplayMode; }
            set
            { 
                // A user change of display mode is saved and then converts both the contour points
                // and the scale bounds to the new units; the redraw happens inside
                // ConvertVoltageValues.
                if (this.Set(ref this.selectedVoltageHeatmapDisplayMode, value) &&
                    !this.isInternalUpdate)
                {
                    this.repository.SetVoltageHeatmapDisplayMode(this.VisualisationSettings, value);
                    ConvertVoltageValues();
                }
            }
        }

        public ObservableCollection<ContourPointItem> VoltageContourPoints
        {
            get { return this.voltageContourPoints; }
            set { this.Set(ref this.voltageContourPoints, value); }
        }

        public double VoltageContourMinRange
        {
            get { return this.voltageContourMinRange; }
            set { this.Set(ref this.voltageContourMinRange, value); }
        }

        public double VoltageContourMaxRange
        {
            get { return this.voltageContourMaxRange; }
            set { this.Set(ref this.voltageContourMaxRange, value); }
        }

        public int VoltageContourValuePrecision
        {
            get { return this.voltageContourValuePrecision; }
            set { this.Set(ref this.voltageContourValuePrecision, value); }
        }

        public ICommand UpdateDensityScaleValuesCommand
        {
            get
            {
                // Applies the edited density bounds only when the command runs, not on every
                // keystroke in the bound editors.
                return this.updateDensityScaleValuesCommand ??
                       (this.updateDensityScaleValuesCommand =
                            new SimpleCommand(UpdateDensityScaleValues));
            }
        }

        public ICommand UpdateVoltageScaleValuesCommand
        {
            get
            {
                return this.updateVoltageScaleValuesCommand ??
                       (this.updateVoltageScaleValuesCommand =
                            new SimpleCommand(UpdateVoltageScaleValues));
            }
        }

        public ICommand UpdateVoltageContourPointsCommand
        {
            get
            {
                return this.updateVoltageContourPointsCommand ??
                       (this.updateVoltageContourPointsCommand =
                            new SimpleCommand(() => { UpdateContourPoints(); }));
            }
        }

        public ICommand AddVoltageContourPointCommand
        {
            get
            {
                return this.addVoltageContourPointCommand ??
                       (this.addVoltageContourPointCommand = new SimpleCommand(() => { AddVoltageContourPointAction(); }));
            }
        }

        public ICommand DeleteContourPointCommand
        {
            get
            {
                // The delete command receives the item to remove as its parameter; it can run only
                // while more than one point remains, so the list is never emptied through it.
                return this.deleteContourPointCommand ??
                       (this.deleteContourPointCommand = new RelayCommand<ContourPointItem>(
                           (value) => { DeleteVoltageContourPoint(value); },
                           (value) => { return CanDeleteContourPoint(value); }));
            }
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            // Must match the registration in the constructor, or the messenger keeps this instance
            // and keeps calling its handler.
            this.Messenger.Unregister<ChangeSelectedMeshKindMessage>(this, this.ChangeSelectedMeshKindHandler);
        }

        private void ChangeSelectedMeshKindHandler(ChangeSelectedMeshKindMessage message)
        {
            // Goes through the public setter, so a message that really changes the kind also
            // updates the repository and redraws, unless an internal update is running.
            this.SelectedMeshKind = message.Value;
        }

        public override void Initialize(object options = null)
        {
            // Enum.GetValues gives the values in order of their underlying value; reversing puts
            // them in the opposite order for the selector.
            MeshKinds = (MeshKind[])Enum.GetValues(typeof(MeshKind));
            Array.Reverse(MeshKinds);
            VoltageHeatmapDisplayModes = (VoltageHeatmapDisplayMode[])Enum.GetValues(typeof(VoltageHeatmapDisplayMode));

            // A fresh collection is made here; later loads clear and refill this instance, so
            // bindings to it stay valid.
            VoltageContourPoints = new ObservableCollection<ContourPointItem>();
        }

        public void UpdateData()
        {
            // Every assignment below goes through a setter while the flag is raised, so nothing is
            // written back to the repository, nothing is redrawn, and scale values are taken
            // without clamping.
            this.isInternalUpdate = true;
            try
            {
                // The display mode has to be loaded before the init calls at the end, because
                // those read it to choose ranges and units.
                SelectedMeshKind = VisualisationSettings.MeshKind;
                CurrentDensityUnit = VisualisationSettings.CurrentDensityUnit;
                IsEnabledVoltageContourSettings = VisualisationSettings.DrawEquipotentialLines;
                SelectedVoltageHeatmapDisplayMode = VisualisationSettings.VoltageHeatmapDisplayMode;
                ShowArrows = VisualisationSettings.IsNeedDrawCurrentDensityArrows;
                UseNoiseSuppression = VisualisationSettings.DrawCurrentDensityArrowsWithSuppression;
                ColorFocusPdnResult = VisualisationSettings.ColorFocusPdnResult;
                UseLogarithmicScale = VisualisationSettings.UseLogScale;

                // When both scales are in Auto mode, the repository resets the stored scale values
                // before the options are rebuilt from them.
                if (VisualisationSettings.DensityVisualScaleType == VisualScaleType.Auto &&
                    VisualisationSettings.VoltageVisualScaleType == VisualScaleType.Auto)
                {
                    this.repository.ResetScaleValues(VisualisationSettings);
                }

                // Contour points first, then the density scale, then the voltage scale; each init
                // sets its range before its values.
                InitVoltageContourPoints();
                InitDensityScaleOptions();
                InitVoltageScaleOptions();
            }
            finally
            {
                // Lowered in finally so an exception while loading cannot leave the setters muted.
                this.isInternalUpdate = false;
            }
        }

        /// <summary>
        /// Rebuilds the contour list from the document for the current display mode, after setting
        /// the matching contour range.
        /// </summary>
        private void InitVoltageContourPoints()
        {
            // The range has to be in place first, because every ContourPointItem built below is
            // given the current min and max range.
            UpdateVoltageContourRange();

            // In Absolute mode the stored points are not read; the default values are converted as
            // percents into absolute values and written back to the settings by
            // ConvertEquipotentialPoints.
            if (SelectedVoltageHeatmapDisplayMode == VoltageHeatmapDisplayMode.Absolute)
            {
                ConvertEquipotentialPoints(Consts.Visualisation.DefaultEquipotentialLinesValues);
                return;
            }

            // In Percent mode the stored values are wrapped as items unchanged, each given the
            // 0..100 range.
            this.VoltageContourPoints.Clear();
            this.VoltageContourPoints.AddRange(
                VisualisationSettings.EquipotentialLinesPoints.Select(absoluteValue => new ContourPointItem(
                    absoluteValue, SelectedVoltageHeatmapDisplayMode, VoltageContourMinRange, VoltageContourMaxRange)));
        }

        /// <summary>
        /// Asks the repository to rebuild the heatmap for the document, showing a wait cursor
        /// during the call.
        /// </summary>
        private void UpdateHeatmap()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                this.repository.UpdateHeatMapView(document);
            }
            finally
            {
                // Restored in finally so the cursor is reset even when the update throws.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Maps the two check boxes to one arrow type: arrows with suppression give
        /// DrawWithSuppression, arrows without give DrawWithNoSuppression, no arrows with
        /// suppression give NoDrawSuppressionOn, and neither gives NoDrawSuppressionOff.
        /// </summary>
        public CurrentDirectionArrowsType GetCurrentDirectionArrowsType(bool drawArrows, bool useSuppression)
        {
            if (drawArrows)
            {
                return useSuppression
                    ? CurrentDirectionArrowsType.DrawWithSuppression
                    : CurrentDirectionArrowsType.DrawWithNoSuppression;
            }
            return useSuppression
                ? CurrentDirectionArrowsType.NoDrawSuppressionOn
                : CurrentDirectionArrowsType.NoDrawSuppressionOff;
        }

        /// <summary>
        /// Converts the current contour values, then the scale bounds, then redraws once. Both
        /// conversions read the values still in the old units, so they must run before anything
        /// else changes them.
        /// </summary>
        private void ConvertVoltageValues()
        {
            // Snapshots the item values into an array first, because ConvertEquipotentialPoints
            // clears the collection it would otherwise be reading.
            ConvertEquipotentialPoints(VoltageContourPoints.Select(contourPoint => contourPoint.Value).ToArray());
            ConvertVoltageScaleValues();
            UpdateHeatmap();
        }

        private void InitDensityScaleOptions()
        {
            double minRange;
            double maxRange;
            // With mesh results the range comes from the settings for the current density kind;
            // without them it runs from 0 up to the larger of the two layer current density
            // limits. Example: internal limit 30 and surface limit 45 give 0..45.
            if (document.SimulationResults.MeshResults != null)
            {
                VisualisationSettings.GetRangeForAutoModeByCurrentNet(
                    document.SimulationResults.MeshResults.Children,
                    MeshKind.CurrentDensity,
                    out minRange,
                    out maxRange);
            }
            else
            {
                minRange = DefaultPercentMinValue;
                maxRange = Math.Max(
                    document.SimulationSettings.InternalLayersMaxCurrentDensity,
                    document.SimulationSettings.SurfaceLayersMaxCurrentDensity);
            }

            this.DensityScaleOptionMinRange = minRange;
            this.DensityScaleOptionMaxRange = maxRange;

            // In Auto mode the chosen bounds span the full range; otherwise the stored manual
            // bounds are shown. This runs under isInternalUpdate, so stored bounds outside the
            // range are not clamped.
            if (VisualisationSettings.DensityVisualScaleType == VisualScaleType.Auto)
            {
                this.DensityScaleOptionMinValue = minRange;
                this.DensityScaleOptionMaxValue = maxRange;
            }
            else
            {
                this.DensityScaleOptionMinValue = VisualisationSettings.DensityManualScaleMinValue;
                this.DensityScaleOptionMaxValue = VisualisationSettings.DensityManualScaleMaxValue;
            }
        }

        /// <summary>
        /// Saves the chosen density bounds as manual values, sets the scale type and redraws.
        /// </summary>
        private void UpdateDensityScaleValues()
        {
            this.repository.SetDensityManualScaleMinValue(
                this.VisualisationSettings, this.DensityScaleOptionMinValue);
            this.repository.SetDensityManualScaleMaxValue(
                this.VisualisationSettings, this.DensityScaleOptionMaxValue);

            // Auto is chosen only when both bounds sit within 0.001 of the range ends. Example
            // with range 0..50: bounds 0.0005 and 50 give Auto, while 0 and 49.9 give Manual.
            this.repository.SetDensityVisualScaleType(this.VisualisationSettings,
                                                      Math.Abs(this.DensityScaleOptionMinValue - this.DensityScaleOptionMinRange) < ScaleCompareEpsilon &&
                                                      Math.Abs(this.DensityScaleOptionMaxValue - this.DensityScaleOptionMaxRange) < ScaleCompareEpsilon
                                                          ? VisualScaleType.Auto
                                                          : VisualScaleType.Manual);

            UpdateHeatmap();
        }

        /// <summary>
        /// Sets the voltage range for the current display mode, then shows either the stored manual
        /// bounds or the full range.
        /// </summary>
        private void InitVoltageScaleOptions()
        {
            UpdateVoltageScaleOptionRange();

            if (VisualisationSettings.VoltageVisualScaleType == VisualScaleType.Manual)
            {
                this.VoltageScaleOptionMinValue = VisualisationSettings.VoltageManualScaleMinValue;
                this.VoltageScaleOptionMaxValue = VisualisationSettings.VoltageManualScaleMaxValue;
            }
            else
            {
                this.VoltageScaleOptionMinValue = this.VoltageScaleOptionMinRange;
                this.VoltageScaleOptionMaxValue = this.VoltageScaleOptionMaxRange;
            }
        }

        /// <summary>
        /// Voltage counterpart of UpdateDensityScaleValues, with the same epsilon test between Auto
        /// and Manual.
        /// </summary>
        private void UpdateVoltageScaleValues()
        {
            this.repository.SetVoltageManualScaleMinValue(
                this.VisualisationSettings, this.VoltageScaleOptionMinValue);
            this.repository.SetVoltageManualScaleMaxValue(
                this.VisualisationSettings, this.VoltageScaleOptionMaxValue);

            this.repository.SetVoltageVisualScaleType(this.VisualisationSettings,
                                                      Math.Abs(this.VoltageScaleOptionMinValue - this.VoltageScaleOptionMinRange) < ScaleCompareEpsilon &&
                                                      Math.Abs(this.VoltageScaleOptionMaxValue - this.VoltageScaleOptionMaxRange) < ScaleCompareEpsilon
                                                          ? VisualScaleType.Auto
                                                          : VisualScaleType.Manual);

            UpdateHeatmap();
        }

        /// <summary>
        /// Converts the chosen voltage bounds from the old display units to the new ones and saves
        /// them as manual values.
        /// </summary>
        private void ConvertVoltageScaleValues()
        {
            // Raised so the setters skip clamping while the units change. Without it, going to
            // Percent with bounds 0.2 V and 1.2 V, the new min, say 20, would be clamped down to
            // the old max of 1.2.
            this.isInternalUpdate = true;
            try
            {
                double minValue, maxValue;
                // The voltage drop range from the settings is the reference for both directions of
                // the conversion.
                VisualisationSettings.GetRangeForAutoModeByCurrentNet(
                    document.SimulationResults.MeshResults.Children,
                    MeshKind.VoltageDrop,
                    out minValue,
                    out maxValue);

                switch (SelectedVoltageHeatmapDisplayMode)
                {
                    case VoltageHeatmapDisplayMode.Absolute:
                        this.SetVoltageScaleOptionRangeForAbsolute(minValue, maxValue);
                        // Going to Absolute, the old bounds are percents; each is multiplied by
                        // 0.01 (so 25 becomes 0.25) and passed to LinearDenormalize with the
                        // voltage range.
                        VoltageScaleOptionMinValue = MathHelper.LinearDenormalize(VoltageScaleOptionMinValue * 0.01, minValue, maxValue);
                        VoltageScaleOptionMaxValue = MathHelper.LinearDenormalize(VoltageScaleOptionMaxValue * 0.01, minValue, maxValue);
                        break;
                    case VoltageHeatmapDisplayMode.Percent:
                        this.SetVoltageScaleOptionRangeForPercent();
                        // Going to Percent, each old absolute bound is passed to LinearNormalize,
                        // multiplied by 100 and rounded to a whole number, matching the zero
                        // precision of Percent mode.
                        VoltageScaleOptionMinValue = Math.Round(MathHelper.LinearNormalize(VoltageScaleOptionMinValue, minValue, maxValue) * DefaultPercentMaxValue);
                        VoltageScaleOptionMaxValue = Math.Round(MathHelper.LinearNormalize(VoltageScaleOptionMaxValue, minValue, maxValue) * DefaultPercentMaxValue);
                        break;
                }

                // The converted bounds are stored as manual values; the scale type is not changed
                // here.
                this.repository.SetVoltageManualScaleMinValue(
                    this.VisualisationSettings, this.VoltageScaleOptionMinValue);
                this.repository.SetVoltageManualScaleMaxValue(
                    this.VisualisationSettings, this.VoltageScaleOptionMaxValue);
            }
            finally
            {
                this.isInternalUpdate = false;
            }
        }


        /// <summary>
        /// Chooses the voltage scale range for the current display mode; used when loading
        /// settings.
        /// </summary>
        private void UpdateVoltageScaleOptionRange()
        {
            switch (SelectedVoltageHeatmapDisplayMode)
            {
                case VoltageHeatmapDisplayMode.Absolute:
                    this.SetVoltageScaleOptionRangeForAbsolute();
                    break;
                case VoltageHeatmapDisplayMode.Percent:
                    this.SetVoltageScaleOptionRangeForPercent();
                    break;
            }
        }

        /// <summary>
        /// Percent mode: range 0..100 shown with no decimals.
        /// </summary>
        private void SetVoltageScaleOptionRangeForPercent()
        {
            this.VoltageRangePrecision = 0;
            this.VoltageScaleOptionMinRange = MinScaleValue;
            this.VoltageScaleOptionMaxRange = DefaultPercentMaxValue;
        }

        /// <summary>
        /// Absolute mode: range in volts shown with three decimals. When no bounds are passed and
        /// mesh results exist, the range is read from the settings; otherwise the passed bounds are
        /// used.
        /// </summary>
        private void SetVoltageScaleOptionRangeForAbsolute(double? min = null, double? max = null)
        {
            double minValue, maxValue;
            if (min == null && max == null && document.SimulationResults.MeshResults != null)
            {
                VisualisationSettings.GetRangeForAutoModeByCurrentNet(
                    document.SimulationResults.MeshResults.Children,
                    MeshKind.VoltageDrop,
                    out minValue,
                    out maxValue);
            }
            else
            {
                minValue = min.Value;
                maxValue = max.Value;
            }

            this.VoltageRangePrecision = VoltageViewValuePrecision;
            this.VoltageScaleOptionMinRange = minValue;
            this.VoltageScaleOptionMaxRange = maxValue;
        }

        /// <summary>
        /// Chooses the density unit from the board unit designator, then tells bindings to re-read
        /// the density values.
        /// </summary>
        public void ChangeUnits()
        {
            var boardUnit = repository.GetBoardUnitSystemDesignator();
            // string.Equals is an exact, case-sensitive ordinal match: only "mil" selects amps per
            // square mil, and every other designator gives amps per square millimetre.
            this.CurrentDensityUnit = string.Equals(boardUnit, "mil")
                                          ? CurrentDensityUnit.APerMil2
                                          : CurrentDensityUnit.APerMM2;
            this.UnitSystemSwitched();
        }

        /// <summary>
        /// Raises change notifications for the density range, the bounds and the unit without
        /// changing their values, so views re-read and reformat them.
        /// </summary>
        private void UnitSystemSwitched()
        {
            RaisePropertyChanged(nameof(DensityScaleOptionMinRange));
            RaisePropertyChanged(nameof(DensityScaleOptionMaxRange));
            RaisePropertyChanged(nameof(DensityScaleOptionMinValue));
            RaisePropertyChanged(nameof(DensityScaleOptionMaxValue));
            RaisePropertyChanged(nameof(CurrentDensityUnit));
        }

        /// <summary>
        /// Adds a point at the bottom of the current contour range, in the current mode's units,
        /// then saves all points and redraws.
        /// </summary>
        private void AddVoltageContourPointAction()
        {
            VoltageContourPoints.Add(new ContourPointItem(
                VoltageContourMinRange,
                SelectedVoltageHeatmapDisplayMode,
                VoltageContourMinRange,
                VoltageContourMaxRange
                ));
            UpdateContourPoints();
        }

        /// <summary>
        /// Writes every point's Value to the settings in list order, redrawing unless the caller
        /// turns that off.
        /// </summary>
        private void UpdateContourPoints(bool updateHeatmap = true)
        {
            repository.SetEquipotentialLinesPoints(
                VisualisationSettings,
                VoltageContourPoints.Select(contourPoint => contourPoint.Value).ToArray());

            // ConvertEquipotentialPoints passes false because its caller either redraws later or
            // is loading settings.
            if (updateHeatmap)
            {
                UpdateHeatmap();
            }
        }

        /// <summary>
        /// Converts the given values to the current display mode, replaces the list with the
        /// results and saves them without a redraw. Values are read as percents when switching to
        /// Absolute and as absolute values when switching to Percent.
        /// </summary>
        private void ConvertEquipotentialPoints(double[] equipotentialLinesPoints)
        {
            var convertedValues = new List<ContourPointItem>();
            double minValue, maxValue;
            VisualisationSettings.GetRangeForAutoModeByCurrentNet(
                document.SimulationResults.MeshResults.Children,
                MeshKind.VoltageDrop,
                out minValue,
                out maxValue);
            // The contour range is set before the loop so every new item receives the range of the
            // new mode.
            switch (SelectedVoltageHeatmapDisplayMode)
            {
                case VoltageHeatmapDisplayMode.Absolute:
                    this.SetVoltageContourRangeForAbsolute(minValue, maxValue);
                    foreach (var percentValue in equipotentialLinesPoints)
                    {
                        // Percent to absolute: the percent is scaled to a fraction (for example 40
                        // becomes 0.4) and passed to LinearDenormalize with the voltage range.
                        var absoluteValue = MathHelper.LinearDenormalize(percentValue * 0.01, minValue, maxValue);
                        convertedValues.Add(new ContourPointItem(
                            absoluteValue,
                            SelectedVoltageHeatmapDisplayMode,
                            VoltageContourMinRange,
                            VoltageContourMaxRange));
                    }
                    break;
                case VoltageHeatmapDisplayMode.Percent:
                    this.SetVoltageContourRangeForPercent();
                    foreach (var absoluteValue in equipotentialLinesPoints)
                    {
                        // Absolute to percent: the value is passed to LinearNormalize, multiplied
                        // by 100 and rounded, so converted points become whole percents.
                        var percentValue = Math.Round(MathHelper.LinearNormalize(absoluteValue, minValue, maxValue) * DefaultPercentMaxValue);
                        convertedValues.Add(new ContourPointItem(
                            percentValue,
                            SelectedVoltageHeatmapDisplayMode,
                            VoltageContourMinRange,
                            VoltageContourMaxRange));
                    }
                    break;
            }
            // The collection is cleared and refilled rather than replaced, so views bound to this
            // instance keep working.
            VoltageContourPoints.Clear();
            VoltageContourPoints.AddRange(convertedValues);
            UpdateContourPoints(false);
        }

        /// <summary>
        /// Chooses the contour range for the current display mode; used by
        /// InitVoltageContourPoints.
        /// </summary>
        private void UpdateVoltageContourRange()
        {
            switch (SelectedVoltageHeatmapDisplayMode)
            {
                case VoltageHeatmapDisplayMode.Absolute:
                    this.SetVoltageContourRangeForAbsolute();
                    break;
                case VoltageHeatmapDisplayMode.Percent:
                    this.SetVoltageContourRangeForPercent();
                    break;
            }
        }

        /// <summary>
        /// Percent mode for contours: range 0..100 with no decimals.
        /// </summary>
        private void SetVoltageContourRangeForPercent()
        {
            this.VoltageContourValuePrecision = 0;
            this.VoltageContourMinRange = MinScaleValue;
            this.VoltageContourMaxRange = DefaultPercentMaxValue;
        }

        /// <summary>
        /// Absolute mode for contours: reads the voltage drop range from the settings unless both
        /// bounds are passed, and uses three decimals.
        /// </summary>
        private void SetVoltageContourRangeForAbsolute(double? min = null, double? max = null)
        {
            double minValue, maxValue;
            if (min == null && max == null)
            {
                VisualisationSettings.GetRangeForAutoModeByCurrentNet(
                    document.SimulationResults.MeshResults.Children,
                    MeshKind.VoltageDrop,
                    out minValue,
                    out maxValue);
            }
            else
            {
                minValue = min.Value;
                maxValue = max.Value;
            }

            this.VoltageContourValuePrecision = VoltageViewValuePrecision;
            this.VoltageContourMinRange = minValue;
            this.VoltageContourMaxRange = maxValue;
        }

        /// <summary>
        /// Removes the item, then saves the remaining points and redraws.
        /// </summary>
        private void DeleteVoltageContourPoint(ContourPointItem value)
        {
            VoltageContourPoints.Remove(value);
            UpdateContourPoints();
        }

        private bool CanDeleteContourPoint(ContourPointItem contourPoint)
        {
            // Only the count is checked; the passed item is ignored, so the last remaining point
            // can never be deleted.
            return VoltageContourPoints.Count > 1;
        }

        #endregion
    }
}
