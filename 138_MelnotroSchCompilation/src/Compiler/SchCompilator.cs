/*
 * Connects the schematic compiler to the host application. A single instance, built by the static
 * constructor, registers itself with the client as a notification handler. It turns view,
 * document, system, portal, version-control and output notifications into calls on the dynamic
 * compiler, which is resolved from IoCProvider on each call. It also sends compilation results
 * back out to observers. Observers are stored per project path, and the empty path means every
 * project; both Notify overloads deliver as tasks on the scheduler of the resolved
 * ISynchronizationContext. Document removal and re-adding share the last removed sheet fields, and
 * after a view Destroying notification all further notifications are ignored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Log;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.InterfaceProviders;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel;
using DXP;
using EDP;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Validation;
using RT_ClientServerInterface;
using RT_Outputs;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using SCHInterfaces;
using RT_VcsInterfaces;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Passes compilation results to registered observers
    /// and forwards application notifications to the dynamic compiler.
    /// </summary>
    public sealed class SchCompilator : ISchCompilator, IApplicationStateWatcher, IUDMModelChangeNotifier, INotificationHandler
    {
        #region Singleton

        /// <summary>
        /// Assigned only in the static constructor, which the runtime runs once before first use,
        /// so every caller gets the same instance.
        /// </summary>
        public static SchCompilator Instance { get; }

        static SchCompilator()
        {
            // Static field initializers, Logger among them, run before this body, so the private
            // constructor can already write to the log.
            Instance = new SchCompilator();
        }

        /// <summary>
        /// The order matters: logging is set up before any step that logs, and this instance is
        /// registered for notifications before Init and the free documents project set-up.
        /// Notifications that arrive during construction therefore find the handler already
        /// registered.
        /// </summary>
        private SchCompilator()
        {
            LogManager.Init();
            LogBugFixExecutor.Run();

            AppContext.Init(this);
            DebugAdapter.Instance.Init(false);

            // IClient is optional. When none is registered, this instance never receives client
            // notifications and only acts on direct calls through its public members.
            var client = IoCProvider.ResolveOptional<IClient>();
            client?.RegisterNotificationHandler(this);

            // Init can do nothing here if the synchronization context reports it is not ready. It
            // is called again when the SCH module loads, on application startup complete and when
            // the GUI is shown.
            Init();
            // Registers the workspace's free documents project under the "Free Documents" key.
            // ProjectFullPath and ProjectFullPathFromCache fall back to that same key for sheets
            // that belong to no project.
            InitFreeDocumentsProject();

            var schFeatures = IoCProvider.Resolve<ISchematicFeatures>();
            // The subcircuit manager is initialised only when smart component placement is
            // enabled; otherwise this step is skipped entirely.
            if (schFeatures.EnableSmartComponentPlacement())
            {
                IoCProvider.Resolve<ISchematicUtils>().SubcircuitManager().Initialize();
            }            
        }

        /// <summary>
        /// Can run several times, from the constructor and from the module, startup and GUI
        /// notifications. Each run does its work only when ISynchronizationContext.Init returns
        /// true.
        /// </summary>
        private void Init()
        {
            var sync = IoCProvider.Resolve<ISynchronizationContext>();
            // Every later step is gated on this call, so while it returns false no settings, model
            // types or features are set up.
            if (sync.Init())
            {
                var globalSettingsProvider = IoCProvider.Resolve<IGlobalSettingsProvider>();
                globalSettingsProvider.Init();
                IoCProvider.Resolve<IModelTypesProvider>().Init();

                // the asynchronous constructors of string size calculator objects should be resolved
                IoCProvider.Resolve<IStringSizeCalculator>();
                // The resolved instances are discarded; these lines exist only to make the
                // container create them.
                IoCProvider.Resolve<ISchematicFeatures>();
                IoCProvider.Resolve<ISystemFeatures>();

                // The EDP accuracy call, with argument 0, is made only outside the schematic
                // standalone process.
                if (!ModelContext.WorksInSchematicStandaloneProcess())
                {
                    global::EDP.Utils.MMAccuracy(0);
                }
            }
        }

        /// <summary>
        /// Does nothing when no workspace is registered or the workspace has no free documents
        /// project.
        /// </summary>
        private void InitFreeDocumentsProject()
        {
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            var project = workspace?.DM_FreeDocumentsProject();
            if (project != null)
            {
                SetOriginalProject("Free Documents", project);
            }
        }

        /// <summary>
        /// Sets the flag before reporting usage statistics, so IsApplicationStarted is already true
        /// while the report runs.
        /// </summary>
        private void OnApplicationStartupComplete()
        {
            IsApplicationStarted = true;
            DataModel.Preferences.Preferences.Instance.ReportUsageStatistics();
        }

        #endregion

        #region ISchCompilator implementation

        /// <summary>
        /// Resolves the compiler afresh on every call instead of caching it. Each caller therefore
        /// works with whatever ISchDynamicCompilatorExt the container returns at that moment.
        /// </summary>
        private ISchDynamicCompilatorExt GetDynamicCompilatorInternal()
        {
            return IoCProvider.Resolve<ISchDynamicCompilatorExt>();
        }

        /// <summary>
        /// Exposes the same compiler instance that the internal methods use, typed as object.
        /// </summary>
        public object GetDynamicCompilator()
        {
            return GetDynamicCompilatorInternal();
        }

        public IDDMBoardProject GetDDMProject(string projectFullPath)
        {
            return GetDynamicCompilatorInternal().GetDDMProject(projectFullPath);
        }

        public void SetOriginalProject(string argProjectFullPath, IProject argOrgProject)
        {
            GetDynamicCompilatorInternal().SetOriginalProject(argProjectFullPath, argOrgProject);
        }

        public object GetIDMObjectHelper()
        {
            return GetDynamicCompilatorInternal().GetIDMObjectHelper();
        }

        /// <summary>
        /// Returns the DataModelUtils singleton, not anything obtained from the dynamic compiler.
        /// </summary>
        public object GetSchDataModelUtils()
        {
            return DataModelUtils.Instance;
        }

        #endregion

        #region Listeners registration

        /// <summary>
        /// Interlocked.Increment keeps ids unique even when registrations race. The counter starts
        /// at 0, so the first id is 1 and 0 never identifies an observer.
        /// </summary>
        private int NewObserverId()
        {
            return Interlocked.Increment(ref observerId);
        }

        /// <summary>
        /// Registers with the empty path, which both Notify overloads treat as the key for
        /// all-projects observers.
        /// </summary>
        public int RegisterObserver(IDDMObserver observer, ref TWorkspaceObjectIdSet objectTypes, TUdmClient clientId)
        {
            return RegisterObserver(observer, ref objectTypes, clientId, string.Empty);
        }

        public int RegisterObserver(IDDMObserver observer, ref TWorkspaceObjectIdSet objectTypes, TUdmClient clientId, string projectPath)
        {
            // A null path is treated like an empty one, so such an observer receives notifications
            // for every project.
            if (projectPath == null)
            {
                projectPath = string.Empty;
            }
            Logger.Info("Observer registered {0}: '{1}'", clientId, projectPath);
            // The requested object types are copied into a new list when the observer is
            // registered.
            var compilationObserver = new CompilationObserver(NewObserverId(), observer, new List<TWorkspaceObjectId>(objectTypes.GetValues()), clientId);
            // Keys are compared case-insensitively, so "C:\P\A.PrjPcb" and "c:\p\a.prjpcb" share
            // one list. A list is created on the first registration for a path.
            if (!observers.TryGetValue(projectPath, out var observersForProject))
            {
                observers.Add(projectPath, observersForProject = new List<CompilationObserver>());
            }

            observersForProject.Add(compilationObserver);
            // Callers pass this id to UnregisterObserver.
            return compilationObserver.Id;
        }

        /// <summary>
        /// Searches every project's list and removes only the first observer with a matching id. An
        /// unknown id changes nothing, and a list that becomes empty stays in the dictionary.
        /// </summary>
        public void UnregisterObserver(int id)
        {
            foreach (var observersForProject in observers.Values)
            {
                var observerIndex = observersForProject.FindIndex(observer => observer.Id == id);
                if (observerIndex != -1)
                {
                    Logger.Info("Observer unregistered {0}", observersForProject[observerIndex].ClientId);
                    // The COM observer is released before its entry is removed. After this call
                    // the observer can no longer be notified.
                    ComObjectReleaser.ReleaseComObject(observersForProject[observerIndex].Observer);
                    observersForProject.RemoveAt(observerIndex);
                    return;
                }
            }
        }

        #endregion

        #region Logging method

        /// <summary>
        /// These four logging members forward their text unchanged to the NLog logger of this class
        /// at the matching level.
        /// </summary>
        public void LogInfo(string argInfo)
        {
            Logger.Info(argInfo);
        }

        public void LogWarn(string argWarn)
        {
            Logger.Warn(argWarn);
        }

        public void LogError(string argError)
        {
            Logger.Error(argError);
        }

        public void LogDebug(string argDebug)
        {
            Logger.Debug(argDebug);
        }

        #endregion

        #region Data storage

        public IDMObject GetDMObject(IntPtr argObjectAddress, string argProjectFullPath)
        {
            return null;
        }

        #endregion

        #region Continuous compilation suspension and resume

        /// <summary>
        /// Suspends the continuous compilation for the schematic of project with specified path.
        /// </summary>
        /// <param name="projectFullPath">Project path for which compilation should be suspended.</param>
        /// <returns>true, if compilation was suspended, false otherwise (compilation already suspended)</returns>
        public bool SuspendContinuousCompilation(string projectFullPath)
        {
            // Returns the controller's result directly. The second Notify overload checks
            // IsSuspended on the same controller before it delivers anything.
            return IoCProvider.Resolve<ICompilationController>().SuspendCompilation(projectFullPath);
        }

        /// <summary>
        /// Resumes the continuous compilation for the schematic of project with specified path.
        /// </summary>
        /// <param name="projectFullPath">Project path for which compilation should be resumed.</param>
        /// <returns>true, if compilation was resumed, false otherwise (compilation already resumed)</returns>
        void ISchCompilator.ResumeContinuousCompilation(string projectFullPath) => ResumeContinuousCompilation(projectFullPath);

        /// <summary>
        /// The explicit ISchCompilator version above calls this method and discards the returned
        /// flag.
        /// </summary>
        public bool ResumeContinuousCompilation(string projectFullPath)
        {
            return IoCProvider.Resolve<ICompilationController>().ResumeCompilation(projectFullPath);
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Maps a project path to its observers. The string.Empty key holds observers for all
        /// projects, and keys are compared case-insensitively.
        /// </summary>
        private readonly Dictionary<string, List<CompilationObserver>> observers = new Dictionary<string, List<CompilationObserver>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Changed only through Interlocked.Increment in NewObserverId.
        /// </summary>
        private int observerId;

        /// <summary>
        /// Directly from schematic compilers
        /// </summary>
        public void Notify(string projectPath, int version, List<IDMObject> added, List<IDMObject> updated, List<IntPtr> removed)
        {
            // Progress starts synchronously before the task is queued and ends in the task's
            // finally block. Every call therefore pairs one start with one end, even if delivery
            // throws.
            DebugAdapter.Instance.Access?.ProgressStart(ProgressType.SchematicCompilationProgress);
            // Runs on the scheduler taken from ISynchronizationContext, not the default thread
            // pool scheduler, so observers are called there rather than on the caller's thread.
            Task.Factory.StartNew(() =>
            {
                var stopwatch = Stopwatch.StartNew();
                try
                {
                    // Observers registered for this exact path are served first; all-projects
                    // observers follow below.
                    if (observers.TryGetValue(projectPath, out var observersForProject))
                    {
                        observersForProject.ForEach(ddmObserver =>
                        {
                            var observer = ddmObserver.Observer;
                            Logger.Info("(V{2}) Compile Update Notification start - {0}, {1}", ddmObserver.ClientId, projectPath, version);

                            // Each observer gets BeginUpdate, then every removal, then every
                            // update, then every addition, always in that order. EndUpdate is
                            // called in finally, so it runs even when one of the object calls
                            // throws.
                            observer.BeginUpdate(projectPath);
                            try
                            {
                                removed.ForEach(udmObjectId => observer.ObjectRemoved(udmObjectId));
                                updated.ForEach(udmObject => observer.ObjectUpdated(udmObject));
                                added.ForEach(udmObject => observer.ObjectAdded(udmObject));
                            }
                            finally
                            {
                                observer.EndUpdate();
                            }
                        });
                    }

                    // An IDDMObserver registered both for this path and for all projects receives
                    // the whole batch twice.
                    if (observers.TryGetValue(string.Empty, out observersForProject)) // all projects observers
                    {
                        observersForProject.ForEach(ddmObserver =>
                        {
                            var observer = ddmObserver.Observer;
                            Logger.Info("(V{2}) Compile Update Notification start - {0}, {1}", ddmObserver.ClientId, projectPath, version);

                            observer.BeginUpdate(projectPath);
                            try
                            {
                                removed.ForEach(udmObjectId => observer.ObjectRemoved(udmObjectId));
                                updated.ForEach(udmObject => observer.ObjectUpdated(udmObject));
                                added.ForEach(udmObject => observer.ObjectAdded(udmObject));
                            }
                            finally
                            {
                                observer.EndUpdate();
                            }
                        });
                    }
                }
                catch (Exception ex)
                {
                    // An exception from any observer ends delivery for every observer after it,
                    // including the all-projects list. The exception is logged and handed to the
                    // unhandled exception consumer, so it does not escape the task.
                    Logger.Fatal("(V{1}) Problem with notification processing. {0}", ex, version);
                    IoCProvider.Resolve<IUnhandledExceptionConsumer>().Process(ex);
                }
                finally
                {
                    // The elapsed time covers delivery to both observer lists.
                    Logger.Info("(V{1}) ({0:s\\.fff} s) Compile Notifications end", stopwatch.Elapsed, version);
                    DebugAdapter.Instance.Access?.ProgressEnd(ProgressType.SchematicCompilationProgress);
                }
            }, CancellationToken.None, TaskCreationOptions.None, IoCProvider.Resolve<ISynchronizationContext>().SyncContext);
        }

        /// <summary>
        /// New notification
        /// </summary>
        public void Notify(string projectPath, int version, IDocument flattenedDocument, IViolationsManager violationsManager)
        {
            // Like the first overload, this runs on the synchronization context scheduler and
            // brackets its work with progress start and end.
            DebugAdapter.Instance.Access?.ProgressStart(ProgressType.SchematicCompilationProgress);
            Task.Factory.StartNew(() =>
            {
                var stopwatch = Stopwatch.StartNew();
                try
                {
                    // When compilation is suspended, the early return still passes through
                    // finally, which logs the end and calls ProgressEnd. Observers, the broadcast
                    // and violation markers are all skipped.
                    if (IoCProvider.Resolve<ICompilationController>().IsSuspended(projectPath))
                    {
                        Logger.Info("(V{0}) Notification process cancelled - compilation suspended", version);
                        return;
                    }

                    var client = IoCProvider.ResolveOptional<IClient>();
                    if (client != null)
                    {
                        // for other processes
                        var notification = new DocumentNotification(NotificationCode.DocumentNotificationCode.DDM_Compiled, null, projectPath);
                        // A DDM_Compiled document notification is broadcast to other processes
                        // with no server document and the project path as its file name. This
                        // happens only when an IClient is registered.
                        client.BroadcastNotification(notification);
                        Logger.Info("(V{0}) ({1:s\\.fff} s) Project DDM Compiled notifications end", version, stopwatch.Elapsed);
                    }

                    // Restarting here makes the end log in finally measure only observer delivery
                    // and violation marking, not the broadcast.
                    stopwatch.Restart();
                    if (observers.TryGetValue(projectPath, out var observersForProject))
                    {
                        observersForProject.ForEach(ddmObserver =>
                        {
                            Logger.Info("(V{2}) Compile Notification start - {0}, {1}", ddmObserver.ClientId, projectPath, version);
                            // Observers receive the flattened document itself; nothing is split
                            // into added, updated or removed lists here.
                            ddmObserver.Observer.Compiled(projectPath, flattenedDocument);
                        });
                    }

                    if (observers.TryGetValue(string.Empty, out observersForProject)) // all projects observers
                    {
                        observersForProject.ForEach(ddmObserver =>
                        {
                            Logger.Info("(V{2}) Compile Notification start - {0}, {1}", ddmObserver.ClientId, projectPath, version);
                            ddmObserver.Observer.Compiled(projectPath, flattenedDocument);
                        });
                    }
                    // Error-field markers are populated only when a violations manager was passed
                    // in.
                    if (violationsManager != null)
                    {
                        var violationStopwatch = new Stopwatch();
                        violationStopwatch.Start();
                        // Markers go on the dynamic compiler's current active document, which the
                        // code does not compare against projectPath.
                        var activeDocument = GetDynamicCompilatorInternal().GetActiveDocument();
                        var markersForSchematicObjectsErrorFieldsCount = violationsManager.PopulateSchematicObjectsErrorFields(activeDocument);
                        Logger.Info("(V{2}) ({1:s\\.fff} s) Markers for Schematic Error Objects: {0}", markersForSchematicObjectsErrorFieldsCount, violationStopwatch.Elapsed, version);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Fatal("(V{1}) Problem with notification processing. {0}", ex, version);
                    IoCProvider.Resolve<IUnhandledExceptionConsumer>().Process(ex);
                }
                finally
                {
                    Logger.Info("(V{1}) ({0:s\\.fff} s) Compile Notifications end", stopwatch.Elapsed, version);
                    DebugAdapter.Instance.Access?.ProgressEnd(ProgressType.SchematicCompilationProgress);
                }
            }, CancellationToken.None, TaskCreationOptions.None, IoCProvider.Resolve<ISynchronizationContext>().SyncContext);
           
        }

        /// <summary>
        /// Handle clients notifications
        /// </summary>
        /// <param name="notification">notification</param>
        public void HandleNotification(INotification notification)
        {
            // Set by the view Destroying notification; from then on every notification is dropped
            // without logging.
            if(shutDownProcess)
            {
                return;
            }

            try
            {
                switch (notification)
                {
                    //the is produced for each DXP instance, so this code is used by both - DXP and schematic standalone process
                    case IViewNotification viewNotification:
                        Logger.Debug("ViewNotification: code: {0} '{1}'", viewNotification.GetCode(), NotificationCode.ViewNotificationCode.ToString(viewNotification.GetCode()));
                        HandleViewNotification(viewNotification);
                        break;

                    case IDocumentNotification documentNotification:
                        // The server document is wrapped together with the notification and
                        // disposed when this case ends, whether or not it is null.
                        using (var serverDocument = new ComWrapperExt<IServerDocument>(documentNotification.GetServerDocument(), documentNotification, true))
                        {
                            var docNotificationCode = NotificationCode.DocumentNotificationCode.ToString(documentNotification.GetCode());
                            if (serverDocument.Value != null)
                            {
                                var fileName = serverDocument.Value.GetFileName();
                                // Trailing backslashes are trimmed from all three paths so that
                                // "C:\Rec\" and "C:\Rec" compare equal. A missing recovery path
                                // stays null and never equals a directory, so nothing is skipped
                                // in that case.
                                var defaultRecoveryPath = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetDefaultRecoveryPath()?.TrimEnd('\\');
                                var directoryName = PathHelper.GetDirectoryName(fileName).TrimEnd('\\');
                                var documentDirectoryName = PathHelper.GetDirectoryName(documentNotification.GetFileName()).TrimEnd('\\');

                                // A document is ignored when either its server-document folder or
                                // the notification's folder is the default recovery folder. For
                                // example, a notification for "C:\Rec\A.SchDoc" with recovery path
                                // "C:\Rec" is skipped.
                                if (!string.Equals(defaultRecoveryPath, directoryName, StringComparison.OrdinalIgnoreCase) &&
                                    !string.Equals(defaultRecoveryPath, documentDirectoryName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // this would write a stack trace in the log for every layer 1 process, because such processes no longer have Workspace
                                    if (IoCProvider.ResolveOptional<IWorkspace>() != null)
                                    {
                                        Logger.Debug("DocumentNotification: code: {0} '{1}', fileName: {2}, {3}, prj:{4}", documentNotification.GetCode(), docNotificationCode, fileName,
                                            documentNotification.GetFileName(), ProjectFullPathFromCache(fileName));
                                    }
                                    // The server document's file name becomes fileName and the
                                    // notification's own file name becomes oldFileName. Several
                                    // codes in HandleDocumentNotification rely on this pairing.
                                    HandleDocumentNotification(documentNotification, fileName, documentNotification.GetFileName(), serverDocument.Value);
                                }
                            }
                            else
                            {             
                                Logger.Debug("DocumentNotification srvdoc=null: code: {0} '{1}', fileName: {2}", documentNotification.GetCode(), docNotificationCode, documentNotification.GetFileName());
                                // Without a server document, only the notification's own file name
                                // is available, so a smaller set of codes is handled.
                                HandleDocumentNotificationWithoutServerDocument(documentNotification);
                            }
                        }
                        break;

                    case ISystemNotification systemNotification:
                        Logger.Debug("SystemNotification: code: {0} '{1}'", systemNotification.GetCode(),
                            NotificationCode.SystemNotificationCode.ToString(systemNotification.GetCode()));
                        HandleSystemNotification(systemNotification);
                        break;

                    case IModuleNotification m:
                        var moduleName = m.GetModuleName();
                        Logger.Debug("Module '{0}' loaded", moduleName);
                        // Only the module named SCH, compared case-insensitively, triggers a
                        // second Init.
                        if ("SCH".Equals(moduleName, StringComparison.OrdinalIgnoreCase))
                        {
                            // DataModelExtensionModule not loaded yet when SchCompilator created, recreate needed components
                            Init();
                        }
                        break;

                    case IPortalNotification portalNotification:
                        HandlePortalNotification(portalNotification);
                        break;

                    case IVCSNotification vcsNotification:
                        HandleVersionControlSystemNotification(vcsNotification);
                        break;

                    case IOutputNotification outputNotification:
                        HandleOutputNotification(outputNotification);
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "Notification handler problem");
                // After logging, the exception is rethrown to the caller of the handler.
                throw;
            }
        }

        /// <summary>
        /// Only three view codes are acted on; all other codes are ignored.
        /// </summary>
        private void HandleViewNotification(IViewNotification viewNotification)
        {
            switch (viewNotification.GetCode())
            {
                case NotificationCode.ViewNotificationCode.Destroying:
                    // The flag is set first so that any notification arriving during the steps
                    // below is ignored.
                    shutDownProcess = true;
                    // Shutdown runs in this order: the shutdown message, unregistering from the
                    // client, the compiler's own shutdown, the debug adapter, and finally logging.
                    // Logging is closed last so the earlier steps can still write to it.
                    Base.MessageBus.Messages.ApplicationShutdown.Trigger(this);
                    IoCProvider.ResolveOptional<IClient>()?.UnregisterNotificationHandler(this);
                    (GetDynamicCompilatorInternal() as DynamicCompilerChangesWatcher)?.ApplicationShutDown();
                    DebugAdapter.Instance.ShutDown();
                    LogManager.Finish();
                    break;
                case NotificationCode.ViewNotificationCode.ApplicationStartupComplete:
                    // Init runs before the flag is set, so set-up has been attempted again by the
                    // time IsApplicationStarted becomes true.
                    Init();
                    OnApplicationStartupComplete();
                    break;
                case NotificationCode.ViewNotificationCode.GUIShowed:
                    Init();
                    (GetDynamicCompilatorInternal() as DynamicCompilerChangesWatcher)?.GUIShowed();
                    break;
                default:
                    //do nothing
                    break;
            }
        }

        /// <summary>
        /// fileName is the server document's path and oldFileName is the notification's path. Some
        /// codes reuse these two arguments for a project path or a library path, as noted per case.
        /// </summary>
        private void HandleDocumentNotification(IDocumentNotification documentNotification, string fileName, string oldFileName, IServerDocument srvDocument)
        {
            switch (documentNotification.GetCode())
            {
                case NotificationCode.DocumentNotificationCode.FileNew:
                    // A new project file is handed to ProjectOpening; any other new file is
                    // ignored.
                    if (FileExtensionsHelper.IsPcbProjectFile(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectOpening(fileName);
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.FileOpen:
                    //DocumentOpening
                    if (FileExtensionsHelper.IsSupportedSchDocument(fileName))
                    {
                        // Sheets with no project resolve to "Free Documents", which
                        // IsSupportedProject also accepts.
                        var projectFullPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectFullPath))
                        {
                            var compilator = GetDynamicCompilatorInternal();
                            compilator.DocumentOpening(projectFullPath, fileName);
                            if (IoCProvider.Resolve<ISchematicFeatures>().UseAutomaticSheetNumbering())
                            {
                                // The display name is set only for documents that implement
                                // IServerDocument2 and have a number. For example, sheet number 3
                                // and "C:\P\Sheet1.SchDoc" produce "[3] Sheet1.SchDoc".
                                if (srvDocument is IServerDocument2 doc && compilator.TryGetAutomaticSheetNumber(projectFullPath, fileName, out var docNumber))
                                {
                                    doc.SetDisplayName($"[{docNumber}] " + PathHelper.GetFileName(fileName));
                                }
                            }
                        }
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.FileClose:
                    //ProjectClosed
                    if (FileExtensionsHelper.IsPcbProjectFile(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectClosed(fileName, true);
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.FileCloseRetainLock:
                    //DocumentClosed
                    if (FileExtensionsHelper.IsSupportedSchDocument(fileName))
                    {
                        var projectFullPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectFullPath))
                        {
                            // Passes along whether the document still had unsaved changes when it
                            // was closed.
                            GetDynamicCompilatorInternal().DocumentClosed(projectFullPath, fileName, srvDocument.GetModified());
                        }
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.ProjectCompiled:
                    //ProjectCompiled
                    if (FileExtensionsHelper.IsPcbProjectFile(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectCompiled(fileName);
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.FileActive:
                    //DocumentActivate
                    if (FileExtensionsHelper.IsSupportedSchDocument(fileName))
                    {
                        GetDynamicCompilatorInternal().DocumentActivate(fileName);
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.ProjActive:
                     if (FileExtensionsHelper.IsPcbProjectFile(fileName))
                    {
                       GetDynamicCompilatorInternal().ProjectActivate(fileName);
                    }
                     break;
                case NotificationCode.DocumentNotificationCode.ProjSetting:
                case NotificationCode.DocumentNotificationCode.ProjSettingsChanged:
                    if(FileExtensionsHelper.IsPcbProjectFile(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectSettingsChanged(fileName);
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.ProjManagedParametersChanged:
                    if (FileExtensionsHelper.IsPcbProjectFile(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectManagedParametersChanged(fileName);
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.FileNameChanging:
                    //DocumentNameChanging
                    RenameDocument(oldFileName, fileName);
                    break;
                case NotificationCode.DocumentNotificationCode.FileSaved:
                    //DocumentSaved
                    if (FileExtensionsHelper.IsSupportedSchDocument(fileName))
                    {
                        GetDynamicCompilatorInternal().DocumentSaved(fileName);
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.ProjVariantChanged:
                case NotificationCode.DocumentNotificationCode.VariantChanged:
                    // fileName is project path
                    if (IsSupportedProject(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectVariantChanged(fileName);
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.FileSaving:
                    if (FileExtensionsHelper.IsSupportedSchDocument(fileName))
                    {
                        GetDynamicCompilatorInternal().DocumentBeforeSave(fileName);
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.FileRemove:
                    // fileName is the name of the project from which the document has been removed
                    if (IsSupportedProject(fileName) && (FileExtensionsHelper.IsSchLibraryFile(oldFileName) || FileExtensionsHelper.IsDbLibraryFile(oldFileName) || FileExtensionsHelper.IsIntegratedLibrary(oldFileName)))
                    {
                        GetDynamicCompilatorInternal().LibraryRemoved(fileName, oldFileName);
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.DocumentRemoved:
                    // Keep the removed sheet for later in view model changes watcher for case the sheet will be readded.
                    if (FileExtensionsHelper.IsSupportedSchDocument(fileName))
                    {
                        var projectFullPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectFullPath))
                        {
                            // Keeps the sheet, its state and its device-sheet flag for a
                            // DocumentAdded that may follow. Only one sheet is kept, so a later
                            // removal overwrites an earlier one.
                            var result = GetDynamicCompilatorInternal().DocumentRemoved(projectFullPath, fileName);
                            lastRemovedSheet = result.Item1;
                            lastRemovedSheetState = result.Item2;
                            lastRemovedSheetIsDeviceSheet = result.Item3;
                        }
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.DocumentAdded:
                    // Without a cached sheet, DocumentAdded does nothing here; freshly added
                    // documents arrive through DocumentAddedByPath instead.
                    if (FileExtensionsHelper.IsSupportedSchDocument(fileName) && lastRemovedSheet != null)
                    {
                        var projectFullPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectFullPath))
                        {
                            AttachLoadedDocumentToProject(projectFullPath, fileName,
                                lastRemovedSheet, lastRemovedSheetState, lastRemovedSheetIsDeviceSheet);
                            // Cleared after use so that the cached sheet is reattached only once.
                            lastRemovedSheet = null;
                        }
                    }
                    break;
                case NotificationCode.DocumentNotificationCode.DocumentAddedByPath:
                    // fileName is the name of the project to which the document has been added
                    // oldFileName is the path of the added document
                    AddExistingDocumentToProject(fileName, oldFileName);
                    break;

                case NotificationCode.DocumentNotificationCode.ProjectDocumentsOrderChanged:
                    // fileName is project path
                    if (FileExtensionsHelper.IsPcbProjectFile(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectDocumentsOrderChanged(fileName);
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.ProjectImportStarted:
                    if (IsSupportedProject(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectImportStarted(fileName);
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.ProjectImportFinished:
                    if (IsSupportedProject(fileName))
                    {
                        GetDynamicCompilatorInternal().ProjectImportFinished(fileName);
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.ProjectCreated:
                    // No file type check is made; every ProjectCreated path goes to the compiler.
                    GetDynamicCompilatorInternal().ProjectCreated(fileName);
                    break;
            }
        }

        /// <summary>
        /// Paths here come only from the notification, and no project lookup is made except in the
        /// Renamed case.
        /// </summary>
        private void HandleDocumentNotificationWithoutServerDocument(IDocumentNotification documentNotification)
        {
            switch (documentNotification.GetCode())
            {
                case NotificationCode.DocumentNotificationCode.DocumentRemoved:
                    // This single-argument overload does not fill the last removed sheet cache.
                    GetDynamicCompilatorInternal().DocumentRemoved(documentNotification.GetFileName());
                    break;
                case NotificationCode.DocumentNotificationCode.DocumentAddedByPath:
                    var filename = documentNotification.GetFileName();
                    // A file name of the form "Free Documents###C:\a\b.SchDoc" adds
                    // "C:\a\b.SchDoc" to the free documents project. Names without the prefix, and
                    // null names, are ignored.
                    var projectOverrideString = "Free Documents###";
                    if (filename != null && filename.StartsWith(projectOverrideString, StringComparison.OrdinalIgnoreCase))
                    {
                        AddExistingDocumentToProject("Free Documents", filename.Substring(projectOverrideString.Length));
                    }
                    break;

                case NotificationCode.DocumentNotificationCode.ProjectImportStarted:
                    GetDynamicCompilatorInternal().ProjectImportStarted(documentNotification.GetFileName());
                    break;

                case NotificationCode.DocumentNotificationCode.ProjectImportFinished:
                    GetDynamicCompilatorInternal().ProjectImportFinished(documentNotification.GetFileName());
                    break;
                case NotificationCode.DocumentNotificationCode.Renamed:
                    if (documentNotification is IDocumentRenamedNotification renamedNotification)
                    {
                        // The renamed notification carries its own project path, so RenameDocument
                        // skips its workspace lookup.
                        RenameDocument(renamedNotification.GetFileName(), renamedNotification.GetNewFileName(), renamedNotification.GetProjectFileName());
                    }
                    break;
            }
        }

        private void HandleSystemNotification(ISystemNotification systemNotification)
        {
            switch (systemNotification.GetCode())
            {
                case NotificationCode.SystemNotificationCode.PreferenceChanged:
                case NotificationCode.SystemNotificationCode.PreferenceSetChanged:
                case NotificationCode.SystemNotificationCode.AutoSaveChanged:
                    {
                        var globalSettingProvider = IoCProvider.Resolve<IGlobalSettingsProvider>();
                        var globalSettings = globalSettingProvider.GlobalSettings;
                        // Both values are read before Refresh so the new settings can be compared
                        // with the old ones afterwards.
                        var oldMPN = globalSettings.GetMultiPartNaming();
                        var oldAllowDeviceSheetEdit = globalSettings.GetAllowDeviceSheetEditing();
                        globalSettingProvider.Refresh();

                        globalSettings = globalSettingProvider.GlobalSettings;
                        // Open documents are refreshed for all three codes, before any
                        // recompilation.
                        GetDynamicCompilatorInternal().RefreshOpenDocuments(true);
                        // A full recompile happens only when multi-part naming or device-sheet
                        // editing changed. For example, an AutoSaveChanged that changed neither of
                        // them leads only to the cross-reference update.
                        if (globalSettings.GetMultiPartNaming() != oldMPN || globalSettings.GetAllowDeviceSheetEditing() != oldAllowDeviceSheetEdit)
                        {
                            GetDynamicCompilatorInternal().CompilePreferencesChanged();
                        }
                        else if (systemNotification.GetCode() == NotificationCode.SystemNotificationCode.AutoSaveChanged)
                        {
                            GetDynamicCompilatorInternal().AutomaticCrossReferencesSettingsChanged();
                        }
                        break;
                    }
                case NotificationCode.SystemNotificationCode.UpdateCompleted:
                    GetDynamicCompilatorInternal().LibraryUpdateFromLocalLibraries();
                    break;
                case NotificationCode.SystemNotificationCode.SVNOperationsFailureStateChanged:
                    // A version-control failure state change is handled like a vault connection
                    // becoming available, which reloads library sources.
                    VaultConnectionStateChanged(true);
                    break;
                default:
                    //do nothing.
                    break;
            }
        }

        private void HandlePortalNotification(IPortalNotification portalNotification)
        {
            // Is message associated with component upload
            if (portalNotification.GetCode() == NotificationCode.PortalNotificationCode.ComponentUploaded)
            {
                VaultConnectionStateChanged(true);
            }
        }

        private void HandleOutputNotification(IOutputNotification outputNotification)
        {
            // Only regenerated special strings are handled, and only when the notification carries
            // a non-empty project path.
            if (outputNotification.GetCode() == NotificationCode.OutputNotificationCode.SpecialStringsRegenerated)
            {
                // Clear special string cache
                var projectFullPath = outputNotification.GetProjectFullPath();
                if (!string.IsNullOrEmpty(projectFullPath))
                {
                    GetDynamicCompilatorInternal().InvalidateSpecialStringResolver(projectFullPath);
                }
            }
        }

        private void HandleVersionControlSystemNotification(IVCSNotification vcsNotification)
        {
            switch (vcsNotification.GetCode())
            {
                case NotificationCode.VCSNotificationCode.LoadRevisionsCompleted:
                    // File names arrive as one newline-separated string. Splitting on both '\r'
                    // and '\n' with empty entries removed turns "a\r\nb" into "a" and "b".
                    var filesWithUpdatedRevisions = vcsNotification.GetFileNames()?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    var dynamicCompilator = GetDynamicCompilatorInternal();
                    filesWithUpdatedRevisions?.ForEach(f => dynamicCompilator.DocumentRevisionChanged(f));
                    break;
                case NotificationCode.VCSNotificationCode.ProjectSvnBranchChanged:
                case NotificationCode.VCSNotificationCode.SwitchBranchFileListUpdated:
                    var svnFileList = vcsNotification.GetFileNames()?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Only the first listed file whose name ends with "Constraints.xml", compared
                    // case-insensitively, is reloaded.
                    var constrantsFileName = svnFileList?.FirstOrDefault(f => f.EndsWith("Constraints.xml", StringComparison.OrdinalIgnoreCase));
                    if (constrantsFileName != null)
                    {
                        GetDynamicCompilatorInternal()?.ReloadConstraintFile(constrantsFileName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Resolves the project through IProjectReference rather than the workspace. Its only use
        /// in this code is the debug log line in HandleNotification.
        /// </summary>
        private string ProjectFullPathFromCache(string schFilePath)
        {
            var projFullPath = IoCProvider.Resolve<IProjectReference>().FindProject(schFilePath);
            if (!string.IsNullOrEmpty(projFullPath))
            {
                return projFullPath;
            }
            // document is not associated with some project
            return "Free Documents";
        }

        /// <summary>
        /// Looks the document up in the workspace and returns its project's full path. It returns
        /// "Free Documents" when there is no workspace, no document, or no project path.
        /// </summary>
        private string ProjectFullPath(string schFilePath)
        {
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            using (var document = new ComWrapperExt<IDocument>(workspace?.DM_GetDocumentFromPath(schFilePath), workspace, true))
            {
                if (document.Value != null)
                {
                    var project = document.Value.DM_Project();
                    var wrappedProject = document.Value.DM_IsDDMObject() ? null : project; // exception inside COM interface calls to document.Value.DM_Project(), if document.Value implements IDDMObject
                    var wrappedDocument = wrappedProject == null ? null : document.Value;
                    // When the document is a DDM object, the wrapper gets null and so does not
                    // take ownership of the project.
                    using (new ComWrapperExt<IProject>(wrappedProject, wrappedDocument, false))
                    {
                        var projFullPath = project?.DM_ProjectFullPath();
                        if (!string.IsNullOrEmpty(projFullPath))
                        {
                            return projFullPath;
                        }
                    }
                }
                // document is not associated with some project
                return "Free Documents";
            }
        }

        private bool IsSupportedProject(string projectFullPath)
        {
            // The path is normalised before the checks, and both PCB project files and the free
            // documents project count as supported.
            projectFullPath = PathHelper.ManageProjectPath(projectFullPath);
            return FileExtensionsHelper.IsPcbProjectFile(projectFullPath) || PathHelper.IsFreeDocumentsProject(projectFullPath);
        }

        /// <summary>
        /// A schematic document needs a supported project before the compiler is told of the
        /// rename. A project file is renamed as a project. Every other file type is ignored.
        /// </summary>
        private void RenameDocument(string oldFullPath, string newFullPath, string projectFullPath = null)
        {
            if(FileExtensionsHelper.IsSupportedSchDocument(newFullPath))
            {
                // A caller-supplied project path is used as given; only when it is null is the
                // project looked up from the new file name.
                projectFullPath = projectFullPath ?? ProjectFullPath(newFullPath);
                if (IsSupportedProject(projectFullPath))
                {
                    GetDynamicCompilatorInternal().DocumentNameChanging(projectFullPath, oldFullPath, newFullPath);
                }
            }
            else if(FileExtensionsHelper.IsPcbProjectFile(newFullPath))
            {
                GetDynamicCompilatorInternal().ProjectNameChanging(oldFullPath, newFullPath);
            }
        }

        /// <summary>
        /// Ignored unless the target project is supported. Schematic documents and library files
        /// are then handled differently, and all other files are skipped.
        /// </summary>
        private void AddExistingDocumentToProject(string projectFullPath, string documentFullPath)
        {
            if (IsSupportedProject(projectFullPath))
            {
                if (FileExtensionsHelper.IsSupportedSchDocument(documentFullPath))
                {
                    // The document is first taken out of the free documents project. If a loaded
                    // sheet comes back, that sheet is reattached to the target project instead of
                    // being loaded again.
                    var result = GetDynamicCompilatorInternal().DocumentRemoved("Free Documents", documentFullPath);
                    if (result.Item1 != null)
                    {
                        AttachLoadedDocumentToProject(projectFullPath, documentFullPath, result.Item1,
                            result.Item2, result.Item3);
                    }
                    else
                    {
                        // No loaded sheet was returned, so the compiler adds the document to the
                        // project itself.
                        GetDynamicCompilatorInternal().DocumentAdded(projectFullPath, documentFullPath);
                    }
                }
                else if (FileExtensionsHelper.IsSchLibraryFile(documentFullPath) || FileExtensionsHelper.IsDbLibraryFile(documentFullPath) || FileExtensionsHelper.IsIntegratedLibrary(documentFullPath))
                {
                    GetDynamicCompilatorInternal().LibraryAdded(projectFullPath, documentFullPath);
                }
            }
        }

        private void AttachLoadedDocumentToProject(string projectFullPath, string documentFullPath, ISchDataSheet loadedSheet, SchematicDataState loadedSheetState, bool loadedSheetIsDeviceSheet)
        {
            // The sheet's stored state and device-sheet flag are passed through unchanged, so the
            // reattached sheet keeps the state it had when it was removed.
            GetDynamicCompilatorInternal().DocumentLoading(loadedSheet, projectFullPath, documentFullPath, loadedSheetIsDeviceSheet, loadedSheetState);
        }

        /// <summary>
        /// Only a true value triggers a reload of library sources; false does nothing.
        /// </summary>
        private void VaultConnectionStateChanged(bool connectionState)
        {
            if (connectionState)
            {
                GetDynamicCompilatorInternal()?.LibrarySourceChanged();
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Static, so it is initialised before the static constructor creates Instance and can be
        /// used by the private constructor.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Becomes true on the ApplicationStartupComplete view notification and is never reset in
        /// this code.
        /// </summary>
        public bool IsApplicationStarted { get; private set; } = false;


        /// <summary>
        /// Set only by the Destroying view notification; once true, HandleNotification returns
        /// immediately.
        /// </summary>
        private bool shutDownProcess = false;

        // Remember removed sch-sheet objects
        private ISchDataSheet lastRemovedSheet = null;
        /// <summary>
        /// Filled by a DocumentRemoved notification and used by the next DocumentAdded
        /// notification. lastRemovedSheet is cleared after use, while these two fields keep their
        /// old values.
        /// </summary>
        private SchematicDataState lastRemovedSheetState;
        private bool lastRemovedSheetIsDeviceSheet;
        #endregion
    }
}
