/*
 * Keeps an open project in step with its files on disk and loads a project's schematics on a
 * worker thread. ProjectFilesWatcher watches the project directory tree, plus each document
 * directory outside it. On file events it reloads changed schematics that are already loaded,
 * reconciles the schematic set and options with the project file, and signals variant library
 * changes. SchematicReaderAsync runs the base class's parallel loader and repeats it while the
 * project's document list keeps changing. It then passes the builders to the completion callback,
 * or reports cancellation or failure through the cancel callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Melnotro.Sch.Core.Design;
using System.Collections.Concurrent;
using System.IO;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Performance;
using NLog;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Core.DesignUtils;
using System.Diagnostics;
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.Core.ProjectUtils.DataFile
{
    /// <summary>
    /// One recursive watcher covers the project file's directory, and one non-recursive watcher
    /// covers each outside document directory; every handler calls the same static helpers, each of
    /// which returns early for paths it does not handle.
    /// </summary>
    public class ProjectFilesWatcher : IDisposable
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ProjectChangesWatcher projectChangesWatcher;

        /// <summary>
        /// Entries can be null when a watcher could not be created for a directory, so Dispose and
        /// OnErrorOtherDirs skip null slots.
        /// </summary>
        private readonly List<FileSystemWatcher> watchersForOthersDoc;
        /// <summary>
        /// Replaced by OnErrorMainDir after a watcher error, and null when the project directory
        /// was rejected.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher;

        /// <summary>
        /// Makes a second Dispose call return without touching the watchers again.
        /// </summary>
        private bool disposed;

        public ProjectFilesWatcher(ProjectChangesWatcher projectChangesWatcher)
        {
            this.projectChangesWatcher = projectChangesWatcher;
            var projectFilePath = projectChangesWatcher.GetProjectData().ProjectFilePath;

            // Both watcher sets are created and started in the constructor, so events can arrive
            // before it returns.
            fileSystemWatcher = CreateFileSystemWatcherForMainDir(projectFilePath);
            watchersForOthersDoc = CreateWatchersForOtherSchDocs(projectFilePath );
        }

        /// <summary>
        /// Accepts null because both creation methods return null for a rejected path; a failure to
        /// start raising events is only logged, so the caller still attaches handlers and keeps the
        /// watcher.
        /// </summary>
        private static void EnableWatcher(FileSystemWatcher watcher)
        {
            if (watcher is null)
            {
                return;
            }

            try
            {
                watcher.EnableRaisingEvents = true;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Acts only when the changed path is the project file itself (case-insensitive). Loaded
        /// schematics no longer listed in the project file are removed, and listed documents
        /// missing from the project are loaded. Example: the file lists A and B, and A and C are
        /// loaded, so C is removed and B is loaded.
        /// </summary>
        private static void RefreshProjectFile(string changedFilePath, ProjectChangesWatcher projectChangesWatcher)
        {
            try
            {
                if (!changedFilePath.Equals(projectChangesWatcher.GetProjectData().ProjectFilePath, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                Logger.Info("File Changed: {0}", changedFilePath);

                var projectData = projectChangesWatcher.GetProjectData();
                // A change seen while the project is still loading is dropped, so the loader's own
                // result is not disturbed.
                if (!projectData.Owner.IsProjectLoaded)
                {
                    Logger.Info("Refresh of the {0} project abandoned as it isn't fully loaded yet.", changedFilePath);

                    return;
                }

                var projReader = Data.Project.Project.PrjPcbReader.Create(changedFilePath);

                var documents = projReader.GetDocumentsInfoList();
                // Snapshot taken before any removal, so a schematic in any state counts as present
                // in the second loop and is not loaded a second time.
                var prjSchematics = projectData.Schematics.Values.ToList();

                foreach(var schematic in prjSchematics)
                {
                    // Only schematics in the Loaded state can be removed; the others are left as
                    // they are.
                    if (schematic.State != SchematicDataState.Loaded)
                        continue;

                    // Device sheets are kept even when the project file does not list them.
                    if (!documents.Any(r => r.FullPath.Equals(schematic.GetFilePath(), StringComparison.OrdinalIgnoreCase)) && !schematic.IsDeviceSheet)
                    {
                        projectData.RemoveSchematic(schematic);
                    }
                }

                foreach (var documentInfo in documents)
                {
                    if (!prjSchematics.Any(r => r.GetFilePath().Equals(documentInfo.FullPath, StringComparison.OrdinalIgnoreCase)))
                    {
                        // Skips a document that is already being loaded, so it is not read twice.
                        if (!projectData.Synchronization.IsDocumentLoading(documentInfo.FullPath))
                        {
                            projectChangesWatcher.LoadClosedSchematicDataFromFile(documentInfo.FullPath);
                        }
                    }
                }

                // Options come from a full read of the same file, done after the document set has
                // been reconciled.
                projectData.Owner.ProjectOptions = projReader.Read().GetProjectOptions();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Logged only, so a failure stays inside the watcher event
                // handler.
            }
        }

        /// <summary>
        /// Ignores unsupported file types and files the project does not hold in the Loaded state,
        /// so a new file in a watched folder is not added here. Ids held for the old content are
        /// cleared before the file is read again.
        /// </summary>
        private static void RefreshSchematicData(string changedFilePath, ProjectChangesWatcher projectChangesWatcher)
        {
            try
            {
                if (!FileExtensionsHelper.IsSupportedSchDocument(changedFilePath))
                {
                    return;
                }

                Logger.Info("File Changed: {0}", changedFilePath);

                var projectData = projectChangesWatcher.GetProjectData();
                var schemData = projectData.GetSchDocumentByPath(changedFilePath);

                if (schemData is not null && schemData.State == SchematicDataState.Loaded)
                {
                    // The reload-started and reload-finished notifications bracket the reload, and
                    // the finally block sends the finished one even when the reload throws.
                    DebugAdapter.Instance.SchematicReloadingStarted(projectData.Id);

                    try
                    {
                        projectChangesWatcher.GetIdGeneratorsProvider(schemData).CleanupUniqueIds(schemData);
                        projectChangesWatcher.LoadClosedSchematicDataFromFile(schemData.GetFilePath());
                    }
                    finally
                    {
                        DebugAdapter.Instance.SchematicReloadingFinished(projectData);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// The variants file path is the project file path with "Variants" appended, so "X.P" gives
        /// "X.PVariants". A rename counts when either its new or its old path matches, and the
        /// empty default for oldFilePath never matches. Nothing happens when the library cache is
        /// null.
        /// </summary>
        private static void UpdateProjectVariants(ProjectChangesWatcher projectChangesWatcher, string changedFilePath, string oldFilePath = "")
        {
            var projectData = projectChangesWatcher.GetProjectData();
            var projectVariantFile = projectData.ProjectFilePath + "Variants";

            if (!projectVariantFile.Equals(changedFilePath, StringComparison.OrdinalIgnoreCase) &&
                !projectVariantFile.Equals(oldFilePath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            Logger.Info("Project Variants File Modified: {0}", projectVariantFile);
            projectData.Owner.LibraryCache?.VariantLibraryChanged();
        }

        /// <summary>
        /// Builds a new main watcher from the current project path after logging the error.
        /// </summary>
        private void OnErrorMainDir(object sender, ErrorEventArgs args)
        {
            Logger.Error(args.GetException(), "ProjectFileWatcher.OnErrorMainDir");
            fileSystemWatcher = CreateFileSystemWatcherForMainDir(projectChangesWatcher.GetProjectData().ProjectFilePath);
        }

        /// <summary>
        /// Finds the failing watcher by reference and puts a new watcher for the same path in its
        /// slot; the other slots stay as they are, and an unknown sender changes nothing.
        /// </summary>
        private void OnErrorOtherDirs(object sender, ErrorEventArgs args)
        {
            Logger.Error(args.GetException(), "ProjectFileWatcher.OnErrorOtherDirs");
            for (int i = 0; i < watchersForOthersDoc.Count; i++)
            {
                var watcher = watchersForOthersDoc[i];
                if (watcher is not null && watcher == sender)
                {
                    var path = watcher.Path;
                    watchersForOthersDoc[i] = CreateWatcherForOtherSchDocs(path);
                    return;
                }
            }
        }

        /// <summary>
        /// GetDirectoryName returns null for a root path, and the empty-string fallback then makes
        /// the FileSystemWatcher constructor throw ArgumentException. A missing directory throws
        /// the same exception, and both cases are logged and give null.
        /// </summary>
        private FileSystemWatcher CreateFileSystemWatcherForMainDir(string projectFilePath)
        {
            try
            {
                var fileSystemWatcher = new FileSystemWatcher(Path.GetDirectoryName(projectFilePath) ?? string.Empty)
                {
                    IncludeSubdirectories = true
                };

                EnableWatcher(fileSystemWatcher);

                // Runs the three helpers in turn; each returns early for paths it does not handle,
                // so one event triggers only the relevant refresh.
                fileSystemWatcher.Changed += (sender, args) =>
                {
                    RefreshSchematicData(args.FullPath, projectChangesWatcher);
                    RefreshProjectFile(args.FullPath, projectChangesWatcher);
                    UpdateProjectVariants(projectChangesWatcher, args.FullPath);
                };

                // A newly created file can be a schematic or the variants file, but is not treated
                // as a project file change.
                fileSystemWatcher.Created += (sender, args) =>
                {
                    RefreshSchematicData(args.FullPath, projectChangesWatcher);
                    UpdateProjectVariants(projectChangesWatcher, args.FullPath);
                };

                // Deleting a schematic file does not remove it from the project; only the variants
                // file is checked here.
                fileSystemWatcher.Deleted += (sender, args) =>
                {
                    UpdateProjectVariants(projectChangesWatcher, args.FullPath);
                };

                // Reading OldFullPath is guarded; on ArgumentException the old path stays empty,
                // so only the new path is checked against the variants file.
                fileSystemWatcher.Renamed += (sender, args) =>
                {
                    var oldPath = string.Empty;

                    try
                    {
                        oldPath = args.OldFullPath;
                    }
                    catch (ArgumentException ex)
                    {
                        Logger.Error(ex);
                    }

                    RefreshSchematicData(args.FullPath, projectChangesWatcher);
                    UpdateProjectVariants(projectChangesWatcher, args.FullPath, oldPath);
                };

                fileSystemWatcher.Error += OnErrorMainDir;

                return fileSystemWatcher;
            }
            catch (ArgumentException argException)
            {
                Logger.Warn("Expected for path? '" + projectFilePath + "'", argException);
            }

            return null;
        }

        /// <summary>
        /// Watches only directories that exist and lie outside the project directory tree, which
        /// the recursive main watcher already covers, with one watcher per distinct directory
        /// (case-insensitive). Example: with the project in C:\P and documents in C:\P\Sub, C:\Q
        /// and C:\q, this yields one watcher, for C:\Q.
        /// </summary>
        private List<FileSystemWatcher> CreateWatchersForOtherSchDocs(string projectFilePath)
        {
            var fileWatchers = new List<FileSystemWatcher>();

            var pathsToWatch = new List<string>();

            var fileProjectInfoProvider = new FileProjectInfoProvider(projectFilePath);

            List<DocumentInfo> docInfoList = fileProjectInfoProvider.GetDocumentInfoList();

            var projectDirectoryName = Path.GetDirectoryName(projectFilePath);

            foreach (var docInfo in docInfoList)
            {
                var schPath = Path.GetDirectoryName(docInfo.FullPath);
                // A null directory from GetDirectoryName fails Directory.Exists, so the later
                // checks never see null.
                if (!Directory.Exists(schPath) || schPath.Equals(projectDirectoryName, StringComparison.OrdinalIgnoreCase) ||
                     PathHelper.IsSubdirectoryOfAnother(schPath, projectDirectoryName) || pathsToWatch.Contains(schPath, StringComparer.OrdinalIgnoreCase))
                {
                    continue;
                }

                pathsToWatch.Add(schPath);
                // Can add null when watcher creation failed for this path.
                fileWatchers.Add(CreateWatcherForOtherSchDocs(schPath));

            }

            return fileWatchers;
        }

        /// <summary>
        /// Non-recursive, and subscribes to no Deleted event; every event only reloads an already
        /// loaded schematic at that path.
        /// </summary>
        private FileSystemWatcher CreateWatcherForOtherSchDocs(string path)
        {
            try
            {
                var watcher = new FileSystemWatcher(path);
                EnableWatcher(watcher);

                watcher.Changed += (sender, args) =>
                {
                    RefreshSchematicData(args.FullPath, projectChangesWatcher);
                };

                watcher.Renamed += (sender, args) =>
                {
                    RefreshSchematicData(args.FullPath, projectChangesWatcher);
                };

                watcher.Created += (sender, args) =>
                {
                    RefreshSchematicData(args.FullPath, projectChangesWatcher);
                };

                watcher.Error += OnErrorOtherDirs;

                return watcher;
            }
            catch (ArgumentException argException)
            {
                Logger.Warn("Expected for path? '" + path + "'", argException);
            }

            return null;
        }

        /// <summary>
        /// Raising events is switched off before each watcher is disposed, so no handler starts
        /// once disposal begins; the list is cleared afterwards.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            if (fileSystemWatcher != null)
            {
                fileSystemWatcher.EnableRaisingEvents = false;
                fileSystemWatcher.Dispose();
                fileSystemWatcher = null;
            }

            foreach (var item in watchersForOthersDoc)
            {
                if (item != null)
                {
                    item.EnableRaisingEvents = false;
                    item.Dispose();
                }
            }

            watchersForOthersDoc.Clear();

            disposed = true;
        }
    }
}

namespace Melnotro.Sch.Core.ProjectUtils.DataFile
{
    /// <summary>
    /// SchematicReaderAsync is for reading schematics in parallel
    /// </summary>
    public class SchematicReaderAsync : SchematicReaderBase
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        public static void Init()
        {
  
        }
        /// <summary>
        /// Loads on the calling thread, since LoadSchematics runs it through Task.Run. Each pass
        /// loads the whole list, then rereads the project's document list. When it still matches,
        /// the results are added; when it changed, that pass's schematics are cleaned up and the
        /// new list is loaded again.
        /// </summary>
        private void Load(List<DocumentInfo> documents,
            IProjectInfoProvider projectInfoProvider, ProjectData projectData,
            CancellationToken cancellationToken, Action<IEnumerable<SchematicBuilder>> actionOnComplete = null, Action actionOnCancel = null)
        {
            var stopWatch = Stopwatch.StartNew();

            // The delay is given in seconds, so a value of 3 sleeps 3000 ms before loading starts.
            if (DebugAdapter.Instance.ProjectLoadingDelay != 0)
            {
                Logger.Warn("Project Loading delay: {0} s", DebugAdapter.Instance.ProjectLoadingDelay);
                Thread.Sleep(1000*DebugAdapter.Instance.ProjectLoadingDelay); 
            }

            try
            {
                // Set before loading, so device sheets loaded later go through the same
                // LoadDocumentContent path.
                projectData.SheetContentLoader = new SheetContentLoader();

                Logger.Debug("SchematicReaderSync Load Project Async");

                // Largest files first; for sizes 10, 300 and 50, the order becomes 300, 50, 10.
                documents = SortByFileSize(documents);

                Logger.Info("Project loading... Documents: {0}", documents.Count);

                ProjectDataStage loadedProjectDataStage;
                while (true)
                {
                    // Throws AggregateException when a sheets cache error is recorded; the catch
                    // block below handles it.
                    loadedProjectDataStage = LoadSchematicDataParallel(documents, projectData.IdGenerator, cancellationToken);

                    // A cancelled pass adds nothing to the project; only the cancel callback runs.
                    if (cancellationToken.IsCancellationRequested)
                    {
                         Logger.Debug("Load Project Data cancelled");
                         actionOnCancel?.Invoke();
                         return;
                    }

                    var currDocInfoList = projectInfoProvider.GetExistingDocumentInfoList();

                    if (DocumentInfo.AreTheSame(documents, currDocInfoList))
                    {
                        // A count mismatch is only logged; documents that failed to load are
                        // simply missing from the stage.
                        if (currDocInfoList.Count != loadedProjectDataStage.Schematics.Count)
                            Logger.Error("Documents: {0} is different than numbers of schematics: {1}", documents.Count, loadedProjectDataStage.Schematics.Count);

                        projectData.AddSchematicsIfNotExists(loadedProjectDataStage.Schematics);
                        break;
                    }

                    Logger.Info("Current List is not the same what was during previous call");

                    Logger.Info("Document info count: {0}", documents.Count);

                    Logger.Info("Current Document info count: {0}", currDocInfoList.Count);

                    documents = currDocInfoList;

                    // Schematics from the outdated pass are cleaned up before the loop reloads the
                    // new list.
                    loadedProjectDataStage.Schematics.ForEach(sch => sch.CleanupAfterSchematic(projectData, true));
                }


                // Cancellation arriving after the final pass still suppresses the completion
                // callback, even though the schematics were already added.
                if (cancellationToken.IsCancellationRequested)
                {
                    Logger.Debug("Load Project Data cancelled");
                    actionOnCancel?.Invoke();
                    return;
                }

                actionOnComplete?.Invoke(loadedProjectDataStage.SchematicBuilders);

               
            }
            catch (Exception e)
            {
                // Any failure is reported through the cancel callback, logged and passed to the
                // resolved exception consumer; it is not rethrown, so the awaiting task still
                // completes.
                actionOnCancel?.Invoke();

                Logger.Fatal("(V{0}) Schematic loading problem {1}", projectData.Version, e);

                IoCProvider.Resolve<IUnhandledExceptionConsumer>().Process(e);
            }
            finally
            {
                Logger.Debug("LoadProjectData finally Thread id: {0}", Thread.CurrentThread.ManagedThreadId);
            }

            // Reached after success and after a caught failure, but not after either early return
            // on cancellation.
            Logger.Info("({1:s\\.fff} s) Load Project {2} Completed, {0} schematics", projectData.Schematics.Count,
                stopWatch.Elapsed, projectData.ProjectFilePath);
        }

        /// <summary>
        /// Sort by file size to accelerate reading all files in parallel
        /// </summary>
        private List<DocumentInfo> SortByFileSize(List<DocumentInfo> documents)
        {
            // Writes FileSize onto the caller's DocumentInfo objects and returns a new list
            // ordered by size, largest first.
            documents.ForEach(doc=> doc.FileSize = FileHelper.GetFileSize( doc.FullPath ));

            return documents.OrderByDescending(doc => doc.FileSize).ToList();
        }

        /// <summary>
        /// Loading locks for all listed documents are taken before the worker starts; the base
        /// class's parallel loader releases each one.
        /// </summary>
        public override async Task LoadSchematics(IProjectInfoProvider projectInfoProvider, ProjectData projectData,
            Action<IEnumerable<SchematicBuilder>> actionOnComplete = null, Action actionOnCancel = null, Func<CancellationToken> cancellationToken = null)
        {
            // Without a token factory, the default token is used, and it is never cancelled.
            CancellationToken token = cancellationToken?.Invoke() ?? default;
            
            try
            {
                var documents = projectInfoProvider.GetExistingDocumentInfoList();
                SchDataModel2.Instance.GetProjectSheetsLoadingLocks(documents.Select(document => document.FullPath),
                    projectData.ProjectFilePath);

                // Load runs even if the token is already cancelled, so that it reports the
                // cancellation itself through the cancel callback.
                await Task.Run(() => 
                    Load(documents, projectInfoProvider, projectData, 
                    token, actionOnComplete, actionOnCancel))
                    .ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                // Only TaskCanceledException is handled here; Load itself catches every exception
                // it raises.
                Logger.Info("Further loading cancelled due to project close before finish for {0}", projectData.ProjectFilePath);
            }
        }
    }
}
