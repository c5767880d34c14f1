/*
 * Holds one report view model per network class, keeps an overall pass/fail flag and a failed-net
 * total, and runs two report-export dialogs. The constructor wraps each incoming class as a
 * super-class or plain report and initializes it. Update refreshes layers and every report,
 * recomputes status and marks the full-report settings view stale. The full-report command
 * rebuilds that view only when it is stale, shows the dialog, saves settings, computes per-class
 * values for the selected nets and starts generation without awaiting it. Generation errors are
 * logged through the repository and shown in a message box.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Extensions;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.View;
using SIAnalyzer.UI.ViewModels.ImageGeneration;
using Resource = SIAnalyzer.UI.Properties.Resource;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels
{
	public class FullReportViewModel : ViewModelBase, IDisposable, IItemTree
	{
		#region Private fields

		private readonly IMessenger messenger;
		private readonly ISIARepository repository;
		private readonly IMainViewModel mainViewModel;

		private ICommand showMainCommand;
		private ICommand showReportViewCommand;
		private ICommand saveReportCommand;

		/// <summary>
		/// Starts empty, so status and totals work before any reports are assigned.
		/// </summary>
		private ObservableCollectionEx<IItemTree> items = new ObservableCollectionEx<IItemTree>();
		private bool isResultPassed;
		private IEnumerable<ILayerInfoItem> layersStack = new List<ILayerInfoItem>();

		private IItemTree selectedReport;

		/// <summary>
		/// Set by Update and cleared once the full-report view is rebuilt. It starts false, so
		/// opening the full-report dialog before any Update reaches the exception check with no
		/// view built.
		/// </summary>
		private bool needResetFullSettingsView;

		private FullReportSettingsViewModel fullReportSettingsViewModel;
		private FullReportSettingsView fullReportSettingsView;

		private ReportSettingsViewModel reportSettingsViewModel;
		private ReportImageGenerator reportImageGenerator;

		#endregion

		#region ICommands

		/// <summary>
		/// Each command is created on first access and cached, so bindings always receive the same
		/// instance.
		/// </summary>
		public ICommand ShowMainCommand => showMainCommand ?? (showMainCommand = new SimpleCommand(ShowMainAction));

		public ICommand SaveFullReportCommand =>
			saveReportCommand ?? (saveReportCommand = new SimpleCommand(ShowSaveFullReportDialogAction));

		public ICommand ShowReportViewCommand =>
			showReportViewCommand ?? (showReportViewCommand = new RelayCommand<object>(ShowReportViewAction));

		/// <summary>
		/// Forwards only when the main view model is an SIAnalyzerViewModel and the sender is a
		/// ReportViewModel; any other sender is ignored.
		/// </summary>
		private void ShowReportViewAction(object sender)
		{
			if (mainViewModel is SIAnalyzerViewModel viewModel)
			{
				if(sender is ReportViewModel reportViewModel)
					viewModel.ReportCommand.Execute(reportViewModel);
			}
		}

		/// <summary>
		/// Show the dialog for saving a summary report
		/// </summary>
		private void ShowSaveFullReportDialogAction()
		{
			//initially create full report settings control and its dependencies, if it was not done
			if (needResetFullSettingsView)
			{
				// The settings view model is created once and reused, but its settings are reread
				// on every rebuild.
				fullReportSettingsViewModel = fullReportSettingsViewModel ?? new FullReportSettingsViewModel(messenger, repository);
				fullReportSettingsViewModel.ReadSettings(repository, messenger);
				// Only reports with results contribute. Super-class reports add just the nets that
				// have a result and are selected, and plain reports add all their nets. For
				// example, a super-class with 3 nets, 2 with results and 1 of those selected, adds
				// 1 net.
				IEnumerable<IEnumerable<NetworkViewModel>> networks = Items.Cast<ReportViewModel>()
					.Where(x => x.HasResults)
					.Select(x => x is SuperNetClassReportViewModel superClass
						? superClass.Items.Cast<ReportItemViewModel>()
							.Where(net => net.HasResult && net.IsSelected)
							.Select(report => report.NetworkViewModel)
						: x.Items.Cast<ReportItemViewModel>()
							.Select(report => report.NetworkViewModel));
				List<NetworkViewModel> networksForSelect = new List<NetworkViewModel>();
				foreach (var networkCollection in networks)
				{
					networksForSelect.AddRange(networkCollection);
				}
				
				fullReportSettingsViewModel.SetItems(networksForSelect);
				// A fresh view is built on each rebuild and bound to the reused view model.
				fullReportSettingsView = new FullReportSettingsView
				{
					DataContext = fullReportSettingsViewModel
				};
				needResetFullSettingsView = false;
			}
			
			if (fullReportSettingsViewModel == null || fullReportSettingsView == null)
			{
				throw new Exception("Report was not properly updated");
			}

			// Read once before the dialog opens; the dialog's enable check tests this same
			// reference, so it is false when it is null or empty.
			var selectedNets = fullReportSettingsViewModel.GetSelectedNetsDictionary();
			bool createReport = DialogContentPresenter.Show(
				fullReportSettingsView,
				Resource.SIAnalyzer_ReportSettings,
				null,
				516,
				528,
				false,
				null,
				() => selectedNets?.Any() ?? false,
				false,
				Resource.SIAnalyzer_GenerateReport,
				null,
				true);

			// Settings are saved whatever the dialog result, including when it is cancelled.
			repository.SaveReportSettings(fullReportSettingsViewModel.ReportSettings);

			if (createReport && selectedNets?.Any() == true)
			{
				var categorizedSelectedNets = new Dictionary<string, string[]>();

				foreach (var item in selectedNets)
				{
					// Matches on the network class model id. A key with no matching report is
					// skipped and gets no calculated values.
					var report = Items
					.Cast<ReportViewModel>()
					.FirstOrDefault(x => x.Model.Model.Id.Equals(item.Key));

					if (report != null)
					{
						categorizedSelectedNets.Add(item.Key, report.CalculateNetClassMinMaxForExport(item.Value));
					}
				}

				fullReportSettingsViewModel.SetNetClassCalculatedValues(categorizedSelectedNets);


				// GenerateFullReport is async void, so this returns at its first await and the
				// dialog method does not wait for the report.
				GenerateFullReport(fullReportSettingsViewModel);
			}
		}

		/// <summary>
		/// Unlike the full-report dialog, this builds a new view on every call. It creates its view
		/// model once, passing this instance to it.
		/// </summary>
		public void ShowSaveReportDialog()
		{
			//initially create report settings control and its dependencies, if it was not done

			reportSettingsViewModel = reportSettingsViewModel ?? new ReportSettingsViewModel(messenger, repository, this);
			reportSettingsViewModel.ReadSettings(repository, messenger);
			ReportSettingsView reportSettingsView = new ReportSettingsView();
			reportSettingsView.DataContext = reportSettingsViewModel;

			bool createReport = DialogContentPresenter.Show(
				reportSettingsView,
				Resource.SIAnalyzer_ReportSettings,
				null,
				516,
				440,
				false,
				null,
				null,
				false,
				Resource.SIAnalyzer_GenerateReport,
				null,
				true);
			// As with the full report, settings are saved even when the dialog is cancelled.
			repository.SaveReportSettings(reportSettingsViewModel.ReportSettings);
			if (createReport && reportSettingsViewModel.GetSelectedNetsDictionary().Any())
			{
				GenerateReport(reportSettingsViewModel);
			}
		}

		private void ShowMainAction()
		{
			if (mainViewModel is SIAnalyzerViewModel viewModel)
			{
				viewModel.MainCommand.Execute(this);
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Every incoming item is cast to NetworkClassViewModel, so an item of any other type
		/// throws InvalidCastException here.
		/// </summary>
		public FullReportViewModel(IMessenger messenger, ISIARepository repository, IMainViewModel mainViewModel, IEnumerable<IItemTree> items)
		{
			this.messenger = messenger;
			this.repository = repository;
			this.mainViewModel = mainViewModel;
			this.reportImageGenerator = new ReportImageGenerator();

			ObservableCollectionEx<IItemTree> subItems = new ObservableCollectionEx<IItemTree>();
			foreach (NetworkClassViewModel networkClass in items.Cast<NetworkClassViewModel>())
			{
				if (networkClass.IsSuperClass)
				{
					SuperNetClassReportViewModel superNetClassReportViewModel = new SuperNetClassReportViewModel(messenger, repository, this.mainViewModel, networkClass);
					superNetClassReportViewModel.Initialize();
					subItems.Add(superNetClassReportViewModel);
				}
				else
				{
					ReportViewModel reportViewModel = new ReportViewModel(repository, messenger, this.mainViewModel, networkClass);
					reportViewModel.Initialize();
					subItems.Add(reportViewModel);
				}
			}

			// Going through the setter also computes the initial pass/fail state.
			Items = subItems;
		}

		/// <summary>
		/// The order matters: layers are loaded first, each report is updated, and only then is
		/// status computed from the fresh results.
		/// </summary>
		public void Update()
		{
			// If the main view model is not an SIAnalyzerViewModel, null preferences are passed to
			// the repository.
			LayersStack = repository.GetLayersInfo((mainViewModel as SIAnalyzerViewModel)?.DimPreferences).ToList();

			foreach (ReportViewModel item in Items.Cast<ReportViewModel>())
				item.Update();

			GetResultStatus();

			// TotalFailedNets has no backing field, so the UI is notified by hand after the
			// reports change.
			RaisePropertyChanged(nameof(TotalFailedNets));

			// Forces the next full-report dialog to rebuild its net list from the updated results.
			needResetFullSettingsView = true;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Is there any report ready 
		/// </summary>
		public bool HasResults => Items.Cast<ReportViewModel>().Any(x => x.HasResults);

		/// <summary>
		/// Layers stack
		/// </summary>
		public IEnumerable<ILayerInfoItem> LayersStack
		{
			get => layersStack;
			set => Set(ref layersStack, value);
		}

		/// <summary>
		/// Reports collection
		/// </summary>
		public ObservableCollectionEx<IItemTree> Items
		{
			get => items;
			set
			{
				// Replacing the collection recomputes the pass/fail flag.
				Set(ref items, value);
				GetResultStatus();
			}
		}

		/// <summary>
		/// Are results Passed? Initial state - true; will be set to false if some reports were Failed
		/// </summary>
		public bool IsResultPassed
		{
			get => isResultPassed;
			set => Set(ref isResultPassed, value);
		}

		/// <summary>
		/// UI currently selected report (or net class)
		/// </summary>
		public IItemTree SelectedReport
		{
			get => selectedReport;
			set => Set(ref selectedReport, value);
		}

		/// <summary>
		/// Total failed nets count from the reports (zero if no results are available)
		/// </summary>
		public int TotalFailedNets => GetTotalFailedNets();

		#endregion

		#region Private methods

		#region IDisposable

		public void Dispose()
		{
		}

		#endregion

		/// <summary>
		/// Select a report by network class for showing in UI
		/// </summary>
		/// <param name="netClass"></param>
		public void SetReportViewModel(NetworkClassViewModel netClass)
		{
			// Matching uses the report's Model equality with the class. If nothing matches, the
			// selection stays unchanged.
			var report = Items.Cast<ReportViewModel>().FirstOrDefault(x => x.Model.Equals(netClass));
			if (report != null)
			{
				SelectedReport = report;
				report.Update();
			}
		}
		/// <summary>
		/// Select a report by network class and selected network for showing in UI
		/// </summary>
		/// <param name="netClass"></param>
		/// <param name="net"></param>
		public void SetReportViewModel(NetworkClassViewModel netClass, NetworkViewModel net)
		{
			// The as-cast yields null when the matched report is not a super-class report, so the
			// call then does nothing.
			var report = Items.Cast<ReportViewModel>().FirstOrDefault(x => x.Model.Equals(netClass)) as SuperNetClassReportViewModel;
			if (report != null)
			{
				SelectedReport = report;
				report.SelectedNet = net;
			}
		}

		/// <summary>
		/// Set overall result status
		/// </summary>
		private void GetResultStatus()
		{
			IEnumerable<ReportViewModel> reports = Items.Cast<ReportViewModel>();
			// Fails only when some report both has results and has failures. An empty list counts
			// as passed. For example, reports with FailedNumber 0 and 3 pass if the one with 3 has
			// no results.
			if (reports.Any() && reports.Any(reportViewModel => reportViewModel.HasResults && reportViewModel.FailedNumber > 0))
			{
				IsResultPassed = false;
			}
			else
			{
				IsResultPassed = true;
			}
		}

		/// <summary>
		/// Calculate total failed nets number
		/// </summary>
		/// <returns></returns>
		private int GetTotalFailedNets()
		{
			// Sums FailedNumber from every report, including reports without results.
			int total = 0;

			IEnumerable<ReportViewModel> reports = Items.Cast<ReportViewModel>();

			if (reports.Any())
			{
				foreach (ReportViewModel report in reports)
				{
					total += report.FailedNumber;
				}
			}

			return total;
		}

		/// <summary>
		/// Images are generated before the file is written. Any exception from either step is
		/// caught here, because an async void method cannot surface it to the caller.
		/// </summary>
		private async void GenerateReport(IReport dataReport)
		{
			try
			{
				await reportImageGenerator.GenerateReportImages(dataReport, repository, Items, LayersStack.Count(), SelectedReport);
				await repository.GenerateReportFile(dataReport);
			}
			catch (Exception ex)
			{
				repository.LogSimulationError(ex);
				MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Same flow as GenerateReport, except the full-report image step is not given the selected
		/// report.
		/// </summary>
		private async void GenerateFullReport(IReport dataReport)
		{
			try
			{
				await reportImageGenerator.GenerateFullReportImages(dataReport, repository, Items, LayersStack.Count());
				await repository.GenerateFullReportFile(dataReport);
			}
			catch (Exception ex)
			{
				repository.LogSimulationError(ex);
				MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		#endregion
	}
}
