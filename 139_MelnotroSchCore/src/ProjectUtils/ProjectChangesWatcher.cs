/*
 * Keeps one project's in-memory schematic model in step with the lifecycle of its documents:
 * loading, opening, closing, adding, removing, renaming and saving. It keeps a case-insensitive
 * map from document path to SchematicBuilder next to ProjectData, and most changes to either
 * happen under the project's data-access writer lock. LoadAsync moves the state from eCreated to
 * eLoading. When the reader finishes, it registers the loaded builders, marks the project
 * eCompleted and starts watching the project folder; a cancellation marks it eDisposed instead.
 * Closing a document holds a per-document closing lock and then either detaches the sheet in place
 * or reloads it from disk. Dispose cancels loading, closes the project data while keeping the
 * sheets collected by AreThereAnySheetsToKeepInCache, and releases the watchers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Core.VirtualParameters;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Interfaces;
using NLog;
using SCHInterfaces;
using RT_Workspace;
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Core.ProjectUtils
{
    /// <summary>
    /// Owns one ProjectData instance for its whole lifetime; every document event is resolved
    /// against it by full path.
    /// </summary>
    public class ProjectChangesWatcher : IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly ProjectData projectData;
        private readonly Action<string, string> projectDataChangedEvent;
        private readonly IProjectInfoProvider projectInfoProvider;
        private readonly IIdGenerator idGenerator;

        /// <summary>
        /// Created only for regular projects, so the property below yields null for other project
        /// types and every caller goes through a null-conditional call; the Lazy defers building
        /// the manager until it is first used.
        /// </summary>
        private readonly Lazy<VirtualParametersManager> virtualParametersManager;
        public VirtualParametersManager VirtualParametersManager => virtualParametersManager?.Value;

        /// <summary>
        /// Set only for regular projects; it receives the project's RefreshHarnessDefinitions as
        /// its callback and is later registered in InitFilesManager for .Harness file
        /// notifications.
        /// </summary>
        private readonly Model.Harness.HarnessFilesChangesHandler harnessFilesChangesHandler;

        /// <summary>
        /// Keyed by document full path, ignoring case. The concurrent dictionary lets
        /// GetSchematicBuilder and the fast path of GetOrCreateSchematicBuilder read it without
        /// taking the writer lock.
        /// </summary>
        private readonly ConcurrentDictionary<string, SchematicBuilder> schematicBuilders = new ConcurrentDictionary<string, SchematicBuilder>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Filled by AreThereAnySheetsToKeepInCache and passed to projectData.Close in Dispose, so
        /// those sheets survive the project being closed.
        /// </summary>
        private readonly List<string> sheetsToKeepInCache = new List<string>();
        /// <summary>
        /// One-shot rebuild flags: AddDocumentToRebuild sets a path and IsDocumentRebuildNeeded
        /// consumes it.
        /// </summary>
        private readonly HashSet<string> documentsToRebuildPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Volatile so that IsLoading and IsCompleted see transitions made by the loader's
        /// callbacks on other threads.
        /// </summary>
        private volatile ProjectState projectState;
        private ProjectFilesWatcher projectFilesWatcher;
        private FilesManager filesManager;
        /// <summary>
        /// Created on first demand by GetOrCreateCancellationToken; cancelled and disposed in
        /// Dispose.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        public ProjectChangesWatcher(string projectPath, IProjectContainer projectContainer, Action<string, string> projectDataChangedEvent, IProjectInfoProvider projectInfoProvider, IIdGenerator idGenerator)
        {
            projectData = new ProjectData(idGenerator, projectContainer, projectPath);
            // The project type is derived from the path and stored before the eRegular check
            // below, which reads it back from the container.
            projectContainer.ProjectType = ProjectUtils.GetProjectType(projectPath);
            this.projectDataChangedEvent = projectDataChangedEvent;
            this.projectInfoProvider = projectInfoProvider;
            this.idGenerator = idGenerator;

            // Starting in eCreated is what allows LoadAsync to start loading exactly once.
            projectState = ProjectState.eCreated;
            if (projectContainer.ProjectType == ProjectType.eRegular)
            {
                virtualParametersManager = new Lazy<VirtualParametersManager>(() => new VirtualParametersManager(projectContainer.GetObjectsByPhysicalNameProvider, projectData));

                harnessFilesChangesHandler = new Model.Harness.HarnessFilesChangesHandler(projectData, projectData.HarnessDefinitions.RefreshHarnessDefinitions);
            }

            // Runs after projectData is assigned, because the watcher and the no-GUI options
            // update both read it.
            InitProjectWatcher(projectPath);
        }

        /// <summary>
        /// Disposes any existing watcher first so that ChangeProjectPath can call this again; a new
        /// watcher is made only when the path qualifies, so after a move to a non-watchable path
        /// none remains.
        /// </summary>
        private void InitProjectWatcher(string projectPath)
        {
            if (projectFilesWatcher != null)
            {
                projectFilesWatcher.Dispose();
                projectFilesWatcher = null;
            }

            if (ActiveWatchProjectPath(projectPath))
            {
                projectFilesWatcher = new ProjectFilesWatcher(this);
            }
            if (IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
            {
                // In no-GUI mode the project options are refreshed with the managed parameters
                // known to the special string resolver.
                projectData.Owner.ProjectOptions = projectData.Owner.ProjectOptions.UpdateManagedParameters(projectData.SpecialStringResolver.ManagedParametersDictionary);
            }
        }

        /// <summary>
        /// A path is watched only if all three hold: it is not a free-documents project, it is a
        /// valid path, and it does not start (case-insensitively) with the release temporary
        /// folder.
        /// </summary>
        private bool ActiveWatchProjectPath(string projectPath)
        {
            return !PathHelper.IsFreeDocumentsProject(projectPath)
                   && FileHelper.IsValidPath(projectPath, false)
                   && !projectPath.StartsWith(IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetReleaseTemporaryFolderPath(), StringComparison.OrdinalIgnoreCase);
        }

        public ProjectData GetProjectData()
        {
            return projectData;
        }

        public IEnumerable<string> GetDocumentsPaths()
        {
            return projectData.Schematics.GetFilesPaths();
        }

        /// <summary>
        /// Linear scan over all schematics, comparing file paths without regard to case.
        /// </summary>
        public bool Contains(string schematicPath)
        {
            return projectData.Schematics.Values.Any(sch => sch.GetFilePath().Equals(schematicPath, StringComparison.OrdinalIgnoreCase));
        }

        public IIdGeneratorsProvider GetIdGeneratorsProvider(SchematicData schematic = null)
        {
            return ProjectUtils.GetIdGeneratorsProvider(schematic, idGenerator, projectData.ProjectFilePath);
        }

        /// <summary>
        /// Forwards the project path and the info text to the owner's callback; nothing happens if
        /// no callback was given.
        /// </summary>
        public void ProjectDataChanged(string info)
        {
            projectDataChangedEvent?.Invoke(projectData.ProjectFilePath, info);
        }

        /// <summary>
        /// The whole sequence runs under the writer lock: apply the process through the document's
        /// builder, refresh the graphical view, update virtual parameters, push structure changes
        /// to the project and optionally check integrity. A missing builder is logged only in GUI
        /// mode and then ignored; the finally block still releases the lock.
        /// </summary>
        public void ProcessObjects(SchProcessAction process)
        {
            projectData.Synchronization.GetDataAccessWriterLock(nameof(ProjectChangesWatcher) + "." + nameof(ProcessObjects) + "()");
            try
            {
                SchematicBuilder schematicBuilder = GetSchematicBuilder(process.DocumentFullPath);
                if (schematicBuilder == null)
                {
                    if (!IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
                    {
                        Logger.Error("(V{0}) Missing schematic builder {1}", projectData.Version, process.DocumentFullPath);
                    }
                    return;
                }

                schematicBuilder.ProcessObjectsSynchronized(process, true);

                // Update because of Graphics drawing differences. See SchDataGraphicalDocument::GetDocumentOwner()
                if (schematicBuilder.GetSchematicData().SchData.GetOwner() is ISheet sheet)
                {
                    sheet.GetGraphicalView()?.FullUpdate();
                }

                VirtualParametersManager?.ProcessObjects(process);

                // The project is told about content changes only when the builder reports that the
                // project structure may have changed.
                if (schematicBuilder.TakePossibleProjectStructureChange())
                {
                    projectData.ProjectContentChanged(schematicBuilder.TakeOngoingProjectContentChanges());
                }

                // Runs inside the lock so the checker sees the project after this process and
                // before any other writer.
                if (Melnotro.Sch.Core.Debug.DebugAdapter.Instance.IntegrityCheckersEnabled)
                {
                    (new ProjectIntegrityChecker(projectData)).Check();
                }
            }
            finally
            {
                projectData.Synchronization.ReleaseDataAccessWriterLock();
            }
        }

        /// <summary>
        /// Runs the caller's action on the document's builder while the writer lock is held; if the
        /// action throws, the lock is still released and the exception reaches the caller.
        /// </summary>
        public void ExecuteUsingSchematicBuilder(string schematicFilePath, Action<SchematicBuilder> action)
        {
            projectData.Synchronization.GetDataAccessWriterLock(nameof(ProjectChangesWatcher) + "." + nameof(ExecuteUsingSchematicBuilder) + "()");
            try
            {
                var schematicBuilder = GetSchematicBuilder(schematicFilePath);
                if (schematicBuilder == null)
                {
                    if (!IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
                    {
                        Logger.Error("(V{0}) Missing schematic builder {1}", projectData.Version, schematicFilePath);
                    }
                    return;
                }

                action(schematicBuilder);
            }
            finally
            {
                projectData.Synchronization.ReleaseDataAccessWriterLock();
            }
        }

        public SchematicBuilder GetSchematicBuilder(string documentFullPath)
        {
            // A null path must be rejected here because ConcurrentDictionary throws
            // ArgumentNullException for a null key.
            if (documentFullPath == null)
            {
                return null;
            }
            if (schematicBuilders.TryGetValue(documentFullPath, out var schematicBuilder))
            {
                return schematicBuilder;
            }
            return null;
        }

        /// <summary>
        /// Double-checked lookup. An existing builder is returned straight away without applying
        /// isDeviceSheet or the id mappings. Only a miss takes the writer lock, checks again so two
        /// threads cannot both build, and then registers the schematic data with the project.
        /// </summary>
        public SchematicBuilder GetOrCreateSchematicBuilder(string documentFullPath, ISchDataSheet dataSheet, bool isDeviceSheet, SchematicDataState documentState, IIdGenerator schIdGenerator, IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappingInfos = null)
        {
            // A null path or sheet is logged and gives null; no builder is created.
            if (documentFullPath == null || dataSheet == null)
            {
                Logger.Error("(V{1}) Unable to get model builder for documentPath:{0}", documentFullPath, projectData.Version);
                return null;
            }

            if (schematicBuilders.TryGetValue(documentFullPath, out var schematicBuilder))
            {
                return schematicBuilder;
            }

            projectData.Synchronization.GetDataAccessWriterLock(nameof(ProjectChangesWatcher) + "." + nameof(GetOrCreateSchematicBuilder) + "()");
            try
            {
                if (!schematicBuilders.TryGetValue(documentFullPath, out schematicBuilder))
                {
                    schematicBuilders.TryAdd(documentFullPath, schematicBuilder = SchematicBuilder.Build(documentFullPath, dataSheet, schIdGenerator, documentState));
                }

                var schematicData = schematicBuilder.GetSchematicData();
                if (isDeviceSheet)
                {
                    schematicData.IsDeviceSheet = true;
                    // The revision GUID becomes an empty string when the sheet has none.
                    schematicData.RevisionGuid = schematicData.SchData.GetItemRevisionGUID() ?? string.Empty;
                }
                if (uniqueIdMappingInfos != null)
                {
                    schematicData.UniqueIdMappingInfos = uniqueIdMappingInfos;
                }

                // Publishes the schematic to the project before harness definitions and constraint
                // data are refreshed, since both read the project's schematics.
                projectData.UpdateSchematic(schematicData);
                projectData.HarnessDefinitions?.RefreshHarnessDefinitions();

                if (projectData.Owner.ConstraintsData is ConstraintsData constraintsData)
                {
                    projectData.UpdateConstraintManagerData(schematicData.GetCoreObject, constraintsData.ImportedDirectiveUniqueIds);
                }
            }
            finally
            {
                projectData.Synchronization.ReleaseDataAccessWriterLock();
            }

            return schematicBuilder;
        }

        /// <summary>
        /// A builder is added only if its path is not mapped yet and its data is the very instance
        /// the project holds under that Id, so builders whose schematic was replaced or dropped
        /// meanwhile are discarded.
        /// </summary>
        private void TryAddSchematicBuilders(IEnumerable<SchematicBuilder> schematicBuildersToAdd)
        {
            projectData.Synchronization.GetDataAccessWriterLock(nameof(ProjectChangesWatcher) + "." + nameof(TryAddSchematicBuilders) + "()");
            try
            {
                foreach (var schematicBuilder in schematicBuildersToAdd)
                {
                    var schematicData = schematicBuilder.GetSchematicData();
                    var schematicFilePath = schematicData.GetFilePath();
                    if (!schematicBuilders.ContainsKey(schematicFilePath) && schematicData == projectData.GetSchDocument(schematicData.Id))
                    {
                        schematicBuilders.TryAdd(schematicFilePath, schematicBuilder);
                    }
                }
            }
            finally
            {
                projectData.Synchronization.ReleaseDataAccessWriterLock();
            }
        }

        /// <summary>
        /// Replaces any builder for the same path and updates the project under one lock. Lock-free
        /// readers may briefly find no builder between the remove and the add.
        /// </summary>
        private void AddOrUpdateSchematicBuilder(SchematicBuilder schematicBuilder)
        {
            projectData.Synchronization.GetDataAccessWriterLock(nameof(ProjectChangesWatcher) + "." + nameof(AddOrUpdateSchematicBuilder) + "()");
            try
            {
                var schematicData = schematicBuilder.GetSchematicData();
                var schematicFilePath = schematicData.GetFilePath();
                schematicBuilders.TryRemove(schematicFilePath, out _);
                projectData.UpdateSchematic(schematicData);
                schematicBuilders.TryAdd(schematicFilePath, schematicBuilder);
            }
            finally
            {
                projectData.Synchronization.ReleaseDataAccessWriterLock();
            }
        }

        /// <summary>
        /// Gives back the removed builder, or null if the path was not mapped; it takes no lock.
        /// </summary>
        private SchematicBuilder RemoveSchematicBuilder(string documentFullPath)
        {
            if (schematicBuilders.TryRemove(documentFullPath, out var schematicBuilder))
            {
                return schematicBuilder;
            }
            return null;
        }

        /// <summary>
        /// Applies the post-import repairs, hiding parameters on the sheet and fixing port styles,
        /// to every sheet that has a builder.
        /// </summary>
        public void RepairProjectContentAfterImport()
        {
            foreach (var schematicBuilder in schematicBuilders.Values)
            {
                var repairer = new PostImportModelRepairer(schematicBuilder.GetSchematicData().SchData);
                repairer.HideParametersOnSheet();
                repairer.FixStyleOfPorts();
            }
        }

        /// <summary>
        /// RestoreDocumentContent removes and re-adds entries while this loop runs; enumerating a
        /// ConcurrentDictionary tolerates that without throwing.
        /// </summary>
        public void RebuildProjectContent()
        {
            foreach (var kv in schematicBuilders)
            {
                ISchDataSheet sheetData = kv.Value.GetSchematicData().SchData;
                RestoreDocumentContent(sheetData, kv.Key);
            }
        }

        /// <summary>
        /// The removed builder supplies the device-sheet flag, state and id generator for a builder
        /// rebuilt from the given sheet. Its state is then copied onto the new builder, if one was
        /// created.
        /// </summary>
        public void RestoreDocumentContent(ISchDataSheet sheetData, string documentFullPath)
        {
            var newDataModelBuilder = RemoveSchematicBuilder(documentFullPath);
            SchematicData schematicData = newDataModelBuilder.GetSchematicData();
            var updatedDataModelBuilder = GetOrCreateSchematicBuilder(documentFullPath, sheetData, schematicData.IsDeviceSheet, schematicData.State, schematicData.IdGenerator);
            updatedDataModelBuilder?.CopyState(newDataModelBuilder);
        }

        public bool DoesProjectContainSchematicBuiltOnThisSheet(ISchDataSheet sheet, string documentFullPath)
        {
            // Compares by reference: true only if the project's schematic for this path wraps this
            // exact sheet object, and false when the path is unknown.
            return ReferenceEquals(sheet, projectData.GetSchDocumentByPath(documentFullPath)?.SchData);
        }

        /// <summary>
        /// Checks if there are duplicates and returns mapping from old ids to new ids.
        /// </summary>
        public IReadOnlyList<UniqueIdMappingInfo> FixUniqueIdsIfRequiredBeforeDocumentLoading(string documentPath, ISchDataSheet sheet, out IIdGenerator schIdGenerator)
        {
            Logger.Info("(V{0}) FixUniqueIdsIfRequiredBeforeDocumentLoading: documentFullPath: {1}, projectFullPath: {2}",
                projectData.Version, documentPath, projectData.ProjectFilePath);
            var sw = Stopwatch.StartNew();
            IReadOnlyList<UniqueIdMappingInfo> mapping;
            try
            {
                SchematicData documentData = projectData.GetSchDocumentByPath(documentPath);
                // If the project has no schematic for this path, or already wraps this same sheet,
                // ids are fixed directly. Otherwise an older sheet for the path is being replaced,
                // so its unique ids are cleaned up first, inside the reloading notifications.
                if (documentData == null || ReferenceEquals(sheet, documentData.SchData))
                {
                    mapping = FixUniqueIdsIfRequiredBeforeDocumentLoadingInternal(documentPath, sheet, out schIdGenerator);
                }
                else
                {
                    DebugAdapter.Instance.SchematicReloadingStarted(projectData.Id);
                    try
                    {
                        UniqueIdUtilsExt.CleanupUniqueIds(GetIdGeneratorsProvider(documentData), documentData);

                        mapping = FixUniqueIdsIfRequiredBeforeDocumentLoadingInternal(documentPath, sheet, out schIdGenerator);
                    }
                    finally
                    {
                        DebugAdapter.Instance.SchematicReloadingFinished(projectData);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure is logged as fatal and rethrown, so the finishing time log is skipped.
                Logger.Fatal(e, "FixUniqueIdsIfRequiredBeforeDocumentLoading " + projectData.ProjectFilePath + " " + documentPath);
                throw;
            }

            Logger.Info("(V{0}) ({1:s\\.fff} s) FixUniqueIdsIfRequiredBeforeDocumentLoading finished", projectData.Version, sw.Elapsed);
            return mapping;
        }

        private IReadOnlyList<UniqueIdMappingInfo> FixUniqueIdsIfRequiredBeforeDocumentLoadingInternal(string documentPath, ISchDataSheet sheet, out IIdGenerator schIdGenerator)
        {
            var idGeneratorsProvider = GetIdGeneratorsProvider();
            // The schematic-scope generator is assigned before the type check, so the out
            // parameter is set even when the sheet is not a SchDataSheet and an empty mapping is
            // returned.
            schIdGenerator = idGeneratorsProvider.SchematicScopeGenerator;
            SchDataSheet schDataSheet = sheet as SchDataSheet;
            if (schDataSheet == null)
            {
                return UniqueIdConsistencyStrategyExt.EmptyMappingInfos;
            }

            return UniqueIdConsistencyStrategyExt.FixUniqueIdsIfRequired(schDataSheet, idGeneratorsProvider,
                    new FixUniqueIdsContext(documentPath, projectData.GetDocumentUniqueIdFromProject(documentPath)));
        }

        /// <summary>
        /// Clearing the old builder first forces GetOrCreateSchematicBuilder to build a fresh one
        /// from the new sheet instead of returning the cached one.
        /// </summary>
        public void DocumentLoading(string documentPath, ISchDataSheet sheet, bool isDeviceSheet, SchematicDataState documentState, IIdGenerator schIdGenerator, IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappingInfos)
        {
            // We will reload document and remove old version
            RemoveSchematicBuilder(documentPath);
            GetOrCreateSchematicBuilder(documentPath, sheet, isDeviceSheet, documentState, schIdGenerator, uniqueIdMappingInfos);
        }

        /// <summary>
        /// Paths unknown to the project are ignored. A known schematic is switched to eLoaded
        /// before virtual parameters and the file version report see it.
        /// </summary>
        public void DocumentOpening(string documentFullPath)
        {
            var schematicData = projectData.GetSchDocumentByPath(documentFullPath);
            if (schematicData != null)
            {
                new SchematicStateProcessor(schematicData).ChangeStateAndProcess(SchematicDataState.eLoaded);

                VirtualParametersManager?.DocumentOpen(schematicData);
                projectData.FileVersionInfoManager.SaveAndShowReport(schematicData);
            }
        }

        /// <summary>
        /// Two outcomes. An unchanged SchDataSheet is detached in place, set to eDetachedLoaded and
        /// its closing flag is cleared. Otherwise its ids are cleaned up and it is reloaded from
        /// disk; if the reload fails, both the schematic and its builder are dropped. The outer
        /// finally releases the closing lock set by DocumentClosed on every path.
        /// </summary>
        private void DocumentClosedInternal(string documentFullPath, SchematicData schematicData, bool hadAnyUnsavedChanges)
        {
            try
            {
                if (!hadAnyUnsavedChanges && schematicData.SchData is SchDataSheet schematicSheet)
                {
                    SchDataModel2.Instance.ProcessSheetUsingEventHandler(schematicSheet, null, documentFullPath, projectData.ProjectFilePath, new SchDocumentDetachLoadEventHandler());
                    new SchematicStateProcessor(schematicData).ChangeStateAndProcess(SchematicDataState.eDetachedLoaded);
                    schematicData.IsClosing = false;
                    return;
                }

                DebugAdapter.Instance.SchematicReloadingStarted(projectData.Id);
                try
                {
                    UniqueIdUtilsExt.CleanupUniqueIds(GetIdGeneratorsProvider(schematicData), schematicData);

                    if (!LoadClosedSchematicDataFromFile(schematicData.GetFilePath()))
                    {
                        projectData.RemoveSchematic(schematicData);
                        RemoveSchematicBuilder(documentFullPath);
                    }
                }
                finally
                {
                    DebugAdapter.Instance.SchematicReloadingFinished(projectData);
                }
            }
            finally
            {
                projectData.Synchronization.ReleaseDocumentClosingLock(documentFullPath);
            }
        }

        /// <summary>
        /// Acts only on documents that have a builder and are not already detached-loaded. The
        /// closing lock and IsClosing are set before the work starts; during an import the work
        /// runs inline, otherwise it is queued as a task and this method returns at once.
        /// </summary>
        public void DocumentClosed(string documentFullPath, bool hadAnyUnsavedChanges)
        {
            if (schematicBuilders.TryGetValue(documentFullPath, out var schematicBuilder))
            {
                VirtualParametersManager?.DocumentClose(documentFullPath);

                var schematicData = schematicBuilder.GetSchematicData();
                if (schematicData.State != SchematicDataState.eDetachedLoaded)
                {
                    projectData.Synchronization.SetDocumentClosingLock(documentFullPath);
                    schematicData.IsClosing = true;
                    if (projectData.Owner.IsImportUnderway)
                    {
                        DocumentClosedInternal(documentFullPath, schematicData, hadAnyUnsavedChanges);
                    }
                    else
                    {
                        Task.Factory.StartNew(
                            () => DocumentClosedInternal(documentFullPath, schematicData, hadAnyUnsavedChanges));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the schematic from the file, then adds it only if the project does not already
        /// wrap that sheet and did not already hold the schematic; only then is its builder
        /// registered and the change event raised.
        /// </summary>
        public void DocumentAdded(string documentFullPath, SchematicDataState state)
        {
            var schematicBuilder = SchematicUtils.BuildSchematic(documentFullPath, GetIdGeneratorsProvider(), projectData.GetDocumentUniqueIdFromProject(documentFullPath), state, true);
            if (schematicBuilder != null)
            {
                var schematicData = schematicBuilder.GetSchematicData();
                // We need to check if project does not contain this sheet already
                // Because we load it in ProcessObjects after BookmarkTest event
                // Double loading of the schematic sheet may occur
                if (!DoesProjectContainSchematicBuiltOnThisSheet(schematicData.SchData, documentFullPath))
                {
                    new SchematicStateProcessor(schematicData).ChangeStateAndProcess(SchematicDataState.eDetachedLoaded);
                    if (projectData.AddSchematicIfNotExists(schematicData))
                    {
                        TryAddSchematicBuilders(schematicBuilder.ToSingleItemSequence());
                        projectDataChangedEvent?.Invoke(projectData.ProjectFilePath, "PCW.DocumentAdded");
                    }
                }
            }
        }

        /// <summary>
        /// The builder is removed even when the project has no schematic for the path; in that case
        /// the tuple is (null, eRemoved, false). Otherwise the sheet's net colour cache is cleared
        /// and its sheet, state and device flag are returned.
        /// </summary>
        public (ISchDataSheet, SchematicDataState, bool) DocumentRemoved(string documentFullPath)
        {
            RemoveSchematicBuilder(documentFullPath);
            var schematicData = projectData.GetSchDocumentByPath(documentFullPath);
            if (schematicData == null)
            {
                return (null, SchematicDataState.eRemoved, false);
            }

            projectData.RemoveSchematic(schematicData);
            schematicData.SchData.SetNetColorsCache(null);
            return (schematicData.SchData, schematicData.State, schematicData.IsDeviceSheet);
        }

        /// <summary>
        /// The document order is updated even for paths the project does not know; true is returned
        /// only if a schematic was found and renamed.
        /// </summary>
        public bool DocumentRenamed(string oldDocumentFullPath, string newDocumentFullPath)
        {
            var newProjectDocumentsOrder = projectData.ProjectDocumentsOrder.RenameProjectDocument(oldDocumentFullPath, newDocumentFullPath);
            projectData.UpdateProjectDocumentsOrder(newProjectDocumentsOrder);

            var schematicData = projectData.GetSchDocumentByPath(oldDocumentFullPath);
            if (schematicData != null)
            {
                projectData.Synchronization.DocumentRenamed(oldDocumentFullPath, newDocumentFullPath);
                projectData.UpdateSchematicPathAndName(schematicData.Id, oldDocumentFullPath, newDocumentFullPath);
                var schematicBuilder = RemoveSchematicBuilder(oldDocumentFullPath);
                if (schematicBuilder != null)
                {
                    // The indexer overwrites any builder already mapped to the new path.
                    schematicBuilders[newDocumentFullPath] = schematicBuilder;
                }
                projectDataChangedEvent?.Invoke(projectData.ProjectFilePath, "PCW.DocumentRenamed");
                return true;
            }

            return false;
        }

        /// <summary>
        /// After a save, the sheet no longer has unsaved unique-id changes, and formula labels that
        /// depend on ModifiedDate are redrawn.
        /// </summary>
        public void DocumentSaved(string documentFullPath)
        {
            var schDocument = projectData.GetSchDocumentByPath(documentFullPath);
            if (schDocument != null)
            {
                schDocument.SchData.SetHasUnsavedUniqueIdsChanges(false);
                schDocument.GraphicallyInvalidateFormulaLabels(new[] { "ModifiedDate" });
            }
        }

        public void DocumentRevisionChanged(string documentFullPath)
        {
            var schDocument = projectData.GetSchDocumentByPath(documentFullPath);
            if (schDocument is null)
            {
                return;
            }

            // Only labels that use the system revision parameter name are invalidated.
            schDocument.GraphicallyInvalidateFormulaLabels(new[] { RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Revision] });
        }

        public void FinalizeScrapCompile(string documentFullPath)
        {
            GetSchematicBuilder(documentFullPath)?.FinalizeScrapCompile();
        }

        /// <summary>
        /// Returns true with the sheet number only when auto numbering is on, the project is not a
        /// free-documents project, and the schematic exists and is not a device sheet; otherwise
        /// false with an empty string.
        /// </summary>
        public bool TryGetAutomaticSheetNumber(string documentFullPath, out string autoSheetNumber)
        {
            var shouldReturnNumber = false;
            autoSheetNumber = string.Empty;
            if (projectData.Owner.ProjectOptions.AutoSheetNumbering && !PathHelper.IsFreeDocumentsProject(projectData.ProjectFilePath))
            {
                var schematicData = projectData.GetSchematicByPath(documentFullPath);
                if (schematicData != null && (!schematicData.IsDeviceSheet))
                {
                    shouldReturnNumber = true;
                    autoSheetNumber = schematicData.GetSheetNumber();
                }
            }
            return shouldReturnNumber;
        }

        /// <summary>
        /// The file is rebuilt as a detached-loaded schematic. A null result means it could not be
        /// built, and false tells DocumentClosedInternal to drop the document.
        /// </summary>
        internal bool LoadClosedSchematicDataFromFile(string documentFullPath)
        {
            var documentData = SchematicUtils.BuildSchematic(documentFullPath, GetIdGeneratorsProvider(), projectData.GetDocumentUniqueIdFromProject(documentFullPath), SchematicDataState.eDetachedLoaded, false);
            if (documentData != null)
            {
                AddOrUpdateSchematicBuilder(documentData);
                projectDataChangedEvent?.Invoke(projectData.ProjectFilePath, "PCW.ClosedSchematic");
                return true;
            }

            Logger.Info("(V{1}) Closed document removed from project {0}", documentFullPath, projectData.Version);
            return false;
        }

        public bool IsLoading()
        {
            return projectState == ProjectState.eLoading;
        }

        public bool IsCompleted()
        {
            return projectState == ProjectState.eCompleted;
        }

        private void UpdateProjectState(ProjectState nextProjectState)
        {
            projectState = nextProjectState;
        }

        /// <summary>
        /// Changes the state only from the required one; for example, if Dispose has already set
        /// eDisposed, the loader's completion callback finds the state is not eLoading and leaves
        /// it disposed.
        /// </summary>
        private bool TryUpdateProjectState(ProjectState requiredProjectState, ProjectState nextProjectState)
        {
            if (projectState == requiredProjectState)
            {
                projectState = nextProjectState;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passed to the reader as a method group, so the token source is created only when the
        /// reader asks for it.
        /// </summary>
        private CancellationToken GetOrCreateCancellationToken()
        {
            return (cancellationTokenSource ??= new CancellationTokenSource()).Token;
        }

        /// <summary>
        /// Only the first call, from eCreated, starts loading; later calls, or calls after Dispose,
        /// return a completed task. On completion the builders are added before the state becomes
        /// eCompleted, then the folder is watched and onComplete runs.
        /// </summary>
        public Task LoadAsync(Action onComplete = null, Action onCancel = null)
        {
            if (TryUpdateProjectState(ProjectState.eCreated, ProjectState.eLoading))
            {
                return IoCProvider.Resolve<ISchematicReader>().LoadSchematics(
                    projectInfoProvider, projectData,
                    schematicBuildersToAdd =>
                    {
                        TryAddSchematicBuilders(schematicBuildersToAdd);
                        TryUpdateProjectState(ProjectState.eLoading, ProjectState.eCompleted);
                        InitFilesManager();
                        onComplete?.Invoke();
                    },
                    () =>
                    {
                        TryUpdateProjectState(ProjectState.eLoading, ProjectState.eDisposed);
                        onCancel?.Invoke();
                    },
                    GetOrCreateCancellationToken);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Watches every file in the project's directory, but only .Harness notifications are
        /// routed, to the harness handler.
        /// </summary>
        private void InitFilesManager()
        {
            if (ActiveWatchProjectPath(projectData.ProjectFilePath))
            {
                filesManager = new FilesManager(Path.GetDirectoryName(projectData.ProjectFilePath), "*.*");
                filesManager.RegisterObserver(".Harness", harnessFilesChangesHandler.HandleNotification);
                filesManager.EnableFilesWatcher();
            }
        }

        /// <summary>
        /// Collects schematics that are neither detached-loaded nor closing. The out dictionary
        /// stays null when there are none, so the result is true exactly when it was created; each
        /// path is also appended to the list that Dispose passes to projectData.Close.
        /// </summary>
        public bool AreThereAnySheetsToKeepInCache(out Dictionary<string, SchematicDataState> sheetsToKeepInCacheStates)
        {
            sheetsToKeepInCacheStates = null;
            foreach (var schematicData in projectData.Schematics.Values)
            {
                if (schematicData.State != SchematicDataState.eDetachedLoaded && schematicData.IsClosing == false)
                {
                    sheetsToKeepInCacheStates ??= new Dictionary<string, SchematicDataState>(StringComparer.OrdinalIgnoreCase);
                    string schematicPath = schematicData.GetFilePath();
                    sheetsToKeepInCache.Add(schematicPath);
                    sheetsToKeepInCacheStates[schematicPath] = schematicData.State;
                }
            }

            return sheetsToKeepInCacheStates != null;
        }

        /// <summary>
        /// Cancels first so an in-flight load stops, then closes the project data while keeping the
        /// retained sheets, marks the state disposed and releases the token source and both
        /// watchers.
        /// </summary>
        public void Dispose()
        {
            cancellationTokenSource?.Cancel();
            projectData.Close(sheetsToKeepInCache);
            UpdateProjectState(ProjectState.eDisposed);
            cancellationTokenSource?.Dispose();
            cancellationTokenSource = null;
            projectFilesWatcher?.Dispose();
            projectFilesWatcher = null;
            filesManager?.Dispose();
            filesManager = null;
        }

        public void AddDocumentToRebuild(string documentFullPath)
        {
            documentsToRebuildPaths.Add(documentFullPath);
        }

        /// <summary>
        /// HashSet.Remove makes this a one-shot check: true for the first call after
        /// AddDocumentToRebuild, false afterwards.
        /// </summary>
        public bool IsDocumentRebuildNeeded(string documentFullPath)
        {
            return documentsToRebuildPaths.Remove(documentFullPath);
        }

        /// <summary>
        /// The new path is pushed into the project data, the project type and the id generator
        /// before the path watcher is recreated for it.
        /// </summary>
        public void ChangeProjectPath(string projectPath)
        {
            projectData.SetProjectFilePath(projectPath);
            projectData.Owner.ProjectType = ProjectUtils.GetProjectType(projectPath);
            idGenerator.ProjectFilePath = projectPath;
            InitProjectWatcher(projectPath);
        }

        public void AddConstraintsDataFileVersionDocument(ConstraintsData constraintsData)
        {
            // A null constraints data object is ignored and no version document is registered.
            if (constraintsData == null)
            {
                return;
            }

            projectData.FileVersionInfoManager.AddDocument(new ConstraintsDataFileVersionDocument(constraintsData));
        }
    }
}
