/*
 * Declares the engine's public surface. It exposes read-only properties for the libraries,
 * violations, report and managers, and events for processing progress, migration progress and an
 * imported configuration. Its operations run from server login and asynchronous initialization
 * through library processing, validation and migration. Processing and migration run as tasks,
 * each with its own cancel or stop method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Engine.Violations;

namespace LibraryMigrator.Engine.Interfaces
{
    /// <summary>
    /// The migrator's engine as the plug-in drives it: the source libraries (added, removed, split,
    /// skipped), their processing and the violations found, the migration with its progress events
    /// and report, and the configuration exported to and imported from a file.
    /// </summary>
    public interface ILibraryMigratorService : IDisposable
    {
        ILibraryModelManager ModelManager { get; }
        ILibraryComponentTemplateManager ComponentTemplateManager { get; }
        List<ILibrary> LibraryList { get; }
        List<ViolationGeneralBase> ViolationList { get; }
        List<ReportData> Report { get; }
        bool CanExportConfiguration { get; }
        bool CanImportConfiguration { get; }

        event EventHandler<ProgressEventArgs> ProcessProgressEvent;
        event EventHandler<EntityMigrationProgressEventArgs> EntityMigrationProgressEvent;
        event EventHandler<BeginMigrationEventArgs> BeginMigrationEvent;
        event EventHandler<EndMigrationEventArgs> EndMigrationEvent;
        event EventHandler<UpdateMigrationProgressEventArgs> UpdateMigrationProgressEvent;
        /// <summary>
        /// This event is raised with plain EventArgs, so it carries no data about the imported
        /// configuration.
        /// </summary>
        event EventHandler<EventArgs> ConfigurationImportedEvent;

        bool CheckLoginToServer();
        Task<bool> InitializeLibraryMigratorAsync(string preferredFolderGuid);
        void ExportConfiguration(string filePath);
        void ImportConfiguration(string filePath);
        void Refresh();
        /// <summary>
        /// Adding one file returns a list of libraries rather than a single library.
        /// </summary>
        List<ILibrary> AddLibrary(string libraryFilePath);
        void RemoveLibrary(ILibrary library);
        List<ILibrary> GetLibraryListToProcess();
        void SplitLibraries(List<ILibrary> libraryList);
        void MergeLibraries(List<ILibrary> libraryList);
        void UpdateLibrariesSplitting(List<ILibrary> libraryList);
        void SetSkipLibraryState(ILibrary library, bool value);
        Task<bool> ProcessLibrariesAsync(List<ILibrary> libraryList);
        void CancelProcessLibraries();
        bool Validate();
        Task<bool> MigrateAsync();
        void StopMigration();
        void UpdateModelsAttributes();
        void ChooseFootprintModelLocation(ServerComponent component, string footprintName);
        int GetComponentCountWithMissedFootprintModels();
        void ResetLibraryListToProcess();
        List<string> GetComponentFolderPaths(List<ILibrary> libraryList);
    }
}
