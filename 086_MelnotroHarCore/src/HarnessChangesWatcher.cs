/*
 * Keeps one harness project container per project path and turns object edits in harness documents
 * into batched processing and compile requests. Containers are created lazily, take their options
 * from the project file unless options are given, and load once the application has started or the
 * project is activated. Add, update and remove notifications collect in a single ProcessAction
 * bound to one project and document. Switching to another context flushes the old batch, and
 * ProcessEnd flushes the current one, possibly rebuilding the document and requesting compilation
 * for loaded projects. Lifecycle events go to the per-project watcher and discard a pending batch
 * whose document or project goes away.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Har.Base;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.Project;
using Melnotro.Har.Core.Proxies.Messaging;
using Melnotro.Har.Core.SpatialAnalysis;
using Melnotro.Har.Core.Synchronization;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Har.WiringDiagram.Editor;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy;
using DMObjectInteraction.Interfaces;
using NLog;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Har.Core
{
    /// <summary>
    /// Only the containers and original projects are held in concurrent dictionaries. The pending
    /// batch, active paths, flags and spatial context are plain properties shared by every call.
    /// </summary>
    public class HarnessChangesWatcher : IHarnessChangesWatcher, IChangesWatcher, IHarnessExtendedDataProvider, IHarnessProjectsProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Requester tag sent with compilation requests from batch flushes, distinct from the
        /// HCW.ProjectLoaded, HCW.DocumentLoaded and HCW.ProjectSettingsChanged tags used elsewhere
        /// here.
        /// </summary>
        private const string HcwProcessEnd = "HCW.ProcessEnd";
        /// <summary>
        /// Keys ignore case, so C:\P\X and c:\p\x share one container. Values are Lazy so an entry
        /// can exist before its container is built, and lookups that must not build anything check
        /// IsValueCreated first.
        /// </summary>
        private ConcurrentDictionary<string, Lazy<HarnessProjectContainer>> ProjectContainers { get; } = new ConcurrentDictionary<string, Lazy<HarnessProjectContainer>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Original projects are remembered by path apart from the containers, so a container built
        /// later still receives its original project inside the GetOrAddProjectContainer factory.
        /// </summary>
        private ConcurrentDictionary<string, IProject> OriginalProjects { get; } = new ConcurrentDictionary<string, IProject>(StringComparer.OrdinalIgnoreCase);
        private DMObjectHelperAdapter DMObjectHelperAdapter { get; } = new DMObjectHelperAdapter();

        /// <summary>
        /// Runs only while a processing call is active, because it is started and paused around
        /// each one. For example, three 10 ms updates spread over 200 ms add about 30 ms here.
        /// </summary>
        private Stopwatch ProcessingTime { get; } = new Stopwatch();
        /// <summary>
        /// Starts with the first processing call after a reset and never pauses until ProcessStart
        /// resets it, so in the example above it reports about 200 ms.
        /// </summary>
        private Stopwatch ProcessingTimeTotal { get; } = new Stopwatch();

        /// <summary>
        /// The single pending batch of added, updated and deleted objects, tied to one project path
        /// and one document path. Empty means nothing is pending, and the flush paths return early
        /// on it.
        /// </summary>
        private ProcessAction ProcessAction { get; set; } = ProcessAction.Empty;
        /// <summary>
        /// Starts as the same key that Init registers, so before any activation the free documents
        /// container counts as the active project.
        /// </summary>
        private string ActiveProjectFilePath { get; set; } = "Free Documents";
        private string ActiveDocumentFilePath { get; set; } = string.Empty;
        /// <summary>
        /// Only one spatial analysis context exists at a time. Creating one for another document
        /// replaces it, and the other spatial methods act only when their path matches its
        /// document.
        /// </summary>
        private SpatialAnalysisContext SpatialAnalysisContext { get; set; }
        /// <summary>
        /// Sticky flag. It is OR-ed in on every flush and set by a failed flush, and only
        /// ProcessInternal clears it when it performs the rebuild.
        /// </summary>
        private bool DocumentRebuildNeeded { get; set; }
        /// <summary>
        /// Set from outside through SetNeedsPropertiesUpdate and consumed by the next flush, which
        /// then notifies the harness document view.
        /// </summary>
        private bool NeedsPropertiesUpdate { get; set; }

        public void Init()
        {
            // Passing options here means the factory skips PrjHarnessReader for this key. Other
            // calls that fall back to the free documents project expect this container to exist.
            GetOrAddProjectContainer("Free Documents", new HarnessProjectOptions());
        }

        public void RegisterObject(IBasicContainer basicContainer, string projectFilePath, string documentFilePath)
        {
            // Containers that are not data object owners, or that own no data object, are ignored.
            // GetInContainer picks the direction: true adds the object to the batch, false records
            // it as deleted.
            ISchDataObject dataObject = (basicContainer as IDataObjectOwner)?.GetDataObject();
            if (dataObject == null)
                return;
            if (dataObject.GetInContainer())
                AddObject(dataObject, projectFilePath, documentFilePath);
            else
                RemoveObject(dataObject, projectFilePath, documentFilePath);
        }

        private void AddObject(ISchDataObject dataObject, string projectFilePath, string documentFilePath)
        {
            // Normalized first so that the batch context agrees with the container keys and with
            // the paths normalized in DocumentLoading and ProjectActivate.
            projectFilePath = PathHelper.ManageProjectPath(projectFilePath);

            // ManageProcess may flush the previous batch before this object is recorded. The
            // timers wrap only the recording, not that flush.
            if (ManageProcess(projectFilePath, documentFilePath))
            {
                StartProcessingTimers();
                ProcessAction.AddObject(dataObject);
                PauseProcessingTimer();
            }
        }

        private void RemoveObject(ISchDataObject dataObject, string projectFilePath, string documentFilePath)
        {
            projectFilePath = PathHelper.ManageProjectPath(projectFilePath);

            if (ManageProcess(projectFilePath, documentFilePath))
            {
                StartProcessingTimers();
                ProcessAction.DeleteObject(dataObject);
                PauseProcessingTimer();
            }
        }

        public void UpdateObject(IBasicContainer basicContainer, string projectFilePath, string documentFilePath)
        {
            UpdateObject((basicContainer as IDataObjectOwner)?.GetDataObject(), projectFilePath, documentFilePath);
        }

        public void UpdateObject(ISchDataObject dataObject, string projectFilePath, string documentFilePath)
        {
            projectFilePath = PathHelper.ManageProjectPath(projectFilePath);

            // Updates for non-harness documents are dropped before the timers start.
            if (!ManageProcess(projectFilePath, documentFilePath))
                return;

            StartProcessingTimers();
            ProcessAction.UpdateObject(dataObject);
            PauseProcessingTimer();
        }

        private bool ManageProcess(string projectFilePath, string documentFilePath)
        {
            // Gate for every object notification: a null or non-harness document path returns
            // false and nothing is recorded.
            if (documentFilePath == null || !FileExtensionsHelper.IsHarnessDocument(documentFilePath))
                return false;

            // A non-null result is taken as a new batch for a different context. The current batch
            // is flushed as a multi-action flush, which skips compilation unless a rebuild
            // happens, and is then replaced. With null, the current batch keeps collecting.
            var newProcessAction = ProcessAction.SetContext(projectFilePath, documentFilePath);

            if (newProcessAction != null)
            {
                ProcessObjectsEnd(true);
                ProcessAction = newProcessAction;
            }

            return true;
        }

        public void ProcessStart()
        {
            // Resets both timers so that the figures logged by ProcessEnd cover only the operation
            // that starts here.
            ResetProcessingTimers();
        }

        public void BeforeProcessEnd()
        {
            // With nothing pending there is nothing to prepare. Otherwise the owning project
            // watcher sees the batch before ProcessEnd flushes it, and the lookup builds the
            // container if the path has none.
            if (ProcessAction.IsEmpty())
                return;
            var projectContainer = GetOrAddProjectContainer(ProcessAction.ProjectPath);
            projectContainer.ProjectWatcher.BeforeProcessObjects(ProcessAction);
        }

        public void ProcessEnd()
        {
            // The flush itself is timed and ProcessingTime is left running, so the logged figures
            // include the flush.
            StartProcessingTimers();
            ProcessObjectsEnd(false);
            Logger.Info("Operation took: {0} ms (fully: {1} ms)", ProcessingTime.ElapsedMilliseconds, ProcessingTimeTotal.ElapsedMilliseconds);
        }

        private void ProcessObjectsEnd(bool multiProcessAction)
        {
            // An empty batch means no rebuild check and no compilation, and DocumentRebuildNeeded
            // keeps its value.
            if (ProcessAction.IsEmpty())
                return;
            try
            {
                var projectContainer = GetOrAddProjectContainer(ProcessAction.ProjectPath);
                // OR-ed rather than assigned, so a rebuild requested by an earlier failed flush
                // survives even when the watcher reports none.
                DocumentRebuildNeeded |= projectContainer.ProjectWatcher.IsDocumentRebuildNeeded(ProcessAction.DocumentFullPath);
                ProcessInternal(projectContainer, multiProcessAction);
            }
            catch (Exception e)
            {
                // Any failure marks the document for rebuild at the next flush and is rethrown to
                // the caller.
                Logger.Fatal(e, $"Process End - something went wrong (PROJ: {ProcessAction.ProjectPath} DOC: {ProcessAction.DocumentFullPath})");
                DocumentRebuildNeeded = true;
                throw;
            }
            finally
            {
                // Runs on success and on failure, so a failed batch is discarded rather than
                // retried; only the rebuild flag carries the failure forward.
                ProcessAction = Melnotro.Sch.Layer2Base.DesignUtils.ProcessAction.Empty;
            }
        }

        private void ProcessInternal(HarnessProjectContainer projectContainer, bool multiAction)
        {
            HarnessProjectChangesWatcher projectWatcher = projectContainer.ProjectWatcher;
            var project = projectWatcher.Project;
            // ProcessObjects reports whether project data changed, and only then is the project
            // notified here.
            if (projectWatcher.ProcessObjects(ProcessAction))
                project.ProjectDataChanged();

            // Rebuild path: the document is restored from project data and compilation is always
            // requested, even for a multi-action flush.
            if (DocumentRebuildNeeded)
            {
                DocumentRebuildNeeded = false;

                string documentFilePath = ProcessAction.DocumentFullPath;
                var documentInfo = project.GetDocumentByFilePath(documentFilePath);
                var dataDocument = documentInfo?.DataObject;
                RebuildDocument(project.ProjectFilePath, documentFilePath, dataDocument);

                RequestCompilation(projectContainer, HcwProcessEnd);
            }
            else
            {
                // Updated wires count as a project data change whatever ProcessObjects returned.
                if (ProcessAction.Updated.Any(obj => obj is ISchDataWire))
                    project.ProjectDataChanged();
                // A flush caused by a context switch skips compilation. Only the final flush from
                // ProcessEnd, with multiAction false, requests it, and it does so for its own
                // project.
                if (!multiAction)
                    RequestCompilation(projectContainer, HcwProcessEnd);
            }

            if (NeedsPropertiesUpdate)
            {
                NeedsPropertiesUpdate = false;
                // Notifies the view of the batch's document that the harness model changed. A
                // missing document, or an owner that is not a harness document, skips the notice,
                // but the flag is still consumed.
                var document = project.GetDocumentByFilePath(ProcessAction.DocumentFullPath);
                var schDoc = document?.DataObject.GetOwner() as ISchHarnessDocument;
                schDoc?.GetState_ViewNotifier().Notify_HarnessModelUpdated();
            }
        }

        private void RebuildDocument(string projectFilePath, string documentFilePath, ISchDataHarnessDocument dataDocument)
        {
            Logger.Error("Rebuild of the {0} [{1}] is starting...", dataDocument.GetType().Name, dataDocument.GetUniqueId());

            // Looked up by path again rather than taken from the caller's container, so a missing
            // container would be created here.
            var projectWatcher = GetOrAddProjectWatcher(projectFilePath);
            projectWatcher.RestoreDocumentContent(documentFilePath, dataDocument);
        }

        private void RequestCompilation(HarnessProjectContainer projectContainer, string requesterInfo)
        {
            // Compilation is requested only for a loaded project. Requests made before loading
            // finishes are dropped, and the load callback in LoadProjectContent issues one itself.
            if (projectContainer.ProjectState == ProjectState.eLoaded)
                projectContainer.ProjectCompiler.RequestCompilation(requesterInfo);
        }

        private void StartProcessingTimers()
        {
            ProcessingTime.Start();
            // ProcessingTime resumes on every call, but ProcessingTimeTotal starts only once per
            // reset, so it keeps counting through pauses.
            if (!ProcessingTimeTotal.IsRunning)
                ProcessingTimeTotal.Start();
        }

        private void PauseProcessingTimer()
        {
            ProcessingTime.Stop();
        }

        private void ResetProcessingTimers()
        {
            ProcessingTime.Reset();
            ProcessingTimeTotal.Reset();
        }

        private HarnessProjectContainer GetProjectContainer(string projectFilePath)
        {
            // Guard needed because ConcurrentDictionary throws on a null key.
            if (projectFilePath == null)
                return null;

            // Returns only containers that are already built. An unknown path or an unbuilt Lazy
            // entry gives null, and nothing is read or loaded.
            return ProjectContainers.TryGetValue(projectFilePath, out Lazy<HarnessProjectContainer> lazyHpc) && lazyHpc.IsValueCreated
                ? lazyHpc.Value
                : null;
        }

        private HarnessProjectChangesWatcher GetOrAddProjectWatcher(string projectFilePath, HarnessProjectOptions options = null, bool startLoading = false)
        {
            return GetOrAddProjectContainer(projectFilePath, options, startLoading).ProjectWatcher;
        }

        public HarnessProjectContainer GetOrAddProjectContainer(string projectFilePath, HarnessProjectOptions options = null, bool startLoading = false)
        {
            // This is the creating lookup, so a null or empty path throws here, whereas
            // GetProjectContainer returns null.
            if (string.IsNullOrEmpty(projectFilePath))
                throw new ArgumentException("The Harness Project Path can't be empty or null");

            var applicationStateWatcher = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<Melnotro.Sch.Interfaces.Base.IApplicationStateWatcher>();
            // GetOrAdd may race and build more than one Lazy, but only the stored one is returned.
            // Its factory runs on first Value access under Lazy's default thread-safe mode, so the
            // body runs once per dictionary entry.
            var lazyHpc = ProjectContainers.GetOrAdd(projectFilePath, projectFilePath =>
                new Lazy<HarnessProjectContainer>(() =>
                {
                    // options is the captured parameter of the call whose factory runs. When it is
                    // null, the options come from reading the project file.
                    if (options == null)
                    {
                        var prjHarnessContent = PrjHarnessReader.Create(projectFilePath).Read();
                        options = prjHarnessContent.GetProjectOptions();
                    }

                    var projectContainer = CreateProjectContainer(options);
                    var infoProvider = new HarnessProjectInfoProvider(projectFilePath);
                    // ProjectDataChanged is handed over as a callback, so the per-project watcher
                    // can mark its project changed and request compilation through this class.
                    var changeWatcher = new HarnessProjectChangesWatcher(projectFilePath, projectContainer, infoProvider,
                        ProjectDataChanged, new IdGenerator());
                    projectContainer.SetProjectWatcher(changeWatcher);

                    // An original project registered before the container existed is applied here.
                    if (OriginalProjects.TryGetValue(projectFilePath, out IProject originalProject))
                        projectContainer.SetOriginalProject(originalProject);

                    // The free documents container raises no ProjectOpened. Every other project
                    // announces its id once, when its container is built.
                    if (!PathHelper.IsFreeDocumentsProject(projectFilePath))
                    {
                        Layer2Id projectId = changeWatcher.Project.Id;
                        ProjectOpened.Trigger(this, projectId.ToString());
                    }

                    return projectContainer;
                }))
                .Value;
            // Loading is attempted on every call once the application has started, not only on
            // creation. LoadProjectContent returns early unless the state is still eOpen.
            if (startLoading || applicationStateWatcher.IsApplicationStarted)
                LoadProjectContent(lazyHpc);
            return lazyHpc;
        }

        private void LoadProjectContent(HarnessProjectContainer projectContainer)
        {
            // Locking on the container serializes concurrent load attempts for the same project.
            lock (projectContainer)
            {
                // Only an eOpen container loads; any other state returns immediately.
                if (projectContainer.ProjectState != ProjectState.eOpen)
                    return;

                var projectWatcher = projectContainer.ProjectWatcher;
                string projectFilePath = projectWatcher.Project.ProjectFilePath;

                Logger.Info("Start Load Harness Project Data {0}", projectFilePath);
                // The first callback marks the project loaded and requests the compilation that
                // was dropped during loading. The second puts the state back to eOpen, which lets
                // a later call try again.
                projectWatcher.Load(() =>
                {
                    projectContainer.ProjectState = ProjectState.eLoaded;
                    RequestCompilation(projectContainer, "HCW.ProjectLoaded");
                }, () =>
                    projectContainer.ProjectState = ProjectState.eOpen);
            }
        }

        private HarnessProjectContainer CreateProjectContainer(HarnessProjectOptions harnessProjectOptions)
        {
            // New containers start eOpen and become eLoaded only through LoadProjectContent.
            return new HarnessProjectContainer
            {
                ProjectOptions = harnessProjectOptions,
                ProjectState = ProjectState.eOpen,
            };
        }

        public void ProjectDataChanged(string projectFilePath, string requesterInfo)
        {
            // Uses the non-creating lookup, so a callback for a project that is unbuilt or already
            // removed does nothing.
            HarnessProjectContainer projectContainer = GetProjectContainer(projectFilePath);
            var projectWatcher = projectContainer?.ProjectWatcher;

            if (projectWatcher == null) return;

            projectWatcher.Project.ProjectDataChanged();
            RequestCompilation(projectContainer, requesterInfo);
        }

        public void ProjectOpening(string projectFilePath)
        {
            Logger.Trace("Harness ProjectOpening: projectFilePath: {0}", projectFilePath);
            // Builds the container, reading its options from the project file, and loads it if the
            // application has started.
            GetOrAddProjectContainer(projectFilePath);
        }

        public void DocumentOpening(string projectFilePath, string documentFilePath)
        {
            Logger.Trace("Harness DocumentOpening: projectFilePath: {0} , fileName: {1}", projectFilePath, documentFilePath);
            try
            {
                // Creates the container if needed. Failures are logged with both paths and
                // rethrown.
                var projectWatcher = GetOrAddProjectWatcher(projectFilePath);
                
                projectWatcher.DocumentOpening(documentFilePath);
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "Harness DocumentOpening " + projectFilePath + " " + documentFilePath);
                throw;
            }
        }

        public void ProjectClosed(string projectFilePath, bool isReloadingPossible)
        {
            Logger.Trace("(V{0}) Harness ProjectClosed: projectFilePath: {1}", TryGetProjectVersion(projectFilePath), projectFilePath);
            RemoveProject(projectFilePath, isReloadingPossible);
        }

        public void ProjectActivate(string projectFilePath)
        {
            // Compared after normalization and ignoring case. Re-activating the same project
            // returns early and does not trigger loading again.
            string newActiveProjectFilePath = PathHelper.ManageProjectPath(projectFilePath);
            if (ActiveProjectFilePath.Equals(newActiveProjectFilePath, StringComparison.OrdinalIgnoreCase))
                return;

            ActiveProjectFilePath = newActiveProjectFilePath;

            // Activation forces loading even before the application reports that it has started.
            GetOrAddProjectContainer(ActiveProjectFilePath, startLoading: true);
        }

        public void DocumentClosed(string projectFilePath, string documentFilePath, bool hadAnyUnsavedChanges)
        {
            Logger.Trace("(V{0}) Harness DocumentClosed: documentFilePath: {1}, projectFilePath: {2}, hadAnyUnsavedChanges: {3}", TryGetProjectVersion(projectFilePath), documentFilePath, projectFilePath, hadAnyUnsavedChanges);
            try
            {
                var projectWatcher = GetOrAddProjectWatcher(projectFilePath);
                
                // Order matters. The watcher closes the document first, then any pending batch for
                // that document is discarded so it is not flushed against a closed document, and
                // then the active document is cleared, which raises DocumentActivated with an
                // empty path.
                projectWatcher.DocumentClosed(documentFilePath, hadAnyUnsavedChanges);
                ClearProcessIfNeeded(projectFilePath, documentFilePath);
                if (ActiveDocumentFilePath.Equals(documentFilePath, StringComparison.OrdinalIgnoreCase))
                    DocumentActivate(string.Empty);
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "Harness DocumentClosed " + projectFilePath + " " + documentFilePath);
                throw;
            }
        }

        public void DocumentActivate(string documentFilePath)
        {
            // Null is stored as empty, so the Equals calls made on ActiveDocumentFilePath
            // elsewhere never see null.
            ActiveDocumentFilePath = documentFilePath ?? string.Empty;
            DocumentActivated.Trigger(this, ActiveDocumentFilePath);
        }

        public void DocumentAdded(string projectFilePath, string documentFilePath, HarnessDocumentState documentState)
        {
            Logger.Trace("(V{0}) Harness DocumentAdded: documentFilePath: {1}, projectFilePath: {2}", TryGetProjectVersion(projectFilePath), documentFilePath, projectFilePath);
            try
            {
                var projectWatcher = GetOrAddProjectWatcher(projectFilePath);
                
                projectWatcher.DocumentAdded(documentFilePath, documentState);
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "Harness DocumentAdded " + projectFilePath + " " + documentFilePath);
                throw;
            }
        }

        public void DocumentLoading(string projectFilePath, string documentFilePath, ISchDataHarnessDocument dataDocument)
        {
            projectFilePath = PathHelper.ManageProjectPath(projectFilePath);
            // Non-harness documents, and projects that are neither harness project files nor the
            // free documents key, are ignored. Accepted documents load with state Added.
            if (!FileExtensionsHelper.IsHarnessDocument(documentFilePath))
                return;

            if (FileExtensionsHelper.IsHarnessProjectFile(projectFilePath) || PathHelper.IsFreeDocumentsProject(projectFilePath))
                DocumentLoading(projectFilePath, documentFilePath, dataDocument, documentState: HarnessDocumentState.Added);
        }

        public void DocumentLoading(string projectFilePath, string documentFilePath, ISchDataHarnessDocument dataDocument, HarnessDocumentState documentState)
        {
            projectFilePath = PathHelper.ManageProjectPath(projectFilePath);
            try
            {
                // An empty document path is allowed only for the free documents project, where it
                // is normalized to an empty string. For any other project it is logged and thrown.
                if (string.IsNullOrEmpty(documentFilePath))
                {
                    if (!PathHelper.IsFreeDocumentsProject(projectFilePath))
                    {
                        Logger.Error("Harness Document Path is null");
                        throw new ArgumentException("The document has null path for project: " + projectFilePath);
                    }

                    documentFilePath = string.Empty;
                }
                var projectContainer = GetOrAddProjectContainer(projectFilePath);

                DocumentLoadingInternal(projectFilePath, documentFilePath, dataDocument, documentState, projectContainer);
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "Harness DocumentLoading " + projectFilePath + " " + documentFilePath);
                throw;
            }
        }

        public (ISchDataHarnessDocument dataDoc, HarnessDocumentState state) DocumentRemoved(string projectFilePath, string documentFilePath)
        {
            // Returns the data document and state removed by the watcher, creating the container
            // if the path had none.
            var projectWatcher = GetOrAddProjectWatcher(projectFilePath);
            
            return projectWatcher.DocumentRemoved(documentFilePath);
        }

        public void DocumentRemoved(string documentFilePath)
        {
            Logger.Trace("Harness DocumentRemoved: documentFilePath: {0}", documentFilePath);
            
            // The owner is found by scanning built containers, and an unknown document is ignored.
            // The pending batch is discarded only if it targets this document.
            HarnessProjectChangesWatcher projectWatcher = FindProjectWatcher(documentFilePath);
            if (projectWatcher != null)
            {
                projectWatcher.DocumentRemoved(documentFilePath);
                ClearProcessIfNeeded(projectWatcher.Project.ProjectFilePath, documentFilePath);
            }
        }

        public void DocumentNameChanging(string projectFilePath, string documentOldFilePath, string documentNewFilePath)
        {
            Logger.Trace("(V{0}) Harness DocumentNameChanging: documentOldFilePath: {1}, documentNewFilePath: {2}, projectFilePath: {3}", TryGetProjectVersion(projectFilePath), documentOldFilePath, documentNewFilePath, projectFilePath);

            // The active document follows a rename only in the active project. The comparison uses
            // the project path as passed, without ManageProjectPath.
            if (ActiveProjectFilePath.Equals(projectFilePath, StringComparison.OrdinalIgnoreCase) && ActiveDocumentFilePath.Equals(documentOldFilePath, StringComparison.OrdinalIgnoreCase))
                ActiveDocumentFilePath = documentNewFilePath ?? string.Empty;
            
            var projectWatcher = GetOrAddProjectWatcher(projectFilePath);
            
            // The pending batch is retargeted only when the watcher confirms the rename, so a
            // later flush finds the document under its new path.
            if (projectWatcher.DocumentRenamed(documentOldFilePath, documentNewFilePath))
                ProcessAction.UpdateContext(documentOldFilePath, documentNewFilePath);
        }

        public void ProjectNameChanging(string oldProjectFilePath, string newProjectFilePath)
        {
            Logger.Trace("(V{2}) Harness ProjectNameChanging: oldProjectFilePath: {0}, newProjectFilePath: {1}", oldProjectFilePath, newProjectFilePath, TryGetProjectVersion(oldProjectFilePath));
            // Does nothing unless the old path has an entry. Any container already stored under
            // the new path is disposed and replaced, the moved container learns its new path, and
            // the active project follows it.
            if (ProjectContainers.TryRemove(oldProjectFilePath, out Lazy<HarnessProjectContainer> projectContainer))
            {
                if (ProjectContainers.TryRemove(newProjectFilePath, out Lazy<HarnessProjectContainer> replacedProjectContainer))
                    replacedProjectContainer.Value?.Dispose();

                ProjectContainers[newProjectFilePath] = projectContainer;
                projectContainer.Value.ProjectWatcher.ChangeProjectPath(newProjectFilePath);

                if (ActiveProjectFilePath.Equals(oldProjectFilePath, StringComparison.OrdinalIgnoreCase))
                    ActiveProjectFilePath = newProjectFilePath;

                // Listeners receive both paths after the dictionary and the watcher already
                // reflect the new one.
                ProjectRenamed.Trigger(this, oldProjectFilePath, newProjectFilePath);
            }
        }

        public void SynchroniseWiringDiagramToLayoutDrawing(string projectFilePath, string documentFilePath)
        {
            // Uses the non-creating lookup. An unbuilt project, a missing document, or a document
            // that is not a layout drawing with a harness layout owner does nothing.
            var project = GetProjectWatcher(projectFilePath)?.Project;
            var wiringDocument = project?.GetDocumentByFilePath(documentFilePath);
            if (wiringDocument is HarnessLayoutDrawing layoutDocument &&
                layoutDocument.DataObject.GetOwner() is ISchHarnessLayoutDrawing schHarnessLayoutDrawing)
            {
                var wiringLayoutSynchronizer = new WiringLayoutSynchronizer(project,
                    layoutDocument,
                    schHarnessLayoutDrawing);
                // Preparation must precede execution on the same synchronizer instance.
                wiringLayoutSynchronizer.PrepareSynchronization();
                wiringLayoutSynchronizer.ExecuteSynchronization();
            }
        }

        public IDDMHarnessProject GetDDMProject(string projectFilePath)
        {
            Logger.Trace("(V{0}) GetDDMProject: projectFilePath: {1}", TryGetProjectVersion(projectFilePath), projectFilePath);
            
            // Paths that are neither harness project files nor the free documents key return null
            // without creating anything. Accepted paths create the container and return it as the
            // project.
            if (!FileExtensionsHelper.IsHarnessProjectFile(projectFilePath) && !PathHelper.IsFreeDocumentsProject(projectFilePath))
                return null;
            
            return GetOrAddProjectContainer(projectFilePath);
        }

        public void SetOriginalProject(string projectFilePath, IProject originalProject)
        {
            Logger.Trace("(V{0}) SetOriginalProject: projectFilePath: {1}", TryGetProjectVersion(projectFilePath), projectFilePath);

            if (!FileExtensionsHelper.IsHarnessProjectFile(projectFilePath) && !PathHelper.IsFreeDocumentsProject(projectFilePath))
                return;

            // Stored even when no container exists yet, so the container factory can apply it
            // later. A container that is already built receives it at once.
            OriginalProjects[projectFilePath] = originalProject;

            var projectContainer = GetProjectContainer(projectFilePath);
            projectContainer?.SetOriginalProject(originalProject);
        }

        public IDMObjectHelper GetDMObjectHelper()
        {
            Logger.Trace("GetDMObjectHelper");
            // The same adapter instance is returned on every call.
            return DMObjectHelperAdapter;
        }

        public ISpatialAnalysisContext CreateSpatialAnalysisContext(string documentFilePath)
        {
            Logger.Trace("CreateSpatialAnalysisContext: documentFilePath: {0}", documentFilePath);
            // The spatial analysis methods - CreateSpatialAnalysisContext, PerformSpatialAnalysis, CheckForOptimizedWiresToBeSpatiallyAnalyzed and DestroySpatialAnalysisContext - can be called for the harness schematic with name of document were the user clicked for compile or make PCB project. After completing the compilation or generating procedure, this name is passed to the harness changes watcher. To properly perform the spatial analysis, we need to find the document name within the project with Path = DocumentFilePath.
            // If after compilation the document name doesn't exist within the project and the methods are called from the Engine Changes Watcher, we perform an early exit.
            if (!FileExtensionsHelper.IsHarnessDocument(documentFilePath))
                return null;

            var project = FindProjectWatcher(documentFilePath)?.Project;
            if (project != null)
            {
                // Replaces any earlier context, even one for another document.
                SpatialAnalysisContext = new SpatialAnalysisContext(documentFilePath, project);
                SpatialAnalysisContext.Init();

                // In case we want to be able to check if there is a need to update wire colors for lines where the optimization feature is enabled, we need also to register the 'dirty' objects.
                if (ProcessAction.CheckContext(project.ProjectFilePath, documentFilePath))
                {
                    // Only a batch bound to this project and document contributes, and its added
                    // and updated objects are registered through their graphical owners.
                    ProcessAction.Added.ForEach(dataObject =>
                        SpatialAnalysisContext.RegisterObjectToBeUpdated(dataObject.GetOwner() as IGraphicalObject));
                    ProcessAction.Updated.ForEach(dataObject =>
                        SpatialAnalysisContext.RegisterObjectToBeUpdated(dataObject.GetOwner() as IGraphicalObject));
                }

                return SpatialAnalysisContext;
            }

            return null;
        }

        public void PerformSpatialAnalysis(string documentFilePath)
        {
            Logger.Trace("PerformSpatialAnalysis: documentFilePath: {0}", documentFilePath);
            // The spatial analysis methods - CreateSpatialAnalysisContext, PerformSpatialAnalysis, CheckForOptimizedWiresToBeSpatiallyAnalyzed and DestroySpatialAnalysisContext - can be called for the harness schematic with name of document were the user clicked for compile or make PCB project. After completing the compilation or generating procedure, this name is passed to the harness changes watcher. To properly perform the spatial analysis, we need to find the document name within the project with Path = DocumentFilePath.
            // If after compilation the document name doesn't exist within the project and the methods are called from the Engine Changes Watcher, we perform an early exit.
            if (!FileExtensionsHelper.IsHarnessDocument(documentFilePath))
                return;

            // With no context the comparison is made against null and fails, so nothing runs.
            if (documentFilePath.Equals(SpatialAnalysisContext?.DocumentFilePath, StringComparison.OrdinalIgnoreCase))
                SpatialAnalysisContext.PerformSpatialAnalysis();
        }

        public void CheckForOptimizedWiresToBeSpatiallyAnalyzed(string documentFilePath)
        {
            Logger.Trace("CheckForOptimizedWiresToBeSpatiallyAnalyzed: documentFilePath: {0}", documentFilePath);
            // The spatial analysis methods - CreateSpatialAnalysisContext, PerformSpatialAnalysis, CheckForOptimizedWiresToBeSpatiallyAnalyzed and DestroySpatialAnalysisContext - can be called for the harness schematic with name of document were the user clicked for compile or make PCB project. After completing the compilation or generating procedure, this name is passed to the harness changes watcher. To properly perform the spatial analysis, we need to find the document name within the project with Path = DocumentFilePath.
            // If after compilation the document name doesn't exist within the project and the methods are called from the Engine Changes Watcher, we perform an early exit.
            if (!FileExtensionsHelper.IsHarnessDocument(documentFilePath))
                return;

            // Runs only when the context is for this document, the pending batch belongs to the
            // context's project and document, and at least one wire was added or updated. Only
            // those wires are registered before the analysis runs again.
            if (documentFilePath.Equals(SpatialAnalysisContext?.DocumentFilePath, StringComparison.OrdinalIgnoreCase) && ProcessAction.CheckContext(SpatialAnalysisContext.ProjectFilePath, documentFilePath))
                if (ProcessAction.Added.Any(dataObject => dataObject is ISchDataWire) ||
                    ProcessAction.Updated.Any(dataObject => dataObject is ISchDataWire))
                {
                    ProcessAction.Added.Where(dataObject => dataObject is ISchDataWire).ForEach(dataObject =>
                        SpatialAnalysisContext.RegisterObjectToBeUpdated(dataObject.GetOwner() as IGraphicalObject));
                    ProcessAction.Updated.Where(dataObject => dataObject is ISchDataWire).ForEach(dataObject =>
                        SpatialAnalysisContext.RegisterObjectToBeUpdated(dataObject.GetOwner() as IGraphicalObject));
                    SpatialAnalysisContext.PerformSpatialAnalysis();
                }
        }

        public void DestroySpatialAnalysisContext(string documentFilePath)
        {
            Logger.Trace("DestroySpatialAnalysisContext: documentFilePath: {0}", documentFilePath);
            // The spatial analysis methods - CreateSpatialAnalysisContext, PerformSpatialAnalysis, CheckForOptimizedWiresToBeSpatiallyAnalyzed and DestroySpatialAnalysisContext - can be called for the harness schematic with name of document were the user clicked for compile or make PCB project. After completing the compilation or generating procedure, this name is passed to the harness changes watcher. To properly perform the spatial analysis, we need to find the document name within the project with Path = DocumentFilePath.
            // If after compilation the document name doesn't exist within the project and the methods are called from the Engine Changes Watcher, we perform an early exit.
            if (!FileExtensionsHelper.IsHarnessDocument(documentFilePath))
                return;

            // Only a context for this document is dropped; a context for another document
            // survives.
            if (documentFilePath.Equals(SpatialAnalysisContext?.DocumentFilePath, StringComparison.OrdinalIgnoreCase))
                SpatialAnalysisContext = null;
        }

        public void SetNeedsPropertiesUpdate()
        {
            // Consumed by the next flush in ProcessInternal.
            NeedsPropertiesUpdate = true;
        }

        public ISchCommandManager CreateCommandManager(string projectPath, string documentFullPath, bool withRouting)
        {
            // An empty project path falls back to GetActiveProject.
            if (string.IsNullOrEmpty(projectPath))
                projectPath = GetActiveProject();

            // First tries the builder of the given project. If there is none, every built
            // container is tried in dictionary order and the first builder found wins.
            var documentBuilder = GetProjectWatcher(projectPath)?.GetDocumentBuilder(documentFullPath);
            if (documentBuilder == null)
            {
                foreach (Lazy<HarnessProjectContainer> projectContainer in ProjectContainers.Values)
                {
                    if (!projectContainer.IsValueCreated) continue;
                    documentBuilder = projectContainer.Value.ProjectWatcher.GetDocumentBuilder(documentFullPath);
                    if (documentBuilder != null)
                        break;
                }
            }
            // When no builder exists anywhere, callers get the engine objects command manager
            // instead of null.
            if (documentBuilder == null)
                return new EngineObjectsCommandManager();

            return new HarnessCommandManagerWithRouting(documentBuilder, new HarnessWiringDiagramDataModelUpdater(), false);
        }

        public IHarnessBundleSubLineContent GetBundleSubLineContent(ISchHarnessWireData schWireData)
        {
            if (schWireData == null)
                return null;

            Layer2Id layer2WireId = new Layer2Id(schWireData.GetState_UniqueId());
            string documentFilePath = schWireData.GetOwnerDocumentExt()?.GetState_DocumentName();

            // Only layout drawing documents have bundle sub-line content. A wire in any other
            // document, or with no owner document, returns null.
            if (!FileExtensionsHelper.IsHarnessLayoutDrawing(documentFilePath))
                return null;

            // The owning container is found by scanning built containers for the document path.
            return FindProjectContainer(documentFilePath)?.GetBundleSubLineContent(layer2WireId, documentFilePath);
        }

        public void InvalidateCompoundWiresCache(string documentFilePath)
        {
            var projectContainer = FindProjectContainer(documentFilePath);
            // Does nothing when no built container holds the document.
            projectContainer?.InvalidateCompoundWiresCache();
        }

        public IHarnessCompoundWire GetCompoundWireFromPartialWire(ISchHarnessWire wire)
        {
            if (wire == null)
            {
                return null;
            }

            var documentFilePath = wire.GetOwnerDocumentExt()?.GetState_DocumentName();
            if (!FileExtensionsHelper.IsHarnessWiringDiagram(documentFilePath))
            {
                return null;
            }

            // The compound wire is found by the wire's designator text and kept only if this
            // wire's unique id is among its partial wires. For example, designator W1 whose
            // compound wire lists ids A and B returns null for a wire with id C.
            var compoundWire = FindProjectContainer(documentFilePath)?.GetCompoundWire(wire.GetState_Designator().GetState_Text());
            return compoundWire != null && compoundWire.PartialWiresIds.Contains(new Layer2Id(wire.GetState_UniqueId())) 
                ? compoundWire
                : null;
        }

        public IHarnessCompoundWire GetCompoundWireFromWireBreak(ISchHarnessWireBreak wireBreak)
        {
            if (wireBreak == null)
            {
                return null;
            }

            var documentFilePath = wireBreak.GetOwnerDocumentExt()?.GetState_DocumentName();
            if (!FileExtensionsHelper.IsHarnessWiringDiagram(documentFilePath))
            {
                return null;
            }

            // A wire break without a connected wire id returns null before any lookup.
            var connectedWireUniqueId = wireBreak.GetState_ConnectedWireUniqueId();
            if (string.IsNullOrEmpty(connectedWireUniqueId))
            {
                return null;
            }
            
            var projectWatcher = FindProjectContainer(documentFilePath);
            var connectedWireObject = projectWatcher?.GetObjectById(new Layer2Id(connectedWireUniqueId));
            // The connected object must be a wiring diagram harness wire. The compound wire is
            // then looked up by the wire break's own id, not by the connected wire's id.
            if (!(connectedWireObject is WiringDiagram.Design.HarnessWire))
            {
                return null;
            }

            return projectWatcher?.GetCompoundWireByWireBreak(new Layer2Id(wireBreak.GetState_UniqueId()));
        }

        public ISchDataHarnessWireBreak GetWireBreakByName(string name, string documentFilePath)
        {
            // An empty name or path, or a document that is not a wiring diagram, returns null.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(documentFilePath))
            {
                return null;
            }

            if (!FileExtensionsHelper.IsHarnessWiringDiagram(documentFilePath))
            {
                return null;
            }

            var wireBreak = FindProjectContainer(documentFilePath)?.GetWireBreakByName(name);
            if (wireBreak == null)
            {
                return null;
            }
            
            // Returns the data object of the design wire break rather than the design object
            // itself.
            return wireBreak.DataObject;
        }

        public IHarnessBundleContent GetBundleContent(ISchHarnessBundle schBundle)
        {
            if (schBundle == null)
                return null;

            Layer2Id layer2Id = new Layer2Id(schBundle.GetState_UniqueId());
            string documentFilePath = schBundle.GetOwnerDocumentExt()?.GetState_DocumentName();

            // Same rule as bundle sub-line content: only layout drawings qualify.
            if (!FileExtensionsHelper.IsHarnessLayoutDrawing(documentFilePath))
                return null;

            return FindProjectContainer(documentFilePath)?.GetBundleContent(layer2Id, documentFilePath);
        }

        public HarnessProjectChangesWatcher GetProjectWatcher(string projectFilePath)
        {
            // Non-creating lookup, so unknown or unbuilt projects give null.
            return GetProjectContainer(projectFilePath)?.ProjectWatcher;
        }

        public IEnumerable<string> GetProjectsFilePaths()
        {
            // Returns the live key collection, which includes the free documents key and projects
            // whose containers are not yet built.
            return ProjectContainers.Keys;
        }

        public IHarnessProject GetProject(string projectFilePath)
        {
            return GetProjectWatcher(projectFilePath)?.Project;
        }

        public IHarnessProjectContainer GetOwnerProjectContainer(string documentFilePath)
        {
            return FindProjectContainer(documentFilePath);
        }

        private HarnessProjectChangesWatcher FindProjectWatcher(string documentFilePath)
        {
            return FindProjectContainer(documentFilePath)?.ProjectWatcher;
        }

        private HarnessProjectContainer FindProjectContainer(string documentFilePath)
        {
            foreach (Lazy<HarnessProjectContainer> projectContainer in ProjectContainers.Values)
            {
                // Unbuilt containers are skipped, so their documents are not found. The first
                // project that holds the path wins.
                if (!projectContainer.IsValueCreated) continue;

                var project = projectContainer.Value.ProjectWatcher.Project;
                if (project.GetDocumentByFilePath(documentFilePath) != null)
                    return projectContainer.Value;
            }

            return null;
        }

        private void ClearProcessIfNeeded(string projectFilePath, string documentFilePath = null)
        {
            // To prevent data deletion in not active project, let's clear added data.
            if (ProcessAction.IsEmpty() || !ProcessAction.HasChanges())
                return;

            // Only a batch for this project, compared ignoring case, is affected.
            if (!string.Equals(ProcessAction.ProjectPath, projectFilePath, StringComparison.OrdinalIgnoreCase))
                return;

            // If document path is empty project was closed and changes must not be processed.
            if (string.IsNullOrEmpty(documentFilePath) || string.Equals(ProcessAction.DocumentFullPath, documentFilePath, StringComparison.OrdinalIgnoreCase))
                ProcessAction = Melnotro.Sch.Layer2Base.DesignUtils.ProcessAction.Empty;
        }

        public void ApplicationShutdown()
        {
            // ConcurrentDictionary enumeration tolerates the removals that ProjectClosed makes
            // during the loop. The free documents key is skipped inside RemoveProject.
            foreach (string projectFilePath in GetProjectsFilePaths())
                ProjectClosed(projectFilePath, isReloadingPossible: false);
        }

        public void ProjectSettingsChanged(string projectFilePath)
        {
            var projectContainer = GetProjectContainer(projectFilePath);
            // Without an original project the settings are not re-read, and no compilation is
            // requested.
            if (projectContainer?.OriginalProject != null)
            {
                projectContainer.ProjectOptions = HarnessProjectOptionsUtils.GetProjectOptions(projectContainer.OriginalProject);
                RequestCompilation(projectContainer, "HCW.ProjectSettingsChanged");
            }
        }

        private void RemoveProject(string projectFilePath, bool isReloadingPossible)
        {
            Logger.Info("Remove harness " + projectFilePath);
            // The free documents container is never removed.
            if (PathHelper.IsFreeDocumentsProject(projectFilePath))
                return;

            // The active project is moved away before its container is removed.
            if (ActiveProjectFilePath.Equals(projectFilePath, StringComparison.OrdinalIgnoreCase))
                ProjectActivate(null);

            // Dropping the original project means a reopened project starts without one until
            // SetOriginalProject is called again.
            OriginalProjects.TryRemove(projectFilePath, out _);
            // Only a built container is closed and disposed; an unbuilt entry is just removed. The
            // state becomes eClosed before Dispose, and the pending batch for the project is
            // discarded whatever its document.
            if (ProjectContainers.TryRemove(projectFilePath, out Lazy<HarnessProjectContainer> projectContainer) && projectContainer.IsValueCreated)
            {
                var projectWatcher = projectContainer.Value;
                Layer2Id projectId = projectWatcher.ProjectWatcher.Project.Id;
                projectWatcher.ProjectState = ProjectState.eClosed;
                projectWatcher.Dispose();
                ClearProcessIfNeeded(projectFilePath);

                // Closing is announced with the project id read before disposal.
                Melnotro.Sch.Base.MessageBus.Messages.ProjectClosed.Trigger(this, projectId.ToString(), projectFilePath);
            }
        }

        private int TryGetProjectVersion(string projectFilePath)
        {
            // Returns 0 when the container is missing or unbuilt, and is used only in log
            // messages.
            return GetProjectContainer(projectFilePath)?.ProjectWatcher?.Project.Version ?? 0;
        }

        private void DocumentLoadingInternal(string projectFilePath, string documentFilePath, ISchDataHarnessDocument dataDocument,
            HarnessDocumentState documentState, HarnessProjectContainer projectContainer)
        {
            Logger.Info("(V{0}) Harness Document Loading: documentFilePath: {1}, projectFilePath: {2}", TryGetProjectVersion(projectFilePath), documentFilePath, projectFilePath);

            // Times the document load for the closing log line. A failure logs and rethrows, so
            // that line is skipped.
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                var projectWatcher = projectContainer.ProjectWatcher;
                projectWatcher.DocumentLoading(documentFilePath, dataDocument, documentState);
                // Compilation is requested after each document load. The loaded-state check drops
                // the request while the project is still loading.
                RequestCompilation(projectContainer, "HCW.DocumentLoaded");
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "Delayed Harness DocumentLoading " + projectFilePath + " " + documentFilePath);
                throw;
            }

            Logger.Info("(V{0}) ({1:s\\.fff} s) Harness documentLoading finished", TryGetProjectVersion(projectFilePath), sw.Elapsed);
        }

        private string GetActiveProject()
        {
            // When the free documents project is active and any project exists, the first key is
            // returned. ConcurrentDictionary guarantees no order, and that first key may itself be
            // the free documents key.
            if (PathHelper.IsFreeDocumentsProject(ActiveProjectFilePath) && ProjectContainers.Count > 0)
                return ProjectContainers.Keys.First();
            return ActiveProjectFilePath;
        }
    }
}
