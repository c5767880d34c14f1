using ComponentSync.Core.Configuration;
using ComponentSync.Core.Data;
using ComponentSync.Core.Export;
using ComponentSync.Core.Resources;
using NLog;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ComponentSync.Core.Execution
{
    /// <summary>
    /// Performs synchronization
    /// </summary>
    public class ComponentSyncExecutor : ISynchronizationExecutor
    {
        #region Constants and Fields

        /// <summary>
        /// Logger name to be used
        /// </summary>
        private const string LoggerName = "ComponentSyncExecutor";

        /// <summary>
        /// Name of configuration file
        /// </summary>
        public const string ConfigFileName = "dm-configuration.xml";

        /// <summary>
        /// Name of folder inside <see cref="TemporaryFolder"/> where CSV files are placed
        /// </summary>
        public const string SourceFilesFolderName = "Files";

        /// <summary>
        /// Name of zip file inside <see cref="TemporaryFolder"/> where results of export are stored
        /// </summary>
        public const string ZipFileName = "csv.zip";

        /// <summary>
        /// If text appears in server logs, then synchronization has not been accomplished
        /// </summary>
        private const string ErrorTextInLogs = "Synchronize operation failed";

        /// <summary>
        /// <see cref="NLog.Logger"/> instance to be used for logging
        /// </summary>
        private static readonly Logger log = LogManager.GetLogger(LoggerName);

        #endregion

        /// <summary>
        /// The factory is kept and used only in Execute. The login happens at that point, not
        /// during construction.
        /// </summary>
        internal ComponentSyncExecutor(ComponentSyncConfiguration configuration, string temporaryFolder, IComponentSyncServerClientFactory serverClientFactory)
        {
            NLogLoggerName = LoggerName;
            Configuration = configuration;
            TemporaryFolder = temporaryFolder;
            ServerClientFactory = serverClientFactory;
        }

        #region Public Properties

        /// <summary>
        /// Returns the synchronization configuration
        /// </summary>
        public ComponentSyncConfiguration Configuration { get; }

        /// <summary>
        /// Folder with temporary files
        /// </summary>
        public string TemporaryFolder { get; }

        /// <summary>
        /// True if stopping has been requested
        /// </summary>
        public bool IsStopping { get; private set; }

        /// <summary>
        /// <see cref="Logger"/> name to be used
        /// </summary>
        public string NLogLoggerName { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Carries out synchronization
        /// </summary>
        public SynchronizationResult Execute()
        {
            // inform about beginning of logging process
            RaiseProgress(string.Format(LocalizedStrings.Synchronization_Message_LogOn, Configuration.Destination.Name));

            // establish connection to destination
            IComponentSyncServerClient serverClient = null;
            // serverClient stays null if login fails, so the finally block only disposes a client
            // that was actually obtained.
            try
            {
                try
                {
                    serverClient = ServerClientFactory.LoginToServer(Configuration.Destination);
                }
                catch (SynchronizationException)
                {
                    // A SynchronizationException is passed on unchanged. Any other login error is
                    // logged and wrapped with a localized message.
                    throw;
                }
                catch (Exception ex)
                {
                    log.Error($"Cannot login to destination:\n{ex}");
                    throw new SynchronizationException(string.Format(LocalizedStrings.Synchronization_Error_CannotLogin, ex.Message), ex);
                }

                // read all CSV files
                ReadDataAndSaveToCsv(serverClient.IsPartChoicesSyncSupported);

                // generate eis configuration file
                GenerateEisConfigFile(serverClient.IsKeepLifecycleStateSupported, serverClient.IsPartChoicesSyncSupported);

                // compress files into zip archive
                CompressFiles();

                // execute eis import task
                ExecuteImportTaskAndWaitResult(serverClient);
            }
            finally
            {
                // Runs on success, on failure and on a user stop, because all of these leave by an
                // exception or fall through here.
                serverClient?.Dispose();
            }

            return SynchronizationResult.Success;
        }

        #endregion

        #region ISynchronizationExecutor Members

        /// <summary>
        /// Returns <see cref="CancellationTokenSource"/> if supported, <see langword="null"/> otherwise
        /// </summary>
        public CancellationTokenSource CancellationTokenSourceIfSupported => null;

        /// <summary>
        /// Occurs when progress changed
        /// </summary>
        public event EventHandler<SynchronizationProgressEventArgs> Progress;

        /// <summary>
        /// Suspends current thread before next attempt to check synchronization status (10 seconds)
        /// </summary>
        protected virtual void Delay()
        {
            // Blocks the calling thread for 10 seconds. It is virtual so that the wait between
            // status polls can be replaced.
            Task.Delay(TimeSpan.FromSeconds(10)).Wait();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Returns path to folder containing sources to be archived
        /// </summary>
        private string SourceFilesFolderPath => Path.Combine(TemporaryFolder, SourceFilesFolderName);

        /// <summary>
        /// Returns path to eis configuration file
        /// </summary>
        private string ConfigFilePath => Path.Combine(SourceFilesFolderPath, ConfigFileName);

        /// <summary>
        /// Returns path to zip file
        /// </summary>
        private string ZipFilePath => Path.Combine(TemporaryFolder, ZipFileName);

        private IComponentSyncServerClientFactory ServerClientFactory { get; }

        #endregion

        #region Private Methods

        private string[] GetAllMappedColumnNames(ComponentDataSourceTable table, bool isPartChoicesSyncSupported)
        {
            var mappedColumnNames = table.ParameterMappings.GetMappedColumnNames();

            if (isPartChoicesSyncSupported)
            {
                // Union with part choice columns removes duplicates. The Distinct that follows
                // covers the case where part choices are not supported.
                mappedColumnNames = mappedColumnNames.Union(table.PartChoiceMappings.GetMappedColumnNames()).ToArray();
            }

            return mappedColumnNames.Distinct().ToArray();
        }

        /// <summary>
        /// Executes sql of each <see cref="DataSourceTable"/> and saves result into corresponding csv file
        /// </summary>
        private void ReadDataAndSaveToCsv(bool isPartChoicesSyncSupported)
        {
            // create folder for sources
            Directory.CreateDirectory(SourceFilesFolderPath);

            // load data from each table
            foreach (DataSource dataSource in Configuration.DataSources)
            {
                log.Info($"Extracting data for {dataSource}");

                foreach (ComponentDataSourceTable table in dataSource.Tables.Cast<ComponentDataSourceTable>())
                {
                    RaiseProgress(string.Format(LocalizedStrings.Synchronization_Message_ExtractingDataForTable0, table));

                    // The file name must match the plmType written by EisConfigurationExporter,
                    // since both come from Utility methods on the same table.
                    var targetFile = Path.Combine(SourceFilesFolderPath, Utility.ToCsvFileName(table));

                    log.Info($"Extracting data from table '{table.FullName}' into '{Path.GetFileName(targetFile)}'");

                    DataSourceTableDataLoader dataLoader = table.GetDataLoader();

                    try
                    {
                        var mappedColumnNames = GetAllMappedColumnNames(table, isPartChoicesSyncSupported);
                        // The first line written is the header row taken from data.ColumnNames,
                        // followed by one line per row. An empty result still yields a header-only
                        // file.
                        using (DataSourceTableData data = dataLoader.LoadData(mappedColumnNames, null))
                        {
                            var rowCount = 0;
                            // write data into csv
                            using (var logger = new CsvExporter(targetFile))
                            {
                                // headers
                                logger.WriteLine(data.ColumnNames.Cast<object>().ToArray());

                                // content
                                foreach (var row in data.Rows)
                                {
                                    logger.WriteLine(row);
                                    rowCount++;
                                }
                            }
                            log.Info($"{rowCount} rows extracted.");
                        }
                    }
                    catch (SynchronizationStoppedByUserException)
                    {
                        // A user stop raised during loading must reach the caller as it is, not be
                        // wrapped as a load failure.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        log.Warn($"Error retrieving data from '{table}': {ex}");
                        // The first table that fails aborts the whole run. CSV files already
                        // written stay in the folder.
                        throw new SynchronizationException(string.Format(LocalizedStrings.Synchronization_Error_CannotLoadDataForTable01, table, ex.Message), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Generates and saves configration file
        /// </summary>
        private void GenerateEisConfigFile(bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            RaiseProgress(LocalizedStrings.Synchronization_Message_GeneratingConfig);

            log.Info($"Generating configuration file: dm-configuration.xml");
            EisConfigurationExporter.Export(Configuration, ConfigFilePath, isKeepLifecycleStateSupported, isPartChoicesSyncSupported);
        }

        /// <summary>
        /// Compresses all files (only configuration and csv files) into one zip file
        /// </summary>
        private void CompressFiles()
        {
            RaiseProgress(LocalizedStrings.Synchronization_Message_CompressingData);

            log.Info($"Compressing data into 'csv.zip'...");

            // delete previous file
            if (File.Exists(ZipFilePath))
            {
                // Removes a zip left by an earlier run, because CreateFromDirectory throws if the
                // target file already exists.
                File.Delete(ZipFilePath);
            }

            // compress
            ZipFile.CreateFromDirectory(SourceFilesFolderPath, ZipFilePath, CompressionLevel.Optimal, false, Encoding.UTF8);
        }

        /// <summary>
        /// Executes import task in portal, waits until finishes and handles the result
        /// </summary>
        private void ExecuteImportTaskAndWaitResult(IComponentSyncServerClient client)
        {
            RaiseProgress(LocalizedStrings.Synchronization_Message_SendingDataToServer);

            log.Info("Sending data to server...");

            try
            {
                client.StartCsvImport(ZipFilePath);
            }
            catch (Exception ex)
            {
                log.Error($"Error while sending data to server:\n{ex}");
                throw new SynchronizationException(string.Format(LocalizedStrings.Synchronization_Error_ErrorWhileSendingDataToServer, ex.Message), ex);
            }

            // From this point a stop request cannot throw right away. It only sets IsStopping, so
            // the server import can be stopped and its result collected.
            RaiseProgress(LocalizedStrings.Synchronization_InProgress, false);

            log.Info("Waiting for results from server...");

            // check status each 10 seconds until something is returned
            var status = ComponentSyncTaskStatus.InProgress;
            var taskResult = string.Empty;
            while (status == ComponentSyncTaskStatus.InProgress)
            {
                RaiseProgress(LocalizedStrings.Synchronization_InProgress, false);

                // StopImport is called again on every poll while the status stays InProgress.
                if (IsStopping)
                {
                    client.StopImport();
                }

                // The first status check comes only after a 10-second wait. Polling has no upper
                // time limit and ends only when the status leaves InProgress.
                Delay();
                try
                {
                    status = client.CheckImportStatus(out taskResult);
                }
                catch (Exception ex)
                {
                    log.Error($"Error occured while checking synchronization status:\n{ex}");
                    throw new SynchronizationException(string.Format(LocalizedStrings.Synchronization_Error_CheckState, ex.Message), ex);
                }
            }

            // get logs
            log.Info("Extracting server logs...");

            string logs = string.Empty;
            try
            {
                logs = client.LoadImportLogs();
            }
            catch (Exception ex)
            {
                log.Error($"Cannot load logs from server:\n{ex}");
                // The inner exception is not passed on here, so only its message survives in the
                // thrown exception.
                throw new SynchronizationException(string.Format(LocalizedStrings.Synchronization_Error_CannotLoadLogs, ex.Message));
            }
            log.Info($"Server logs extracted:\n\n" + logs);

            // handle task results
            switch (status)
            {
                case ComponentSyncTaskStatus.Success:
                    // Check if task failed according to logs
                    if (Configuration.Destination.IsCloud && logs.Trim().EndsWith(ErrorTextInLogs, StringComparison.InvariantCulture))
                    {
                        log.Fatal("Synchronization failed according to server logs");
                        throw new SynchronizationException(LocalizedStrings.Synchronization_Error_SynchronizationFailed);
                    }

                    // A stopped import that ends with Success is still reported as stopped by the
                    // user.
                    if (IsStopping)
                    {
                        log.Info("Synchronization has been stopped by user");
                        throw new SynchronizationStoppedByUserException();
                    }

                    log.Info("Synchronization accomplished successfully");
                    break;

                case ComponentSyncTaskStatus.Failed:
                    log.Fatal("Synchronization failed: " + taskResult);
                    throw new SynchronizationException(string.Format(LocalizedStrings.Synchronization_Error_SynchronizationFailed0, taskResult));

                // Any status other than Success or Failed is treated as an error once polling has
                // ended.
                default:
                    log.Fatal($"Unexpected synchronization task status: {status}");
                    throw new SynchronizationException($"Unexpected result from server: {status}");
            }
        }

        /// <summary>
        /// Handlers ask to stop by setting Cancel. When canStopNow is true this throws immediately;
        /// otherwise it only marks IsStopping for the polling loop.
        /// </summary>
        private void RaiseProgress(string status, bool canStopNow = true)
        {
            var eventArgs = new SynchronizationProgressEventArgs(status);
            Progress?.Invoke(this, eventArgs);

            // enable stopping of the process if requested
            if (eventArgs.Cancel)
            {
                if (canStopNow)
                {
                    throw new SynchronizationStoppedByUserException();
                }
                IsStopping = true;
            }
        }

        #endregion
    }
}
