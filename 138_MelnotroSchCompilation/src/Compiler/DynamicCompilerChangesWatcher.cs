/*
 * Receives the schematic editor's change and lifecycle events and routes them to per-project
 * containers. These sit in a case-insensitive map of lazily built entries keyed by project path,
 * with empty paths going to the free documents project. Object changes gather into one batch for a
 * single project and document. The batch goes to that project's watcher, with a compilation
 * request, when the process ends, a document is saved or a change arrives for another document.
 * Most other events become a compilation request for one or all built projects, or a call on the
 * project's watcher.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile;
using Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile;
using Melnotro.Sch.Compilation.SpatialAnalysis;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Subcircuit.Project;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy;
using NLog;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// The schematic's dynamic compilation: one project container (with its project changes watcher)
    /// per project path, created on first use, the active project and document, and the changes the
    /// editor reports between ProcessStart and ProcessEnd, handed to the project's watcher and followed
    /// by a compilation request. The harness counterpart is 086's HarnessChangesWatcher.
    /// </summary>
    public class DynamicCompilerChangesWatcher : ISchDynamicCompilatorExt
    {
        private const string FreeDocumentsProject = "Free Documents";
        private const string DccwProcessEnd = "DCCW.ProcessEnd";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Values are Lazy so that, when two threads add the same path, only the stored entry's
        /// factory runs, and only once. An entry that is not built yet counts as absent for
        /// TryGetProjectContainer.
        /// </summary>
        private ConcurrentDictionary<string, Lazy<ProjectContainerBase>> ProjectContainers { get; } = new ConcurrentDictionary<string, Lazy<ProjectContainerBase>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Kept per path so that a container built later still gets its original project.
        /// </summary>
        private ConcurrentDictionary<string, IProject> OriginalProjects { get; } = new ConcurrentDictionary<string, IProject>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Contexts by document path, created and destroyed by the editor's calls below.
        /// </summary>
        private readonly ConcurrentDictionary<string, SpatialAnalysisContext> spatialAnalysisContexts = new ConcurrentDictionary<string, SpatialAnalysisContext>(StringComparer.OrdinalIgnoreCase);

        private Adapters.DMObjectHelperAdapter DMObjectHelperAdapter { get; } = new Adapters.DMObjectHelperAdapter();
        /// <summary>
        /// The batch being collected; SchEmpty means none is open.
        /// </summary>
        private SchProcessAction processAction = SchProcessAction.SchEmpty;
        private string activeProject = string.Empty;
        private string activeDocument = string.Empty;
        /// <summary>
        /// Read when a container is built.
        /// </summary>
        private bool guiShowed;

        public ProjectContainerBase GetOrAddProjectContainer(string projectFilePath)
        {
            // Null or empty paths map to the free documents project key.
            if (string.IsNullOrEmpty(projectFilePath))
                projectFilePath = FreeDocumentsProject;

            // The factory runs on the first Value read. It builds the container and its watcher,
            // then a background compiler for a regular project only, then hands over any stored
            // original project. Change reports made while it runs find no built container and
            // request no compilation.
            return ProjectContainers.GetOrAdd(projectFilePath, path => new Lazy<ProjectContainerBase>(() =>
            {
                ProjectContainerBase projectContainer = PathHelper.IsFreeDocumentsProject(path)
                    ? new FreeProjectContainer()
                    : new ProjectContainer(compileNotificationsEnabled: guiShowed);
                // The watcher reports data changes through ProjectDataChanged, which looks the
                // container up again by path.
                var projectWatcher = new ProjectChangesWatcher(path, projectContainer, ProjectDataChanged,
                    new FileProjectInfoProvider(path), new IdGenerator { ProjectFilePath = path });
                projectContainer.SetProjectWatcher(projectWatcher);
                if (projectContainer is ProjectContainer container)
                    container.TrySetBackgroundCompiler(CreateBackgroundCompiler(container, projectWatcher.GetProjectData()));
                if (OriginalProjects.TryGetValue(path, out IProject originalProject))
                    projectContainer.SetOriginalProject(originalProject);
                return projectContainer;
            })).Value;
        }

        private static BackgroundCompiler CreateBackgroundCompiler(ProjectContainer projectContainer, ProjectData projectData)
        {
            var globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
            // Each plugin list runs in the order given here.
            var preCompilerPlugins = new IPreCompilerPlugin[]
            {
                new UniqueIdsRepairerPlugin(),
                new AutoCrossReferencesOptionUpdaterPlugin(),
                new ProjectStructureChangesNotifierPlugin(),
                new SheetNumberingUpdaterPlugin(projectData),
                new OpenDocumentsViewUpdaterPlugin(globalSettings)
            };
            var postCompilerPlugins = new IPostCompilerPlugin[]
            {
                new RedundantComponentVariationsRemoverPlugin(),
                new ConstraintNetsAutoMergerSplitterPlugin(),
                new ConstraintNetsAutoRenamerPlugin()
            };
            return new BackgroundCompiler(projectContainer, preCompilerPlugins, postCompilerPlugins);
        }

        public ProjectChangesWatcher GetOrAddProjectWatcher(string projectFilePath)
        {
            return GetOrAddProjectContainer(projectFilePath).ProjectWatcher;
        }

        private ProjectContainerBase TryGetProjectContainer(string projectFilePath)
        {
            // Never builds a container: null paths, unknown paths and unbuilt entries all give
            // null.
            return projectFilePath != null && ProjectContainers.TryGetValue(projectFilePath, out var lazyContainer) && lazyContainer.IsValueCreated
                ? lazyContainer.Value
                : null;
        }

        private void ProjectDataChanged(string projectFilePath, string info)
        {
            RequestCompilation(TryGetProjectContainer(projectFilePath), info);
        }

        public void RequestCompilation(string projectFilePath, string info)
        {
            RequestCompilation(TryGetProjectContainer(projectFilePath), info);
        }

        private static void RequestCompilation(ProjectContainerBase projectContainer, string info)
        {
            // Nothing happens when there is no container or the container has no compiler.
            projectContainer?.Compiler?.RequestCompilation(info);
        }

        public IDDMBoardProject GetDDMProject(string projectFullPath)
        {
            // Builds the container when it is missing; the container itself is the returned
            // project.
            return GetOrAddProjectContainer(projectFullPath);
        }

        public IViolationsManager GetViolationsManager(string projectFullPath)
        {
            // Null for unbuilt or free document containers, and while the container has no
            // adapter.
            return (TryGetProjectContainer(projectFullPath) as ProjectContainer)?.ProjectAdapter?.ViolationsManager;
        }

        public void GUIShowed()
        {
            guiShowed = true;
            // Containers already built get notifications now; later ones read guiShowed when they
            // are built.
            foreach (var projectContainer in ProjectContainers.Values.Where(c => c.IsValueCreated).Select(c => c.Value).OfType<ProjectContainer>())
                projectContainer.EnableCompileNotifications();
        }

        public void ApplicationShutDown()
        {
            // The key list is taken before closing, since ProjectClosed removes entries as it
            // goes.
            foreach (var path in ProjectContainers.Keys.ToList())
                ProjectClosed(path, closing: true);
        }

        #region IChangesWatcher

        public void RegisterObject(IBasicContainer argObject, string argProjectFullPath, string argDocumentFullPath)
        {
            ISchDataObject dataObject = (argObject as IDataObjectOwner)?.GetDataObject();
            // Objects without a data object, and changes with no document path, are ignored.
            if (dataObject == null || !SetProcessContext(argProjectFullPath, argDocumentFullPath))
                return;
            // An object still in its container is recorded as added, otherwise as deleted.
            if (dataObject.GetInContainer())
                processAction.AddObject(dataObject);
            else
                processAction.DeleteObject(dataObject);
        }

        public void UpdateObject(IBasicContainer argObject, string argProjectFullPath, string argDocumentFullPath)
        {
            ISchDataObject dataObject = (argObject as IDataObjectOwner)?.GetDataObject();
            if (dataObject != null && SetProcessContext(argProjectFullPath, argDocumentFullPath))
                processAction.UpdateObject(dataObject);
        }

        /// <summary>
        /// A change to another project or document ends the batch collected so far.
        /// </summary>
        private bool SetProcessContext(string projectFullPath, string documentFullPath)
        {
            if (documentFullPath == null)
                return false;
            // Example: changes on A.SchDoc, then one on B.SchDoc. The B change ends A's batch,
            // handing it to A's project and requesting a compilation, then opens a batch for B.
            // With no open batch, ProcessObjectsEnd does nothing and a new batch opens.
            if (processAction.IsEmpty() || !processAction.CheckContext(projectFullPath, documentFullPath))
            {
                ProcessObjectsEnd();
                // Empty project paths map to the free documents project, the same key
                // GetOrAddProjectContainer uses.
                processAction = new SchProcessAction(string.IsNullOrEmpty(projectFullPath) ? FreeDocumentsProject : projectFullPath, documentFullPath);
            }
            return true;
        }

        /// <summary>
        /// Batches open on the first change, not here.
        /// </summary>
        public void ProcessStart()
        {
        }

        public void BeforeProcessEnd()
        {
        }

        public void ProcessEnd()
        {
            ProcessObjectsEnd();
        }

        private void ProcessObjectsEnd()
        {
            if (processAction.IsEmpty())
                return;
            // The open batch is detached before it is handed over, so a nested or repeated call
            // finds nothing to process, and a batch that throws is not handed over again.
            var action = processAction;
            processAction = SchProcessAction.SchEmpty;
            try
            {
                var projectContainer = GetOrAddProjectContainer(action.ProjectPath);
                projectContainer.ProjectWatcher.ProcessObjects(action);
                RequestCompilation(projectContainer, DccwProcessEnd);
            }
            catch (Exception e)
            {
                // The exception is logged with the batch's project and document, then rethrown to
                // the caller.
                Logger.Fatal(e, $"Process End - something went wrong (PROJ: {action.ProjectPath} DOC: {action.DocumentFullPath})");
                throw;
            }
        }

        #endregion

        #region ISchDynamicCompilatorExt

        public string GetOwnerProjectPath(string documentFullPath)
        {
            // Only built containers are searched, and the free documents one is excluded. The
            // first whose watcher holds the document wins; the enumeration order is not defined.
            foreach (var lazyContainer in ProjectContainers.Values.Where(c => c.IsValueCreated))
            {
                var projectWatcher = lazyContainer.Value.ProjectWatcher;
                if (projectWatcher != null && !PathHelper.IsFreeDocumentsProject(projectWatcher.GetProjectData().ProjectFilePath) && projectWatcher.Contains(documentFullPath))
                    return projectWatcher.GetProjectData().ProjectFilePath;
            }
            // Documents of no project belong to the free documents project.
            return FreeDocumentsProject;
        }

        public ISchCommandManager CreateCommandManager(string projectPath, string documentFullPath, bool withRouting = false)
        {
            // Without a project path, the document's owner project is used.
            var projectWatcher = GetOrAddProjectWatcher(string.IsNullOrEmpty(projectPath) ? GetOwnerProjectPath(documentFullPath) : projectPath);
            SchematicBuilder schematicBuilder = projectWatcher.GetSchematicBuilder(documentFullPath);
            // Null when the project has no schematic builder for the document.
            if (schematicBuilder == null)
                return null;
            return withRouting
                ? new CommandManagerWithRouting(schematicBuilder, new SchDataModelUpdater())
                : new CommandManagerWithoutRouting(schematicBuilder, new SchDataModelUpdater());
        }

        public string GetActiveProject() => activeProject;

        public string GetActiveDocument() => activeDocument;

        public bool IsCrossRefAddedToProject(string projectFullPath)
        {
            return Core.ProjectUtils.ProjectUtils.IsCrossRefAddedToProject(GetOrAddProjectWatcher(projectFullPath).GetProjectData());
        }

        public void SetOriginalProject(string projectFullPath, IProject originalProject)
        {
            // Stored first, then applied to a container that is already built.
            OriginalProjects[projectFullPath] = originalProject;
            TryGetProjectContainer(projectFullPath)?.SetOriginalProject(originalProject);
        }

        public object GetIDMObjectHelper()
        {
            return DMObjectHelperAdapter;
        }

        public void FinalizeScrapCompile(string documentPath)
        {
            GetOrAddProjectWatcher(GetOwnerProjectPath(documentPath)).FinalizeScrapCompile(documentPath);
        }

        public void PerformSpatialAnalysis(string documentPath)
        {
            // Nothing happens for a document with no context.
            if (spatialAnalysisContexts.TryGetValue(documentPath, out var context))
                context.PerformSpatialAnalysis();
        }

        public ISpatialAnalysisContext CreateSpatialAnalysisContext(string documentFilePath)
        {
            var projectData = GetOrAddProjectWatcher(GetOwnerProjectPath(documentFilePath)).GetProjectData();
            var context = new SpatialAnalysisContext(documentFilePath, projectData);
            // The context is stored only after Init returns.
            context.Init();
            spatialAnalysisContexts[documentFilePath] = context;
            return context;
        }

        public void DestroySpatialAnalysisContext(string documentFilePath)
        {
            // Finish runs only for a context that was stored.
            if (spatialAnalysisContexts.TryRemove(documentFilePath, out var context))
                context.Finish();
        }

        public void CheckForOptimizedWiresToBeSpatiallyAnalyzed(string documentFilePath)
        {
            PerformSpatialAnalysis(documentFilePath);
        }

        public void RefreshOpenDocuments(bool refreshConnections)
        {
            throw new NotImplementedException("WIP: DynamicCompilerChangesWatcher.RefreshOpenDocuments");
        }

        public void RefreshOpenDocuments(IEnumerable<string> documentFilePaths, bool refreshConnections)
        {
            throw new NotImplementedException("WIP: DynamicCompilerChangesWatcher.RefreshOpenDocuments");
        }

        public void ReloadConstraintFile(string constraintsFileName)
        {
            throw new NotImplementedException("WIP: DynamicCompilerChangesWatcher.ReloadConstraintFile");
        }

        public void InvalidateSpecialStringResolver(string projectFullPath)
        {
            // Requests a compilation only if the project's container is built.
            ProjectDataChanged(projectFullPath, nameof(InvalidateSpecialStringResolver));
        }

        public void AutomaticCrossReferencesSettingsChanged()
        {
            // Settings that reach every project request a compilation for each stored path.
            foreach (var path in ProjectContainers.Keys)
                ProjectDataChanged(path, nameof(AutomaticCrossReferencesSettingsChanged));
        }

        public void CompilePreferencesChanged()
        {
            foreach (var path in ProjectContainers.Keys)
                ProjectDataChanged(path, nameof(CompilePreferencesChanged));
        }

        /// <summary>
        /// A document the editor loads (139's system design documents): its sheet as the data model
        /// holds it, loaded, as no device sheet.
        /// </summary>
        public void DocumentLoading(ISchDocument document, string projectFullPath, string documentFullPath)
        {
            // A document that holds no data model sheet throws ArgumentException; the others load
            // as non-device sheets in the loaded state.
            if ((document as Melnotro.Sch.DataModel.EngineObjects.Interfaces.IDataObjectOwner)?.GetDataObject() is not Melnotro.Sch.Interfaces.Objects.ISchDataSheet sheet)
            {
                throw new ArgumentException("The document holds no sheet of the data model.", nameof(document));
            }

            DocumentLoading(sheet, projectFullPath, documentFullPath, false, SchematicDataState.eLoaded);
        }

        public void DocumentOpening(string projectFullPath, string documentFullPath)
        {
            GetOrAddProjectWatcher(projectFullPath).DocumentOpening(documentFullPath);
        }

        public bool TryGetAutomaticSheetNumber(string projectFullPath, string documentFullPath, out string sheetNumber)
        {
            return GetOrAddProjectWatcher(projectFullPath).TryGetAutomaticSheetNumber(documentFullPath, out sheetNumber);
        }

        public void DocumentAdded(string projectFullPath, string documentFullPath)
        {
            GetOrAddProjectWatcher(projectFullPath).DocumentAdded(documentFullPath, SchematicDataState.eLoaded);
        }

        public void DocumentRemoved(string documentFullPath)
        {
            // The owner project is looked up first; documents of no project go to the free
            // documents project.
            GetOrAddProjectWatcher(GetOwnerProjectPath(documentFullPath)).DocumentRemoved(documentFullPath);
        }

        /// <summary>
        /// The removed sheet, its state and whether it is a device sheet, kept by the caller for a
        /// sheet that is added again (moved between projects).
        /// </summary>
        public (Melnotro.Sch.Interfaces.Objects.ISchDataSheet, SchematicDataState, bool) DocumentRemoved(string projectFullPath, string documentFullPath)
        {
            return GetOrAddProjectWatcher(projectFullPath).DocumentRemoved(documentFullPath);
        }

        /// <summary>
        /// A sheet loaded (or moved in) for the project: its unique ids are fixed first, then it is
        /// built with the project's schematic id generator.
        /// </summary>
        public void DocumentLoading(Melnotro.Sch.Interfaces.Objects.ISchDataSheet sheet, string projectFullPath, string documentFullPath, bool isDeviceSheet, SchematicDataState state)
        {
            var projectWatcher = GetOrAddProjectWatcher(projectFullPath);
            var mappings = projectWatcher.FixUniqueIdsIfRequiredBeforeDocumentLoading(documentFullPath, sheet, out var schIdGenerator);
            projectWatcher.DocumentLoading(documentFullPath, sheet, isDeviceSheet, state, schIdGenerator, mappings);
        }

        public void DocumentActivate(string documentFullPath)
        {
            // Null clears the active document.
            activeDocument = documentFullPath ?? string.Empty;
        }

        public void DocumentBeforeSave(string documentFullPath)
        {
            // The open batch is handed over before the save, so the watcher has every change by
            // the time DocumentSaved runs.
            ProcessObjectsEnd();
        }

        public void DocumentSaved(string documentFullPath)
        {
            // The saved document is reported to its owner project's watcher, found as in
            // DocumentRemoved.
            GetOrAddProjectWatcher(GetOwnerProjectPath(documentFullPath)).DocumentSaved(documentFullPath);
        }

        public void DocumentClosed(string projectFullPath, string documentFullPath, bool modified)
        {
            // Closing never builds a container. The active document is cleared when it matches,
            // ignoring case.
            TryGetProjectContainer(projectFullPath)?.ProjectWatcher?.DocumentClosed(documentFullPath, modified);
            if (string.Equals(activeDocument, documentFullPath, StringComparison.OrdinalIgnoreCase))
                activeDocument = string.Empty;
        }

        public void DocumentNameChanging(string projectFullPath, string oldFullPath, string newFullPath)
        {
            // Reported to the watcher as a rename while the name is still changing.
            GetOrAddProjectWatcher(projectFullPath).DocumentRenamed(oldFullPath, newFullPath);
        }

        public void DocumentRevisionChanged(string documentFullPath)
        {
            GetOrAddProjectWatcher(GetOwnerProjectPath(documentFullPath)).DocumentRevisionChanged(documentFullPath);
        }

        public void LibraryAdded(string projectFullPath, string libraryFullPath)
        {
            ProjectDataChanged(projectFullPath, nameof(LibraryAdded));
        }

        public void LibraryRemoved(string libraryFullPath, string oldLibraryFullPath)
        {
            // Library removal and source changes request a compilation for every stored project,
            // not just one.
            foreach (var path in ProjectContainers.Keys)
                ProjectDataChanged(path, nameof(LibraryRemoved));
        }

        public void LibrarySourceChanged()
        {
            foreach (var path in ProjectContainers.Keys)
                ProjectDataChanged(path, nameof(LibrarySourceChanged));
        }

        public void LibraryUpdateFromLocalLibraries()
        {
            foreach (var path in ProjectContainers.Keys)
                ProjectDataChanged(path, nameof(LibraryUpdateFromLocalLibraries));
        }

        public void ProjectCreated(string projectFullPath)
        {
            GetOrAddProjectContainer(projectFullPath);
        }

        public void ProjectOpening(string projectFullPath)
        {
            GetOrAddProjectContainer(projectFullPath);
        }

        public void ProjectActivate(string projectFullPath)
        {
            // With a null path the free documents watcher loads, and the callback's request finds
            // no container for null and does nothing.
            activeProject = projectFullPath ?? string.Empty;
            // A project read from its files is compiled once loaded.
            GetOrAddProjectWatcher(projectFullPath).LoadAsync(() => RequestCompilation(projectFullPath, "DCW.ProjectLoaded"));
        }

        public void ProjectCompiled(string projectFullPath)
        {
        }

        public void ProjectClosed(string projectFullPath, bool closing)
        {
            // Only a built container is disposed; an unbuilt entry is just dropped.
            if (ProjectContainers.TryRemove(projectFullPath, out var lazyContainer) && lazyContainer.IsValueCreated)
                lazyContainer.Value.Dispose();
            if (string.Equals(activeProject, projectFullPath, StringComparison.OrdinalIgnoreCase))
                activeProject = string.Empty;
        }

        public void ProjectNameChanging(string oldFullPath, string newFullPath)
        {
            // The same entry moves under the new key; only a built container's watcher is told the
            // new path.
            if (ProjectContainers.TryRemove(oldFullPath, out var lazyContainer))
            {
                if (lazyContainer.IsValueCreated)
                    lazyContainer.Value.ProjectWatcher?.ChangeProjectPath(newFullPath);
                ProjectContainers[newFullPath] = lazyContainer;
            }
        }

        public void ProjectDocumentsOrderChanged(string projectFullPath)
        {
            ProjectDataChanged(projectFullPath, nameof(ProjectDocumentsOrderChanged));
        }

        public void ProjectImportStarted(string projectFullPath)
        {
        }

        public void ProjectImportFinished(string projectFullPath)
        {
            // Repair runs only on a built container.
            TryGetProjectContainer(projectFullPath)?.ProjectWatcher?.RepairProjectContentAfterImport();
        }

        public void ProjectManagedParametersChanged(string projectFullPath)
        {
            ProjectDataChanged(projectFullPath, nameof(ProjectManagedParametersChanged));
        }

        public void ProjectSettingsChanged(string projectFullPath)
        {
            ProjectDataChanged(projectFullPath, nameof(ProjectSettingsChanged));
        }

        public void ProjectVariantChanged(string projectFullPath)
        {
            ProjectDataChanged(projectFullPath, nameof(ProjectVariantChanged));
        }

        public ISchematicExtractor CreateSchematicExtractor(string documentPath)
        {
            var projectData = GetOrAddProjectWatcher(GetOwnerProjectPath(documentPath)).GetProjectData();
            var schematic = projectData.GetSchDocumentByPath(documentPath);
            // Null when the project data holds no schematic at that path.
            return schematic == null ? null : new SchematicExtractor(schematic);
        }

        public IEnumerable<ISchematicExtractor> CreateSchematicExtractors(string projectPath)
        {
            var projectData = GetOrAddProjectWatcher(projectPath).GetProjectData();
            // The list is built now, with one extractor per schematic in the project data.
            return projectData.Schematics.Values.Select(schematic => (ISchematicExtractor)new SchematicExtractor(schematic)).ToList();
        }

        #endregion
    }
}
