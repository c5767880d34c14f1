/*
 * Connects the host's notification stream to the collaborative editing panel. ReceiveNotification
 * filters typed notifications by type string and code, then routes document, project, connection,
 * version-control and board events to handlers that keep three concurrent maps in step.
 * SetViewAsCurrent and CreateOrFindRepository create views and repositories per document path when
 * first needed; closing, renaming and system-design closing remove them again. Document handling
 * runs only after HandleDxpServerStateChanged has created the server view and its main view model,
 * and removing the panel disposes that model, which stops that dispatch. Popups about newer remote
 * revisions come from a project-level repository's LastRevisionUpdatedEvent, and the Compare
 * command can start from those popups or from the registered command.
 */
using TeldeZa.Contracts;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using CollaborativeEditing.DxpIntegration;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.ViewModels;
using CollaborativeEditing.Models.Parameters;
using CollaborativeEditing.Models.VCS;
using CollaborativeEditing.Notifications;
using CollaborativeEditing.Repositories;
using CollaborativeEditing.Services;
using CollaborativeEditing.ViewModels;
using CollaborativeEditing.Views;
using DXP;
using Infrastructure.Messaging.Implementation;
using PCBNotifications;
using RT_ClientServerInterface;
using RT_PCB;
using RT_VcsInterfaces;
using RT_Workspace;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using CollaborativeEditing.Resources;

namespace CollaborativeEditing
{
    /// <summary>
    /// Acts both as the host server module and as the notification manager that lets callers close
    /// a popup by file name.
    /// </summary>
    public sealed class CollaborativeEditingServerModule : ServerModule, RT_CollaborativeEditing.Interfaces.ICollaborativeEditingNotificationManager
    {
        /// <summary>
        /// One view model per opened document path, keyed by the document's file name with the
        /// default case-sensitive comparer.
        /// </summary>
        private readonly ConcurrentDictionary<string, ICollaborativeEditingViewModel> documentToViewMap = new ConcurrentDictionary<string, ICollaborativeEditingViewModel>();
        /// <summary>
        /// Repositories keyed either by a board's path or by a project's full path; only the
        /// project-keyed ones carry the version-control callback and the last-revision event.
        /// </summary>
        private readonly ConcurrentDictionary<string, IRepository> documentToRepositoryMap = new ConcurrentDictionary<string, IRepository>();
        /// <summary>
        /// Projects seen while opening or showing documents, compared case-insensitively, so
        /// "A.PrjPcb" and "a.prjpcb" share one entry; closing handlers use it to find a project the
        /// workspace no longer resolves.
        /// </summary>
        private readonly ConcurrentDictionary<string, IProject> projectPathToProjectMap = new ConcurrentDictionary<string, IProject>(StringComparer.OrdinalIgnoreCase);
        private readonly NotificationPopupManager notificationPopupManager = new NotificationPopupManager();
        /// <summary>
        /// Null whenever the panel is not present; most notification handling stops early while it
        /// is null.
        /// </summary>
        private IMainViewModel mainViewModel;
        private CollaborativeEditingServerView serverView;
        /// <summary>
        /// The interface's GUID (its GuidAttribute where declared), compared against the braced GUID
        /// in a notification's type.
        /// </summary>
        private Guid pcbNotificationGuid = typeof(IPCBNotification).GUID;

        public CollaborativeEditingServerModule()
            : base("CollaborativeEditing")
        {
            // Popups start a comparison through the same handler as the registered "Compare"
            // command, so both entry points share the parameter parsing.
            notificationPopupManager.SetCompareAndMergeCommand(CompareCommand);
        }

        /// <summary>
        /// Called from outside through the notification manager interface; the null-conditional
        /// makes it a no-op if the manager is absent.
        /// </summary>
        public void ClosePopupNotification(string argfileName)
        {
            notificationPopupManager?.ClosePopupIfShown(argfileName, true);
        }

        /// <summary>
        /// Returns null, so this module creates no document instances of its own.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        protected override void InitializeCommands()
        {
            // The cast to the concrete launcher is needed for RegisterCommand; the command is
            // added after the base commands are set up.
            var commandLauncher = (CommandLauncher)CommandLauncher;
            base.InitializeCommands();
            commandLauncher.RegisterCommand("Compare", CompareCommand, CompareCommandState);
        }

