using System;
using System.IO;
using System.Threading.Tasks;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Schedule;
using ComponentSync.Server.Mapping;
using ComponentSync.Server.ViewModels.DataSources;
using ComponentSync.Server.ViewModels.Preview;
using Melnotro.Controls.Wpf;

namespace ComponentSync.Server.ViewModels
{
    /// <summary>
    /// The synchronization document's view model: the data source tree and the preview of the
    /// components of the tables selected in it, over one configuration and its mapper, the
    /// configuration's destination and, once saved, its schedule. A change of the configuration
    /// modifies the document.
    /// </summary>
    public class MainViewModel : NotifyPropertyChangedBase
    {
        private static readonly RT_LoggerInterfaces.ILogger log = LoggerManager.GetLogger();
        private string filePath;

        public MainViewModel(SynchronizationConfiguration configuration)
            : this(configuration, ServiceLocator.CreateDefault())
        {
        }

        public MainViewModel(SynchronizationConfiguration configuration, ServiceLocator serviceLocator)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            ServiceLocator = serviceLocator;
            DataMapper = DataMapperFactory.CreateDataMapper(configuration, serviceLocator);
            DataSourcesEditorViewModel = new DataSourcesEditorViewModel(configuration, DataMapper);
            ComponentsPreviewViewModel = new ComponentsPreviewViewModel(configuration, serviceLocator);
            DestinationViewModel = new DestinationViewModel(configuration, serviceLocator.DialogManager, DXP.Edms.GetDxpServerManager);
            ScheduleCommand = new SimpleCommand(ShowScheduler, () => !string.IsNullOrEmpty(FilePath));

            DataSourcesEditorViewModel.SelectionChanged += OnDataSourcesSelectionChanged;
            ComponentsPreviewViewModel.DataLoadingErrorOccured += (sender, args) => DataSourcesEditorViewModel.SetError(args.Table, args.ErrorText);
            ComponentsPreviewViewModel.DataLoadingErrorFixed += (sender, args) => DataSourcesEditorViewModel.SetError(args.Table, null);
            Configuration.ConfigurationChanged += (sender, args) => DocumentModified?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DocumentModified;

        public event EventHandler SelectionChanged;

        public SynchronizationConfiguration Configuration { get; }

        public ServiceLocator ServiceLocator { get; }

        public IDataMapper DataMapper { get; }

        public DataSourcesEditorViewModel DataSourcesEditorViewModel { get; }

        public ComponentsPreviewViewModel ComponentsPreviewViewModel { get; }

        public DestinationViewModel DestinationViewModel { get; }

        /// <summary>
        /// Shows the schedule of the configuration's file (a document not saved yet has none).
        /// </summary>
        public System.Windows.Input.ICommand ScheduleCommand { get; }

        public string FilePath
        {
            get => filePath;
            set => Set(ref filePath, value);
        }

        /// <summary>
        /// Signs the server data in (a document without a server keeps its mapping as stored; the
        /// mapper then leaves each table not initialized) and maps the configuration's tables.
        /// </summary>
        public async Task InitializeAsync()
        {
            try
            {
                ServiceLocator.ServerDataProvider.Initialize(Array.Empty<Melnotro.Edp.SupplyChain.Contracts.PartProviders.IPartProvider>());
            }
            catch (Exception e)
            {
                log.Warn($"Server data are not available: {e.Message}");
                DestinationViewModel.HasDataLoadingError = true;
            }

            await DataMapper.InitializeForExistingMappingAndFixIssuesAsync();
        }

        /// <summary>
        /// The schedule of this configuration's file, run by the executor beside the plug-in, in
        /// the task scheduler's folder of the configuration's kind.
        /// </summary>
        public ISyncScheduleService GetScheduleService()
        {
            var kindFolder = Configuration is PartSyncConfiguration
                ? ComponentSync.Core.Constants.PartSyncTasksFolderName
                : ComponentSync.Core.Constants.ComponentSyncTasksFolderName;
            var executor = Path.Combine(Path.GetDirectoryName(typeof(MainViewModel).Assembly.Location) ?? string.Empty, Constants.ExecutorFileName);
            return new SyncScheduleService(ComponentSync.Core.Constants.MelnotroTasksFolderName + "\\" + kindFolder, FilePath, executor);
        }

        private void ShowScheduler()
        {
            ServiceLocator.DialogManager.DisplaySchedulerDialog(new SchedulerViewModel(GetScheduleService(), ServiceLocator.DialogManager));
        }

        private void OnDataSourcesSelectionChanged(object sender, EventArgs e)
        {
            ComponentsPreviewViewModel.DataSourceTables = DataSourcesEditorViewModel.GetDataSourceTablesInSelection();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
