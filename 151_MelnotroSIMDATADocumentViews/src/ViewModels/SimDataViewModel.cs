/*
 * Backs a WPF panel for a simulation data document. It reads the charts, the active chart, its two
 * measurement cursors and their waves through the SDF interfaces of the server document, and shows
 * them as observable collections: cursor positions, measurements between the cursors, waveform
 * measurements, an expression measurement table and statistics. Server notifications enter through
 * ReceiveNotification, and ProcessNotification dispatches them to Notify_ methods that rebuild
 * those collections from chart state. When the user edits a cursor's text, the change comes back
 * through Cursors.ItemChanged, is checked against the wave's range, and is written to the chart
 * cursor or reverted from the prevCursorA/prevCursorB snapshots. Commands copy tables to the
 * clipboard, add source waves to the chart and open histogram or plot dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Melnotro.Dxp.Classes.Wpf;
using System.IO;
using System.Text;
using System.Windows;
using System.Reflection;
using Melnotro.SimData.DocumentViews.Common;
using Melnotro.SimData.DocumentViews.Model;
using Melnotro.SimData.DocumentViews.Views;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using DXP;
using RT_ClientServerInterface;
using Rt_SimView;
using SDF = SDFInterfaces;
using Cursor = Melnotro.SimData.DocumentViews.Model.Cursor;
using CursorIndex = Melnotro.SimData.DocumentViews.Model.CursorIndex;
using NotifyPropertyChangedBase = Melnotro.Controls.Wpf.NotifyPropertyChangedBase;
using Utils = Melnotro.Simulation.Common.DocumentViews.Helpers.Utils;

namespace Melnotro.SimData.DocumentViews.ViewModels
{
    internal partial class SimDataViewModel : NotifyPropertyChangedBase, IServerViewNotificationHandler
    {
        /// <summary>
        /// Number of digits used to format cursor positions, cursor Y texts and cursor-to-cursor
        /// measurements; the waveform measurements use 3 instead.
        /// </summary>
        private const int MaxPrecision = 4;
        /// <summary>
        /// Column separator for the clipboard text built by GenerateBody; both the header row and
        /// every value row are joined with it.
        /// </summary>
        private const string ClipboardValueSeparator = ",";
        /// <summary>
        /// The server document behind this view. Its Document, cast to ISDFDocument, is the root of
        /// every chart and cursor lookup, and its closing event is detached again in
        /// OnDocumentClosing.
        /// </summary>
        private ServerDocumentReference isdfDocumentReference;

        /// <summary>
        /// Wires the commands, fills the initial collections through InitData, and only then
        /// subscribes to cursor item edits. AddWaveCommand can execute only while at least one wave
        /// is selected.
        /// </summary>
        public SimDataViewModel(ServerDocumentReference isdfDocumentReference, IClient client)
        {
            this.isdfDocumentReference = isdfDocumentReference;
            isdfDocumentReference.OnDocumentClosing += OnDocumentClosing;
            this.client = client;
            CopyCursorDataCommand = new RelayCommand<object>(p => CopyCursorData());
            CopyWaveformDataCommand = new RelayCommand<object>(p => CopyWaveformData());
            CopyAllDataCommand = new RelayCommand<object>(p => CopyAllData());
            EditSourceDataCommand = new RelayCommand<object>(p => EditSourceData());
            AddWaveCommand = new RelayCommand<object>(p => AddWave(), c => SelectedWaves != null && SelectedWaves.Count > 0);
            InitData();
            Cursors.ItemChanged += Cursors_ItemChanged;
        }

        /// <summary>
        /// Empties the expression measurement table by passing a null chart, then removes this
        /// handler so the document's event no longer references this view model.
        /// </summary>
        public void OnDocumentClosing(object obj, ServerDocumentReferenceEventArgs args)
        {
            ExpressionMeasurementTableViewModel.UpdateMeasurementsList(null, false);
            isdfDocumentReference.OnDocumentClosing -= OnDocumentClosing;
        }

        #region ISDFInterfaces integration

        /// <summary>
        /// Resolved again on every read. It yields null when the document is not an ISDFDocument or
        /// has no chart collection, so every caller either uses ?. or checks for null first.
        /// </summary>
        private SDF.IChartCollection Charts
        {
            get
            {
                return (isdfDocumentReference.Document as SDF.ISDFDocument)
                    ?.GetProperty_ChartCollection() as SDF.IChartCollection;
            }
        }

        /// <summary>
        /// Both accessors go through Charts each time. The setter does nothing when there is no
        /// chart collection, so a caller must read the property again to see whether the assignment
        /// took effect.
        /// </summary>
        private SDF.IChart ActiveChart
        {
            get { return Charts?.GetProperty_ActiveChart(); }
            set { if (Charts != null) Charts.SetProperty_ActiveChart(value); }
        }

        /// <summary>
        /// Chart cursor A of the active chart, looked up by the numeric value of CursorIndex.A;
        /// null when no chart is active.
        /// </summary>
        private SDF.IMeasurementCursor CursorA
        {
            get { return ActiveChart?.GetProperty_CursorInterface((int) CursorIndex.A); }
        }

        private SDF.IMeasurementCursor CursorB
        {
            get { return ActiveChart?.GetProperty_CursorInterface((int) CursorIndex.B); }
        }

        /// <summary>
        /// Texts shown in a cursor's Y cell for a digital wave. TextForYCursorValue chooses among
        /// them.
        /// </summary>
        private static readonly string DigitalCursorValueOne = '1'.ToString();
        private static readonly string DigitalCursorValueZero = '0'.ToString();
        private static readonly string DigitalCursorValueUndefined = 'X'.ToString();
        private static readonly string DigitalCursorValueThirdState = 'Z'.ToString();
        /// <summary>
        /// Y values that mark the undefined and third states of a digital wave. They are compared
        /// against a double cursor Y, so the float is widened before the comparison.
        /// </summary>
        private static readonly float DigitalValueUndefined = 0.5f;
        private static readonly float DigitalValueThirdState = 1.1f;

        /// <summary>
        /// Null when the client does not implement IProcessLauncher, in which case SendMessage
        /// sends nothing.
        /// </summary>
        private IProcessLauncher Launcher => client as IProcessLauncher;
        /// <summary>
        /// smallestDataValue is reported as the frequency when the two cursors share an X;
        /// largestDataValue seeds the running min and max in ProcessValuesBetweenCursors, so the
        /// first real sample always replaces it.
        /// </summary>
        double smallestDataValue = 1.5e-45;
        double largestDataValue = 3.4e+38;
        #endregion

        #region Properties

        /// <summary>
        /// Waveform measurement rows, one per WaveMeasurementType.
        /// Notify_UpdateWaveMeasurementValues looks them up by type and refills their values.
        /// </summary>
        public ObservableCollection<WaveMeasurement> Measurements { get; } = new ObservableCollection<WaveMeasurement>();
        public ObservableCollection<Wave> Waves { get; } = new ObservableCollection<Wave>();
        /// <summary>
        /// Cursor rows, rebuilt wholesale by Notify_UpdateCursorValues. A property change on any
        /// item raises ItemChanged, which Cursors_ItemChanged handles as a user edit.
        /// </summary>
        public ObservableItemsCollection<Cursor> Cursors { get; } = new ObservableItemsCollection<Cursor>();
        /// <summary>
        /// Rows of measurements between cursors A and B, filled by CalculateMeasurement.
        /// </summary>
        public ObservableCollection<Measurement> CursorsWaveMeasurement { get; } = new ObservableCollection<Measurement>();
        /// <summary>
        /// One row per statistic name reported by the engine; UpdateStatistics fills the values by
        /// position.
        /// </summary>
        public ObservableCollectionEx<StatisticsModel> Statistics { get; } = new ObservableCollectionEx<StatisticsModel>();
        public ObservableCollection<Wave> SelectedWaves { get; } = new ObservableCollection<Wave>();
        /// <summary>
        /// Every WaveMeasurementType value. IsMeasurementsListCorrect compares the rows against it.
        /// </summary>
        private static WaveMeasurementType[] measurementTypes = (WaveMeasurementType[]) Enum.GetValues(typeof(WaveMeasurementType));
        #endregion Properties

        public ICommand EditSourceDataCommand { get; private set; }
        public ICommand AddWaveCommand { get; private set; }
        public ICommand CopyCursorDataCommand { get; }
        public ICommand CopyWaveformDataCommand { get; }
        public ICommand CopyAllDataCommand { get; }

        /// <summary>
        /// Assigned in InitExpressionMeasurementTable during construction.
        /// SelectedExpressionMeasurement reads it without a null check, so it has to be set before
        /// any command or notification runs.
        /// </summary>
        public ExpressionMeasurementTableViewModel ExpressionMeasurementTableViewModel { get; set; }

        public ExpressionMeasurement SelectedExpressionMeasurement => ExpressionMeasurementTableViewModel.SelectedExpressionMeasurement;

        private ICommand showExpressionMeasurementOnChartCommand;
        /// <summary>
        /// Created on the first read and cached, so the same command instance is returned every
        /// time after that.
        /// </summary>
        public ICommand ShowExpressionMeasurementOnChartCommand => showExpressionMeasurementOnChartCommand ??
                (showExpressionMeasurementOnChartCommand = new SimpleCommand(ShowExpressionMeasurementOnChart, CanShowExpressionMeasurementOnChart));

        /// <summary>
        /// Brings the selected expression measurement onto its chart. It makes the wave's parent
        /// chart active, disables both chart cursors, makes the wave active, then asks the engine
        /// where the measurement's cursors belong. With one position, for example [2.0], only
        /// cursor A is placed; with two, both are placed; with none, or with a NaN, both cursors
        /// stay disabled. The cursor lists and panels are refreshed and the windows redrawn in
        /// every case.
        /// </summary>
        private void ShowExpressionMeasurementOnChart()
        {
            var wave = SelectedExpressionMeasurement?.Wave;
            var measurement = SelectedExpressionMeasurement?.Measurement;
            var mainChart = wave?.GetProperty_ParentChart();
            if (mainChart == null) return;
            // The setter is ignored when there is no chart collection, so ActiveChart is read
            // again below to find out whether the chart really became active.
            ActiveChart = mainChart;
            if (ActiveChart == null) return;

            var view = Charts?.GetProperty_GraphicalView();
            view?.DisableCursor(0);
            view?.DisableCursor(1);

            ActiveChart.SetProperty_ActiveWave(wave);

            var cursorPositions = SimDataEngineImports.GetMeasurementCursorPositions(measurement);
            double posA = cursorPositions.Count > 0 ? cursorPositions[0] : 0;
            // A missing second position defaults to 0. That keeps the NaN test below valid when
            // only one position is returned.
            double posB = cursorPositions.Count > 1 ? cursorPositions[1] : 0;

            if (cursorPositions.Count > 0 && !double.IsNaN(posA) && !double.IsNaN(posB))
            {
                BasicTypes.TScaleMode xAxisScaleMode;
                int xLogBase;
                // The engine positions are converted with the wave's own x-axis scale mode and log
                // base before they are written to the chart cursors.
                GetXAxisScaleModeForWave(wave, out xAxisScaleMode, out xLogBase);
                CursorA?.SetProperty_XVal(MiscUtils.ToAxisValue(posA, xAxisScaleMode, xLogBase));
                view?.EnableCursor(0, wave);

                if (cursorPositions.Count > 1)
                {
                    CursorB?.SetProperty_XVal(MiscUtils.ToAxisValue(posB, xAxisScaleMode, xLogBase));
                    view?.EnableCursor(1, wave);
                }
            }

            // Rebuilds the cursor rows, then re-snaps each cursor's Y and refreshes the panels,
            // then repaints the windows.
            Notify_UpdateCursorValues();
            Notify_UpdatePanelControls();
            Charts?.GetProperty_ViewManager().InvalidateWindows();
        }

        private bool CanShowExpressionMeasurementOnChart()
        {
            return SelectedExpressionMeasurement?.Enabled == true;
        }

        private ICommand showExpressionMeasurementPlotCommand;
        public ICommand ShowExpressionMeasurementPlotCommand => showExpressionMeasurementPlotCommand ?? 
            (showExpressionMeasurementPlotCommand = new SimpleCommand(() =>
                ShowExpressionMeasurementHistogram(AddMeasHistoWindowModel.WindowMode.Plot), CanShowExpressionMeasurementHistogram));

        private ICommand showExpressionMeasurementHistogramCommand;
        public ICommand ShowExpressionMeasurementHistogramCommand => showExpressionMeasurementHistogramCommand ?? 
            (showExpressionMeasurementHistogramCommand = new SimpleCommand(() =>
                ShowExpressionMeasurementHistogram(AddMeasHistoWindowModel.WindowMode.Histogram), CanShowExpressionMeasurementHistogram));

        /// <summary>
        /// Opens the histogram or plot dialog for the selected expression measurement. It resolves
        /// the main chart through the wave's chart collection and starts plot and axis at 1, which
        /// the collection's chart-info call may overwrite. On OK it adds the histogram or plot to
        /// the collection. The dialog's plot and axis numbers are passed reduced by one, so Plot=1
        /// becomes index 0.
        /// </summary>
        private void ShowExpressionMeasurementHistogram(AddMeasHistoWindowModel.WindowMode mode)
        {
            var wave = SelectedExpressionMeasurement?.Wave;
            var chart = wave?.GetProperty_ParentChart();
            var collection = chart?.GetProperty_Parent();
            if (collection == null) return;

            chart = collection.GetMainChart(chart);

            var measurement = SelectedExpressionMeasurement.Measurement;
            var values = SelectedExpressionMeasurement.Values.Select(x => x.Info).ToList();

            // Defaults kept when GetMeasurementHistogramChartInfo or GetMeasurementPlotChartInfo
            // leaves the ref arguments unchanged.
            var plot = 1;
            var axis = 1;

            if (mode == AddMeasHistoWindowModel.WindowMode.Histogram)
                collection.GetMeasurementHistogramChartInfo(chart, ref plot, ref axis);
            else
                collection.GetMeasurementPlotChartInfo(chart, ref plot, ref axis);

            var model = new AddMeasHistoWindowModel(measurement, values, plot, axis, mode);

            var addMeasHistoWindow = new AddMeasHistoWindow(new AddMeasHistoWindowViewModel(model));

            if (addMeasHistoWindow.ShowDialog() == true)
            {
                // One specific dialog color value is replaced by uint.MaxValue, which becomes -1
                // after the unchecked cast to int below.
                var color = model.Color == 8421504 ? uint.MaxValue : model.Color;
                if (mode == AddMeasHistoWindowModel.WindowMode.Histogram)
                    collection.AddMeasurementHistogram(wave, SelectedExpressionMeasurement.MeasNum, model.PlotName, model.Units, model.Plot - 1,
                        model.Axis - 1, (int) color, model.BinsNumber);
                else
                {
                    // Names and values come from the same filtered sequence in the same order, so
                    // index i of both arrays describes the same parameter. The choice "All" is
                    // sent as an empty string.
                    var selectedParameters =
                        model.AvailableParameters.Where(x => x.IsEnabled).Select(x => x.Name).ToArray();
                    var selectedParameterValues =
                        model.AvailableParameters.Where(x => x.IsEnabled).Select(x => x.SelectedValue == "All" ? string.Empty : x.SelectedValue).ToArray();
                    collection.AddMeasurementPlot(wave, SelectedExpressionMeasurement.MeasNum, model.PlotName,
                        model.Units, model.Plot - 1, model.Axis - 1, (int) color, model.SelectedXAxis,
                        selectedParameters.Count(), selectedParameters, selectedParameterValues);
                }
            }
        }

        /// <summary>
        /// Histograms and plots need more than one measured value, so a measurement with a single
        /// value disables both commands.
        /// </summary>
        private bool CanShowExpressionMeasurementHistogram()
        {
            return SelectedExpressionMeasurement?.Enabled == true &&
                   SelectedExpressionMeasurement?.Values.Count > 1;
        }

        private ICommand showExpressionMeasurementSensitivityCommand;
        public ICommand ShowExpressionMeasurementSensitivityCommand => showExpressionMeasurementSensitivityCommand ?? (
            showExpressionMeasurementSensitivityCommand =
                new SimpleCommand(ShowExpressionMeasurementSensitivity, CanShowExpressionMeasurementSensitivity));

        private void ShowExpressionMeasurementSensitivity()
        {
            var wave = SelectedExpressionMeasurement?.Wave;
            if (wave == null) return;

            Charts?.AddMeasurementSensitivity(wave, SelectedExpressionMeasurement.MeasNum);
        }

        /// <summary>
        /// Also requires the active chart's main chart to report that sensitivity analysis is
        /// available; any missing link in the chain disables the command.
        /// </summary>
        private bool CanShowExpressionMeasurementSensitivity()
        {
            return SelectedExpressionMeasurement?.Enabled == true &&
                   ActiveChart?.GetProperty_Parent()?.GetMainChart(ActiveChart)?.IsMeasSensitivityAvailable() == true &&
                   SelectedExpressionMeasurement?.Values.Count > 1;
        }

        private ICommand addExpressionMeasurementCommand;
        public ICommand AddExpressionMeasurementCommand => addExpressionMeasurementCommand ?? (addExpressionMeasurementCommand =
            new SimpleCommand(AddExpressionMeasurement, CanAddExpressionMeasurement));

        /// <summary>
        /// Starts defining a new waveform on the active chart; CanAddExpressionMeasurement enables
        /// this only while the chart has an active plot.
        /// </summary>
        private void AddExpressionMeasurement()
        {
            ActiveChart?.DefineNewWaveform(false);
        }

        private bool CanAddExpressionMeasurement()
        {
            return ActiveChart?.GetProperty_ActivePlot() != null;
        }

        private ICommand editExpressionMeasurementCommand;
        public ICommand EditExpressionMeasurementCommand => editExpressionMeasurementCommand ?? (editExpressionMeasurementCommand =
            new SimpleCommand(EditExpressionMeasurement, CanEditExpressionMeasurement));

        /// <summary>
        /// Opens the measurement editor of the chart that owns the selected measurement's wave.
        /// </summary>
        private void EditExpressionMeasurement()
        {
            var wave = SelectedExpressionMeasurement?.Wave;
            wave?.GetProperty_ParentChart()?.EditWaveMeasurements(wave);
        }

        private bool CanEditExpressionMeasurement()
        {
            return SelectedExpressionMeasurement != null;
        }

        private ICommand expandExpressionMeasurementsTableCommand;
        public ICommand ExpandExpressionMeasurementsTableCommand => expandExpressionMeasurementsTableCommand ?? (
            expandExpressionMeasurementsTableCommand = new SimpleCommand(ExpandExpressionMeasurementsTable));

        private void ExpandExpressionMeasurementsTable()
        {
            Charts.AddMeasurementTable();
        }

        private Cursor selectedCursor;

        /// <summary>
        /// When Set reports a change, the chart's selected wave follows the cursor row chosen in
        /// the view.
        /// </summary>
        public Cursor SelectedCursor
        {
            get { return selectedCursor; }
            set
            {
                if (Set(ref selectedCursor, value))
                {
                    ChangeCurrentWave(selectedCursor);
                }
            }
        }

        private string name;
        /// <summary>
        /// Shows the number of source waves as text; Notify_UpdateWavesList sets it.
        /// </summary>
        public string NameTest
        {
            get { return name; }
            set { Set(ref name, value); }
        }

        private IClient client;

        string waveMeasurementsCaption;

        public string WaveMeasurementsCaption
        {
            get { return waveMeasurementsCaption; }
            set { Set(ref waveMeasurementsCaption, value); }
        }

        /// <summary>
        /// Reads the global option on every access. This class raises no change notification for
        /// it.
        /// </summary>
        public bool ShowMeasurementsTab
        {
            get { return Utils.MeasurementEnabledOption; }
        }

        /// <summary>
        /// Only view notifications are handled; any other notification is ignored.
        /// </summary>
        public void ReceiveNotification(INotification notification)
        {
            var viewNotification = notification as IViewNotification;
            if (viewNotification != null)
            {
                ProcessNotification(viewNotification);
            }
        }

        /// <summary>
        /// The length argument is one more than the parameter text's length, or 0 when the text is
        /// null; "abc" gives 4.
        /// </summary>
        public void SendMessage(string command, string paramSet, IServerDocumentView serverDocumentView)
        {
            Launcher?.SendMessage(new StringBuilder(command), new StringBuilder(paramSet), paramSet != null ? paramSet.Length + 1 : 0, serverDocumentView);
        }

        private void ShowInvalidFloatingPointValueErrorMessage(string value)
        {
            ShowError("'" + value + "' is not a valid floating point value");
        }

        private void ShowError(string text)
        {
            Melnotro.Controls.Wpf.MessageBox.Show(text, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Handles a user edit of a cursor row. Both texts are parsed first, and unparsable text is
        /// replaced by the snapshot value before returning. A changed X is converted to axis units,
        /// checked against the wave's x range, and written with the wave's Y at that X. A changed Y
        /// is checked against the y range and written with the wave's X for that Y. Out-of-range
        /// values show an error and are reverted. Panels refresh only if at least one value was
        /// applied: X applied gives (true, null); both rejected leaves result null and nothing
        /// refreshes.
        /// </summary>
        private void Cursors_ItemChanged(object sender, ItemPropertyChangedEventArgs<Cursor> e)
        {
            double xMin = 0.0;
            double xMax = 0.0;
            double yMin = 0.0;
            double yMax = 0.0;

            // Snapshot taken when the cursor rows were last rebuilt. Comparing against it tells
            // which of X and Y the user changed.
            Cursor prevCursor = GetPrevCursor(e.Item.WaveName, e.Item.Index);

            double xPos = 0.0;
            if (!MiscUtils.TryConvertTextToValue(e.Item.X, ref xPos))
            {
                ShowInvalidFloatingPointValueErrorMessage(e.Item.X);
                e.Item.X = prevCursor.X;
                return;
            }
            double yPos = 0.0;
            if (!MiscUtils.TryConvertTextToValue(e.Item.Y, ref yPos))
            {
                ShowInvalidFloatingPointValueErrorMessage(e.Item.Y);
                e.Item.Y = prevCursor.Y;
                return;
            }
            var cursor = GetMeasurementCursor(e.Item.WaveName, e.Item.Index);
            // No chart cursor matches the row's index and wave name any more, so the edit is not
            // applied.
            if (cursor == null) return;

            var wave = cursor.GetProperty_WaveInterface();
            if (wave == null) return;

            // Fills the wave's x and y extents used for both range checks below. The X check is
            // made after the conversion to axis units.
            wave.GetState_MinMax(ref xMin, ref xMax, ref yMin, ref yMax);

            Tuple<bool?, bool?> result = null;

            if (prevCursor.X != e.Item.X)
            {
                BasicTypes.TScaleMode xAxisScaleMode;
                int xLogBase;
                GetXAxisScaleModeForWave(wave, out xAxisScaleMode, out xLogBase);
                xPos = MiscUtils.ToAxisValue(xPos, xAxisScaleMode, xLogBase);

                if (MiscUtils.IsBetween(xPos, xMin, xMax))
                {
                    cursor.SetProperty_XVal(xPos);
                    cursor.SetProperty_YVal(wave.GetProperty_YValue(xPos));

                    result = Tuple.Create<bool?, bool?>(true, null);
                }
                else
                {
                    // The message shows the X values of the first and last samples, formatted as
                    // text.
                    var minValue = MiscUtils.ValueToText(wave.GetProperty_XReal(0));
                    var countPoints = wave.GetProperty_PointCount();
                    var maxValue = MiscUtils.ValueToText(wave.GetProperty_XReal(countPoints - 1));
                    var errorMessage = $"Value is out of range. Range for this wave is: {minValue} < x < {maxValue}";
                    ShowError(errorMessage);
                    e.Item.X = prevCursor.X;
                }
            }

            if (prevCursor.Y != e.Item.Y)
            {
                if (MiscUtils.IsBetween(yPos, yMin, yMax))
                {
                    cursor.SetProperty_YVal(yPos);
                    cursor.SetProperty_XVal(wave.GetProperty_XValue(yPos));

                    // Keeps the X outcome in Item1 so a successful X edit is not lost when Y is
                    // applied as well.
                    result = Tuple.Create(result?.Item1, (bool?)true);
                }
                else
                {
                    var errorMessage = $"Value is out of range. Range for this wave is: " +
                                       $"{MiscUtils.ValueToText(yMin)} < x < {MiscUtils.ValueToText(yMax)}";
                    ShowError(errorMessage);
                    e.Item.Y = prevCursor.Y;
                }
            }

            if (result != null && (result.Item1 == true || result.Item2 == true))
            {
                Notify_UpdateCursorValues();
                Notify_UpdatePanelControls();
                Charts?.GetProperty_ViewManager().InvalidateWindows();
            }
        }

        /// <summary>
        /// Maps each notification code to its refresh. The four chart-state codes share one branch:
        /// all request a full update of the measurement table except
        /// ChartMeasurementsNowUnavailable, which passes false. InvalidChart does nothing, and
        /// unlisted codes are ignored.
        /// </summary>
        private void ProcessNotification(IViewNotification notification)
        {
            switch (notification.GetCode())
            {
                case ViewNotificationCodes.UpdateCursorValues:
                    Notify_UpdateCursorValues();
                    break;
                case ViewNotificationCodes.UpdateWaveMeasurementValues:
                    Notify_UpdateWaveMeasurementValues();
                    break;
                case ViewNotificationCodes.UpdateWavesList:
                    Notify_UpdateWavesList();
                    break;
                case ViewNotificationCodes.UpdatePanelControls:
                    Notify_UpdatePanelControls();
                    break;
                case ViewNotificationCodes.InvalidChart:
                    Notify_InvalidChart();
                    break;
                case ViewNotificationCodes.ChartMeasurementsNowAvailable:
                case ViewNotificationCodes.ChartSimulationCompleted:
                case ViewNotificationCodes.ChartSimulationStarted:
                case ViewNotificationCodes.ChartMeasurementsNowUnavailable:
                    var isChartMeasurementsUnavailable = notification.GetCode() == ViewNotificationCodes.ChartMeasurementsNowUnavailable;
                    Notify_UpdateMeasurementsList(isChartMeasurementsUnavailable == false);
                    Notify_UpdateAddExpressionMeasurementButton();
                    break;
            }
        }

        private void Notify_UpdateAddExpressionMeasurementButton()
        {
            (AddExpressionMeasurementCommand as RelayCommand<object>)?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Statistics are recomputed after the table update because the selected measurement or its
        /// values may have changed.
        /// </summary>
        private void Notify_UpdateMeasurementsList(bool fullUpdate)
        {
            ExpressionMeasurementTableViewModel.UpdateMeasurementsList(ActiveChart, fullUpdate);
            UpdateStatistics();
        }

        private void Notify_InvalidChart()
        {
        }

        /// <summary>
        /// Moves each cursor that is attached to a wave onto the wave by recomputing its Y from its
        /// current X, then rebuilds the cursor rows and the waveform measurements from the updated
        /// state.
        /// </summary>
        private void Notify_UpdatePanelControls()
        {
            if (ActiveChart != null)
            {
                for (int index = 0; index < ActiveChart.GetProperty_CursorCount(); index++)
                {
                    if (IsCursorNotNull(ActiveChart.GetProperty_CursorInterface(index)))
                    {
                        var cursor = ActiveChart.GetProperty_CursorInterface(index);
                        var wave = cursor?.GetProperty_WaveInterface();
                        if (wave != null)
                        {
                            var yValue = wave.GetProperty_YValue(cursor.GetProperty_XVal());
                            cursor.SetProperty_YVal(yValue);
                        }
                    }
                }
            }

            Notify_UpdateCursorValues();
            Notify_UpdateWaveMeasurementValues();
        }

        /// <summary>
        /// A cursor counts as present only when it exists and is attached to a wave; a cursor
        /// without a wave is treated as absent everywhere.
        /// </summary>
        private bool IsCursorNotNull(SDF.IMeasurementCursor cursor)
        {
            return cursor != null && cursor.GetProperty_WaveInterface() != null;
        }

        /// <summary>
        /// For digital waves, 1.1f gives "Z", 0.5 gives "X", 0.8 gives "1" and 0.2 gives "0". The
        /// third-state test only matches a Y that holds exactly the widened float 1.1f. Analog
        /// values are formatted with MaxPrecision digits.
        /// </summary>
        private string TextForYCursorValue(double y, bool isDigital)
        {
            if (isDigital)
            {
                if (y == DigitalValueThirdState)
                    return DigitalCursorValueThirdState;
                if (y == DigitalValueUndefined)
                    return DigitalCursorValueUndefined;
                return y > DigitalValueUndefined ? DigitalCursorValueOne : DigitalCursorValueZero;
            }

            return MiscUtils.ValueToTextWithPrecision(y, MaxPrecision);
        }

        /// <summary>
        /// Builds a display row whose X and Y are text, so the user can edit them and
        /// Cursors_ItemChanged can parse them back.
        /// </summary>
        private Cursor CreateCursor(CursorIndex index, string waveName, double x, double y, bool isDigital)
        {
            return new Cursor()
            {
                Index = index,
                WaveName = waveName,
                X = MiscUtils.ValueToTextWithPrecision(x, MaxPrecision),
                Y = TextForYCursorValue(y, isDigital)
            };
        }

        /// <summary>
        /// X is converted with the chart's scale mode and log base; Y is used as stored. The clone
        /// becomes the revert snapshot for edits of this row. When cursor A has no wave, no row is
        /// added and prevCursorA keeps its previous value.
        /// </summary>
        private void CreateCursorA()
        {
            if (ActiveChart != null && IsCursorNotNull(CursorA))
            {
                double xreal = MiscUtils.GetAxisValue(CursorA.GetProperty_XVal(), ActiveChart.GetProperty_XScaleMode(), ActiveChart.GetProperty_LogScaleBase());
                double yreal = CursorA.GetProperty_YVal();
                var waveA = CursorA.GetProperty_WaveInterface();
                string waveName = waveA.GetProperty_Name();
                var cursorA = CreateCursor(CursorIndex.A, waveName, xreal, yreal, waveA.IsDigital());
                Cursors.Add(cursorA);
                prevCursorA = cursorA.Clone();
            }
        }

        private void CreateCursorB()
        {
            if (ActiveChart != null && IsCursorNotNull(CursorB))
            {
                var xreal = MiscUtils.GetAxisValue(CursorB.GetProperty_XVal(), ActiveChart.GetProperty_XScaleMode(), ActiveChart.GetProperty_LogScaleBase());
                var yreal = CursorB.GetProperty_YVal();
                var waveB = CursorB.GetProperty_WaveInterface();
                string waveName = waveB.GetProperty_Name();
                var cursorB = CreateCursor(CursorIndex.B, waveName, xreal, yreal, waveB.IsDigital());
                Cursors.Add(cursorB);
                prevCursorB = cursorB.Clone();
            }
        }

        /// <summary>
        /// Clears and rebuilds the cursor rows, A before B so the order is stable, then recomputes
        /// the cursor-to-cursor rows. Finally each cursor that has a wave is repainted through the
        /// plot that holds its wave.
        /// </summary>
        private void Notify_UpdateCursorValues()
        {
            if (ActiveChart == null)
            {
                return;
            }

            Cursors.Clear();

            CreateCursorA();
            CreateCursorB();
            CalculateMeasurement();

            for (int index = 0; index < ActiveChart.GetProperty_CursorCount(); index++)
            {
                if (IsCursorNotNull(ActiveChart.GetProperty_CursorInterface(index)))
                {
                    // Finds the plot that contains the cursor's wave and paints that plot's
                    // measurement cursor data to the screen.
                    var cursorData = ActiveChart.GetPlotByWave(ActiveChart.GetProperty_CursorInterface(index).GetProperty_WaveInterface()).GetProperty_MeasurementCursorData();
                    ActiveChart.GetProperty_Painter().Export_ToScreen_Paint(cursorData);
                }
            }
        }

        /// <summary>
        /// The first row is always the B minus A delta: X is the difference in axis units, and Y is
        /// added only for analog waves. For A at (1, 2) and B at (3, 5), X is 2 and the value is 3.
        /// When the waves are analog and both cursors sit on the same wave instance, min, max and
        /// average follow. When the x units are exactly "s", AC RMS, RMS and frequency are added as
        /// well.
        /// </summary>
        private void CalculateMeasurement()
        {
            if (ActiveChart == null)
            {
                return;
            }

            CursorsWaveMeasurement.Clear();

            // The early return is taken when either cursor is missing, because the lines below
            // read both of them.
            if (!IsCursorNotNull(CursorA) || !IsCursorNotNull(CursorB))
            {
                return;
            }

            var cursorWaveA = CursorA.GetProperty_WaveInterface();
            var cursorWaveB = CursorB.GetProperty_WaveInterface();
            // Treated as digital if either cursor's wave is digital; the Y delta and every further
            // row are then left out.
            bool isDigital = (cursorWaveA != null && cursorWaveA.IsDigital()) || (cursorWaveB != null && cursorWaveB.IsDigital());
            double xreal2 = MiscUtils.GetAxisValue(CursorB.GetProperty_XVal(), ActiveChart.GetProperty_XScaleMode(), ActiveChart.GetProperty_LogScaleBase());
            double xreal1 = MiscUtils.GetAxisValue(CursorA.GetProperty_XVal(), ActiveChart.GetProperty_XScaleMode(), ActiveChart.GetProperty_LogScaleBase());
            double deltaX = xreal2 - xreal1;
            double deltaY = CursorB.GetProperty_YVal() - CursorA.GetProperty_YVal();
            var deltaXMeasurement = new Measurement(MiscUtils.DeltaTypeStrings[BasicTypes.TDeltaType.eBminusA]);
            deltaXMeasurement.X = MiscUtils.ValueToTextWithPrecision(deltaX, MaxPrecision);
            if (!isDigital)
            {
                deltaXMeasurement.Value = MiscUtils.ValueToTextWithPrecision(deltaY, MaxPrecision);
            }

            CursorsWaveMeasurement.Add(deltaXMeasurement);

            if (!isDigital && ReferenceEquals(cursorWaveA, cursorWaveB))
            {
                CursorsWaveMeasurement.Add(GetMeasurement(BasicTypes.TDeltaType.eMinBtoA, ActiveChart));
                CursorsWaveMeasurement.Add(GetMeasurement(BasicTypes.TDeltaType.eMaxBtoA, ActiveChart));
                CursorsWaveMeasurement.Add(GetMeasurement(BasicTypes.TDeltaType.eAverageBtoA, ActiveChart));
                if (ActiveChart.GetProperty_XUnits()?.Equals("s", StringComparison.InvariantCulture) == true)
                {
                    CursorsWaveMeasurement.Add(GetMeasurement(BasicTypes.TDeltaType.eAcRmsBtoA, ActiveChart));
                    CursorsWaveMeasurement.Add(GetMeasurement(BasicTypes.TDeltaType.eRmsBtoA, ActiveChart));
                    // Frequency is the inverse of the cursor spacing: a deltaX of -0.002 gives
                    // 500, shown as "500Hz". Cursors at the same X give smallestDataValue instead
                    // of dividing by zero.
                    double val = deltaX == 0.0 ? smallestDataValue : Math.Abs(1.0 / deltaX);

                    var freq = GetMeasurement(BasicTypes.TDeltaType.eFrequency, ActiveChart);
                    freq.X = MiscUtils.ValueToTextWithPrecision(val, MaxPrecision) + "Hz";
                    CursorsWaveMeasurement.Add(freq);
                }
            }
        }

        /// <summary>
        /// Runs the scan between the cursors for this measurement type and formats the result with
        /// its display name and MaxPrecision digits.
        /// </summary>
        private Measurement GetMeasurement(BasicTypes.TDeltaType deltaType, SDF.IChart chart)
        {
            double val = ProcessValuesBetweenCursors(chart, deltaType);
            return GetMeasurement(deltaType, chart, val);
        }

        private Measurement GetMeasurement(BasicTypes.TDeltaType deltaType, SDF.IChart chart, double val)
        {
            var measurement = new Measurement(MiscUtils.DeltaTypeStrings[deltaType],
                                              MiscUtils.ValueToTextWithPrecision(val, MaxPrecision));
            return measurement;
        }

        /// <summary>
        /// Scans cursor A's wave between the two cursors. The cursors are ordered into xLow and
        /// xHigh, and the scan starts from the low cursor's own X and Y, not from a sample. With
        /// samples at x = 0, 1, 2, 3, 4 and cursors at 1.5 and 3.5, samples 0 and 1 are skipped,
        /// segments 1.5–2 and 2–3 are added, and sample 4 is clamped to 3.5 with the high cursor's
        /// Y before returning. Cursors at the same X return cursor A's Y for every measurement
        /// type.
        /// </summary>
        private double ProcessValuesBetweenCursors(SDF.IChart chart, BasicTypes.TDeltaType deltaItem)
        {
            double cursorAAxisValue = MiscUtils.GetAxisValue(CursorA.GetProperty_XVal(), chart.GetProperty_XScaleMode(),
                chart.GetProperty_LogScaleBase());
            double cursorBAxisValue = MiscUtils.GetAxisValue(CursorB.GetProperty_XVal(), chart.GetProperty_XScaleMode(),
                chart.GetProperty_LogScaleBase());
            double val = CursorA.GetProperty_YVal();
            if (cursorAAxisValue == cursorBAxisValue)
            {
                return val;
            }

            double xLow, yAtxLow, xHigh, yAtxHigh;

            if (cursorAAxisValue < cursorBAxisValue)
            {
                xLow = cursorAAxisValue;
                yAtxLow = CursorA.GetProperty_YVal();
                xHigh = cursorBAxisValue;
                yAtxHigh = CursorB.GetProperty_YVal();
            }
            else
            {
                xLow = cursorBAxisValue;
                yAtxLow = CursorB.GetProperty_YVal();
                xHigh = cursorAAxisValue;
                yAtxHigh = CursorA.GetProperty_YVal();
            }

            var x1 = xLow;
            var y1 = yAtxLow;
            var intSum = 0.0;
            var minVal = largestDataValue;
            var maxVal = -largestDataValue;
            var biasValue = 0.0;

            // measuring RMS value with bias Y value
            if (deltaItem == BasicTypes.TDeltaType.eAcRmsBtoA)
            {
                // AC RMS first computes the average over the same span by recursion and subtracts
                // it from every Y before squaring.
                biasValue = ProcessValuesBetweenCursors(chart, BasicTypes.TDeltaType.eAverageBtoA);
            }

            // Holds the segment's two end Ys plus the running extreme, so one Min or Max call
            // updates the extreme per segment.
            var vals = new double[3];

            for (int i = 0; i < CursorA.GetProperty_WaveInterface().GetProperty_PointCount(); i++)
            {
                double x2 = CursorA.GetProperty_WaveInterface().GetProperty_XReal(i);
                // Samples at or left of the current point are skipped, which also drops every
                // sample before the low cursor.
                if (x2 <= x1)
                {
                    continue;
                }

                double yAtx2;
                if (x2 < xHigh)
                {
                    // x2 value is lower than second (which is greater) cursor's value
                    yAtx2 = CursorA.GetProperty_WaveInterface().GetProperty_YPlot(i);
                }
                else
                {
                    // x2 value is greater than second (which is greater) cursor's value,
                    // so we use values corresponding to the second (which is greater) cursor.
                    x2 = xHigh;
                    // The last segment ends exactly at the high cursor and uses that cursor's Y,
                    // so the span never passes xHigh.
                    yAtx2 = yAtxHigh;
                }

                vals[0] = y1;
                vals[1] = yAtx2;
                double isum;
                double yLow, yHigh;

                switch (deltaItem)
                {
                    case BasicTypes.TDeltaType.eAverageBtoA:
                        // The running area divided by the width covered so far gives the average;
                        // for example, an area of 6 over a width of 3 gives 2.
                        intSum += MiscUtils.IntegrationSegmentArea(x1, y1, x2, yAtx2);

                        if (x2 != xLow)
                        {
                            val = intSum / (x2 - xLow);
                        }
                        else
                        {
                            val = 0.0;
                        }
                        break;
                    case BasicTypes.TDeltaType.eAcRmsBtoA:
                    case BasicTypes.TDeltaType.eRmsBtoA:
                        if (deltaItem == BasicTypes.TDeltaType.eAcRmsBtoA)
                        {
                            yLow = y1 - biasValue;
                            yHigh = yAtx2 - biasValue;
                        }
                        else
                        {
                            yLow = y1;
                            yHigh = yAtx2;
                        }

                        // Squared values are integrated and the square root of the mean is taken;
                        // a squared area of 27 over a width of 3 gives 3.
                        intSum += MiscUtils.IntegrationSegmentArea(x1, yLow * yLow, x2, yHigh * yHigh);

                        isum = x2 - xLow;
                        if (isum != 0.0)
                        {
                            val = Math.Sqrt(intSum / isum);
                        }
                        else
                        {
                            val = 0.0;
                        }
                        break;
                    case BasicTypes.TDeltaType.eMinBtoA:
                        vals[2] = minVal;
                        minVal = vals.Min();
                        val = minVal;
                        break;
                    case BasicTypes.TDeltaType.eMaxBtoA:
                        vals[2] = maxVal;
                        maxVal = vals.Max();
                        val = maxVal;
                        break;
                }

                // Reaching the high cursor ends the scan. If the samples stop before xHigh, the
                // loop ends and the last value is returned; if no sample lies right of xLow,
                // cursor A's Y is returned.
                if (x2 == xHigh)
                {
                    return val;
                }

                x1 = x2;
                y1 = yAtx2;
            }

            return val;
        }

        /// <summary>
        /// Refreshes the six waveform measurements of the active wave over the visible x range.
        /// With no chart, a TDR chart or no active wave, the values are cleared instead. On a log x
        /// axis the stored limits are exponents: base 10 with XMin -3 and XMax 0 gives 0.001 to 1.
        /// The y range comes from the plot's cellular limits in the all-plots view and from the
        /// axis scale otherwise.
        /// </summary>
        private void Notify_UpdateWaveMeasurementValues()
        {
            if (ActiveChart == null
                || ActiveChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_TDR
                || ActiveChart.GetProperty_ActiveWave() == null)
            {
                ClearDataInWaveMeasurementsList();
                return;
            }

            // Rebuilding the rows here guarantees that each First lookup below finds its type:
            // either every enum type is present exactly once, or the six rows were just recreated.
            if (!IsMeasurementsListCorrect())
            {
                InitWaveMeasurementsListView();
            }

            WaveMeasurementsCaption = "Waveform - " + ActiveChart.GetProperty_ActiveWave().GetProperty_Name();

            BasicTypes.TCoord min = new BasicTypes.TCoord() { X = 0, Y = 0 };
            BasicTypes.TCoord max = new BasicTypes.TCoord() { X = 0, Y = 0 };

            if (ActiveChart.GetProperty_XScaleMode() == BasicTypes.TScaleMode.eLog)
            {
                min.X = Math.Pow(ActiveChart.GetProperty_LogScaleBase(), ActiveChart.GetProperty_XMin());
                max.X = Math.Pow(ActiveChart.GetProperty_LogScaleBase(), ActiveChart.GetProperty_XMax());
            }
            else
            {
                min.X = ActiveChart.GetProperty_XMin();
                max.X = ActiveChart.GetProperty_XMax();
            }

            var wave = ActiveChart.GetProperty_ActiveWave();
            var axis = ActiveChart.GetPlotByWave(wave).GetAxisForWave(wave);
            var unitsString = axis.GetUnitsString(wave);

            if (ActiveChart.GetProperty_View() == BasicTypes.TChartView.eAllPlots)
            {
                double cellularYMin, cellularYMax;
                // The plot's y state is computed before its cellular limits are read.
                axis.GetProperty_ParentPlot().GetState_YMinMax();
                cellularYMin = axis.GetProperty_ParentPlot().GetProperty_CellularYMin();
                cellularYMax = axis.GetProperty_ParentPlot().GetProperty_CellularYMax();

                min.Y = cellularYMin;
                max.Y = cellularYMax;
            }
            else
            {
                axis.GetScaleDetails(ref min.Y, ref max.Y);
            }

            var riseMeasurement = Measurements.First(item => item.Type == WaveMeasurementType.RiseTime);
            var fallMeasurement = Measurements.First(item => item.Type == WaveMeasurementType.FallTime);
            double rise = 0, fall = 0;
            // Rise and fall times, like the base and top lines below, are not computed for Fourier
            // charts; "-" is shown then, and also when the wave reports failure.
            if (!ActiveChart.GetProperty_FourierFlag() &&
                ActiveChart.GetProperty_ActiveWave().GetRiseFallTime(min, max, ref rise, ref fall))
            {
                riseMeasurement.Value = MiscUtils.ValueToText(rise);
                fallMeasurement.Value = MiscUtils.ValueToText(fall);
            }
            else
            {
                riseMeasurement.Value = "-";
                fallMeasurement.Value = "-";
            }

            var minMeasurement = Measurements.First(item => item.Type == WaveMeasurementType.Min);
            BasicTypes.TCoord minVal = new BasicTypes.TCoord() { X = 0, Y = 0 };
            // Minimum and maximum are shown with 3 digits, followed by the axis units for Y and
            // the chart's x units for X.
            if (ActiveChart.GetProperty_ActiveWave().GetMinimum(min, max, ref minVal))
            {
                minMeasurement.Value = MiscUtils.ValueToTextWithPrecision(minVal.Y, 3) + unitsString;
                minMeasurement.X = MiscUtils.ValueToTextWithPrecision(minVal.X, 3) + ActiveChart.GetProperty_XUnits();
            }
            else
            {
                minMeasurement.Value = "-";
                minMeasurement.X = string.Empty;
            }

            var maxMeasument = Measurements.First(item => item.Type == WaveMeasurementType.Max);
            if (ActiveChart.GetProperty_ActiveWave().GetMaximum(min, max, ref minVal))
            {
                maxMeasument.Value = MiscUtils.ValueToTextWithPrecision(minVal.Y, 3) + unitsString;
                maxMeasument.X = MiscUtils.ValueToTextWithPrecision(minVal.X, 3) + ActiveChart.GetProperty_XUnits();
            }
            else
            {
                maxMeasument.Value = "-";
                maxMeasument.X = string.Empty;
            }

            var baseLineMeasurement = Measurements.First(item => item.Type == WaveMeasurementType.BaseLine);
            var topLineMeasurement = Measurements.First(item => item.Type == WaveMeasurementType.TopLine);
            double baseVal = 0, topVal = 0;
            if (!ActiveChart.GetProperty_FourierFlag() &&
                ActiveChart.GetProperty_ActiveWave().GetLineValues(min, max, ref baseVal, ref topVal))
            {
                baseLineMeasurement.Value = MiscUtils.ValueToTextWithPrecision(baseVal, 3) + unitsString;
                topLineMeasurement.Value = MiscUtils.ValueToTextWithPrecision(topVal, 3) + unitsString;
            }
            else
            {
                baseLineMeasurement.Value = "-";
                topLineMeasurement.Value = "-";
            }
        }

        /// <summary>
        /// Each body ends with a line break and Join adds another, so the sections are separated by
        /// a blank line.
        /// </summary>
        private void CopyAllData()
        {
            var cursorData = GetCursorData();
            var measurementsData = GetMeasurementsData();
            var waveformData = GetWaveformData();
            Clipboard.SetText(string.Join(Environment.NewLine, cursorData, measurementsData, waveformData));
        }

        private void CopyWaveformData()
        {
            Clipboard.SetText(GetWaveformData());
        }

        private void CopyCursorData()
        {
            var cursorData = GetCursorData();
            var measurementsData = GetMeasurementsData();
            Clipboard.SetText(string.Join(Environment.NewLine, cursorData, measurementsData));
        }

        private string GetWaveformData()
        {
            var header = GenerateHeader(WaveMeasurementsCaption);
            var body = GenerateBody(Measurements);
            return string.Join(Environment.NewLine, header, body);
        }

        private string GetCursorData()
        {
            var header = GenerateHeader("Measurement Cursors");
            var body = GenerateBody(Cursors);
            return string.Join(Environment.NewLine, header, body);
        }

        /// <summary>
        /// Builds comma-separated rows by reflection from the properties that carry
        /// ClipboardAttribute, ordered by the attribute's Order. The first item also produces a
        /// header row from the attribute Name, or from the property name when Name is null. A null
        /// value becomes an empty field. An empty sequence gives an empty string with no header.
        /// </summary>
        private string GenerateBody<T>(IEnumerable<T> items)
        {
            var isFirstItem = true;
            var result = new StringBuilder();
            foreach (var item in items)
            {
                var propertyList = item.GetType().GetProperties()
                    .Select(x => new { Property = x, Attribute = x.GetCustomAttributes(typeof(ClipboardAttribute), false).FirstOrDefault() as ClipboardAttribute })
                    .Where(i => i.Attribute != null).OrderBy(i => i.Attribute.Order);

                if (isFirstItem)
                {
                    var csvHeader = string.Join(ClipboardValueSeparator, propertyList.Select(x => x.Attribute.Name ?? x.Property.Name));
                    result.AppendLine(csvHeader);
                    isFirstItem = false;
                }

                var body = string.Join(ClipboardValueSeparator, propertyList.Select(x => x.Property.GetValue(item)));
                result.AppendLine(body);
            }
            return result.ToString();
        }

        private string GetMeasurementsData()
        {
            return GenerateBody(CursorsWaveMeasurement);
        }

        /// <summary>
        /// The border is as long as the title: "Measurement Cursors" has 19 characters, so 19
        /// asterisks are written above and below it.
        /// </summary>
        private string GenerateHeader(string title)
        {
            var border = new string('*', title.Length);
            return string.Join(Environment.NewLine, border, title, border);
        }

        /// <summary>
        /// Copies of the cursor rows taken at the last rebuild; edits of the rows are compared
        /// against them and reverted to them.
        /// </summary>
        private Cursor prevCursorA;
        private Cursor prevCursorB;

        /// <summary>
        /// Adds each selected wave to the active chart as a copy of the source wave with the same
        /// name; names with no matching source wave are skipped. Emptiness is checked before
        /// adding, so the initial X grid is set only when the chart had no plotted waves. The
        /// windows are redrawn and the collection is marked modified even if nothing was added.
        /// </summary>
        private void AddWave()
        {
            if (Charts == null || ActiveChart == null)
            {
                return;
            }

            var isEmpty = ActiveChart.GetProperty_PlottedWaveCount() == 0;

            foreach (var wave in SelectedWaves)
            {
                var sourceWave = ActiveChart.GetProperty_SourceWaveByName(wave.Name);

                if (sourceWave == null) continue;

                var plottedWave = sourceWave.MakeCopy();
                plottedWave.CreateWaveFromRef();
                ActiveChart.ShowWave(plottedWave, false, false, false);
            }

            if (isEmpty)
            {
                ActiveChart.SetState_InitialGridX();
            }

            Charts.GetProperty_ViewManager().InvalidateWindows();
            Charts.SetProperty_Modified(true);
        }

        private void EditSourceData()
        {
            Charts?.GetProperty_Commands().SourceData(new StringBuilder());
        }

        /// <summary>
        /// Recreates the six rows in a fixed order and resets the caption; the values stay empty
        /// until the next refresh.
        /// </summary>
        private void InitWaveMeasurementsListView()
        {
            Measurements.Clear();
            Measurements.Add(new WaveMeasurement(WaveMeasurementType.RiseTime, "Rise Time"));
            Measurements.Add(new WaveMeasurement(WaveMeasurementType.FallTime, "Fall Time"));
            Measurements.Add(new WaveMeasurement(WaveMeasurementType.Min, "Min"));
            Measurements.Add(new WaveMeasurement(WaveMeasurementType.Max, "Max"));
            Measurements.Add(new WaveMeasurement(WaveMeasurementType.BaseLine, "Base Line"));
            Measurements.Add(new WaveMeasurement(WaveMeasurementType.TopLine, "Top Line"));

            WaveMeasurementsCaption = "Waveform Measurements";
        }

        /// <summary>
        /// Keeps the rows but clears their values, so the table layout stays in place while no wave
        /// is active.
        /// </summary>
        private void ClearDataInWaveMeasurementsList()
        {
            WaveMeasurementsCaption = "Waveform Measurements";

            foreach (var measurement in Measurements)
            {
                measurement.ClearMeasurements();
            }
        }

        /// <summary>
        /// True only when the number of rows equals the number of enum values and each value
        /// appears in exactly one row.
        /// </summary>
        private bool IsMeasurementsListCorrect()
        {
            return measurementTypes.Length == Measurements.Count && measurementTypes.All(type =>
                Measurements.Count(item => item.Type == type) == 1);
        }

        void InitExpressionMeasurementTable()
        {
            // The table calls UpdateStatistics through OnUpdate, so the statistics follow changes
            // in the table.
            ExpressionMeasurementTableViewModel = new ExpressionMeasurementTableViewModel() { OnUpdate = UpdateStatistics };
        }

        private void InitStatistics()
        {
            // Change events are suppressed while the list is refilled from the engine's statistic
            // names.
            using (Statistics.DeclareSuppressChangeEventsBlock())
            {
                Statistics.Clear();
                var names = SimDataEngineImports.GetStatisticsValueNames();
                foreach (var name in names)
                    Statistics.Add(new StatisticsModel() { Type = name });
            }
        }

        /// <summary>
        /// Blanks all values when no enabled measurement is selected. Otherwise the engine's
        /// results are assigned by position up to the shorter list: with 5 names and 3 results, the
        /// last 2 rows keep their old values.
        /// </summary>
        private void UpdateStatistics()
        {
            if (SelectedExpressionMeasurement == null || !SelectedExpressionMeasurement.Enabled)
            {
                foreach (var statistic in Statistics)
                {
                    statistic.Value = string.Empty;
                }
                return;
            }

            var result = SimDataEngineImports.GetStatisticsValues(
                SelectedExpressionMeasurement.Values.Select(x => x.DoubleValue).ToList());

            for (int index = 0; index < result.Count && index < Statistics.Count; index++)
            {
                Statistics[index].Value = result[index];
            }
        }

        /// <summary>
        /// The expression table is created before the statistics, because
        /// SelectedExpressionMeasurement reads it.
        /// </summary>
        private void InitData()
        {
            InitWaveMeasurementsListView();
            InitExpressionMeasurementTable();
            InitStatistics();
        }

        /// <summary>
        /// Lists the name of every source wave of the active chart, then shows the count in
        /// NameTest.
        /// </summary>
        private void Notify_UpdateWavesList()
        {
            if (Charts == null || ActiveChart == null)
            {
                return;
            }

            if (Waves != null)
            {
                Waves.Clear();
                var countWaves = ActiveChart.GetProperty_SourceWaveCount();
                for (var i = 0; i < countWaves; i++)
                {
                    Waves.Add(new Wave()
                    {
                        Name = ActiveChart.GetProperty_SourceWave(i).GetProperty_Name()
                    });
                }
            }

            NameTest = Waves?.Count().ToString();
        }

        /// <summary>
        /// Selects the chart wave of cursor A when its wave name matches the row, otherwise that of
        /// cursor B; rows whose name matches neither are ignored.
        /// </summary>
        private void ChangeCurrentWave(Cursor cursor)
        {
            if (cursor == null || Charts == null || ActiveChart == null)
            {
                return;
            }

            SDF.IPlottedWave wave = null;
            if (TryGetWave(CursorA, cursor.WaveName, out wave) ||
                TryGetWave(CursorB, cursor.WaveName, out wave))
            {
                Charts.GetProperty_ViewManager().SelectWave(wave);
            }
        }

        /// <summary>
        /// Succeeds only when the cursor exists, has a wave and that wave's name equals waveName;
        /// on failure the out value is null.
        /// </summary>
        private bool TryGetWave(
            SDF.IMeasurementCursor cursor,
            string waveName,
            out SDF.IPlottedWave wave)
        {
            wave = cursor?.GetProperty_WaveInterface();
            if (wave != null && waveName.Equals(wave.GetProperty_Name()))
            {
                return true;
            }

            wave = null;
            return false;
        }

        /// <summary>
        /// Both the index and the wave name must match, so a row whose cursor has since moved to
        /// another wave finds no chart cursor.
        /// </summary>
        private SDF.IMeasurementCursor GetMeasurementCursor(string waveName, CursorIndex index)
        {
            if (index == CursorIndex.A && IsCursorNotNull(CursorA) &&
               CursorA.GetProperty_WaveInterface().GetProperty_Name() == waveName)
            {
                return CursorA;
            }

            if (index == CursorIndex.B && IsCursorNotNull(CursorB) &&
                CursorB.GetProperty_WaveInterface().GetProperty_Name() == waveName)
            {
                return CursorB;
            }

            return null;
        }

        /// <summary>
        /// Returns the snapshot for the row's index when its wave name still matches, otherwise
        /// null.
        /// </summary>
        private Cursor GetPrevCursor(string waveName, CursorIndex index)
        {
            if (index == CursorIndex.A && prevCursorA.WaveName == waveName)
            {
                return prevCursorA;
            }

            if (index == CursorIndex.B && prevCursorB.WaveName == waveName)
            {
                return prevCursorB;
            }

            return null;
        }
    }
}
