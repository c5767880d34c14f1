/*
 * Hosts one synchronization configuration as a document in the DXP server framework, tying a
 * WinForms-hosted WPF editor to the file lifecycle. The constructor builds the view and announces
 * it. Initialize creates an empty configuration from the document kind and attaches a view model.
 * FileLoad swaps in a view model built from the file on disk, and FileSave writes its
 * configuration back. View model events drive the modified flag and property-pane refreshes, and a
 * close request records usage statistics.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Controls.Wpf;
using ComponentSync.Core;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Schedule;
using ComponentSync.Server.ViewModels;
using DXP;
using RT_AnalyticsMonitorInterface;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using IServerDocument = RT_ClientServerInterface.IServerDocument;
using LocalizedStrings = ComponentSync.Server.Resources.LocalizedStrings;

namespace ComponentSync.Server.ServerDocument
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IServerDocument))]
	public class ComponentSyncServerDocument : global::DXP.ServerDocument, IDisposable
	{
		private static readonly ILogger log = LoggerManager.GetLogger();

		/// <summary>
		/// Counts consecutive SetBeingClosed(true) calls so OnClosing runs once per closing
		/// sequence; SetBeingClosed(false) resets it to zero.
		/// </summary>
		private int beingClosedCalledTimes;
		/// <summary>
		/// May be null; each use goes through ?. so tracking is skipped without a monitor.
		/// </summary>
		private readonly IAnalyticsMonitor analyticsMonitor = ComponentSync.Core.Utility.GetAnalyticMonitor();

		public ComponentSyncServerDocument(
			IServerModule argServerModule,
			string kind,
			string fileName
		) : base(argServerModule, kind, fileName)
		{
			log.Debug($"Creating new document '{fileName}'");

			View = new ComponentSyncServerDocumentView("ComponentSyncConfigEditor", this);

			GlobalVars.Client.BroadcastNotification
			(
				new DXP.DocumentNotification
				(
					DocumentNotifications.DOCNOTIFY_VIEWCREATED,
					this,
					null
				)
			);
		}

		public ComponentSync.Server.ViewModels.MainViewModel MainViewModel
		{
			// Stored only as the DataContext of the WPF view inside the edit form, not in a field
			// here.
			get => View.MainViewModel;
			private set => View.MainViewModel = value;
		}

		public ComponentSyncServerDocumentView View { get; private set; }

		/// <summary>
		/// async void: the caller cannot await InitializeAsync, and its exceptions are not returned
		/// to the caller.
		/// </summary>
		public async void Initialize()
		{
			// An unknown kind throws here, before any view model is attached.
			var configuration = CreateConfiguration();

			MainViewModel = CreateMainViewModel(configuration);
			MainViewModel.DocumentModified += OnDocumentModified;
			MainViewModel.SelectionChanged += OnSelectionChanged;

			AddView(View);

			var fileName = GetFileName();
			// Only a file not yet on disk is initialized here; an existing file gets its model
			// through FileLoad.
			if (!File.Exists(fileName))
			{
				log.Debug($"'{fileName}' is new");
				await MainViewModel.InitializeAsync();
			}
		}

		protected override bool FileLoad()
		{
			var fileName = GetFileName();
			if (!File.Exists(fileName))
			{
				// A missing file counts as a successful load, keeping the empty configuration from
				// Initialize.
				return true;
			}

			log.Debug($"Loading configuration file {fileName}");

			SynchronizationConfiguration configuration;
			try
			{
				using (new WaitCursor())
				{
					configuration = SynchronizationConfiguration.LoadFromFile(fileName);
				}
			}
			catch (Exception e)
			{
				log.Error($"Error occurred while loading '{fileName}': \n {e}");
				// The user sees the file name without directory or extension, while the full
				// exception goes to the log.
				MessageBox.ShowError(
					string.Format(LocalizedStrings.Error_AnErrorOccuredWhileOpeningDocument, Path.GetFileNameWithoutExtension(fileName)),
					"Error");

				// Returning false leaves the current view model and modified flag untouched.
				return false;
			}

			SetModified(false);
			RecreateMainViewModel(configuration);
			return true;
		}

		/// <summary>
		/// Expects Initialize to have attached a model first, since handlers are detached from it.
		/// Moving the handlers stops the discarded model from marking the document modified.
		/// </summary>
		private async void RecreateMainViewModel(SynchronizationConfiguration configuration)
		{
			MainViewModel.DocumentModified -= OnDocumentModified;
			MainViewModel.SelectionChanged -= OnSelectionChanged;

			MainViewModel = CreateMainViewModel(configuration);
			MainViewModel.FilePath = GetFileName();

			MainViewModel.DocumentModified += OnDocumentModified;
			MainViewModel.SelectionChanged += OnSelectionChanged;

			// async void, so FileLoad can return true before this initialization finishes.
			await MainViewModel.InitializeAsync();
		}

		protected override bool FileSave(string argKind)
		{
			var fileName = GetFileName();

			log.Debug($"Saving file {fileName}");

			try
			{
				MainViewModel.Configuration.SaveToFile(fileName);
				MainViewModel.FilePath = fileName;
			}
			catch (Exception e)
			{
				log.Error($"Unexpected error while saving file {fileName}: \n{e}");
				// Rethrown to the caller, skipping SetModified(false) so the document stays marked
				// modified.
				throw;
			}

			SetModified(false);
			return true;
		}

		public override string SetFileName(string argFileName)
		{
			var oldFileName = base.SetFileName(argFileName);
			MainViewModel.FilePath = argFileName;

			return oldFileName;
		}

		public override void SetBeingClosed(bool argValue)
		{
			base.SetBeingClosed(argValue);

			// Example: true, true, false, true runs OnClosing on the first and fourth calls only.
			if (argValue)
			{
				beingClosedCalledTimes++;
				if (beingClosedCalledTimes == 1)
				{
					OnClosing();
				}
			}
			else
			{
				beingClosedCalledTimes = 0;
			}
		}

		private void OnClosing()
		{
			TrackStatistics(MainViewModel.Configuration);
		}

		public void Dispose()
		{
			GlobalVars.Client.BroadcastNotification
			(
				new DXP.DocumentNotification
				(
					DocumentNotifications.DOCNOTIFY_VIEWDESTROYED,
					this,
					null
				)
			);

			// Disposing the form also detaches its WPF view from the host.
			View.Form.Dispose();
		}

		#region Private Methods

		private void OnDocumentModified(object sender, EventArgs e)
		{
			SetModified(true);
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			NotifyViews(new DXP.ViewNotification
				(ViewNotifications.EDITORVIEWNOTIFY_SHOWDOCUMENTPROPERTIES));
		}

		private ComponentSync.Server.ViewModels.MainViewModel CreateMainViewModel(SynchronizationConfiguration configuration)
		{
			return new ComponentSync.Server.ViewModels.MainViewModel(configuration);
		}

		private SynchronizationConfiguration CreateConfiguration()
		{
			var kind = GetKind();
			switch (kind)
			{
				case "CmpSync":
					return new ComponentSyncConfiguration();
				case "PrtSync":
					return new PartSyncConfiguration();
				default:
					throw new NotSupportedException($"Not supported Kind of document: {kind}");
			}
		}

		private void TrackStatistics(SynchronizationConfiguration configuration)
		{
			// Unsaved documents, with an empty name or no file on disk, record nothing.
			if (string.IsNullOrEmpty(GetFileName()) || !File.Exists(GetFileName()))
			{
				return;
			}

			var partSyncConfiguration = configuration as PartSyncConfiguration;
			if (partSyncConfiguration != null)
			{
				analyticsMonitor?.TrackFeatureValue("CustomParts", "SourcesCount", partSyncConfiguration.DataSources.Count);

				// Reports each distinct price-break mapping count once: tables with 3, 3 and 5
				// mappings report 3 and 5.
				var priceBreakCounts = partSyncConfiguration.DataSources
					.SelectMany(
						dataSource => dataSource.Tables.OfType<PartDataSourceTable>(),
						(dataSource, table) => table.PriceBreaksMapping)
					.Select(priceBreaks => priceBreaks.Count())
					.Distinct();

				foreach (var priceBreakCount in priceBreakCounts)
				{
					analyticsMonitor?.TrackFeatureValue("CustomParts", "PriceBreaksCount", priceBreakCount);
				}

				var scheduledTask = MainViewModel.GetScheduleService().GetTask();
				analyticsMonitor?.TrackFeatureBoolean("CustomParts", "Scheduler", scheduledTask != null);
			}
		}
		#endregion Private Methods
	}
}
