/*
 * Drives a full analysis report covering every network: it builds a combined report view model and
 * one per network, starts rendering the graph view, and summarizes which networks failed. Saving
 * shows a settings dialog, then loads the analysis report through the repository. It then captures
 * graph and network-details bitmaps for each report and exports the result to HTML. The save and
 * the cancel and switch commands share one cancellation token source, and SaveReportInProgress is
 * raised for the whole export.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.View;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.UI.ViewModels.ViewModelItems;
using PDNAnalyzer.Contracts.Repositories;
using Infrastructure.Messaging.Interfaces;
using WpfGraphControl.Extensions;
using System.Windows;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.UI.Properties;

namespace PDNAnalyzer.UI.ViewModels
{
    public class FullReportViewModel : ViewModelBase
    {
        private readonly IMainViewModel mainViewModel;
        private readonly FrameworkElement view;
        private readonly IPDNADocument document;
        private readonly IPDNARepository repository;
        /// <summary>
        /// Rendering starts in the constructor and the task is awaited only during a save, so the
        /// graph can finish in the background before the user asks for a report.
        /// </summary>
        private readonly Task<FrameworkElement> graphViewTask;
        private readonly FrameworkElement networkDetailsView;
        /// <summary>
        /// Replaced on every save, so cancelling acts on the most recent save only; it stays null
        /// until the first save, which is why CancelSaveReport uses a null-conditional call.
        /// </summary>
        private CancellationTokenSource saveReportCancellationTokenSource;
        private ICommand switchToPlaneViewCommand;
        private ICommand openNetworkReportCommand;
        private ICommand saveReportCommand;
        private ICommand cancelSaveCommand;
        private string countFailedSimulationResults;
        private bool isAllSimulationPassed;
        private bool saveReportInProgress;

        public FullReportViewModel(IMainViewModel mainViewModel, NetworkViewModel[] networkViewModels, FrameworkElement view, IPDNADocument document, IPDNARepository repository, IMessenger messenger)
            : base(messenger)
        {
            this.mainViewModel = mainViewModel;
            this.view = view;
            this.document = document;
            this.repository = repository;
            NetworkViewModels = networkViewModels;
            // First() throws on an empty array, so at least one network view model must be
            // supplied. This combined view model has SelectedNetworkSourceNodeNames set to null
            // and backs the shared graph and details views built below.
            NetworkFullReportViewModel = new NetworkReportViewModel(new TreeViewCommandData { NetworkViewModel = networkViewModels.First(), View = view }, mainViewModel,
                            document, repository, messenger, true)
            { SelectedNetworkSourceNodeNames = null };
            // One report view model per network; during a save each exported report looks up its
            // own entry here to get its node selection and details view.
            NetworkReportViewModels = networkViewModels.Select(networkViewModel => new NetworkReportViewModel(new TreeViewCommandData { NetworkViewModel = networkViewModel, View = view }, mainViewModel,
                document, repository, messenger, true)).ToArray();
            // Not awaited here; the task is kept so the save can reuse the finished view.
            graphViewTask = CreateReportHelper.CreateGraphView(NetworkFullReportViewModel.TreeViewNetGraph, null, view);
            networkDetailsView = CreateReportHelper.CreateNetworkDetailsView(NetworkFullReportViewModel, view);
            InitProperties();
        }

        public NetworkViewModel[] NetworkViewModels { get; }

        public NetworkReportViewModel[] NetworkReportViewModels { get; set; }

        public NetworkReportViewModel NetworkFullReportViewModel { get; set; }

        public string CountFailedSimulationResults
        {
            get => countFailedSimulationResults;
            set => Set(ref countFailedSimulationResults, value);
        }

        public bool IsAllSimulationPassed
        {
            get => isAllSimulationPassed;
            set => Set(ref isAllSimulationPassed, value);
        }

        public bool SaveReportInProgress
        {
            get => saveReportInProgress;
            set => Set(ref saveReportInProgress, value);
        }

        /// <summary>
        /// Each command is created on first access and then cached in its field.
        /// </summary>
        public ICommand CancelSaveReportCommand => cancelSaveCommand ?? (cancelSaveCommand = new SimpleCommand(CancelSaveReport));

        public ICommand SwitchToPlaneViewCommand => switchToPlaneViewCommand ?? (switchToPlaneViewCommand = new SimpleCommand(SwitchToPlaneView));

        /// <summary>
        /// The command parameter is the network to open; it is forwarded to the main view model's
        /// command proxy together with the current view and a true flag.
        /// </summary>
        public ICommand OpenNetworkReportCommand => openNetworkReportCommand ?? (openNetworkReportCommand =
                    new RelayCommand<NetworkViewModel>(parameter => mainViewModel.CommandProxy.ExecuteCommand("SwitchToReportView", new Tuple<TreeViewCommandData, bool>(new TreeViewCommandData { NetworkViewModel = parameter, View = view }, true))));

        public ICommand SaveReportCommand => saveReportCommand ?? (saveReportCommand = new SimpleCommand(SaveFullReport));

        private void InitProperties()
        {
            // All() over an empty sequence is true, so networks without a result are skipped and a
            // document with no results counts as passed.
            IsAllSimulationPassed = NetworkViewModels
               .Where(network => network.AnalyzeResult != null)
               .All(networkViewModel => networkViewModel.AnalyzeResult.Passed);
            var failedTestsNetworkViewModels = NetworkViewModels
                .Where(networkViewModel => networkViewModel.AnalyzeResult != null && !networkViewModel.AnalyzeResult.Passed)
                .ToArray();
            // Singular text is chosen unless more than one network failed. For example, one failed
            // network gives "1" with the singular text, and zero failures also uses the singular
            // text because 0 > 1 is false.
            var simulationNetText = failedTestsNetworkViewModels.Length > 1 ? Resource.PDNAnalyzer_NetsText : Resource.PDNAnalyzer_NetText;
            CountFailedSimulationResults = $"{failedTestsNetworkViewModels.Length} {simulationNetText}";
        }

        /// <summary>
        /// async void, so every failure must be handled inside the method; the catch blocks below
        /// do that.
        /// </summary>
        private async void SaveFullReport()
        {
            saveReportCancellationTokenSource = new();

            var reportSettingsViewModel = new SaveReportSettingsViewModel(document.ExportReportSettings, document.Networks.ToArray());
            var reportSettingsView = new ReportSettingsView { DataContext = reportSettingsViewModel };
            var dialogResult = DialogContentPresenter.Show(reportSettingsView, Resource.PDNAnalyzer_SaveReportSettings, width: 250, height: 400,
                      okButtonText: Resource.PDNAnalyzer_GenerateReportButtonText);
            // A dismissed dialog returns before the in-progress flag is raised, so the finally
            // block is not reached.
            if (!dialogResult)
            {
                return;
            }

            try
            {
                SaveReportInProgress = true;
                var exportReportSettings = (IExportReportSettings)document.ExportReportSettings;
                // Unchecked networks are excluded from the export. If the item list is null, the
                // ignore list is null too.
                exportReportSettings.IgnoreNetworkDataModels = reportSettingsViewModel.SaveReportNetworkItems?.Where(networkItem => !networkItem.IsChecked).Select(networkItem => networkItem.NetworkDataModel).ToArray();

                // DimPreferences is passed as null when the main view model is not a
                // PDNAnalyzerViewModel.
                await repository.LoadNetworkAnalyzeReportAsync(document, NetworkViewModels.Select(networkViewModel => networkViewModel.Model).ToArray(), 
                        (mainViewModel as PDNAnalyzerViewModel)?.DimPreferences, saveReportCancellationTokenSource.Token);
                // The token is checked between steps, so a cancel requested while a step ran is
                // noticed before the next step starts.
                TaskHelper.CheckCancellation(saveReportCancellationTokenSource.Token);

                // A completed task is read directly instead of being awaited again.
                var graphView = graphViewTask.IsCompleted ? graphViewTask.Result : await graphViewTask;
                repository.AnalyzeFullReport.FullGraphBitmap = await CreateReportHelper.GetGraphScreenShot(graphView);
                TaskHelper.CheckCancellation(saveReportCancellationTokenSource.Token);
                foreach (IAnalyzeReport analyzeReport in repository.AnalyzeFullReport.Reports)
                {
                    TaskHelper.CheckCancellation(saveReportCancellationTokenSource.Token);
                    // Reports are matched to view models by model equality. When no match exists,
                    // the screenshots receive a null selection and a null view model.
                    var reportViewModel = NetworkReportViewModels.FirstOrDefault(network => network.NetworkViewModel.Model.Equals(analyzeReport.Network));

                    analyzeReport.SetGraphBitmap(await CreateReportHelper.GetGraphScreenShot(graphView, reportViewModel?.SelectedNetworkSourceNodeNames));
                    analyzeReport.SetNetworkDetailsBitmap(await CreateReportHelper.GetNetworkDetailsScreenShot(networkDetailsView, reportViewModel));
                }

                TaskHelper.CheckCancellation(saveReportCancellationTokenSource.Token);
                await repository.ExportFullReportToHtmlAndOpenTargetDirectoryAsync(document, saveReportCancellationTokenSource.Token);
            }
            catch (OperationCanceledException ex)
            {
                // A cancelled save only writes the message to the console, with no dialog.
                Console.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                // Any other failure is shown to the user in an error dialog.
                Melnotro.Controls.Wpf.MessageBox.ShowError(ex.Message, Resource.PDNAnalyzer_ErrorDialogTitle);
            }
            finally
            {
                // Runs whether the save finished, was cancelled or failed, so the progress state
                // never stays set.
                SaveReportInProgress = false;
            }
        }

        private void SwitchToPlaneView()
        {
            // A running save is cancelled before the view is switched away from the report.
            CancelSaveReport();
            mainViewModel.CommandProxy.ExecuteCommand("SwitchToPlainView", null);
        }

        private void CancelSaveReport()
        {
            saveReportCancellationTokenSource?.Cancel();
        }
    }
}
