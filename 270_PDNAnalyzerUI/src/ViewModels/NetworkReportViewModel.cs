/*
 * Drives the report page for one power network: it loads analysis results from the repository,
 * copies the report matching this network into bindable properties, and exports the report as HTML
 * with screenshots. The constructor takes the network model from the tree-view command data.
 * InitReportAsync must run before UpdatePropertiesAsync, because only InitReportAsync creates the
 * AnalyzeResultViewModel that UpdateAnalyzeResult writes into. The navigation commands first
 * cancel any load in progress through the shared CancellationTokenSource, then ask the main view
 * model's command proxy to change views. The network name joins the power net names, e.g. nets VCC
 * and 3V3 give "VCC, 3V3".
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using Microsoft.Msagl.WpfGraphControl.ViewModels;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Properties;
using PDNAnalyzer.UI.View;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace PDNAnalyzer.UI.ViewModels
{
    /// <summary>
    /// The view model for PDNAnalyzer.NetworkReport.
    /// </summary>
    public class NetworkReportViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Document passed to every repository call, so that loads, updates and exports all act on
        /// the same design.
        /// </summary>
        private readonly IPDNADocument document;
        private readonly IPDNARepository repository;
        /// <summary>
        /// Network whose report this view model shows; it is taken from the NetworkViewModel in the
        /// constructor and used to pick this network's report out of the repository's full report.
        /// </summary>
        private readonly INetworkDataModel networkDataModel;
        private readonly IMainViewModel mainViewModel;
        /// <summary>
        /// Chooses where the cancel command navigates: true returns to the full report view, false
        /// returns to the plane view.
        /// </summary>
        private readonly bool isFullReportItem;

        /// <summary>
        /// Designators of the network's source components; an entry is null when a source view
        /// model has no component.
        /// </summary>
        private string[] selectedNetworkSourceNodeNames;

        /// <summary>
        /// Replaced on each InitReportAsync call, so cancelling affects only the most recent load;
        /// it stays null until the first load starts.
        /// </summary>
        private CancellationTokenSource initReportCancellationTokenSource;
        /// <summary>
        /// Created by InitReportAsync and then changed in place by UpdateAnalyzeResult, which
        /// assumes it already exists.
        /// </summary>
        private AnalyzeResultViewModel analyzeResultViewModel;
        private IEnumerable<ILayerInfoItem> layerInfoItems;
        private IEnumerable<IAnalyzerGlobalSettingsItem> analyzerSettings;
        private bool showLoadingIndicator;
        private NetGraph treeViewNetGraph;
        private IEnumerable<IArtworkLayerItem> currentDensityArtworkLayers;
        private IEnumerable<IArtworkLayerItem> voltageDropArtworkLayers;
        private NetworkViewModel networkViewModel;
        /// <summary>
        /// Zero when no report in the repository matches this network.
        /// </summary>
        private double networkPower;
        private IEnumerable<IWorstMargins> worstMarginsInfoAbsolute;
        private IEnumerable<IWorstMargins> worstMarginsInfoPercent;
        private IEnumerable<IListOfViolations> listOfViolationsInfo;
        private IEnumerable<IVoltageSourcePerformanceSummary> voltageSourcePerformanceSummaryInfo;
        private IEnumerable<IVoltageSourcePinVoltageCurrentDetails> voltageSourcePinVoltageCurrentDetailsInfo;
        private IEnumerable<ILoadPerformanceSummary> loadPerformanceSummaryInfo;
        private IEnumerable<ILoadPinVoltageCurrentDetails> loadPinVoltageCurrentDetailsInfo;
        private IEnumerable<ISeriesElementPerformanceSummary> seriesElementPerformanceSummaryInfo;
        private IEnumerable<ISeriesElementPinVoltageCurrentDetails> seriesElementPinVoltageCurrentDetails;
        private IEnumerable<IFailedViaSummary> failedViaSummaryInfo;
        private IEnumerable<IExcessiveNonViaCurrentDensity> excessiveNonViaCurrentDensityInfo;
        private IEnumerable<IComponentDefinitionSummary> componentDefinitionSummariesInfo;

        private ICommand switchToPlaneViewCommand;
        private ICommand switchToFullReportViewCommand;
        private ICommand saveReportCommand;
        private ICommand cancelInitReportCommand;

        #endregion

        #region Constructor
        /// <summary>
        /// Class constructor.
        /// </summary>
        public NetworkReportViewModel(TreeViewCommandData data, IMainViewModel mainViewModel, IPDNADocument document, IPDNARepository repository,
            IMessenger messenger, bool isFullReportItem)
            : base(messenger)
        {
            // The constructor only stores its dependencies and reads the network; no data is
            // loaded until InitReportAsync is called.
            this.repository = repository;
            this.document = document;
            this.mainViewModel = mainViewModel;
            this.isFullReportItem = isFullReportItem;

            // The property is set first because the next line reads the model back through it.
            NetworkViewModel = data.NetworkViewModel;
            networkDataModel = NetworkViewModel.Model;

            // Stays null when the main view model is not a PDNAnalyzerViewModel, since the cast
            // then yields null.
            TreeViewNetGraph = (mainViewModel as PDNAnalyzerViewModel)?.GetNetGraph(data.View);
            // The array is built once here from the current source view models and is not rebuilt
            // when they change.
            SelectedNetworkSourceNodeNames = NetworkViewModel.SourceViewModels
                .Select(vm => vm.Component?.Designator).ToArray();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the network report name.
        /// </summary>
        public string ReportName => NetworkName + " " + Resource.PDNAnalyzer_Report;

        /// <summary>
        /// Gets the network name.
        /// </summary>
        public string NetworkName => networkDataModel == null ? null : networkDataModel.PowerNets.Count() <= 1
            ? networkDataModel.PowerNets.FirstOrDefault()?.Name ?? string.Empty
            : string.Join(", ", networkDataModel.PowerNets.Select(net => net.Name));

        /// <summary>
        /// Gets or sets the selected network source node names of net graph.
        /// </summary>
        public string[] SelectedNetworkSourceNodeNames
        {
            get { return selectedNetworkSourceNodeNames; }
            // Like the other setters in this class, this assigns through the base class's Set
            // helper rather than writing the field directly.
            set { Set(ref selectedNetworkSourceNodeNames, value); }
        }

        /// <summary>
        /// Gets the Dimensional Engine's Dimensional Preferences.
        /// </summary>
        public DimPreferences DimPreferences => (mainViewModel as PDNAnalyzerViewModel)?.DimPreferences;

        /// <summary>
        /// Gets or sets the AnalyzeResult's ViewModel.
        /// </summary>
        public AnalyzeResultViewModel AnalyzeResultViewModel
        {
            get { return analyzeResultViewModel; }
            set { Set(ref analyzeResultViewModel, value); }
        }

        /// <summary>
        /// Gets or sets the LayerInfo items.
        /// </summary>
        public IEnumerable<ILayerInfoItem> LayerInfoItems
        {
            get { return layerInfoItems; }
            set { Set(ref layerInfoItems, value); }
        }

        /// <summary>
        /// Gets or sets the Analyzer settings items.
        /// </summary>
        public IEnumerable<IAnalyzerGlobalSettingsItem> AnalyzerSettings
        {
            get { return analyzerSettings; }
            set { Set(ref analyzerSettings, value); }
        }

        /// <summary>
        /// Gets or sets whether to show loading indicator.
        /// </summary>
        public bool ShowLoadingIndicator
        {
            get { return showLoadingIndicator; }
            set { Set(ref showLoadingIndicator, value); }
        }

        /// <summary>
        /// Gets or sets the tree view net graph.
        /// </summary>
        public NetGraph TreeViewNetGraph
        {
            get { return treeViewNetGraph; }
            set { Set(ref treeViewNetGraph, value); }
        }

        /// <summary>
        /// Gets or sets the Current Density artwork layer items.
        /// </summary>
        public IEnumerable<IArtworkLayerItem> CurrentDensityArtworkLayers
        {
            get { return currentDensityArtworkLayers; }
            set { Set(ref currentDensityArtworkLayers, value); }
        }

        /// <summary>
        /// Gets or sets the Voltage Drop artwork layer items.
        /// </summary>
        public IEnumerable<IArtworkLayerItem> VoltageDropArtworkLayers
        {
            get { return voltageDropArtworkLayers; }
            set { Set(ref voltageDropArtworkLayers, value); }
        }

        /// <summary>
        /// Gets or sets the selected network view model.
        /// </summary>
        public NetworkViewModel NetworkViewModel
        {
            get { return networkViewModel; }
            set { Set(ref networkViewModel, value); }
        }

        /// <summary>
        /// Gets the network power.
        /// </summary>
        public double NetworkPower
        {
            get { return networkPower; }
            set { Set(ref networkPower, value); }
        }

        /// <summary>
        /// Gets or sets the WorstMarginsInfo items.
        /// </summary>
        public IEnumerable<IWorstMargins> WorstMarginsInfoAbsolute
        {
            get { return worstMarginsInfoAbsolute; }
            set { Set(ref worstMarginsInfoAbsolute, value); }
        }

        /// <summary>
        /// Gets or sets the Worst Margins In Percent info items.
        /// </summary>
        public IEnumerable<IWorstMargins> WorstMarginsInfoPercent
        {
            get { return worstMarginsInfoPercent; }
            set { Set(ref worstMarginsInfoPercent, value); }
        }

        /// <summary>
        /// Gets or sets the list of violations.
        /// </summary>
        public IEnumerable<IListOfViolations> ListOfViolationsInfo
        {
            get { return listOfViolationsInfo; }
            set { Set(ref listOfViolationsInfo, value); }
        }

        /// <summary>
        /// Gets or sets the Voltage Source Pin Performance Summary info items.
        /// </summary>
        public IEnumerable<IVoltageSourcePerformanceSummary> VoltageSourcePerformanceSummaryInfo
        {
            get { return voltageSourcePerformanceSummaryInfo; }
            set { Set(ref voltageSourcePerformanceSummaryInfo, value); }
        }

        /// <summary>
        /// Gets or sets the Voltage Source Pin Voltage Current details info items.
        /// </summary>
        public IEnumerable<IVoltageSourcePinVoltageCurrentDetails> VoltageSourcePinVoltageCurrentDetailsInfo
        {
            get { return voltageSourcePinVoltageCurrentDetailsInfo; }
            set { Set(ref voltageSourcePinVoltageCurrentDetailsInfo, value); }
        }

        /// <summary>
        /// Gets or sets the Load Pin Performance Summary info items.
        /// </summary>
        public IEnumerable<ILoadPerformanceSummary> LoadPerformanceSummaryInfo
        {
            get { return loadPerformanceSummaryInfo; }
            set { Set(ref loadPerformanceSummaryInfo, value); }
        }

        /// <summary>
        /// Gets or sets the Load Pin Voltage Current details info items.
        /// </summary>
        public IEnumerable<ILoadPinVoltageCurrentDetails> LoadPinVoltageCurrentDetailsInfo
        {
            get { return loadPinVoltageCurrentDetailsInfo; }
            set { Set(ref loadPinVoltageCurrentDetailsInfo, value); }
        }

        /// <summary>
        /// Gets or sets the Series Element Pin Performance Summary info items.
        /// </summary>
        public IEnumerable<ISeriesElementPerformanceSummary> SeriesElementPerformanceSummaryInfo
        {
            get { return seriesElementPerformanceSummaryInfo; }
            set { Set(ref seriesElementPerformanceSummaryInfo, value); }
        }

        /// <summary>
        /// Gets or sets the Series element Pin Voltage Current details info items.
        /// </summary>
        public IEnumerable<ISeriesElementPinVoltageCurrentDetails> SeriesElementPinVoltageCurrentDetails
        {
            get { return seriesElementPinVoltageCurrentDetails; }
            set { Set(ref seriesElementPinVoltageCurrentDetails, value); }
        }

        /// <summary>
        /// Gets or sets the failed via summary info items.
        /// </summary>
        public IEnumerable<IFailedViaSummary> FailedViaSummaryInfo
        {
            get { return failedViaSummaryInfo; }
            set { Set(ref failedViaSummaryInfo, value); }
        }

        /// <summary>
        /// Gets or sets the Excessive Non-Via Current Density summary items.
        /// </summary>
        public IEnumerable<IExcessiveNonViaCurrentDensity> ExcessiveNonViaCurrentDensityInfo
        {
            get { return excessiveNonViaCurrentDensityInfo; }
            set { Set(ref excessiveNonViaCurrentDensityInfo, value); }
        }

        /// <summary>
        /// Gets or sets the component definition summaries info items.
        /// </summary>
        public IEnumerable<IComponentDefinitionSummary> ComponentDefinitionSummariesInfo
        {
            get { return componentDefinitionSummariesInfo; }
            set { Set(ref componentDefinitionSummariesInfo, value); }
        }


        /// <summary>
        /// Gets the command used to switch to plane view.
        /// </summary>
        public ICommand SwitchToPlaneViewCommand => switchToPlaneViewCommand ??
            (switchToPlaneViewCommand = new SimpleCommand(SwitchToPlaneView));

        /// <summary>
        /// Gets the command used to switch to main report view.
        /// </summary>
        public ICommand SwitchToFullReportViewCommand => switchToFullReportViewCommand ??
            (switchToFullReportViewCommand = new RelayCommand<FrameworkElement>(SwitchToFullReportView));

        /// <summary>
        /// Gets the command used to save the network report.
        /// </summary>
        public ICommand SaveReportCommand => saveReportCommand ??
            (saveReportCommand = new RelayCommand<object[]>(async objects => await SaveReportActionAsync(objects)));

        /// <summary>
        /// Gets the command used to Cancel Init Report and turn to main report view.
        /// </summary>
        public ICommand CancelInitReportCommand => cancelInitReportCommand ??
                                     (cancelInitReportCommand = new RelayCommand<FrameworkElement>(CancelInitReportAndSwitchToView));

        /// <summary>
        /// Initializes the report.
        /// </summary>
        public async Task InitReportAsync()
        {
            // A new source is made per call, so a cancel issued during an earlier load does not
            // stop this one.
            initReportCancellationTokenSource = new CancellationTokenSource();
            // The result starts out marked as successful, and UpdateAnalyzeResult later overwrites
            // it with the repository's outcome for this network.
            AnalyzeResultViewModel = new AnalyzeResultViewModel() { Success = true };
            // The loading indicator stays on until the finally block, whether the load completes,
            // is cancelled or throws.
            ShowLoadingIndicator = true;

            try
            {
                // Tells the repository that the report is being shown before the load starts.
                repository.TrackState("ShowReport");
                
                // Loads the report for a one-element network array, passing the token so that the
                // navigation commands can stop the load.
                await repository.LoadNetworkAnalyzeReportAsync(document, new[] { networkDataModel }, DimPreferences, initReportCancellationTokenSource.Token);
                
                // Even if the repository returns without throwing, a cancel requested during the
                // load is turned into an OperationCanceledException here. The catch below handles
                // it and the dispatcher block is skipped, so the properties keep their old values.
                if (initReportCancellationTokenSource.IsCancellationRequested)
                {
                    initReportCancellationTokenSource.Token.ThrowIfCancellationRequested();
                }
                
                // The assignments run on the WPF dispatcher thread, which is where bound
                // properties are expected to change.
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    UpdateAnalyzeResult();

                    // The full report supplies the settings and layer tables shared by all
                    // networks, and the per-network report is picked from its Reports list.
                    var analyzerResult = repository.AnalyzeFullReport;
                    AnalyzerSettings = analyzerResult.AnalyzerSettings;
                    LayerInfoItems = analyzerResult.LayersInfo;

                    // The report is matched by equality of its Network with this view model's
                    // network; if no report matches, analyzerReport is null and the assignments
                    // below leave the tables empty.
                    var analyzerReport = analyzerResult.Reports.FirstOrDefault(report => Equals(report.Network, networkDataModel));
                    CurrentDensityArtworkLayers = analyzerReport?.CurrentDensityArtworkLayers;
                    VoltageDropArtworkLayers = analyzerReport?.VoltageDropArtworkLayers;
                    // The null-conditional chain falls back to 0.0 when no report matches.
                    NetworkPower = analyzerReport?.NetworkPower ?? default(double);
                    WorstMarginsInfoAbsolute = analyzerReport?.WorstMarginsInfoAbsolute;
                    WorstMarginsInfoPercent = analyzerReport?.WorstMarginsInfoPercent;
                    ListOfViolationsInfo = analyzerReport?.ListOfViolationsInfo;
                    VoltageSourcePerformanceSummaryInfo = analyzerReport?.VoltageSourcePerformanceSummaryInfo;
                    VoltageSourcePinVoltageCurrentDetailsInfo = analyzerReport?.VoltageSourcePinVoltageCurrentDetailsInfo;
                    LoadPerformanceSummaryInfo = analyzerReport?.LoadPerformanceSummaryInfo;
                    LoadPinVoltageCurrentDetailsInfo = analyzerReport?.LoadPinVoltageCurrentDetailsInfo;
                    SeriesElementPerformanceSummaryInfo = analyzerReport?.SeriesElementPerformanceSummaryInfo;
                    SeriesElementPinVoltageCurrentDetails = analyzerReport?.SeriesElementPinVoltageCurrentDetails;
                    FailedViaSummaryInfo = analyzerReport?.FailedViaSummaryInfo;
                    ExcessiveNonViaCurrentDensityInfo = analyzerReport?.ExcessiveNonViaCurrentDensityInfo;
                    ComponentDefinitionSummariesInfo = analyzerReport?.ComponentDefinitionSummariesInfo;
                });
            }
            catch (OperationCanceledException ex)
            {
                // A cancelled load is only written to the console; other exceptions are not caught
                // here and propagate to the caller after the finally block runs.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every exit path, so the indicator cannot stay on after a cancel or an
                // error.
                ShowLoadingIndicator = false;
            }
        }

        /// <summary>
        /// Updates network properties.
        /// </summary>
        public async Task UpdatePropertiesAsync()
        {
            // Asks the repository to refresh only the flagged report sections rather than
            // reloading the whole network report as InitReportAsync does.
            await repository.UpdateNetworkAnalyzeReportAsync(document, new[] { networkDataModel }, DimPreferences,
                ReportProperty.None | ReportProperty.WorstMarginsInfo | ReportProperty.WorstMarginsInfoPercent |
                ReportProperty.VoltageSourcePerformanceSummaryInfo | ReportProperty.LoadPerformanceSummaryInfo |
                ReportProperty.SeriesElementPerformanceSummaryInfo);

            // Settings and layer info are read again from the full report, since the update may
            // have replaced them.
            AnalyzerSettings = repository.AnalyzeFullReport.AnalyzerSettings;
            LayerInfoItems = repository.AnalyzeFullReport.LayersInfo;

            // The same Network equality lookup as in InitReportAsync; when nothing matches, both
            // worst-margin tables become null.
            WorstMarginsInfoAbsolute = repository.AnalyzeFullReport.Reports.FirstOrDefault(analyzeReport
                => object.Equals(analyzeReport.Network, networkDataModel))?.WorstMarginsInfoAbsolute;
            WorstMarginsInfoPercent = repository.AnalyzeFullReport.Reports.FirstOrDefault(analyzeReport
                => object.Equals(analyzeReport.Network, networkDataModel))?.WorstMarginsInfoPercent;

            // Throws a NullReferenceException if InitReportAsync has not run yet, because
            // AnalyzeResultViewModel is then still null.
            UpdateAnalyzeResult();
            // A null property name is the INotifyPropertyChanged convention for "all properties
            // changed", so bound views re-read every value, including the nested result fields
            // changed above.
            OnPropertyChanged(null);
        }

        #endregion

        #region Private Methods

        private void CancelInitReport()
        {
            // The null-conditional call makes this a no-op before the first load. Cancel only
            // signals the token; the running load notices it in the repository call or in the
            // check after that call.
            initReportCancellationTokenSource?.Cancel();
        }

        private void UpdateAnalyzeResult()
        {
            // Reads the stored analysis outcome for this document and network; a null result means
            // there is none to show.
            var result = repository.GetAnalyzeResults(document, networkDataModel);
            if (result == null)
            {
                // On a missing result, only the two flags are cleared; the density, voltage and
                // current fields keep any values from an earlier update.
                AnalyzeResultViewModel.Success = false;
                AnalyzeResultViewModel.Passed = false;
                return;
            }

            AnalyzeResultViewModel.Success = true;
            AnalyzeResultViewModel.Passed = result.Passed;
            AnalyzeResultViewModel.CurrentDensity = result.CurrentDensity;
            // The numeric density is also formatted as an engineering string in the unit currently
            // chosen on the main view model.
            AnalyzeResultViewModel.CurrentDensityStr = DensityValueHelper.ConvertDensityDoubleToEngineerString(result.CurrentDensity, mainViewModel.CurrentDensityUnit);
            AnalyzeResultViewModel.CurrentDensityPercent = result.CurrentDensityPercent;
            // The raw voltage drop is wrapped as a value in volts, and the via current below as a
            // value in amperes, for display through the dimensional types.
            AnalyzeResultViewModel.VoltageDrop = new ElectricVoltageValue(result.VoltageDrop, ElectricVoltageUnit.Volt);
            AnalyzeResultViewModel.VoltageDropPercent = result.VoltageDropPercent;
            AnalyzeResultViewModel.MaxViaCurrent = new ElectricCurrentValue(result.MaxViaCurrent, ElectricCurrentUnit.Ampere);
            AnalyzeResultViewModel.MaxViaCurrentPercent = result.MaxViaCurrentPercent;
        }

        private void SwitchToPlaneView()
        {
            // Cancelling first stops a report load that may still be running before this page is
            // left.
            CancelInitReport();
            // Routes navigation through the main view model's command proxy by command name; this
            // view carries no parameter, so null is passed.
            mainViewModel.CommandProxy.ExecuteCommand("SwitchToPlainView", null);
            
        }

        private void SwitchToFullReportView(FrameworkElement view)
        {
            CancelInitReport();
            // The clicked view element is passed on with the command so that the receiver gets the
            // element that raised it.
            mainViewModel.CommandProxy.ExecuteCommand("SwitchToFullReportView", view);
        }

        private void CancelInitReportAndSwitchToView(FrameworkElement view)
        {
            // Both branches cancel the load themselves, so this method only chooses which view to
            // return to.
            if (isFullReportItem)
            {
                SwitchToFullReportView(view);
                return;
            }
            
            SwitchToPlaneView();
        }

        /// <summary>
        /// The parameters are the UI elements to capture: index 0 is the graph canvas and index 1
        /// the network details view, as PrepareScreenshotsForReport expects.
        /// </summary>
        private async Task SaveReportActionAsync(object[] parameters)
        {
            // The settings dialog edits the document's shared ExportReportSettings, scoped to this
            // single network model.
            var viewModel = new SaveReportSettingsViewModel(document.ExportReportSettings, 
                new[] { NetworkViewModel.Model });

            var view = new ReportSettingsView
            {
                DataContext = viewModel
            };

            // Nothing is exported unless Show returns true, i.e. unless the user confirms with the
            // generate button.
            if (DialogContentPresenter.Show(view, Resource.PDNAnalyzer_SaveReportSettings, null, 250, 400,
                    okButtonText: Resource.PDNAnalyzer_GenerateReportButtonText))
            {
                // Clears the ignored-network setting on the shared export settings before
                // exporting.
                document.ExportReportSettings.IgnoreNetworkDataModels = null;
                // Screenshots are attached to the network's report object before the export call,
                // so the bitmaps are already on the report when the export runs.
                PrepareScreenshotsForReport(parameters);
                await repository.ExportToHtmlAndOpenTargetDirectoryAsync(document, networkDataModel);
            }
        }

        /// <summary>
        /// Needs at least two entries; fewer throws an index exception. An entry that is not a
        /// FrameworkElement is skipped, and only its bitmap is left unset.
        /// </summary>
        private void PrepareScreenshotsForReport(IReadOnlyList<object> frameworkElements)
        {
            // When the repository has no report for this network, there is nothing to attach the
            // images to, so the method returns without capturing anything.
            var analyzeReport = repository.GetAnalyzeReport(networkDataModel);
            if (analyzeReport == null)
            {
                return;
            }

            var graphCanvas = frameworkElements[0] as FrameworkElement;
            if (graphCanvas != null)
            {
                // Captures the graph canvas as an image and stores it on the report as the graph
                // bitmap.
                var graphBitmap = ScreenShotHelper.TakeScreenShot(graphCanvas);
                analyzeReport.SetGraphBitmap(graphBitmap);
            }

            var networkDetailsView = frameworkElements[1] as FrameworkElement;
            if (networkDetailsView != null)
            {
                // Captures the details view in the same way and stores it as the network details
                // bitmap.
                var networkDetailsBitmap = ScreenShotHelper.TakeScreenShot(networkDetailsView);
                analyzeReport.SetNetworkDetailsBitmap(networkDetailsBitmap);
            }
        }

        #endregion
    }
}