        /// <summary>
        /// Disposes and clears the main view model before detaching the view, so notifications that
        /// arrive afterwards take the early exits on a null model.
        /// </summary>
        private void RemoveServerViews()
        {
            mainViewModel?.Dispose();
            mainViewModel = null;
            // With no view created, only the view model needs clearing.
            if (serverView == null)
            {
                return;
            }

            // The view is removed from both the client and this module, mirroring the two
            // registrations in CreateServerViews.
            GlobalVars.Client.RemoveServerView(serverView);
            RemoveServerView(serverView);
            serverView = null;
        }

        private void CreateServerViews()
        {
            // Guards against registering a second panel when the server state changes more than
            // once.
            if (serverView != null)
            {
                return;
            }

            // If the created view is not of the expected type, the cast gives null and nothing is
            // registered.
            serverView = CreateServerView("CollaborativeEditing") as CollaborativeEditingServerView;
            if (serverView != null)
            {
                AddServerView(serverView);
                GlobalVars.Client.AddServerView(serverView);
            }
        }

        public override IServerView CreateServerView(string argName)
        {
            // Each call replaces the shared main view model, so the field always belongs to the
            // most recently created view.
            mainViewModel = new MainViewModel();

            return new CollaborativeEditingServerView(
                new CollaborativeEditingForm(new MainView(mainViewModel)),
                argName,
                Resources.Resources.CollaborativeEditing_Title);
        }

