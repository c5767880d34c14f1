/*
 * Tracks which users are viewing or editing documents in managed projects, and warns the local
 * user about conflicting edits. It combines local project state, read from the host application
 * through the helper, with remote usage state held by the processor. The constructor builds
 * service clients from the discovery service, wires processor events to handlers, and registers
 * itself as a notification handler. Most host notifications are handled on the UI dispatcher at
 * background priority: project states are fetched, passed to the processor under a lock, and may
 * trigger conflict popups. Dispose closes the open projects, resets the callback for edited
 * documents, unregisters handlers on the UI thread and disposes the owned services.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Edms.InUseManager.Contracts;
using Melnotro.Dxp.Edms.InUseManager.Interfaces;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Edms.InUseManager.Services;
using Melnotro.Sdk.DxpAppServer;
using Rt_EDMS;
using RT_VcsInterfaces;
using RT_ClientServerInterface;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Melnotro.Dxp.Edms.InUseManager
{
    /// <summary>
    /// Exposed to COM with ClassInterfaceType.None, so COM callers reach it only through the
    /// interfaces it implements.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class InUseManager : IEDMS_InUseManager, INotificationHandler, IDisposable
    {
        /// <summary>
        /// Service type looked up through the discovery service. When no URL comes back,
        /// idsCloudClient stays null; later code here either checks it for null or passes it on
        /// unchanged.
        /// </summary>
        private const string IdsCloudServiceType = "IdsCloud";
        private const string UserProfileImagesFolder = "UserProfileImages";
        private const string ApiVersion = "1.0";

        /// <summary>
        /// Guards the post-await sequences in HandleNotification that apply a fetched project state
        /// to the processor, so those updates run one at a time.
        /// </summary>
        private readonly object lockObject = new object();

        private readonly string inUseServiceUrl;
        private readonly string sessionId;
        private readonly Logger log = new Logger();

        private readonly IDSClient idsClient;
        private readonly IDSClient idsCloudClient;
        private readonly ProjectsClient projectsClient;
        private readonly InUseRestClient inUseRestClient;
        private readonly UsersService usersService;

        /// <summary>
        /// Captured in the constructor from the thread that builds the object. Popups, callbacks
        /// and most notification work are marshaled onto it, and Dispose compares the current
        /// thread with it.
        /// </summary>
        private readonly Dispatcher uiDispatcher;
        /// <summary>
        /// Null when the server manager reports no user info; every usage comparison below then
        /// treats usages with a non-null guid as another user's.
        /// </summary>
        private readonly string currentUserGuid;

        private readonly IInUseProcessor processor;
        private readonly IPushNotificationsManager pushNotificationsManager;
        private readonly IDxpHelper dxpHelper;
        private readonly IEDMS_DXPServerManager dxpServerManager;
        private readonly IConflictWarningsService conflictWarningsService;
        private readonly DocumentPopupNotificationsManager documentPopupNotificationsManager;

        /// <summary>
        /// Defaults to true and is read only by ShouldShowConflictNotifications, so changing it
        /// affects only later checks.
        /// </summary>
        private bool isConflictPreventionChecksEnabled = true;
        /// <summary>
        /// Set once VIEW_MANAGER_WND_DESTROYED arrives. It then stops per-view project closing and
        /// stops Dispose from invoking the callback.
        /// </summary>
        private bool isApplicationShutdownInProgress;
        /// <summary>
        /// Starts as Zero. Every invoke is preceded by an Allocated() check, so nothing is called
        /// until the host supplies a handler.
        /// </summary>
        private TEDMS_InUseDocumentStateChangedHandlerMethod documentUsersChanged = TEDMS_InUseDocumentStateChangedHandlerMethod.Zero;

        /// <summary>
        /// Must run on the UI thread, because the dispatcher captured below is the one all later UI
        /// work is sent to.
        /// </summary>
        public InUseManager(string inUseServiceUrl, string sessionId)
        {
            this.inUseServiceUrl = inUseServiceUrl;
            this.sessionId = sessionId;

            dxpHelper = new DxpHelper();
            dxpServerManager = DXP.Edms.GetDxpServerManager();
            var discoveryService = dxpServerManager.GetDiscoveryService();
            // The null-conditional keeps construction going when no user info is available,
            // leaving currentUserGuid null.
            currentUserGuid = dxpServerManager.GetUserInfo()?.GetGUID();

            var idsServiceAddress = discoveryService.IDServiceUrl();
            idsClient = new IDSClient(idsServiceAddress)
            {
                SessionID = sessionId
            };

            // Portal session handle for the cloud client. It is replaced later when the portal
            // reports a log on or log off.
            var cloudSessionHandle = DXP.GlobalVars.Portal.SessionHandle();

            var idsCloudUrl = discoveryService.GetServiceURL(IdsCloudServiceType);
            if (!string.IsNullOrEmpty(idsCloudUrl))
            {
                idsCloudClient = new IDSClient(idsCloudUrl)
                {
                    SessionID = cloudSessionHandle
                };
            }

            inUseRestClient = new InUseRestClientSM(sessionId, inUseServiceUrl, ApiVersion);

            // Shared folder for user profile images. It is created before UsersService receives
            // the path.
            var userProfileImagesFolderPath = Path.Combine(DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroAllUserApplicationData(), UserProfileImagesFolder);
            if (!Directory.Exists(userProfileImagesFolderPath))
            {
                Directory.CreateDirectory(userProfileImagesFolderPath);
            }

            projectsClient = new ProjectsClient(discoveryService.ProjectsServiceUrl())
            {
                SessionID = sessionId
            };

            conflictWarningsService = new ConflictWarningsService(projectsClient);

            usersService = new UsersService(idsClient, idsCloudClient, userProfileImagesFolderPath);

            // The processor's four events are subscribed before the push notification manager that
            // feeds it is created.
            processor = new InUseProcessor(inUseRestClient, usersService, currentUserGuid);
            processor.DocumentUsersChanged += Processor_DocumentUsersChanged;
            processor.ConflictEditorAppeared += Processor_ConflictEditorAppeared;
            processor.ProjectVcsRevisionChanged += Processor_ProjectVcsRevisionChanged;
            processor.LocalProjectAdded += Processor_LocalProjectAdded;

            pushNotificationsManager = new PushNotificationsManager(processor);
            // The cast throws if the manager does not implement the text message handler
            // interface. Dispose uses the same cast to unregister.
            dxpServerManager.RegisterTextMessageHandler((IEDMS_TextMessageHandler)pushNotificationsManager);

            uiDispatcher = Dispatcher.CurrentDispatcher;

            documentPopupNotificationsManager = new DocumentPopupNotificationsManager(currentUserGuid, usersService, uiDispatcher);

            // Registered last, after every field is set, so HandleNotification never sees a
            // half-built object. With no client, no notifications are registered.
            DXP.GlobalVars.Client?.RegisterNotificationHandler(this);

            log.Info($"Initialized InUseManager for {inUseServiceUrl}");
        }

        /// <summary>
        /// Reads both states for the reported document and shows the editing-started popup only
        /// when conflict warnings apply. Invoke blocks the raising thread until the popup call
        /// returns.
        /// </summary>
        private void Processor_ConflictEditorAppeared(object sender, DocumentEventArgs e)
        {
            var (localDocumentState, remoteDocumentState) = processor.GetLocalAndRemoteDocumentState(e.ProjectGuid, e.DocumentRelativePath);

            if (ShouldShowConflictNotifications(e.ProjectGuid, localDocumentState.FullPath))
            {
                uiDispatcher.Invoke(() => documentPopupNotificationsManager.ShowDocumentEditingStarted(remoteDocumentState, e));
            }
        }

        /// <summary>
        /// The state is rebuilt when the queued work runs, not when the event fires. It is skipped
        /// when no state exists or no callback is set. Errors from the host callback or the popup
        /// are logged and not passed on.
        /// </summary>
        private void Processor_DocumentUsersChanged(object sender, DocumentEventArgs e)
        {
            uiDispatcher.InvokeAsync(() =>
            {
                var documentState = GetDocumentState(e.ProjectGuid, e.DocumentRelativePath);

                if (documentState == null || !documentUsersChanged.Allocated())
                {
                    return;
                }

                try
                {
                    documentUsersChanged.Invoke(documentState);
                    documentPopupNotificationsManager.NotifyDocumentUserChanged(e.ProjectGuid, e.DocumentRelativePath, documentState);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });
        }

        /// <summary>
        /// Refreshes the host's VCS status only when the host's latest known revision differs from
        /// the remote one. For example, a local revision of 12 against a remote 13 triggers a
        /// refresh, and 13 against 13 does nothing.
        /// </summary>
        private void Processor_ProjectVcsRevisionChanged(object sender, ProjectEventArgs e)
        {
            uiDispatcher.InvokeAsync(async () =>
            {
                var latestVcsRevision = await dxpHelper.GetLatestKnownVcsRevisionAsync(e.ProjectGuid);
                var (_, remoteProjectState) = processor.GetLocalAndRemoteProjectStates(e.ProjectGuid);

                if (latestVcsRevision != remoteProjectState.VcsRevision)
                {
                    dxpHelper.RefreshProjectVcsStatus(e.ProjectGuid);
                }
            }, DispatcherPriority.Background);
        }

        /// <summary>
        /// A newly added local project gets its conflict-warning option loaded, so
        /// ShouldShowConflictNotifications can use the cached value.
        /// </summary>
        private void Processor_LocalProjectAdded(object sender, ProjectEventArgs e)
        {
            conflictWarningsService.RefreshProjectConflictPreventionWarningsOption(e.ProjectGuid);
        }

        /// <summary>
        /// Only adds log lines around Dispose.
        /// </summary>
        public void Stop()
        {
            log.Info($"Stopping InUseManager for {inUseServiceUrl}...");
            Dispose();
            log.Info("InUseManager stopped.");
        }

        /// <summary>
        /// Public lookup by full path. Empty input, or a missing local or remote state, gives null.
        /// Exceptions are logged and turned into null.
        /// </summary>
        public IEDMS_InUseDocumentState GetDocumentState(string argDocumentFullPath)
        {
            if (string.IsNullOrEmpty(argDocumentFullPath))
            {
                return null;
            }

            try
            {
                var (localDocumentState, remoteDocumentState) = processor.GetLocalAndRemoteDocumentState(argDocumentFullPath);

                return remoteDocumentState == null || localDocumentState == null
                    ? null
                    : CreateInUseDocumentState(localDocumentState, remoteDocumentState);
            }
            catch (Exception ex)
            {
                log.Error(ex, "Unexpected error while getting document state by path: " + argDocumentFullPath);
            }

            return null;
        }

        public bool GetIsConflictPreventionChecksEnabled()
        {
            return isConflictPreventionChecksEnabled;
        }

        public void SetIsConflictPreventionChecksEnabled(bool argValue)
        {
            isConflictPreventionChecksEnabled = argValue;
        }

        /// <summary>
        /// Lookup by project guid and relative path. Unlike the public overload it has no
        /// try/catch, so processor exceptions reach the caller.
        /// </summary>
        private IEDMS_InUseDocumentState GetDocumentState(string argProjectGUID, string originalRelativePath)
        {
            if (string.IsNullOrEmpty(argProjectGUID) || string.IsNullOrEmpty(originalRelativePath))
            {
                return null;
            }

            var (localDocumentState, remoteDocumentState) = processor.GetLocalAndRemoteDocumentState(argProjectGUID, originalRelativePath);

            if (remoteDocumentState == null || localDocumentState == null)
            {
                return null;
            }

            return CreateInUseDocumentState(localDocumentState, remoteDocumentState);
        }

        /// <summary>
        /// Splits remote usages into the current user's usage and everyone else's. The result lists
        /// only other users, and isEditedNotByUser is true when one of them edits.
        /// </summary>
        private EdmsInUseDocumentState CreateInUseDocumentState(LocalDocumentState localDocumentState, RemoteDocumentState remoteDocumentState)
        {
            var currentUserAction = remoteDocumentState.Usages.FirstOrDefault(u => u.UserGuid == currentUserGuid);
            var otherUserActions = remoteDocumentState.Usages.Where(u => u.UserGuid != currentUserGuid).ToList();

            // Project files can be edited offline, so treat it as edited only if the current user editing
            var isEditedNotByUser = otherUserActions.Any(u => u.Action == RemoteUserAction.Edit);
            if (IsProjectFile(localDocumentState.FullPath))
            {
                // Example: for a .PrjPcb file with another user editing, the result is true only
                // if the current user is editing too. For a .SchDoc file the same remote state
                // gives true whatever the current user does.
                isEditedNotByUser = currentUserAction?.Action == RemoteUserAction.Edit && otherUserActions.Any(u => u.Action == RemoteUserAction.Edit);
            }

            // Users missing from the cache are dropped, so the list can be shorter than
            // otherUserActions.
            var userStates = otherUserActions
                .Select(u =>
                {
                    var userInfo = usersService.GetUserFromCache(u.UserGuid);

                    if (userInfo == null)
                    {
                        return null;
                    }

                    // No avatar here too, because there is no guarantee that it will be downloaded in time
                    return new EdmsInUseUserState(userInfo, u.Action, u.LastUpdatedAt);
                })
                .Where(u => u != null)
                .ToList();

            return new EdmsInUseDocumentState(localDocumentState.FullPath, userStates, isEditedNotByUser);
        }

        private bool IsProjectFile(string filename)
        {
            // Upper-casing makes the check case-insensitive, so ".PrjPcb" matches. A null path
            // gives a null extension, which is not a project file.
            var extension = Path.GetExtension(filename)?.ToUpper();
            return extension == ".PRJMBD" || extension == ".PRJPCB";
        }

        /// <summary>
        /// Explicit interface getter; the matching setter below is public.
        /// </summary>
        TEDMS_InUseDocumentStateChangedHandlerMethod IEDMS_InUseManager.GetDocumentUsersChangedEventHandler()
        {
            return documentUsersChanged;
        }

        /// <summary>
        /// Replaces any previous handler; passing Zero turns callbacks off.
        /// </summary>
        public void SetDocumentUsersChangedEventHandler(TEDMS_InUseDocumentStateChangedHandlerMethod argValue)
        {
            documentUsersChanged = argValue;
        }

        /// <summary>
        /// Routes by notification type. Only document notifications that carry a server document
        /// are used, because every document case needs its kind or file name.
        /// </summary>
        public void HandleNotification(INotification argNotification)
        {
            var documentNotification = argNotification as IDocumentNotification;

            if (documentNotification != null)
            {
                var code = documentNotification.GetCode();
                var document = documentNotification.GetServerDocument();
                if (document == null)
                {
                    // Ignore notifications without server document because we cannot track the document state
                    return;
                }

                var docKind = document.GetKind();
                var filename = document.GetFileName();

                switch (code)
                {
                    // Handled synchronously, without the dispatcher or the lock.
                    case NotificationCodes.DOCUMENT_VIEW_CONTENT_DESTROY:
                        documentPopupNotificationsManager.NotifyActiveDocumentChanged(document);
                        break;

                    // First matching case wins. This guarded case must come before the unguarded
                    // one, so project and system-design views load their state by project file,
                    // while other documents fall through to the next case.
                    case NotificationCodes.DOCUMENT_VIEW_CONTENT_SHOW when new[] {
                        "PcbProject", "SystemDesign" }.Contains(docKind):
                        uiDispatcher.InvokeAsync(async () =>
                        {
                            var projectState = await dxpHelper.GetProjectStateByProjectFileAsync(filename, false);
                            lock (lockObject)
                            {
                                if (projectState != null)
                                {
                                    conflictWarningsService.RefreshProjectConflictPreventionWarningsOption(projectState.ProjectGuid);
                                    processor.UpdateLocalProjectStates(new[] { projectState });
                                }
                            }
                        }, DispatcherPriority.Background);
                        break;

                    // Opening an ordinary document records use of its project and passes the
                    // project's fresh state to the processor.
                    case NotificationCodes.DOCUMENT_VIEW_CONTENT_SHOW:
                        uiDispatcher.InvokeAsync(async () =>
                        {
                            var projectState = await dxpHelper.GetProjectStateByDocumentAsync(filename);
                            lock (lockObject)
                            {
                                if (projectState != null)
                                {
                                    conflictWarningsService.ProjectUsageNotify(projectState.ProjectGuid);
                                    processor.UpdateLocalProjectStates(new[] { projectState });
                                }
                            }
                        }, DispatcherPriority.Background);
                        break;

                    // Uses only a synchronous guid lookup, so a tab change marks the project as
                    // used without reloading its state.
                    case NotificationCodes.CC_IN_ACTIVE_DOCUMENT_TAB_CHANGED:
                        uiDispatcher.InvokeAsync(() =>
                        {
                            var projectGuid = dxpHelper.GetManagedProjectGuidByDocumentFileName(filename);
                            if (!string.IsNullOrEmpty(projectGuid))
                            {
                                conflictWarningsService.ProjectUsageNotify(projectGuid);
                            }
                        }, DispatcherPriority.Background);
                        break;

                    // Focus and save share one flow. The old local state must be read from the
                    // processor before UpdateLocalProjectStates runs; otherwise old and new would
                    // match and no edit transition would be seen.
                    case NotificationCodes.DOCUMENT_FOCUSED:
                    case NotificationCodes.DOCUMENT_SAVED:
                        uiDispatcher.InvokeAsync(async () =>
                        {
                            var projectState = await dxpHelper.GetProjectStateByDocumentAsync(filename);
                            lock (lockObject)
                            {
                                if (projectState != null)
                                {
                                    conflictWarningsService.ProjectUsageNotify(projectState.ProjectGuid);

                                    var (oldLocalDocumentState, remoteDocumentState) = processor.GetLocalAndRemoteDocumentState(filename);
                                    // Matches by exact string, so a path that differs only in case
                                    // gives null. TrackIfNeed and
                                    // ShowConflictNotificationIfRequired then return early.
                                    var newLocalDocumentState = projectState.DocumentStates.FirstOrDefault(d => d.FullPath == filename);

                                    TrackIfNeed(argNotification, newLocalDocumentState, oldLocalDocumentState, remoteDocumentState);

                                    if (ShouldShowConflictNotifications(projectState.ProjectGuid, filename))
                                    {
                                        ShowConflictNotificationIfRequired(projectState, oldLocalDocumentState, newLocalDocumentState, remoteDocumentState, docKind);
                                    }

                                    processor.UpdateLocalProjectStates(new[] { projectState });

                                    // The popup closes only on save, after the processor already
                                    // holds the saved state.
                                    if (documentNotification.GetCode() == NotificationCodes.DOCUMENT_SAVED)
                                    {
                                        documentPopupNotificationsManager.ClosePopup(projectState, remoteDocumentState, documentNotification);
                                    }
                                }
                            }
                        }, DispatcherPriority.Background);
                        break;

                    // Hiding a project view reloads its state by project file, with the flag set
                    // to true, and refreshes its warning option.
                    case NotificationCodes.DOCUMENT_VIEW_CONTENT_HIDE:
                        uiDispatcher.InvokeAsync(async () =>
                        {
                            var projectState = await dxpHelper.GetProjectStateByProjectFileAsync(filename, true);
                            lock (lockObject)
                            {
                                if (projectState != null)
                                {
                                    conflictWarningsService.RefreshProjectConflictPreventionWarningsOption(projectState.ProjectGuid);
                                    processor.UpdateLocalProjectStates(new[] { projectState });
                                }
                            }
                        }, DispatcherPriority.Background);
                        break;

                    // During shutdown projects are not closed here; Dispose closes whatever is
                    // still open with its own flag set to true.
                    case NotificationCodes.CC_DOCUMENT_VIEW_CLOSED:
                        if (!isApplicationShutdownInProgress)
                        {
                            var projectGuid = dxpHelper.GetManagedProjectGuidByProjectFileName(filename);
                            if (!string.IsNullOrEmpty(projectGuid))
                            {
                                // Closes the project in the processor, then drops its cached
                                // warning option so a later open reloads it.
                                processor.CloseProjects(new[] { projectGuid }, false);

                                conflictWarningsService.RemoveProjectConflictPreventionWarningsOptionCache(projectGuid);
                            }
                        }
                        break;
                }
            }
            else if (argNotification is IPortalNotification portalNotification)
            {
                var code = portalNotification.GetCode();
                // Log on and log off both move the cloud client to the current portal session.
                // Nothing happens when no cloud client exists.
                if (new[] { NotificationCodes.LOGGED_ON, NotificationCodes.LOGGED_OFF }.Contains(code) && idsCloudClient != null)
                {
                    var newPortalSession = DXP.GlobalVars.Portal.SessionHandle();
                    log.Info("Portal session changed");
                    idsCloudClient.SessionID = newPortalSession;
                }
            }
            else if (argNotification is ISystemNotification systemNotification)
            {
                var code = systemNotification.GetCode();
                // A server connection and the end of startup both reload every opened project
                // state through ProcessSignInAsync.
                if (code == NotificationCodes.CONNECTED)
                {
                    log.Debug("DxpServer connected. Processing linked projects...");
                    uiDispatcher.InvokeAsync(ProcessSignInAsync, DispatcherPriority.Background);
                }
            }
            else if (argNotification is IViewNotification viewNotification)
            {
                var code = viewNotification.GetCode();
                switch (code)
                {
                    case NotificationCodes.APP_INIT_FINISHED:
                        log.Debug("Application startup finished. Processing linked projects...");
                        uiDispatcher.InvokeAsync(ProcessSignInAsync, DispatcherPriority.Background);
                        break;

                    case NotificationCodes.VIEW_MANAGER_WND_DESTROYED:
                        // Only sets the flag; the view-close and Dispose paths read it.
                        isApplicationShutdownInProgress = true;
                        break;
                }
            }
            else if (argNotification is IVCSNotification vcsNotification)
            {
                var code = vcsNotification.GetCode();
                // Names arrive as one string split on Environment.NewLine with empty entries
                // removed. For example, "A.SchDoc", a blank line and then "B.PcbDoc" give two
                // names.
                if (code == NotificationCodes.DOCUMENT_COMMITED || code == NotificationCodes.DOCUMENT_UPDATED)
                {
                    var fileNamesString = vcsNotification.GetFileNames();
                    string[] fileNames = fileNamesString?.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // IsNullOrEmpty short-circuits first, so a null string never reaches Any on a
                    // null array. Missing names are logged only for updates; commits return
                    // silently.
                    if (string.IsNullOrEmpty(fileNamesString) || !fileNames.Any())
                    {
                        if (code == NotificationCodes.DOCUMENT_UPDATED)
                        {
                            log.Warn("Files committed to VCS, but file names are not provided in event. Ignoring...");
                        }

                        return;
                    }

                    uiDispatcher.InvokeAsync(async () =>
                    {
                        if (code == NotificationCodes.DOCUMENT_COMMITED)
                        {
                            log.Debug($"Project files committed {fileNamesString.Replace(Environment.NewLine, "; ")}. Processing related projects...");
                        }

                        // The set removes duplicates, so several files from one project cause a
                        // single state fetch. For example, three files in two projects give two
                        // guids.
                        var projectGuids = new HashSet<string>();
                        foreach (var file in fileNames)
                        {
                            // The document lookup is tried first and the project-file lookup is
                            // the fallback, so both member documents and project files map to a
                            // project.
                            var projectGuid = dxpHelper.GetManagedProjectGuidByDocumentFileName(file) ?? dxpHelper.GetManagedProjectGuidByProjectFileName(file);
                            if (!string.IsNullOrEmpty(projectGuid))
                            {
                                projectGuids.Add(projectGuid);
                            }

                            // The popup manager is told about every file, even one with no managed
                            // project.
                            documentPopupNotificationsManager.NotifyDocumentVcsStatusChanged(file, argNotification);
                        }

                        if (projectGuids.Any())
                        {
                            // All affected projects are fetched in one call and passed to the
                            // processor together.
                            var projectStates = await dxpHelper.GetProjectStatesAsync(projectGuids);
                            processor.UpdateLocalProjectStates(projectStates);
                        }
                    }, DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Loads every opened project's state and passes them to the processor at once.
        /// </summary>
        private async Task ProcessSignInAsync()
        {
            var localProjectStates = await dxpHelper.GetOpenedProjectStatesAsync();
            processor.UpdateLocalProjectStates(localProjectStates);
        }

        /// <summary>
        /// Records an analytics event only on focus, and only when another user is present and the
        /// local user has just switched to editing.
        /// </summary>
        private void TrackIfNeed(
            INotification notification,
            LocalDocumentState newLocalDocumentState,
            LocalDocumentState oldLocalDocumentState,
            RemoteDocumentState remoteDocumentState)
        {
            if (!(notification is IDocumentNotification documentNotification &&
                documentNotification.GetCode() == NotificationCodes.DOCUMENT_FOCUSED))
                return;

            if (newLocalDocumentState == null || remoteDocumentState == null)
                return;

            // Also true for an empty usage list, so a document nobody else uses is never tracked.
            if (remoteDocumentState.Usages.All(x => x.UserGuid == currentUserGuid))
                return;

            // Example: old View, new Edit, remote usages of me View and another user View gives a
            // tracked event. If the other user is editing, the All check fails. A null old state
            // counts as a change.
            var trackEvent =
                newLocalDocumentState.UserAction == LocalDocumentAction.Edit &&
                newLocalDocumentState.UserAction != oldLocalDocumentState?.UserAction &&
                remoteDocumentState.Usages.All(x => x.Action == RemoteUserAction.View);

            if (!trackEvent)
                return;

            AnalyticsHelper.Track("CollaboratorStartEdit");
        }

        /// <summary>
        /// Reads the local states before closing, because CloseProjects may change what the
        /// processor returns. Documents with any action other than None count as edited.
        /// </summary>
        public void Dispose()
        {
            try
            {
                var currentLocalProjectStates = processor.GetLocalProjectStates();
                var editedFileNames = currentLocalProjectStates
                    .SelectMany(s => s.DocumentStates)
                    .Where(d => d.UserAction != LocalDocumentAction.None)
                    .Select(d => d.FullPath)
                    .ToList();

                if (currentLocalProjectStates.Any())
                {
                    log.Info($"Closing projects: {string.Join(", ", currentLocalProjectStates.Select(p => p.ProjectName))}");

                    processor.CloseProjects(currentLocalProjectStates.Select(p => p.ProjectGuid), true);
                }

                // Each edited file gets a state built from its path alone. Each invoke has its own
                // try, so one failing callback does not skip the rest.
                if (!isApplicationShutdownInProgress && documentUsersChanged.Allocated())
                {
                    foreach (var fileName in editedFileNames)
                    {
                        try
                        {
                            documentUsersChanged.Invoke(new EdmsInUseDocumentState(fileName));
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    }
                }

                // Unregistering must run on the UI thread: it runs directly when already there,
                // and through Invoke otherwise.
                void UnRegisterNotifications()
                {
                    try
                    {
                        DXP.GlobalVars.Client?.UnregisterNotificationHandler(this);
                        DXP.Edms.GetDxpServerManager()?.UnRegisterTextMessageHandler((IEDMS_TextMessageHandler)pushNotificationsManager);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }

                if (Thread.CurrentThread == uiDispatcher.Thread)
                {
                    UnRegisterNotifications();
                }
                else
                {
                    uiDispatcher.Invoke(UnRegisterNotifications);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex, null);
            }
            finally
            {
                // The finally block disposes the owned services even when closing or unregistering
                // threw.
                documentPopupNotificationsManager?.Dispose();
                ((IDisposable)pushNotificationsManager)?.Dispose();
                processor?.Dispose();
                idsClient?.Dispose();
                idsCloudClient?.Dispose();
                conflictWarningsService?.Dispose();
            }
        }

        /// <summary>
        /// Shows the being-edited popup when another user edits the document and the local user
        /// opens it for editing.
        /// </summary>
        private void ShowConflictNotificationIfRequired(
            LocalProjectState projectState,
            LocalDocumentState oldLocalDocumentState,
            LocalDocumentState newLocalDocumentState,
            RemoteDocumentState remoteDocumentState,
            string documentKind)
        {
            if (newLocalDocumentState == null)
            {
                return;
            }

            // Takes the first usage by another user that is an edit. A null remote state gives
            // null and no popup.
            var foreignEditingUser = remoteDocumentState?.Usages.FirstOrDefault(u => u.Action == RemoteUserAction.Edit && u.UserGuid != currentUserGuid);
            // A null old state counts as opening for editing whatever the new action is. So the
            // first focus of a document another user is editing shows the popup even when viewing.
            var openingForEditing =
                oldLocalDocumentState == null ||
                (oldLocalDocumentState.UserAction != LocalDocumentAction.Edit && newLocalDocumentState.UserAction == LocalDocumentAction.Edit);

            if (foreignEditingUser == null || !openingForEditing)
            {
                return;
            }

            // The analytics event name is "Conflict." followed by the document kind from the
            // notification.
            AnalyticsHelper.Track("Conflict." + documentKind);
            documentPopupNotificationsManager.ShowDocumentBeingEdited(projectState, remoteDocumentState, newLocalDocumentState, foreignEditingUser);
        }

        /// <summary>
        /// All three must hold. The checks short-circuit, so the project's cached option is read
        /// only for enabled checks on non-project files.
        /// </summary>
        private bool ShouldShowConflictNotifications(string projectGuid, string documentFullPath)
        {
            return isConflictPreventionChecksEnabled
                && !IsProjectFile(documentFullPath)
                && conflictWarningsService.IsProjectConflictPreventionWarningsEnabledCache(projectGuid);
        }
    }
}
