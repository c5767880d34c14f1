using System;

namespace ComponentSync.Core.Execution
{
    /// <summary>
    /// Status of <see cref="ComponentSync.Core.Execution.IComponentSyncServerClient"/> task.
    /// </summary>
    public enum ComponentSyncTaskStatus
    {
        /// <summary>
        /// In progress.
        /// </summary>
        InProgress,
        /// <summary>
        /// Successful completed.
        /// </summary>
        Success,
        /// <summary>
        /// Complete with error.
        /// </summary>
        Failed,
    }

    /// <summary>
    /// Represents a client of CSVDB server
    /// </summary>
    public interface IComponentSyncServerClient : IDisposable
    {
        /// <summary>
        /// Indicates that Keep Lifecycle field is supported.
        /// </summary>
        bool IsKeepLifecycleStateSupported { get; }
        /// <summary>
        /// Indicates that Part Name field supported.
        /// </summary>
        bool IsPartChoicesSyncSupported { get; }

        /// <summary>
        ///     Starts import of synchronization data.
        /// </summary>
        /// <param name="zipFilePath">Path to file with synchronization data.</param>
        void StartCsvImport(string zipFilePath);

        /// <summary>
        ///     Checks a status of import tasks.
        /// </summary>
        ComponentSyncTaskStatus CheckImportStatus(out string errorMessage);

        /// <summary>
        ///     Load logs from server.
        /// </summary>
        string LoadImportLogs();

        /// <summary>
        /// Stops import thread.
        /// </summary>
        void StopImport();
    }
}