        /// <summary>
        /// Entry point for every host notification; untyped notifications are ignored before the
        /// try block.
        /// </summary>
        public override void ReceiveNotification(INotification notification)
        {
            if (!(notification is ITypedNotification notificationObj))
            {
                return;
            }

            try
            {
                // No work is done while the client is shutting down.
                if (GlobalVars.Client.IsQuitting())
                {
                    return;
                }

                var typeOfNotification = notificationObj.GetNotificationCode();
                var notificationType = notificationObj.GetNotificationType();
                // The base module sees every typed notification that gets past the quitting check,
                // before this module filters by type.
                base.ReceiveNotification(notification);
                // Server state changes create or remove the panel, so they are handled even while
                // no main view model exists yet.
                if (notificationType == "melnotro.dxp.system" &&
                    typeOfNotification is (int)ENotificationCode.eNotification_DXPServerStateChanged or (int)ENotificationCode.eNotification_DXPServerUpdated)
                {
                    HandleDxpServerStateChanged();
                    UpdateConnectionState();
                    return;
                }

                // Every branch below needs the panel, so without it only the base handling above
                // has happened.
                if (mainViewModel == null)
                {
                    return;
                }

                // Document codes not listed fall through the switch and then fail the later type
                // checks, ending at the GUID test.
                if (notificationType == "melnotro.dxp.document")
                {
                    switch (typeOfNotification)
                    {
                        case (int)ENotificationCode.eNotification_DocumentActivating:
                            HandleDocumentActivating((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_DocumentClosing:
                            HandleDocumentClosing((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_DocumentRenaming:
                            HandleDocumentNameChanging((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_DocumentOpening:
                            HandleDocumentOpening((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_ProjectCreated:
                            HandleProjectCreated((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_ProjectClosing:
                            HandleProjectClosing((IDocumentNotification)notification);
                            break;

                        case (int)ENotificationCode.eNotification_DocumentSaved:
                            HandleDocumentSaved((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_DocumentRefreshed:
                            UpdateRefreshState((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_ProjectInfoUpdated:
                            UpdateProjectInfo((IDocumentNotification)notification);
                            break;
                        case (int)ENotificationCode.eNotification_ProjectMadeAvailableOnlineFinished:
                            HandleProjectMakeAvailableOnlineFinished((IDocumentNotification)notification);
                            break;
                    }
                }

                // Login, logout and connection changes only refresh the connection display of the
                // current view.
                if (notificationType == "melnotro.dxp.portal" &&
                    typeOfNotification is (int)ENotificationCode.eNotification_PortalLoggedIn or (int)ENotificationCode.eNotification_PortalLoggedOut)
                {
                    UpdateConnectionState();
                    return;
                }

                if (notificationType == "melnotro.dxp.edm"
                    && typeOfNotification == (int)ENotificationCode.eNotification_EDMConnectionChanged)
                {
                    UpdateConnectionState();
                    return;
                }

                // A revert closes the popups for each reverted file.
                if (notificationType == "melnotro.dxp.vcs"
                    && typeOfNotification == (int)ENotificationCode.eNotification_VCSDocumentReverted)
                {
                    HandleDocumentReverted(notification as IVCSNotification);
                    return;
                }

                // A commit clears the current comparison before refreshing the connection state.
                if (notificationType == "melnotro.dxp.vcs"
                    && typeOfNotification == (int)ENotificationCode.eNotification_VCSDocumentCommitted)
                {
                    ResetComparisonState();
                    UpdateConnectionState();
                    return;
                }

                // Any remaining notification must carry a type in braced GUID form equal to the
                // board-notification interface GUID; anything else is dropped here.
                if (!Guid.TryParseExact(notificationType, "B", out Guid guid) || guid != pcbNotificationGuid)
                {
                    return;
                }

                var pcbNotification = notification as IPCBNotification;
                var view = mainViewModel?.GetCurrentView();
                var pcbBoard = pcbNotification?.GetBoard();
                // Board events are applied only when a board and a current view are both
                // available.
                if (pcbBoard == null || view == null)
                {
                    return;
                }

                // Ignores events from boards other than the one the current view shows, compared
                // by exact string equality.
                if (pcbBoard.GetState_FileName() != view.GetBoardPath())
                {
                    return;
                }

                switch (typeOfNotification)
                {
                    case (int)EPCBNotification.ePCB_WorkspaceStateChanged:
                        // Mirrors the board's 2D or 3D mode into the view.
                        view.SetViewConfigIs3D(pcbBoard.GetState_ViewConfigIs3D());
                        break;
                    case (int)EPCBNotification.ePCB_CurrentLayerChanged:
                        view.SetShowAllOrOnlyWithCurrentLayer();
                        break;
                }
            }
            finally
            {
                // Runs on every exit inside the try, including early returns, releasing the
                // runtime wrapper held for a COM notification.
                if (Marshal.IsComObject(notification))
                {
                    Marshal.ReleaseComObject(notification);
                }
            }
        }

        /// <summary>
        /// Does nothing when no view is current.
        /// </summary>
        private void ResetComparisonState()
        {
            var view = mainViewModel?.GetCurrentView();
            if (view == null)
            {
                return;
            }

            view.ResetComparisionState();
        }

        private void UpdateConnectionState()
        {
            var view = mainViewModel?.GetCurrentView();
            if (view == null)
            {
                return;
            }

            // Passing null refreshes the state without supplying remote revision information.
            view.UpdateConnectionState(null);
        }

        /// <summary>
        /// The document may be null, in which case a null file name is passed to the view.
        /// </summary>
        private void UpdateRefreshState(IDocumentNotification notification)
        {
            var view = mainViewModel?.GetCurrentView();
            var document = notification.GetServerDocument();
            if (view == null)
            {
                return;
            }

            // Marks a refresh as available for the document's file.
            view.UpdateRefreshAvailable(document?.GetFileName(), true);
        }

        /// <summary>
        /// Resolves the project differently by kind: a project document by its own path, a board by
        /// the path of a file inside the project; other kinds leave it null, and the overload below
        /// then returns.
        /// </summary>
        private void UpdateProjectInfo(IDocumentNotification notification)
        {
            var document = notification.GetServerDocument();
            IProject projectToUpdate = null;
            if (string.Equals(document.GetKind(), "PCBPROJECT", StringComparison.OrdinalIgnoreCase))
            {
                projectToUpdate = WorkspaceHelper.GetProjectByPath(document.GetFileName());
            }

            if (string.Equals(document.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase))
            {
                projectToUpdate = WorkspaceHelper.GetProjectByFilePath(document.GetFileName());
            }

            UpdateProjectInfo(projectToUpdate);
        }

        private void UpdateProjectInfo(IProject project)
        {
            if (project == null)
            {
                return;
            }
            // Only board documents are visited, and only those with a repository registered under
            // their full path get the new project information.
            var coutingList = project.GetLogicalDocuments("PCB");
            foreach (var document in coutingList)
            {
                if (documentToRepositoryMap.TryGetValue(document.DM_FullPath(), out var repository))
                {
                    repository.UpdateProjectInfo(project);
                }
            }
        }

        /// <summary>
        /// Lets the view for the saved document react; documents without a registered view are
        /// skipped.
        /// </summary>
        private void UpdateDocumentSaved(IDocumentNotification notification)
        {
            var document = notification.GetServerDocument();

            if (documentToViewMap.TryGetValue(document.GetFileName(), out var view) && view != null)
            {
                view.ProcessDocumentSaved();
            }
        }

        /// <summary>
        /// Raised by a project-level repository when its last-revision cache changes; decides per
        /// logical document whether to show, keep or close a revision popup.
        /// </summary>
        private void HandleLastRevisionUpdated(IProjectInfo projectInfo)
        {
            SystemLogger.Debug("CollaborativeEditingServerModule.HandleLastRevisionUpdated");

            if (!WorkspaceHelper.IsPanelAvailable())
            {
                return;
            }

            var project = WorkspaceHelper.GetProjectByPath(projectInfo?.ProjectPath);
            if (project == null)
            {
                return;
            }

            // A null cache makes the comparison null rather than 0, so processing continues; only
            // an empty cache exits here.
            if (projectInfo?.LastRevisionsCache?.GetCount() == 0)
            {
                return;
            }

            var serverDocument = WorkspaceHelper.GetCurrentDocument();
            // Starts with every logical document and removes those that still warrant a popup;
            // whatever is left has its popup closed after the loop.
            var deletedDocuments = new HashSet<IDocument>();

            foreach (var cacheDocument in project.GetLogicalDocuments())
            {
                deletedDocuments.Add(cacheDocument);
                var documentKind = cacheDocument.DM_DocumentKind();
                // Documents of ignored kinds stay in the set, so their popups are closed at the
                // end.
                if (ignoredDocTypesForNotification.Contains(documentKind))
                {
                    continue;
                }

                var lastRevisionInfo = projectInfo?.LastRevisionsCache?.Find(cacheDocument.DM_FullPath());
                var remoteRevision = lastRevisionInfo?.GetRemoteRevision();
                // Documents without a cached remote revision stay in the closing set.
                if (lastRevisionInfo == null || remoteRevision == null)
                {
                    continue;
                }

                var revisionInfo = new RevisionInfo(remoteRevision);
                ICollaborativeEditingViewModel view = null;
                // Only board documents with an opened view get the remote revision; view stays
                // null otherwise and is used again further down.
                if (WorkspaceHelper.IsPcbDocument(cacheDocument) && 
                    documentToViewMap.TryGetValue(cacheDocument.DM_FullPath(), out view))
                {
                    view?.UpdateConnectionState(revisionInfo);
                }

                var vcsStatus = lastRevisionInfo.GetVCSStatus();
                // Only a conflict or out-of-date status keeps the document out of the closing set;
                // for example, a status map containing only an up-to-date value continues here and
                // the popup is closed later.
                if (!vcsStatus.ContainsValue(TVCSStatus.vcsConflict) &&
                    !vcsStatus.ContainsValue(TVCSStatus.vcsOutOfDate))
                {
                    continue;
                }
                // A locally merged document is treated as resolved and its popup is closed.
                if (WorkspaceHelper.IsMergedLocally(cacheDocument.DM_FullPath()))
                {
                    continue;
                }

                deletedDocuments.Remove(cacheDocument);
                // The manager is told about the newer revision for every conflicting or
                // out-of-date document, shown or not.
                notificationPopupManager.NotifyLastRevisionChanged(cacheDocument, revisionInfo, vcsStatus, projectInfo?.ProjectPath);

                // The remaining steps apply only to the currently active document, matched
                // ignoring case.
                if (!string.Equals(serverDocument?.GetFileName(), cacheDocument.DM_FullPath(), StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                // Without a repository for the active document the method returns, and the closing
                // pass below does not run.
                if (!documentToRepositoryMap.TryGetValue(serverDocument.GetFileName(), out var repository))
                {
                    return;
                }

                // During a comparison no popup is opened; the view is told instead, with false as
                // the availability flag.
                if (repository.IsCompared())
                {
                    view?.UpdateRefreshAvailable(serverDocument.GetFileName(), false);
                    continue;
                }

                notificationPopupManager.OpenPopupIfNotShown(serverDocument);
            }

            // Closes popups for documents that no longer need one, including ignored kinds.
            foreach (var deletedDocument in deletedDocuments)
            {
                notificationPopupManager.ClosePopupIfShown(deletedDocument.DM_FullPath(), true);
            }
        }

        /// <summary>
        /// Creates the panel and shows the active document when the panel is available, otherwise
        /// tears it down.
        /// </summary>
        private void HandleDxpServerStateChanged()
        {
            if (WorkspaceHelper.IsPanelAvailable())
            {
                CreateServerViews();
                ProcessActiveDocument(WorkspaceHelper.GetCurrentDocument());
            }
            else
            {
                RemoveServerViews();
            }
        }

        /// <summary>
        /// Refreshes project information for the affected document, then the connection display.
        /// </summary>
        private void HandleProjectMakeAvailableOnlineFinished(IDocumentNotification notification)
        {
            UpdateProjectInfo(notification);
            UpdateConnectionState();
        }

        private void HandleProjectCreated(IDocumentNotification notification)
        {
            var project = WorkspaceHelper.GetProjectByPath(notification.GetServerDocument().GetFileName());
            // Only a repository already registered under the project's full path is updated; no
            // repository is created here.
            if (project != null && documentToRepositoryMap.TryGetValue(project.DM_ProjectFullPath(), out var repository))
            {
                repository.UpdateProjectInfo(project);
            }

            UpdateConnectionState();
        }

        /// <summary>
        /// Removes the closing project from the registered projects and lets the popup manager
        /// react to it.
        /// </summary>
        private void HandleProjectClosing(IDocumentNotification notification)
        {
            var serverDocument = notification.GetServerDocument();
            if (serverDocument == null)
            {
                return;
            }

            // The null-coalescing fallback is never reached because of the check above; an empty
            // key matches nothing.
            projectPathToProjectMap.TryRemove(serverDocument?.GetFileName() ?? string.Empty, out _);
            var project = WorkspaceHelper.GetProjectByPath(serverDocument.GetFileName());
            notificationPopupManager.NotifyProjectClosing(project);
        }

        /// <summary>
        /// Only project documents are handled; a missing project or a free-documents project shows
        /// the empty view instead.
        /// </summary>
        private void HandleDocumentOpening(IDocumentNotification notification)
        {
            var serverDocument = notification.GetServerDocument();
            if (!WorkspaceHelper.IsPcbProjectDocument(serverDocument))
            {
                return;
            }

            var project = WorkspaceHelper.GetProjectByPath(serverDocument.GetFileName());
            if (project == null || WorkspaceHelper.IsFreeDocumentProject(project))
            {
                mainViewModel?.SetCurrentView(new NoDataViewModel());
                return;
            }

            SetViewAsCurrent(project, serverDocument);
            // Registers the project by its full path, replacing any earlier instance.
            projectPathToProjectMap.AddOrUpdate(project.DM_ProjectFullPath(), project, (path, oldValue) => project);
        }

        /// <summary>
        /// Moves the repository and view entries from the notification's file name to the
        /// document's current file name, so later lookups by path keep finding them.
        /// </summary>
        private void HandleDocumentNameChanging(IDocumentNotification notification)
        {
            var serverDocument = notification.GetServerDocument();
            if (serverDocument == null)
            {
                return;
            }

            // Only boards have entries to move.
            if (!WorkspaceHelper.IsPcbDocument(serverDocument))
            {
                return;
            }

            var currentPath = notification.GetFileName();
            var renamedPath = serverDocument.GetFileName();

            if (documentToRepositoryMap.TryRemove(currentPath, out var repository))
            {
                documentToRepositoryMap.TryAdd(renamedPath, repository);
            }

            if (documentToViewMap.TryRemove(currentPath, out var view))
            {
                // The view is pointed at the new board path before being stored under it.
                view.SetSourceBoard(renamedPath);
                documentToViewMap.TryAdd(renamedPath, view);
            }
        }

        /// <summary>
        /// Order: project information first, then connection state, then the saved-document
        /// processing of the document's own view.
        /// </summary>
        private void HandleDocumentSaved(IDocumentNotification notification)
        {
            UpdateProjectInfo(notification);
            UpdateConnectionState();
            UpdateDocumentSaved(notification);
        }

        /// <summary>
        /// Tears down the popup, repository and view for a closing document, and for an unresolved
        /// project also the entries registered under it.
        /// </summary>
        private void HandleDocumentClosing(IDocumentNotification notification)
        {
            var document = notification.GetServerDocument();
            // Since && binds tighter than ||, this returns for a null document, or for one that is
            // neither a project document nor shown; a shown board or any project document
            // continues.
            if (document == null || !WorkspaceHelper.IsPcbProjectDocument(document) && !document.GetIsShown())
            {
                return;
            }

            var path = document.GetFileName();
            var project = WorkspaceHelper.GetProjectByFilePath(path);
            // The popup manager is told before the repository is deinitialized and removed.
            notificationPopupManager.NotifyDocumentClosing(document);
            RemoveRepository(path);

            if (documentToViewMap.TryGetValue(path, out var viewModel))
            {
                viewModel?.Reset();
                // If the closing document's view is on screen, the empty view replaces it.
                if (mainViewModel?.GetCurrentView() == viewModel)
                {
                    mainViewModel?.SetCurrentView(new NoDataViewModel());
                }
                documentToViewMap.TryRemove(path, out _);

            }

            // A project that the workspace no longer resolves is looked up in the registered map,
            // and only for project documents.
            if (project == null)
            {
                if (WorkspaceHelper.IsPcbProjectDocument(document))
                {
                    project = GetProjectFromRegistered(path);

                }

                // If neither lookup finds a project, registered board entries under this path are
                // removed, as are those of dependent projects when a system design closes.
                if (project == null)
                {
                    RemoveRegisteredDocumentIfRequired(path);
                    RemoveDependentMultiBoardProjects(document);
                }
            }
        }

        /// <summary>
        /// The notification lists file names separated by the environment's new-line string; a
        /// missing list is ignored.
        /// </summary>
        private void HandleDocumentReverted(IVCSNotification notification)
        {
            var documents = notification?.GetFileNames()?.SplitString(System.Environment.NewLine);
            if (documents == null)
            {
                return;
            }

            foreach (var document in documents)
            {
                notificationPopupManager.ClosePopupIfShown(document, true);
            }
        }

        /// <summary>
        /// A removed repository is deinitialized; paths without one are ignored.
        /// </summary>
        private void RemoveRepository(string sourcePath)
        {
            if (documentToRepositoryMap.TryRemove(sourcePath, out var repository))
            {
                repository.DeInitialize();
            }
        }

        /// <summary>
        /// Runs only for documents whose kind is exactly "SystemDesign" by ordinal, case-sensitive
        /// comparison.
        /// </summary>
        private void RemoveDependentMultiBoardProjects(IServerDocument serverDocument)
        {
            if (!string.Equals(serverDocument.GetKind(), "SystemDesign"))
            {
                return;
            }

            var toRemove = new HashSet<string>();

            // For each registered project the workspace still resolves, drops the views and
            // repositories of all its boards.
            foreach (var item in this.projectPathToProjectMap)
            {
                var projectItem = WorkspaceHelper.GetProjectByPath(item.Key);
                if (projectItem == null)
                {
                    // Projects the workspace no longer resolves are skipped and stay registered.
                    continue;
                }
                var serverDocuments = projectItem.GetServerDocumentsOfKind("PCB");
                foreach (var serverDocumentItem in serverDocuments)
                {
                    var path = serverDocumentItem.GetFileName();
                    documentToViewMap.TryRemove(path, out _);
                    RemoveRepository(path);
                }
                toRemove.Add(item.Key);
            }

            // Keys are removed after the loop, not while the map is being enumerated.
            foreach (var key in toRemove)
            {
                this.projectPathToProjectMap.TryRemove(key, out _);
            }
        }

        /// <summary>
        /// Uses the given path as a project key; if registered, the project is unregistered and its
        /// boards' views and repositories are removed.
        /// </summary>
        private void RemoveRegisteredDocumentIfRequired(string projectPath)
        {
            if (this.projectPathToProjectMap.TryGetValue(projectPath, out var project))
            {
                this.projectPathToProjectMap.TryRemove(projectPath, out _);
                foreach (var serverDocument in project.GetServerDocumentsOfKind("PCB"))
                {
                    var path = serverDocument.GetFileName();
                    this.documentToViewMap.TryRemove(path, out _);
                    RemoveRepository(path);
                }
            }
        }

        /// <summary>
        /// Returns the registered project for the path, or null.
        /// </summary>
        private IProject GetProjectFromRegistered(string projectPath)
        {
            if (this.projectPathToProjectMap.TryGetValue(projectPath, out var project))
            {
                return project;
            }

            return null;
        }

        private void HandleDocumentActivating(IDocumentNotification notification)
        {
            this.ProcessActiveDocument(notification.GetServerDocument());
        }

        /// <summary>
        /// Shows the empty view when there is no document or its project cannot be resolved;
        /// otherwise updates popups and shows the document's view.
        /// </summary>
        private void ProcessActiveDocument(IServerDocument serverDocument)
        {
            // With a null main view model, the null-conditional call does nothing.
            if (mainViewModel == null || serverDocument == null)
            {
                mainViewModel?.SetCurrentView(new NoDataViewModel());
                return;
            }

            var project = WorkspaceHelper.GetProjectByFilePath(serverDocument.GetFileName());
            if (project == null)
            {
                mainViewModel?.SetCurrentView(new NoDataViewModel());
                return;
            }

            notificationPopupManager.NotifyActiveDocumentChanged(serverDocument);
            SetViewAsCurrent(project, serverDocument);
        }

        /// <summary>
        /// Returns the repository under the key, creating and registering one if absent.
        /// </summary>
        private IRepository CreateOrFindRepository(IProject project, string key, string sourcePath)
        {
            if (!this.documentToRepositoryMap.TryGetValue(key, out var repository))
            {
                // A new repository is initialized, given the project and the source board before
                // it is registered.
                repository = new CollaborativeEditingRepository(new UserManagerService());
                repository.Initialize();
                repository.UpdateProjectInfo(project);
                repository.SetSourceBoard(sourcePath);

                // Only a repository keyed by the project's full path receives the version-control
                // callback and drives HandleLastRevisionUpdated.
                if (key == project.DM_ProjectFullPath())
                {
                    repository.SetVCSCallback(project);
                    repository.LastRevisionUpdatedEvent += this.HandleLastRevisionUpdated;
                }
                // If another thread added the key first, TryAdd fails and the repository created
                // here is still returned but not registered.
                this.documentToRepositoryMap.TryAdd(key, repository);
            }

            return repository;
        }

        /// <summary>
        /// Reuses or creates the view for the document and makes it current unless the document is
        /// a project document.
        /// </summary>
        private void SetViewAsCurrent(IProject project, IServerDocument serverDocument)
        {
            if (mainViewModel == null)
            {
                return;
            }
            // A null document throws rather than returning, unlike the other guards here.
            if (serverDocument == null)
            {
                throw new NullReferenceException("Document must be assigned");
            }

            var documentPath = serverDocument.GetFileName();

            // Only boards get a source board path; other documents pass null.
            var sourcePath = WorkspaceHelper.IsPcbDocument(serverDocument)
                ? serverDocument.GetFileName()
                : null;

            var isProjectDocument = WorkspaceHelper.IsPcbProjectDocument(serverDocument);
            // An existing view is refreshed with the board path and connection state rather than
            // rebuilt.
            if (this.documentToViewMap.TryGetValue(documentPath, out var viewModel))
            {
                viewModel.SetSourceBoard(sourcePath);
                viewModel.UpdateConnectionState(null);
                if (!isProjectDocument)
                {
                    mainViewModel.SetCurrentView(viewModel);
                }
            }
            else
            {
                // For a document that is not a project document, a project-level repository is
                // made sure to exist first, so the last-revision event is wired for its project.
                if (!WorkspaceHelper.IsPcbProjectDocument(serverDocument))
                {
                    CreateOrFindRepository(project, project.DM_ProjectFullPath(), null);
                }

                // For a project document, this call is the one that may create the project-level
                // repository, when its file name equals the project's full path.
                var repository = CreateOrFindRepository(project, documentPath, sourcePath);
                var newViewModel = new CollaborativeEditingViewModel(
                    repository,
                    new Messenger(),
                    notificationPopupManager);
                newViewModel.UpdateConnectionState(null);
                if (!isProjectDocument)
                {
                    mainViewModel.SetCurrentView(newViewModel);
                }

                // Both maps are registered last, after the view has been made current.
                this.documentToViewMap.AddOrUpdate(documentPath, newViewModel, (currentKey, oldViewModel) => newViewModel);
                this.projectPathToProjectMap.AddOrUpdate(project.DM_ProjectFullPath(), project, (path, oldValue) => project);
            }
        }

        /// <summary>
        /// Handles "Compare" with parameters Mode and DocumentPath (required) and Revision
        /// (optional); it exits silently when any lookup fails.
        /// </summary>
        private async void CompareCommand(IServerDocumentView context, StringBuilder parameters)
        {
            var parameterList = new ParameterList(parameters.ToString());
            var compareModeParameter = parameterList.FindParameter("Mode");
            var documentPath = parameterList.GetParameter("DocumentPath");
            var revisionParameter = parameterList.FindParameter("Revision");
            if (compareModeParameter == null || documentPath == null)
            {
                return;
            }

            var project = WorkspaceHelper.GetProjectByFilePath(documentPath.Value);
            if (project == null)
            {
                return;
            }

            var serverDocument = WorkspaceHelper.GetDocumentByPath(documentPath.Value);
            // Only board documents can be compared.
            if (!WorkspaceHelper.IsPcbDocument(serverDocument))
            {
                return;
            }

            // Makes the board's view current, so the call below acts on that view.
            this.SetViewAsCurrent(project, serverDocument);
            if (mainViewModel == null)
            {
                return;
            }
            // Awaited before the process starts and the document is shown, so the view is in the
            // ready-to-compare state first.
            await mainViewModel.GetCurrentView().MoveToStateAsync(
                ViewKind.ReadyToCompare,
                new CompareStateParameters(CompareModeHelper.FromString(compareModeParameter.Value), revisionParameter?.Value, true));
            mainViewModel?.BeginProcess();
            GlobalVars.Client.ShowDocument(serverDocument);
            // A missing LaunchedFrom gives the feature name "CompareEntryPoint.Undefined".
            string launchedFromValue = parameterList.FindParameter("LaunchedFrom")?.Value ?? "Undefined";
            AnalyticsMonitor.TrackFeature("PCB.CollaborativeEditing", $"CompareEntryPoint.{launchedFromValue}");

            var guiManager = GlobalVars.Client.GetGUIManager();
            // Makes the panel visible in the current form only when no form shows it.
            if (guiManager != null && !guiManager.GetPanelIsVisibleInAnyForm("CollaborativeEditing"))
            {
                guiManager.SetPanelVisibleInCurrentForm("CollaborativeEditing", true);
            }
        }

        /// <summary>
        /// Leaves the enabled, checked and visible flags as the caller passed them.
        /// </summary>
        private void CompareCommandState(IServerDocumentView context, StringBuilder parameters, ref bool enabled,
            ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
        }

        /// <summary>
        /// The set uses the default case-sensitive comparer, so both upper- and mixed-case harness
        /// kinds are listed.
        /// </summary>
        private static readonly HashSet<string> ignoredDocTypesForNotification = new HashSet<string>()
        {
            "BOM",
            "DATABASELINK",
            "HARNESS",
            "OUTPUTJOB",
            "PVLIB",
            "SCHLIB",
            "Harness"
        };
    }
}
