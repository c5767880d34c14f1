/*
 * Implements ICommentService on top of the internal comment, document, UI, user and connection
 * services. Most public calls start from a managed project GUID, which is resolved through
 * EdpHelper to project info and then to a per-project provider. Many of them return early or a
 * neutral value when no provider is found, and otherwise hand the work to that provider. Incoming
 * thread interfaces are unwrapped to CommentThread objects through IAdapter, and outgoing results
 * are wrapped in thread and list adapters. Dialog calls first make sure the UI synchronization
 * context is set up, and async provider and user-search calls are run synchronously where the
 * interface is synchronous.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Dxp.Classes;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters
{
    internal class CommentServiceAdapter : ICommentService
    {
        /// <summary>
        /// Source of the per-project providers, and of the current project and provider used by
        /// user search, task creation, placement preview and new graphical threads.
        /// </summary>
        private readonly ICommentServiceInternal commentService;

        /// <summary>
        /// Raises drawing-item placement events, checks and starts comment placement, and activates
        /// threads on their documents.
        /// </summary>
        private readonly ICommentDocumentService documentService;

        private readonly ICommentUIService commentUIService;

        private readonly IUserManagerService userManagerService;

        private readonly IUserConnectionsProvider userConnectionsProvider;

        public CommentServiceAdapter(
	        ICommentServiceInternal commentService,
	        ICommentDocumentService documentService,
	        ICommentUIService commentUIService,
	        IUserManagerService userManagerService,
	        IUserConnectionsProvider userConnectionsProvider)
        {
            this.commentService = commentService;
            this.documentService = documentService;
            this.commentUIService = commentUIService;
            this.userManagerService = userManagerService;
            this.userConnectionsProvider = userConnectionsProvider;
        }

        /// <summary>
        /// Looks up the project for the GUID and asks the comment service for its provider. If no
        /// project matches, the project info passed on is null.
        /// </summary>
        private IProjectCommentServiceInternal GetProvider(string managedProjectGuid)
        {
            var projectInfo = EdpHelper.GetProjectByManagedProjectGuid(managedProjectGuid)?.GetProjectInfo();

            return commentService.GetProvider(projectInfo);
        }

        /// <summary>
        /// The message is set to null up front and no path changes it. The method returns false for
        /// anything that is not a workspace project, for a free-documents project, when no provider
        /// exists, or when project access is not granted. Otherwise the answer comes from whether
        /// the project's current connection state allows commenting.
        /// </summary>
        public bool CommentingAvailable(RT_ClientServerInterface.IDXPProject dxpProject, string documentUniqueId, string documentName, out string message)
        {
	        message = null;
	        
	        var project = dxpProject as RT_Workspace.IProject;
	        if (project == null)
	        {
		        return false;
	        }

			if (project.IsFreeDocumentsProject())
            {
                return false;
            }

            var provider = GetProvider(project.DM_ManagedProjectGUID());

            if (provider == null || !provider.ProjectInfo.AccessGranted)
            {
	            return false;
            }

            return EdpHelper.ConnectionProvidesCommenting(userConnectionsProvider.GetState(provider.ProjectInfo));
        }

        /// <summary>
        /// Delegates the per-document-kind feature check, and the state text that goes with it, to
        /// the connections provider.
        /// </summary>
        public bool CommentsFeatureAvailable(string documentKind, out string featureState)
        {
	        return userConnectionsProvider.IsCommentsFeatureAvailableForDocument(documentKind, out featureState);
        }
        
        public ICommentThreadGraphical CreateCommentThreadGraphical()
        {
            // The native annotation flag comes from the current provider and falls back to false
            // when there is none; the new thread gets no attachment.
            var commentThreadGraphical = CommentThreadGraphical.CreateNew(commentService.CurrentProvider?.IsNativeAnnotationAPI ?? false);
            return new CommentThreadGraphicalAdapter(commentThreadGraphical, /*attachment*/null, userManagerService);
        }

        /// <summary>
        /// Unwraps an adapter back to its CommentThread. An argument that is not an IAdapter
        /// wrapping a CommentThread raises InvalidCastException.
        /// </summary>
        private CommentThread ToObject(ICommentThread commentThread)
        {
            return (CommentThread)((IAdapter)commentThread).AdaptedObject;
        }

        /// <summary>
        /// The thread's entity ID serves as the managed project GUID for finding the provider.
        /// Before the provider is told about the new thread, the screenshot bitmap is converted to
        /// PNG bytes and any requirement waiting to be placed is bound to the thread.
        /// </summary>
        public void AddCommentThread(ICommentThread commentThread, IntPtr bitmap)
        {
            var provider = GetProvider(commentThread.GetEntityId());

            var commentThreadObj = ToObject(commentThread);

            commentThreadObj.DesignScreenshotImageData = GetImageDataFromHbitmap(bitmap);

            AddRequirementsInfo(commentThreadObj);

            provider.OnCreateCommentThread(commentThreadObj);
        }

        /// <summary>
        /// Adds a requirement binding only when a requirements item is waiting to be placed; with
        /// none, the thread is left unchanged. The item's details become the binding description.
        /// </summary>
        private void AddRequirementsInfo(CommentThread commentThread)
        {
            var requirementItem = DxpHelper.GetRequirementsItemToPlace();
            if (requirementItem == null)
            {
                return;
            }

            var binding = new RequirementBindingModel
            {
                RequirementHrid = requirementItem.GetHrid(),
                RequirementId = requirementItem.GetId(),
                Title = requirementItem.GetTitle(),
                Description = requirementItem.GetDetails(),
            };
            commentThread.Bindings.Add(binding);
        }

        /// <summary>
        /// A zero handle yields null, so the thread ends up with no screenshot. Any other handle is
        /// copied into an Image and encoded as PNG bytes.
        /// </summary>
        private byte[] GetImageDataFromHbitmap(IntPtr handle)
        {
            byte[] result = null;

            if (handle != IntPtr.Zero)
            {
                using (var image = Image.FromHbitmap(handle))
                {
                    if (image != null)
                    {
                        using (var stream = new MemoryStream())
                        {
                            image.Save(stream, ImageFormat.Png);
                            result = stream.ToArray();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The provider's local state is updated first in every case. The server update is awaited
        /// only when the thread already exists on the server and the project is online. Because the
        /// method is async void, the caller does not wait for the server update.
        /// </summary>
        public async void UpdateCommentThread(ICommentThread commentThread)
        {
            var provider = GetProvider(commentThread.GetEntityId());
            var commentThreadObj = ToObject(commentThread);

            provider.OnUpdateCommentThread(commentThreadObj);

            if (!commentThreadObj.IsNew && !provider.ProjectInfo.IsOffline)
            {
                await provider.UpdateCommentThreadAsync(commentThreadObj);
            }
        }

        /// <summary>
        /// Only polylines are supported. A new polyline carrier defaults to red, converted to a
        /// Delphi color value, with a large line size; any other item type throws
        /// NotImplementedException.
        /// </summary>
        private ICommentDrawingItemCarrier CreateDrawingItemCarrier(TDrawingItemType itemType)
        {
            if (itemType == TDrawingItemType.ditPolyline)
            {
                return new CommentPolylineDrawingItemCarrierAdapter(
                    new IppIntegration.CommentPolylineDrawingItemCarrier
                    {
                        Color = CommonHelper.ToDelphiColor(Color.Red),
                        LineSize = TDrawingLineSize.dlsLarge
                    });
            }

            throw new NotImplementedException(itemType.ToString());
        }

        /// <summary>
        /// Carrier cache keyed first by document kind and then by item type, so settings changed on
        /// a carrier persist for later requests of the same pair.
        /// </summary>
        private readonly Dictionary<string, Dictionary<TDrawingItemType, ICommentDrawingItemCarrier>> drawingItemCarriers =
            new Dictionary<string, Dictionary<TDrawingItemType, ICommentDrawingItemCarrier>>();

        /// <summary>
        /// Returns the cached carrier, or creates and caches a new one. For example, two calls with
        /// the same document kind and ditPolyline return one instance, while a different kind gets
        /// its own. If creation throws, nothing is cached for that item type, but the empty inner
        /// dictionary added for a new kind remains.
        /// </summary>
        public ICommentDrawingItemCarrier GetDrawingItemCarrier(string documentKind, TDrawingItemType itemType)
        {
            if (!drawingItemCarriers.TryGetValue(documentKind, out var carriers))
            {
                carriers = new Dictionary<TDrawingItemType, ICommentDrawingItemCarrier>();
                drawingItemCarriers.Add(documentKind, carriers);
            }

            if (!carriers.TryGetValue(itemType, out var carrier))
            {
                carrier = CreateDrawingItemCarrier(itemType);
                carriers.Add(itemType, carrier);
            }

            return carrier;
        }

        /// <summary>
        /// Paired with OnEndDrawingItemPlaceProcess, which raises the Finished status for the same
        /// thread ID.
        /// </summary>
        public void OnBeginDrawingItemPlaceProcess(string commentThreadId)
        {
            documentService.RaiseDrawingItemPlaceProcessEvent(new DrawingItemPlaceProcessEventArgs(
                commentThreadId,
                DrawingItemPlaceProcessStatus.Started));
        }

        public void OnEndDrawingItemPlaceProcess(string commentThreadId)
        {
            documentService.RaiseDrawingItemPlaceProcessEvent(new DrawingItemPlaceProcessEventArgs(
                commentThreadId,
                DrawingItemPlaceProcessStatus.Finished));
        }

        /// <summary>
        /// A null provider gives false and a null thread, so callers need only the one boolean
        /// check.
        /// </summary>
        private bool GetCommentThread(IProjectCommentServiceInternal provider, string threadId, out CommentThread commentThread)
        {
            commentThread = provider?.GetCommentThread(threadId);

            return commentThread != null;
        }

        private bool GetCommentThread(string managedProjectGuid, string threadId, out CommentThread commentThread)
        {
            var provider = GetProvider(managedProjectGuid);

            return GetCommentThread(provider, threadId, out commentThread);
        }

        /// <summary>
        /// Returns null when the thread is not found, including when no provider exists. Otherwise
        /// the thread is wrapped through the list adapter's factory together with the provider's
        /// project info.
        /// </summary>
        public ICommentThread GetCommentThread(string managedProjectGuid, string threadId)
        {
	        var provider = GetProvider(managedProjectGuid);

	        if (!GetCommentThread(provider, threadId, out var commentThreadObj))
	        {
		        return null;
	        }

	        return CommentThreadListAdapter.CommentThreadAdapterFactory(commentThreadObj, provider?.ProjectInfo, userManagerService);
        }

		/// <summary>
		/// The document kind is derived from the file name, and only threads the provider already
		/// has loaded for this one document are returned. With no provider, the list adapter
		/// receives null threads and null project info.
		/// </summary>
		public ICommentThreadList GetDocumentCommentThreadsEx(string managedProjectGuid, string documentUniqueId, string documentName)
        {
	        var provider = GetProvider(managedProjectGuid);
			
	        var documentKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentFileName(documentName, true);
	        var documentIdentity = new DocumentIdentity(documentUniqueId, documentName, documentKind);
	        var result = provider?.GetLoadedCommentThreads(new[] {documentIdentity});

	        return new CommentThreadListAdapter(result, provider?.ProjectInfo, userManagerService);
        }

        /// <summary>
        /// Same as GetDocumentCommentThreadsEx with a null document name.
        /// </summary>
        public ICommentThreadList GetDocumentCommentThreads(string managedProjectGuid, string documentUniqueId)
        {
            return GetDocumentCommentThreadsEx(managedProjectGuid, documentUniqueId, null);
        }

        /// <summary>
        /// Uses the alignment TPopupHorizontalAlignmentConsts.Last and no header text or tooltip.
        /// </summary>
        public void ShowCommentThreadPopup(string managedProjectGuid, string threadId, int x, int y)
        {
	        ShowCommentThreadPopupEx(managedProjectGuid, threadId, x, y, TPopupHorizontalAlignmentConsts.Last, null, null);
        }

        /// <summary>
        /// A missing thread shows an error naming both IDs and stops there. A new, unposted thread
        /// opens the create dialog, which takes no alignment or header. An existing thread opens
        /// the comment dialog with both.
        /// </summary>
        public void ShowCommentThreadPopupEx(string managedProjectGuid, string threadId, int x, int y, TPopupHorizontalAlignment horizontalAlignment, string headerText, string headerTooltip)
        {
	        if (!GetCommentThread(managedProjectGuid, threadId, out var commentThread))
	        {
		        DXP.Utils.ShowError($"Comment Thread not found: ManagedProjectGuid={managedProjectGuid}; ThreadId={threadId}", "");
		        return;
	        }

	        // Done before any dialog call; SetActivePopupPosition and
	        // CloseActiveCommentThreadPopup do the same.
	        SynchronizationContextHelper.EnsureUiCurrentContextHasBeenSetup();

	        if (commentThread.IsNew)
	        {
		        commentUIService.ShowCreateThreadDialog(commentThread, x, y);
	        }
	        else
	        {
		        commentUIService.ShowCommentDialog(commentThread, x, y, horizontalAlignment, headerText, headerTooltip);
	        }
        }

        public void SetActivePopupPosition(int x, int y)
        {
            SynchronizationContextHelper.EnsureUiCurrentContextHasBeenSetup();

            commentUIService.MoveActiveDialog(x, y);
        }

        public void CloseActiveCommentThreadPopup()
        {
            SynchronizationContextHelper.EnsureUiCurrentContextHasBeenSetup();

            commentUIService.CloseActiveDialog();
        }

        /// <summary>
        /// Returns -1 when there is no provider, which keeps it distinct from a project with zero
        /// threads. includeNew selects the total count; otherwise only posted threads are counted.
        /// </summary>
        public int GetCommentThreadsCount(string argManagedProjectGUID, bool includeNew)
        {
            var provider = GetProvider(argManagedProjectGUID);
            if (provider == null)
            {
                return -1;
            }

            return includeNew
                ? provider.TotalThreadsCount
                : provider.PostedThreadsCount;
        }

        public bool GetShowCommentsOnDocument(string argManagedProjectGUID)
        {
            var provider = GetProvider(argManagedProjectGUID);
            if (provider == null)
            {
                return false;
            }

            return provider.ShowCommentsOnDocument;
        }

        /// <summary>
        /// Does nothing when there is no provider. The document identity is built as in
        /// GetDocumentCommentThreadsEx and passed along with true.
        /// </summary>
        public void ShowCommentsOnDocumentTemporary(string argManagedProjectGUID, string argDocumentUniqueId, string argDocumentName)
        {
            var provider = GetProvider(argManagedProjectGUID);
            if (provider == null)
            {
                return;
            }

            var documentKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentFileName(argDocumentName, true);
            var documentIdentity = new DocumentIdentity(argDocumentUniqueId, argDocumentName, documentKind);

            provider.ShowCommentsOnDocumentTemporary(documentIdentity, true);
        }

        /// <summary>
        /// With no focused document, a null server document is passed to the check.
        /// </summary>
        public bool GetCanPlaceComment(string argParameters)
        {
            var focusedDocument = EdpHelper.GetFocusedDocument();

            return documentService.CanPlaceComment(focusedDocument?.DM_ServerDocument(), argParameters);
        }

        /// <summary>
        /// Any open comment dialog is closed before placement starts.
        /// </summary>
        public void StartPlaceComment(string argParameters)
        {
            commentUIService.CloseActiveDialog();

            documentService.DoPlaceComment(argParameters);
        }

        /// <summary>
        /// Blocks on the async search, then wraps each match's user info in a UserProfileAdapter.
        /// </summary>
        public IUserProfileList SearchUsers(string argSearchQuery)
        {
	        var userMentions = AsyncHelper.RunSync(() => DoSearchUsers(argSearchQuery));
            var list = new UserProfileList();
            foreach (var userProfileAdapter in userMentions.Select(u => new UserProfileAdapter(u.UserInfo)))
            {
	            list.Add(userProfileAdapter);
            }
            return list;
        }

        /// <summary>
        /// Returns an empty result when there is no current project. For a project shared with the
        /// user, the query is not used: the provider's user IDs are resolved to user infos, and no
        /// IDs gives an empty result. Otherwise the organization and external searches run in
        /// parallel and are merged by user ID.
        /// </summary>
        private async Task<IEnumerable<UserMentionInfo>> DoSearchUsers(string query)
        {
            var project = commentService.CurrentProject;
            if (project == null)
            {
                return Enumerable.Empty<UserMentionInfo>();
            }

            if (project.IsSharedWithMe)
            {
                var userIds = commentService.CurrentProvider.GetUserIDs();
                if (!userIds.Any())
                {
                    return Enumerable.Empty<UserMentionInfo>();
                }

                var users = await userManagerService.GetUsersInfoByID(userIds.ToArray(), project);
                return users?.Select(user => new UserMentionInfo(user)).ToList();
            }

            var listTasks = new List<Task<IEnumerable<MentionMemberInfo>>>();
            // Task.Run unwraps the async lambda, so each list entry is the search's own result
            // task.
            var serverOrgResult = Task.Run(() => userManagerService.SearchServerOrganizationUsersAsync(query, project));
            listTasks.Add(serverOrgResult);

            var externalUsersResult = Task.Run(() => userManagerService.SearchExternalUsersAsync(query, project));
            listTasks.Add(externalUsersResult);

            // Both searches finish before merging. Results are folded in list order, so for a user
            // found by both searches the external entry overwrites the organization entry.
            await Task.WhenAll(listTasks);
            var result = new Dictionary<string, MentionMemberInfo>();
            foreach (var task in listTasks)
            {
	            HandleSearchResult(task, result);
            }

            // Only values that are UserMentionInfo are returned.
            return result.Values.OfType<UserMentionInfo>();
        }

        /// <summary>
        /// Skips a null or faulted task. From a completed task it adds only UserMentionInfo entries
        /// with a non-null UserInfo, keyed by ID, and each replaces any earlier entry with the same
        /// ID.
        /// </summary>
        private void HandleSearchResult(Task<IEnumerable<MentionMemberInfo>> task, Dictionary<string, MentionMemberInfo> resultCombined)
        {
            if (resultCombined == null)
            {
	            resultCombined = new Dictionary<string, MentionMemberInfo>();
            }
            if (!(task?.IsFaulted ?? true))
            {
                foreach (var mentionInfo in task.Result)
                {
                    if (mentionInfo is UserMentionInfo { UserInfo: { } } userMentionInfo)
                    {
                        resultCombined[userMentionInfo.ID] = mentionInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a current provider. Otherwise the task gets a requirement binding
        /// if one is waiting to be placed, plus the assignee ID and the text. It is created
        /// synchronously, and its dialog is shown only when the provider returns a thread.
        /// </summary>
        public void CreateRequirementsTask(string argAssigneeId, string argCommentText)
        {
            var provider = commentService.CurrentProvider;
            if (provider == null) return;

            var task = GeneralTaskThread.CreateNew();
            AddRequirementsInfo(task);
            task.AssigneeUserInfo = new UserProfileInfo { UserID = argAssigneeId };
            task.SetTextContent(argCommentText);

            var thread = AsyncHelper.RunSync(() => provider.CreateGeneralTaskThreadAsync(task));

            if (thread != null)
            {
                commentUIService.ShowGeneralTaskDialog(thread);
            }
        }

        /// <summary>
        /// Returns null when no provider exists. Otherwise all loaded threads, with no document
        /// filter, are filtered by requirement ID; the filter is deferred LINQ and runs when the
        /// sequence is enumerated.
        /// </summary>
        public ICommentThreadList GetPlacedRequirementThreads(string argManagedProjectGUID, string argRequirementItemId)
        {
            var provider = GetProvider(argManagedProjectGUID);
            if (provider == null)
            {
                return null;
            }

            var result = provider.GetLoadedCommentThreads(documentFilter: null)
                .Where(thread => CommentThreadWithRequirementFilter(thread, argRequirementItemId));

            return new CommentThreadListAdapter(result, provider?.ProjectInfo, userManagerService);
        }

        /// <summary>
        /// False when there is no current provider; otherwise the provider decides.
        /// </summary>
        public bool PreviewPlaceComment()
        {
            var provider = commentService.CurrentProvider;
            return provider != null && provider.PreviewPlaceComment();
        }

        /// <summary>
        /// Threads without a requirements binding never match; IDs are compared with
        /// CommonHelper.SameText.
        /// </summary>
        private bool CommentThreadWithRequirementFilter(CommentThread thread, string requirementId)
        {
            return thread.RequirementsBinding != null
                   && CommonHelper.SameText(thread.RequirementsBinding.RequirementId, requirementId);
        }

        /// <summary>
        /// Stops without a message when the provider or the thread is missing. General tasks open
        /// their own dialog; any other thread is made active on its document with its popup shown.
        /// </summary>
        public void ShowCommentThread(string argManagedProjectGUID, string argThreadId)
        {
            var provider = GetProvider(argManagedProjectGUID);
            if (provider == null)
            {
                return;
            }

            var thread = provider.GetCommentThread(argThreadId);
            if (thread == null)
            {
                return;
            }

            if (thread.IsGeneralTask)
            {
                commentUIService.ShowGeneralTaskDialog(thread);
                return;
            }

            documentService.SetActiveCommentThread(argManagedProjectGUID, thread, showPopup: true);
        }
    }
}
