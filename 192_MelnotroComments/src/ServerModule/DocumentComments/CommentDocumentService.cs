/*
 * Keeps the comment threads shown on the focused document in step with the per-project comment
 * providers. Connection events switch the service on, and document events then drive loading.
 * UpdateFocusedDocumentComments asks the provider for a document's threads, and
 * GetDocumentThreadsCallback pushes them in only if that document still has focus. Thread and
 * filter changes arrive through the observer: threads on the focused document are changed in
 * place, and other documents are marked Outdated so they reload when next activated.
 * CommentedDocumentInfo hides whether a document is changed directly or through string commands
 * sent to its server view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Presentation;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.ServerModule.Adapters;
using Melnotro.Comments.UI.Properties;
using Rt_Comments.Interfaces;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_Workspace;
using PCBNotificationsBase = PCBNotifications.PCBNotificationsBase;
using IPCBNotification = PCBNotifications.IPCBNotification;

namespace Melnotro.Comments.ServerModule.DocumentComments
{
    internal class CommentDocumentService : ICommentDocumentService
    {


        private const string ActiveBomServerModuleName = @"ActiveBOM";

        /// <summary>
        /// Command names sent to a document's first server view when the document does not expose
        /// an ICommentedDocument2. CreateCommentThreadCommand is instead sent to the current view,
        /// or checked against it.
        /// </summary>
        private const string UpdateDocumentCommentsCommand = @"UpdateDocumentComments";
        private const string ClearCommentThreadsCommand = @"ClearCommentThreads";
        private const string CreateCommentThreadCommand = @"CreateCommentThread";
        private const string SetActiveCommentThreadCommand = @"SetActiveCommentThread";

        /// <summary>
        /// Module names that GuardDocumentSupportsCommenting compares with the document's server
        /// module name. A document from any other module cannot have a comment placed.
        /// </summary>
        private static readonly string[] SupportedServerModules = { "PCB", "SCH", "SystemDesigner", "PcbDrawing", "ActiveBOM", "MultiBoardAssembly" };

        private readonly ICommentsGraphicalLayer commentGraphicalLayer;

        private readonly ICurrentContextActionScheduler actionScheduler;

        private readonly ICommentServiceInternal commentService;

        private readonly IUserManagerService userManagerService;

        private readonly IUserConnectionsProvider connectionsProvider;

        private readonly ILogger logger;

        private readonly CommentDocumentObserver observer;

        /// <summary>
        /// The single thread that PrepareActiveCommentThread added to a document that did not
        /// already hold it. Only one is tracked at a time, and it is freed through
        /// ReleaseTemporaryThreadIfNeeded.
        /// </summary>
        private ThreadPath temporaryThread;

        /// <summary>
        /// commentAppService is not stored. It is used only to subscribe the two connection
        /// handlers, so the service reacts to whichever connection reports connected first.
        /// </summary>
        public CommentDocumentService(
            ICommentsGraphicalLayer commentGraphicalLayer,
            ICurrentContextActionScheduler actionScheduler,
            ICommentServiceInternal commentService,
            ICommentAppService commentAppService,
            IUserManagerService userManagerService,
            IUserConnectionsProvider connectionsProvider)
        {
            this.commentGraphicalLayer = commentGraphicalLayer;
            this.actionScheduler = actionScheduler;
            this.commentService = commentService;
            this.userManagerService = userManagerService;
            this.connectionsProvider = connectionsProvider;

            logger = DXP.GlobalVars.ClientApi.GetLogManager().GetDefaultLogger();

            // The observer tracks per-document comment states and relays the providers' thread and
            // filter changes to the handlers below, with the provider as sender.
            observer = new CommentDocumentObserver(commentService);
            observer.ThreadChangedEvent += ThreadChangedHandler;
            observer.FilterChangedEvent += FilterChangedHandler;

            commentAppService.PortalConnectionChanged += PortalConnectionChangedHandler;
            commentAppService.ServerConnectionChanged += ServerConnectionChangedHandler;
        }

        /// <summary>
        /// Starts false and is set only by the connection handlers, which OR in the new state. No
        /// code here sets it back to false, so a later disconnect leaves the service active. It
        /// gates name changes, document activation and document closing.
        /// </summary>
        private bool IsActive { get; set; }

        public event EventHandler<DocumentNameChangedEventArgs> DocumentNameChanged;

        public void HandleDocumentNameChanged(string oldDocumentFullName, string newDocumentFullName)
        {
            // Renames are not reported while the client is quitting or before any connection has
            // been made.
            if (DXP.GlobalVars.Client.IsQuitting() || !IsActive)
                return;

            DocumentNameChanged?.Invoke(this,
                new DocumentNameChangedEventArgs(oldDocumentFullName, newDocumentFullName));
        }

        public event EventHandler<DrawingItemPlaceProcessEventArgs> DrawingItemPlaceProcessEvent;

        /// <summary>
        /// Forwards the arguments to subscribers unchanged, with no activity or quitting check.
        /// </summary>
        public void RaiseDrawingItemPlaceProcessEvent(DrawingItemPlaceProcessEventArgs args)
        {
            DrawingItemPlaceProcessEvent?.Invoke(this, args);
        }

        public event EventHandler<DocumentActivatedEventArgs> DocumentActivated;


        private void PortalConnectionChangedHandler(object sender, ConnectionChangedArgs args)
        {
            if (DXP.GlobalVars.Client.IsQuitting())
                return;

            // Latching OR: a connect event moves false to true, and a later disconnect leaves it
            // true, because IsActive || false stays true.
            IsActive = IsActive || args.IsConnected;

            // Only a connect triggers a reload of the focused document. A disconnect changes
            // nothing further.
            if (args.IsConnected)
                UpdateFocusedDocumentComments();
        }

        private void ServerConnectionChangedHandler(object sender, ConnectionChangedArgs args)
        {
            if (DXP.GlobalVars.Client.IsQuitting())
                return;

            // Same latch as the portal handler, so either connection alone is enough to activate
            // the service.
            IsActive = IsActive || args.IsConnected;

            if (args.IsConnected)
                UpdateFocusedDocumentComments();
        }

        public void HandleDocumentActivating(IDocumentInfo documentInfo)
        {
            if (DXP.GlobalVars.Client.IsQuitting())
                return;

            // Before any connection, activation neither raises DocumentActivated nor requests
            // comments.
            if (!IsActive)
                return;

            // Subscribers hear about the new document before its comment request is issued. The
            // request itself does nothing if the document's state is already Actual.
            DocumentActivated?.Invoke(this, new DocumentActivatedEventArgs(documentInfo));

            UpdateFocusedDocumentComments();
        }

        public void HandleDocumentClosed(IDocumentInfo documentInfo)
        {
            // The graphical layer is told about the closing first, and then the observer drops the
            // document's tracked state.
            if (!IsActive || documentInfo == null)
                return;

            commentGraphicalLayer.HandleDocumentClosing(documentInfo);
            observer.UnregisterDocument(documentInfo);
        }

        public void HandleProjectClosing(IProjectInfo projectInfo)
        {
            // Only projects with a managed project GUID have providers. A null project or an empty
            // GUID returns here without touching observer state.
            if (string.IsNullOrEmpty(projectInfo?.ManagedProjectGUID))
                return;

            // Observer states for the project are dropped before its provider is destroyed.
            observer.UnregisterProject(projectInfo);
            commentService.DestroyProvider(projectInfo);
        }

        public void HandleProjectChangedAfterMakeOnline()
        {
            // Requests comments first, then reruns the activation path, which also raises
            // DocumentActivated. That path returns early while the service is inactive.
            UpdateFocusedDocumentComments();
            // Outdated pages activation could not be detected
            var document = GetFocusedCommentedDocument();
            if (document == null)
                return;

            // Actually we need to inform the observer that it should check if docinfo has been changed
            HandleDocumentActivating(document.DocumentInfo);
        }

        private void ThreadChangedHandler(object sender, NotifyThreadChangedEventArgs args)
        {
            // The observer raises thread changes with the project's provider as sender. Any other
            // sender type makes this cast throw.
            var provider = (IProjectCommentServiceInternal)sender;
            switch (args.Action)
            {
                case NotifyThreadChangedAction.Add:
                    HandleAddThreads(provider, args.NewThreads);
                    break;
                case NotifyThreadChangedAction.Remove:
                    // A Remove action carries either a whole-document clear, as the derived
                    // NotifyDocumentClearedEventArgs, or a plain list of removed threads.
                    if (args is NotifyDocumentClearedEventArgs clearedEventArgs)
                        HandleRemoveDocument(provider, clearedEventArgs.Document);
                    else
                        HandleRemoveThreads(provider, args.OldThreads);
                    break;
                case NotifyThreadChangedAction.Update:
                    HandleUpdateThreads(provider, args.NewThreads);
                    break;
                case NotifyThreadChangedAction.Reset:
                    HandleResetThreads(provider);
                    break;
                case NotifyThreadChangedAction.Invalidate:
                    HandleInvalidateThreads(provider);
                    break;
            }
        }

        private void FilterChangedHandler(object sender, FilterChangedEventArgs args)
        {
            // A filter change is handled like a provider reset: every document of the project
            // becomes Outdated and the focused document reloads.
            OnProviderContentChanged((IProjectCommentServiceInternal)sender);
        }

        private void HandleAddThreads(IProjectCommentServiceInternal provider, IEnumerable<CommentThread> threads)
        {
            // The focused document is resolved once before the loop. If it is null, every thread
            // falls through to the Outdated branch.
            var commentedDocumentInfo = GetFocusedCommentedDocument();
            foreach (var thread in threads)
            {
                if (!thread.Document.IsDefined)
                    continue;

                // Comparing with true covers a null focused document, because null?.IsCommentedBy
                // yields null and not true.
                if (commentedDocumentInfo?.IsCommentedBy(thread) == true)
                {
                    commentedDocumentInfo.AddCommentThread(thread, provider.ProjectInfo, userManagerService);
                    // States are created if missing, and marked Loaded so that a later
                    // ClearDocumentComments knows there are threads to clear.
                    observer.GetDocumentStates(commentedDocumentInfo.DocumentInfo, true).LocalDocumentCommentsState = LocalDocumentCommentsState.Loaded;
                    continue;
                }

                // The opened document doesn't contain the new thread. In this case we should mark all the documents 
                // containing the new thread as Outdated so they will be updated after their next activation.
                var documentStates = observer.FindDocumentStates(provider.ProjectInfo, thread.Document);
                if (documentStates != null)
                    documentStates.CommentsState = CommentsState.Outdated;
            }
        }

        private void HandleRemoveDocument(IProjectCommentServiceInternal provider, DocumentIdentity documentId)
        {
            // No tracked state means nothing was loaded for this document, so there is nothing to
            // clear.
            var documentStates = observer.FindDocumentStates(provider.ProjectInfo, documentId);
            if (documentStates == null)
                return;

            // The document may not be found. GetCommentedDocument then returns null and
            // ClearDocumentComments still resets the states, because it calls ClearCommentThreads
            // through ?.
            var document = EdpHelper.FindDocument(provider.ProjectInfo.ManagedProjectGUID, documentId);
            var commentedDocument = GetCommentedDocument(document);

            ClearDocumentComments(commentedDocument, documentStates);
        }

        private void HandleRemoveThreads(IProjectCommentServiceInternal provider, IEnumerable<CommentThread> threads)
        {
            var commentedDocumentInfo = GetFocusedCommentedDocument();
            foreach (var thread in threads)
            {
                if (!thread.Document.IsDefined)
                    continue;

                if (commentedDocumentInfo?.IsCommentedBy(thread) == true)
                {
                    // The thread is removed from the focused document at once, with no state
                    // change.
                    commentedDocumentInfo.RemoveCommentThread(thread.Guid);
                    continue;
                }

                // The opened document doesn't contain the removed thread. In this case we should mark all the documents 
                // containing the thread as Outdated so they will be updated after their next activation.
                var documentStates = observer.FindDocumentStates(provider.ProjectInfo, thread.Document);
                if (documentStates != null)
                    documentStates.CommentsState = CommentsState.Outdated;
            }
        }

        private void HandleUpdateThreads(IProjectCommentServiceInternal provider, IEnumerable<CommentThread> threads)
        {
            var commentedDocumentInfo = GetFocusedCommentedDocument();
            foreach (var thread in threads)
            {
                if (!thread.Document.IsDefined)
                    continue;

                if (commentedDocumentInfo?.IsCommentedBy(thread) == true)
                {
                    // A thread rejected by the provider filter, or on a document whose comments
                    // are hidden, is removed unless an active dialog holds it. For example, a
                    // filter result of false with no lock removes the thread, while false with a
                    // lock goes on to update it.
                    if ((!provider.Filter(thread) || !provider.AreCommentsVisibleOn(thread.Document)) &&
                        !thread.IsLockedByActiveDialog)
                    {
                        commentedDocumentInfo.RemoveCommentThread(thread.Guid);
                        continue;
                    }

                    // View-backed documents always report the thread as added, so they take the
                    // update branch, which only sends UpdateDocumentComments to the view.
                    if (commentedDocumentInfo.IsCommentThreadAdded(thread.Guid))
                    {
                        // A new adapter is built from the changed thread for each update.
                        var threadAdapter = CommentThreadListAdapter.CommentThreadAdapterFactory(
                            thread, provider.ProjectInfo, userManagerService);
                        commentedDocumentInfo.UpdateCommentThread(threadAdapter);
                    }
                    else
                    {
                        commentedDocumentInfo.AddCommentThread(thread, provider.ProjectInfo, userManagerService);
                    }

                    continue;
                }

                // The opened document doesn't contain the updated thread. In this case we should mark all the documents 
                // containing the thread as Outdated so they will be updated after their next activation.
                var documentStates = observer.FindDocumentStates(provider.ProjectInfo, thread.Document);
                if (documentStates != null)
                    documentStates.CommentsState = CommentsState.Outdated;
            }
        }

        /// <summary>
        /// Reset and Invalidate both lead to a full refresh of the provider's project.
        /// </summary>
        private void HandleResetThreads(IProjectCommentServiceInternal provider) => OnProviderContentChanged(provider);

        private void HandleInvalidateThreads(IProjectCommentServiceInternal provider) => OnProviderContentChanged(provider);

        private void OnProviderContentChanged(IProjectCommentServiceInternal provider)
        {
            // Before the refresh, the current project's shared-with-me flag is copied from the
            // workspace project that has the same managed GUID, if it can be found and the flag
            // differs.
            if (commentService.CurrentProject != null)
            {
                // while projects are not synchronized some wrong project could became shared unexpectedly
                var project = EdpHelper.GetProjectByManagedProjectGuid(commentService.CurrentProject.ManagedProjectGUID)?.GetProjectInfo();
                if (project != null && project.IsSharedWithMe != commentService.CurrentProject.IsSharedWithMe)
                {
                    commentService.CurrentProject.UpdateIsSharedWithMe(project.IsSharedWithMe);
                }
            }

            // Every tracked document of the provider's project becomes Outdated. Only the focused
            // one is reloaded now; the rest reload when they are next activated.
            foreach (var documentStates in observer.GetProjectDocumentsStates(provider.ProjectInfo))
            {
                documentStates.CommentsState = CommentsState.Outdated;
            }

            UpdateFocusedDocumentComments();
        }

        public bool FreehandDrawingSupported(CommentThread thread)
        {
            // Requires thread.EntityId to have a value. The null-forgiving .Value throws if it has
            // none. A missing document or a document with no views yields false.
            var serverDocument = thread.EntityId!.Value.FindDocument(thread.Document)?.DM_ServerDocument();
            if (serverDocument == null || serverDocument.GetCount() == 0)
                return false;

            // Documents that support the graphical comment layer report false here, so freehand is
            // offered only for view-command documents.
            if (serverDocument.GraphicalCommentLayerSupport())
                return false;

            // Only the first view is asked whether it accepts CreateCommentThread with the
            // freehand kind.
            var serverView = serverDocument.GetView(0);

            var parameters = "Kind=Freehand";

            return serverView.SupportsCommand(CreateCommentThreadCommand, parameters);
        }

        #region ICommentDocumentService Members

        public bool CanPlaceComment(IServerDocument serverDocument, string parameters)
        {
            // The order of checks is: the focused project allows commenting and has access, then
            // the document (or the focused document when null) is supported, then the command is
            // enabled. The last check uses the client's current view, not the view of the given
            // document.
            if (!GuardFocusedProjectSupportsCommenting())
                return false;

            serverDocument ??= EdpHelper.GetFocusedDocument()?.DM_ServerDocument();

            if (!GuardDocumentSupportsCommenting(serverDocument))
                    return false;

            return DXP.GlobalVars.Client.GetCurrentView().GetIsCommandEnabled(CreateCommentThreadCommand, parameters);
        }

        private bool GuardFocusedProjectSupportsCommenting()
        {
            // The focused project must allow commenting and its provider must report
            // AccessGranted. The focused project is then read again, and the result is that
            // project's AllowCommenting value.
            var focusedProject = EdpHelper.GetFocusedProject();

            if (focusedProject == null || !focusedProject.Get_AllowCommenting())
                return false;

            var provider = commentService.GetProvider(focusedProject.DM_ManagedProjectGUID());

            // A missing provider gives null, and comparing with true turns that into false.
            if (provider?.ProjectInfo.AccessGranted != true)
                return false;

            focusedProject = EdpHelper.GetFocusedProject();

            if (focusedProject == null)
                return false;

            return focusedProject.Get_AllowCommenting();
        }

        private bool GuardDocumentSupportsCommenting(IServerDocument serverDocument)
        {
            if (serverDocument == null)
                return false;

            // Both conditions must hold: the module name is in the list, and the connections
            // provider reports the feature available for the document kind. The reason returned
            // through out is discarded.
            return SupportedServerModules.Contains(serverDocument.GetServerModule().GetModuleName()) &&
                   connectionsProvider.IsCommentsFeatureAvailableForDocument(serverDocument.GetKind(), out _);
        }

        public bool DoPlaceComment(string parameters)
        {
            var commentedDocument = GetFocusedCommentedDocument();
            if (commentedDocument == null)
                return false;

            // The current provider must accept the placement preview. A null provider also aborts.
            if (commentService.CurrentProvider?.PreviewPlaceComment() != true)
                return false;

            // Graphical-layer documents enter placement mode in-process. A null parameters value
            // is passed on as an empty string in both branches.
            if (commentedDocument.CommentedDocument is IGraphicalLayerCommentedDocument)
            {
                commentGraphicalLayer.EnterPlaceCommentMode(parameters ?? string.Empty);
                return true;
            }

            // need to send command to server since comment service is able to show only popup for graphical layer documents
            return DxpHelper.SendCommandToCurrentView(CreateCommentThreadCommand, parameters ?? string.Empty);
        }

        public void DoAddFreehand(CommentThread thread)
        {
            // Also requires EntityId to have a value. The document is opened and focused first
            // because the command goes to the current view. For a thread Guid g, the parameters
            // read "Kind=Freehand|ThreadId=g".
            var document = thread.EntityId!.Value.FindDocument(thread.Document);
            if (document == null)
                return;

            document.DM_OpenAndFocusDocument();

            var parameters = "Kind=Freehand|ThreadId=" + thread.Guid;
            DxpHelper.SendCommandToCurrentView(CreateCommentThreadCommand, parameters);
        }

        public void RemoveFreehandFromThread(CommentThread thread)
        {
        }

        public void ReleaseTemporaryThreadIfNeeded(string threadId)
        {
            // Only the id that matches the tracked temporary thread is released. Any other id, or
            // no tracked thread, is ignored.
            if (string.IsNullOrEmpty(threadId))
                return;

            if (temporaryThread == null || temporaryThread.ThreadId != threadId)
                return;

            var oldThread = temporaryThread;
            // The slot is cleared before the document lookup, so it is freed even when the
            // document is no longer found.
            temporaryThread = null;

            var commentedDocument = EdpHelper.FindCommentedDocument(oldThread.ManagedProjectGuid, oldThread.Document);
            if (commentedDocument == null)
                return;

            // we need to remove old page out of mev/event loop to avoid blocking and errors during removing
            actionScheduler.Schedule(() => commentedDocument.RemoveCommentThread(oldThread.ThreadId));
        }

        public void SetActiveCommentThread(string managedProjectGuid, CommentThread thread, bool showPopup)
        {
            // Both overloads share the preparation. They differ only in how the popup is
            // requested.
            if (!PrepareActiveCommentThread(managedProjectGuid, thread, out var commentedDocument))
                return;
            
            commentedDocument.SetActiveCommentThread(thread.Guid, showPopup);
        }

        public void SetActiveCommentThread(string managedProjectGuid, CommentThread thread, int popupX, int popupY)
        {
            if (!PrepareActiveCommentThread(managedProjectGuid, thread, out var commentedDocument))
                return;

            commentedDocument.SetActiveCommentThreadShowPopup(thread.Guid, popupX, popupY);
        }

        private bool PrepareActiveCommentThread(string managedProjectGuid, CommentThread thread, out CommentedDocumentInfo commentedDocument)
        {
            commentedDocument = null;

            // Threads without a defined document cannot be activated.
            if (!thread.Document.IsDefined)
                return false;

            var document = EdpHelper.FindDocument(managedProjectGuid, thread.Document);
            if (document == null)
            {
                // Of missing documents, only those of kind "BOM" can be recovered, by creating one
                // after the user confirms. Any answer but Yes aborts.
                var documentType = thread.Document.DocumentKind;
                if (documentType != "BOM")
                    return false;

                // we could open document only if active BOM is intergatted into project, so can we suggest to add it
                var fileName = DXP.GlobalVars.Client.GetDXPWorkspace().DM_FocusedProject().DM_ProjectFileName();
                if (Controls.Wpf.Dialogs.MessageBox.Show(@"Comments and Tasks",
                        string.Format(Resources.AddActiveBomToTheProject, fileName),
                        Controls.Wpf.Dialogs.DialogButtons.Yes, MessageBoxImage.Question,
                        Controls.Wpf.Dialogs.DialogButtons.Yes,
                        Controls.Wpf.Dialogs.DialogButtons.No) != Controls.Wpf.Dialogs.DialogResult.Yes)
                {
                    return false;
                }

                // turn on IPP suppress
                var parameters = "DoSuppress=True";
                // Suppression is switched on before the open command and switched off in finally,
                // so it is reset even if the open throws.
                DXP.Utils.MessageRouterSendCommandToModule("ActiveBOM:SuppressIppPromotion", ref parameters, null);
                try
                {
                    // force active BOM to populate focused doc
                    var openObjectParams = "ObjectKind=NewAnything|Kind=" + documentType;
                    DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenObject", ref openObjectParams, null);
                }
                finally
                {
                    // turn off IPP suppress
                    parameters = "DoSuppress=False";
                    DXP.Utils.MessageRouterSendCommandToModule("ActiveBOM:SuppressIppPromotion", ref parameters, null);
                }
                // check if BOM is found
                document = EdpHelper.FindDocument(managedProjectGuid, thread.Document);
                if (document == null)
                    return false;
            }

            // The target document is opened and focused before its commented wrapper is built and
            // the thread is activated on it.
            document.DM_OpenAndFocusDocument();

            commentedDocument = GetCommentedDocument(document);
            if (commentedDocument == null)
                return false;

            // A thread absent from the document is added as the temporary thread. Any earlier
            // temporary thread is released first, but its removal is scheduled and so runs after
            // this addition.
            if (!commentedDocument.IsCommentThreadAdded(thread.Guid))
            {
                // local version of thread has been removed during repopulating
                // we need to remove previous instance if exists first and add new
                if (temporaryThread != null)
                    ReleaseTemporaryThreadIfNeeded(temporaryThread.ThreadId);

                temporaryThread = new ThreadPath
                {
                    ManagedProjectGuid = managedProjectGuid,
                    Document = thread.Document,
                    ThreadId = thread.Guid
                };

                var project = EdpHelper.GetProjectByManagedProjectGuid(managedProjectGuid)?.GetProjectInfo();
                
                commentedDocument.AddCommentThread(thread, project, userManagerService);
                
                // Only an existing state is marked Outdated, with no state created, so the next
                // update reloads from the provider and replaces the temporary copy.
                var inspectedDocStates = observer.GetDocumentStates(document.GetDocumentInfo(), false);
                if (inspectedDocStates != null)
                    inspectedDocStates.CommentsState = CommentsState.Outdated;
            }

            return true;
        }

        #endregion


        /// <summary>
        /// Skips documents whose state is Actual. A missing state gives null, which is not Actual,
        /// so a request is made. Results arrive in GetDocumentThreadsCallback.
        /// </summary>
        private void UpdateFocusedDocumentComments()
        {
            var document = GetFocusedCommentedDocument();
            if (document == null)
                return;

            var commentsState = observer.GetDocumentStates(document.DocumentInfo, false)?.CommentsState;
            if (commentsState == CommentsState.Actual)
                return;

            var provider = commentService.GetProvider(document.ProjectInfo);
            if (provider == null)
                return;

            var identity = document.DocumentInfo.GetIdentity();
            provider.BeginGetDocumentThreads(identity, GetDocumentThreadsCallback, true);
        }

        private void GetDocumentThreadsCallback(DocumentIdentity targetDocument,
            ICollection<CommentThread> commentThreads)
        {
            // Focus may have moved while the request was pending. Results for any document other
            // than the one now focused are dropped.
            var documentInfo = GetFocusedCommentedDocument();
            if (documentInfo == null || !targetDocument.IsTheSameAs(documentInfo.DocumentInfo))
                return;

            UpdateDocumentComments(documentInfo, commentThreads);
        }

        private void UpdateDocumentComments(
            CommentedDocumentInfo document,
            IEnumerable<CommentThread> projectCommentThreads)
        {
            if (DXP.GlobalVars.Client.IsQuitting())
                return;

            // States are created here if missing, so every document that reaches this point is
            // tracked.
            var documentState = observer.GetDocumentStates(document.DocumentInfo, true);
            var provider = commentService.GetProvider(document.ProjectInfo);

            // When the provider is not loaded or comments are hidden, the document is cleared and
            // left Outdated, so a later update tries again.
            if (provider?.IsLoaded != true ||
                !provider.AreCommentsVisibleOn(document.DocumentInfo.GetIdentity()))
            {
                ClearDocumentComments(document, documentState);
                return;
            }

            // Closed threads and threads of other documents are dropped. A null input leaves
            // documentThreads null, which takes the empty branch.
            var documentThreads = projectCommentThreads?.Where(
                thread => !thread.IsClosed && document.IsCommentedBy(thread)).ToArray();

            if (documentThreads.IsNullOrEmpty())
            {
                ClearDocumentComments(document, documentState);
                // Set after ClearDocumentComments, which leaves Outdated. An empty result
                // therefore counts as up to date, and no new request is made until something marks
                // the document Outdated.
                documentState.CommentsState = CommentsState.Actual;
                return;
            }

            // Threads are wrapped with the provider's project info. The document is marked Loaded
            // and Actual together.
            document.SetCommentThreads(new CommentThreadListAdapter(documentThreads, provider.ProjectInfo, userManagerService));
            documentState.LocalDocumentCommentsState = LocalDocumentCommentsState.Loaded;
            documentState.CommentsState = CommentsState.Actual;
        }

        private void ClearDocumentComments(CommentedDocumentInfo documentInfo, CommentedDocumentStates documentStates)
        {
            // Threads are cleared only if they were loaded. The state always ends Outdated.
            if (documentStates.LocalDocumentCommentsState == LocalDocumentCommentsState.Loaded)
            {
                documentInfo?.ClearCommentThreads();
                documentStates.LocalDocumentCommentsState = LocalDocumentCommentsState.Unloaded;
            }

            documentStates.CommentsState = CommentsState.Outdated;
        }

        private CommentedDocumentInfo GetFocusedCommentedDocument()
        {
            var document = EdpHelper.GetFocusedDocument();
            return GetCommentedDocument(document);
        }

        /// <summary>
        /// Returns null when the document cannot be commented, when its project has no managed GUID
        /// and is not a reuse block, or when it has neither a commented-document interface nor a
        /// first view that supports UpdateDocumentComments.
        /// </summary>
        private CommentedDocumentInfo GetCommentedDocument(IDocument document)
        {
            if (document == null || !document.CanBeCommented())
                return null;

            var documentInfo = document.GetDocumentInfo();

            // With a null project, both ?. expressions yield null. IsNullOrEmpty is then true and
            // null != true holds, so null is returned.
            if (string.IsNullOrEmpty(documentInfo.Project?.ManagedProjectGUID) &&
                documentInfo.Project?.IsReuseBlock != true)
            {
                return null;
            }

            var commentedDocument = document.GetCommentedDocument();

            // The graphical layer is attached on every lookup, since a new wrapper is built each
            // time.
            if (commentedDocument is IGraphicalLayerCommentedDocument glCommentDocument)
                glCommentDocument.SetGraphicalLayer(commentGraphicalLayer);

            // The view stays null when a commented-document interface exists.
            // CommentedDocumentInfo then never uses it.
            IServerDocumentView view = null;
            if (commentedDocument == null)
            {
                var serverDocument = document.DM_ServerDocument();
                if (serverDocument == null || serverDocument.GetCount() == 0)
                    return null;

                view = serverDocument.GetView(0);
                if (!view.SupportsCommand(UpdateDocumentCommentsCommand, string.Empty))
                {
                    return null;
                }

            }


            return new CommentedDocumentInfo(documentInfo, commentedDocument, view);
        }

        #region Notifications Support

        public void HandleDocumentSaved(IDocumentInfo documentInfo)
        {
            // A save reloads comments only for the focused document, and even then nothing is
            // requested while its state is Actual.
            var focusedDocument = EdpHelper.GetFocusedDocument();
            if (focusedDocument != null && focusedDocument.IsTheSameAs(documentInfo))
                UpdateFocusedDocumentComments();
        }

        public void HandlePCBViewNotification(IPCBNotification pcbNotification)
        {
            // Only the PCB view-activated notification is passed on. All other codes are ignored.
            if (pcbNotification.GetCode() == PCBNotificationsBase.NotificationCode.PCB_VIEW_ACTIVATED)
            {
                commentGraphicalLayer?.HandleDocumentViewChanged();
            }
        }

        #endregion Notifications Support

        #region Nested Classes Definition

        /// <summary>
        /// Records where the temporary thread lives, so it can be found and removed later
        /// regardless of which document has focus.
        /// </summary>
        private class ThreadPath
        {
            public string ManagedProjectGuid { get; set; }
            public DocumentIdentity Document { get; set; }
            public string ThreadId { get; set; }
        }

        /// <summary>
        /// Each operation calls the commented-document interface when there is one, and otherwise
        /// sends a command to the stored view. For view-backed documents, add, remove, update and
        /// set all send the same UpdateDocumentComments command with no thread data, while clear
        /// sends ClearCommentThreads.
        /// </summary>
        private class CommentedDocumentInfo
        {
            public CommentedDocumentInfo(IDocumentInfo documentInfo, ICommentedDocument2 commentedDocument, IServerDocumentView view)
            {
                DocumentInfo = documentInfo;
                this.commentedDocument = commentedDocument;
                this.view = view;
            }

            public IDocumentInfo DocumentInfo { get; }
            public IProjectInfo ProjectInfo => DocumentInfo.Project;
            public ICommentedDocument2 CommentedDocument => commentedDocument;

            private readonly ICommentedDocument2 commentedDocument;
            private readonly IServerDocumentView view;

            public bool IsCommentedBy(CommentThread thread)
            {
                return thread.RelatesTo(DocumentInfo);
            }

            public void AddCommentThread(CommentThread thread, IProjectInfo projectInfo, IUserManagerService userManagerService)
            {
                if (commentedDocument != null)
                {
                    commentedDocument.AddCommentThread(thread, projectInfo, userManagerService);
                }
                else
                {
                    DxpHelper.SendCommandToView(view, UpdateDocumentCommentsCommand, string.Empty);
                }
            }

            public void RemoveCommentThread(string guid)
            {
                if (commentedDocument != null)
                {
                    commentedDocument.RemoveCommentThread(guid);
                }
                else
                {
                    DxpHelper.SendCommandToView(view, UpdateDocumentCommentsCommand, string.Empty);
                }
            }

            public bool IsCommentThreadAdded(string guid)
            {
                // View-backed documents always report true, because the thread set cannot be
                // queried from here.
                return commentedDocument == null || commentedDocument.IsCommentThreadAdded(guid);
            }

            public void UpdateCommentThread(ICommentThread thread)
            {
                if (commentedDocument != null)
                {
                    commentedDocument.UpdateCommentThread(thread);
                }
                else
                {
                    DxpHelper.SendCommandToView(view, UpdateDocumentCommentsCommand, string.Empty);
                }
            }

            public void SetCommentThreads(CommentThreadListAdapter list)
            {
                if (commentedDocument != null)
                {
                    commentedDocument.SetCommentThreads(list);
                }
                else
                {
                    DxpHelper.SendCommandToView(view, UpdateDocumentCommentsCommand, string.Empty);
                }
            }

            public void ClearCommentThreads()
            {
                if (commentedDocument != null)
                {
                    commentedDocument.ClearCommentThreads();
                }
                else
                {
                    DxpHelper.SendCommandToView(view, ClearCommentThreadsCommand, string.Empty);
                }
            }

            public void SetActiveCommentThread(string threadId, bool showPopup)
            {
                if (commentedDocument != null)
                {
                    commentedDocument.SetActiveCommentThread(threadId, showPopup);
                }
                else
                {
                    // bool formats as True or False, so thread id t1 with a popup gives
                    // "ThreadId=t1|ShowPopup=True".
                    DxpHelper.SendCommandToView(view, SetActiveCommentThreadCommand, $"ThreadId={threadId}|ShowPopup={showPopup}");
                }
            }

            public void SetActiveCommentThreadShowPopup(string threadId, int popupX, int popupY)
            {
                if (commentedDocument != null)
                {
                    commentedDocument.SetActiveCommentThreadShowPopup(threadId, popupX, popupY);
                }
                else
                {
                    // The popup position is sent with ShowPopup always set. For example, id t1 at
                    // 10,20 gives "ThreadId=t1|ShowPopup=true|PopupX=10|PopupY=20".
                    DxpHelper.SendCommandToView(view, SetActiveCommentThreadCommand, $"ThreadId={threadId}|ShowPopup=true|PopupX={popupX}|PopupY={popupY}");
                }
            }
        }

        #endregion Nested Classes Definition
    }
}
