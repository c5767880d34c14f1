/*
 * Declares the service contracts that tie comment threads to the host's documents and projects. A
 * document service receives document and project events and places comments. A graphical layer
 * shows threads and their popups. Alongside these sit an action scheduler, a screenshot cache,
 * connection events and user and group lookups, and a type resolver hands out services by type.
 */
using RT_ClientServerInterface;
using Rt_Comments.Interfaces;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Services
{
    public interface ICommentDocumentService
    {
        /// <summary>
        /// The same service exposes the drawing-item placement event and has a method to raise it,
        /// so placement start and finish are reported through this service.
        /// </summary>
        event EventHandler<DrawingItemPlaceProcessEventArgs> DrawingItemPlaceProcessEvent;
        void RaiseDrawingItemPlaceProcessEvent(DrawingItemPlaceProcessEventArgs args);

        event EventHandler<DocumentNameChangedEventArgs> DocumentNameChanged;
        event EventHandler<DocumentActivatedEventArgs> DocumentActivated;

        /// <summary>
        /// One overload takes a flag for showing a popup, and the other takes the popup's
        /// coordinates.
        /// </summary>
        void SetActiveCommentThread(string managedProjectGuid, CommentThread thread, bool showPopup);
        void SetActiveCommentThread(string managedProjectGuid, CommentThread thread, int popupX, int popupY);
        void ReleaseTemporaryThreadIfNeeded(string threadId);
        /// <summary>
        /// CanPlaceComment takes the server document as well as the parameter string, while
        /// DoPlaceComment takes the parameters alone and returns a bool.
        /// </summary>
        bool CanPlaceComment(IServerDocument serverDocument, string parameters);
        bool DoPlaceComment(string parameters);

        void DoAddFreehand(CommentThread thread);
        void RemoveFreehandFromThread(CommentThread thread);
        bool FreehandDrawingSupported(CommentThread thread);
        
        /// <summary>
        /// On a rename, the handler receives both the old and the new full document name.
        /// </summary>
        void HandleDocumentNameChanged(string oldDocumentFullName, string newDocumentFullName);
        void HandleDocumentActivating(IDocumentInfo documentInfo);
        void HandleDocumentClosed(IDocumentInfo documentInfo);
        void HandleProjectClosing(IProjectInfo projectInfo);
        void HandleProjectChangedAfterMakeOnline();

        void HandleDocumentSaved(IDocumentInfo documentInfo);
        void HandlePCBViewNotification(PCBNotifications.IPCBNotification pcbNotification);
    }

    public interface ICommentsGraphicalLayer
    {
        /// <summary>
        /// Adding and updating take a thread object, while the checking, activating and removing
        /// calls take only the thread's string ID.
        /// </summary>
        void EnterPlaceCommentMode(string parameters);

        void SetCommentThreads(ICommentThreadList argThreads);

        bool IsCommentThreadAdded(string argThreadId);

        void AddCommentThread(ICommentThread argThread);

        void UpdateCommentThread(ICommentThread argThread);

        void SetActiveCommentThread(string argThreadId, bool argShowPopup);

        void SetActiveCommentThreadShowPopup(string argThreadId, int argX, int argY);

        void RemoveCommentThread(string argThreadId);

        void ClearActiveCommentThread();

        void ClearCommentThreads();

        void HandleDocumentClosing(IDocumentInfo documentInfo);
        void HandleDocumentViewChanged();
    }

    public interface ICurrentContextActionScheduler
    {
        public bool IsEmpty { get; }

        void Schedule(Action action);
    }

    /// <summary>
    /// Screenshots are saved and read by thread ID as raw bytes, saving returns a string, and the
    /// cache can be measured and cleared.
    /// </summary>
    public interface IDesignScreenshotService
    {
        void ClearCache();
        byte[] GetCommentThreadDesignScreenshot(string threadId);
        string SaveCommentThreadDesignScreenshot(string threadId, byte[] data);
        long GetCacheSize();
    }

    public interface ICommentAppService
    {
        event EventHandler<ConnectionChangedArgs> PortalConnectionChanged;

        event EventHandler<ConnectionChangedArgs> ServerConnectionChanged;

        event EventHandler<OperatorChangedArgs> OperatorChanged;

        event EventHandler<ConnectionChangedArgs> NotificationServiceConnectionChanged;

        event EventHandler WorkspacesLoaded;

        /// <summary>
        /// The registered handler receives a server notification as a string and returns a bool.
        /// </summary>
        void RegisterNotificationHandlerForServer(Func<string, bool> messageHandler);
    }

    public interface IUserManagerService
    {
        /// <summary>
        /// The ID lookups, the searches and the permission query take the project info as context,
        /// except the global IDs search, which takes only the search text.
        /// </summary>
        Task<IEnumerable<UserProfileInfo>> GetUsersInfoByID(string[] userGuids, IProjectInfo projectInfo);
        Task<IEnumerable<MentionMemberInfo>> GetGroupsInfoByID(string[] groupIDs, IProjectInfo projectInfo);

        Task<IEnumerable<MentionMemberInfo>> SearchServerOrganizationUsersAsync(string searchText, IProjectInfo projectInfo);
        Task<IEnumerable<MentionMemberInfo>> SearchExternalUsersAsync(string searchText, IProjectInfo projectInfo);
        Task<IEnumerable<MentionMemberInfo>> SearchGroupsAsync(string searchText, bool searchActiveOnly, IProjectInfo projectInfo);
        Task<IEnumerable<MentionMemberInfo>> SearchGlobalIdsUsersAsync(string searchText);

        Task<ProjectPermissions> GetProjectUsersPermission(IProjectInfo projectInfo, string[] userIDs, string[] userNames);

        void ClearCache();
    }

    public interface ICommentTypeResolver
    {
        /// <summary>
        /// Resolve is generic, so a caller names the service type it needs and gets back that type.
        /// </summary>
        TService Resolve<TService>();
    }
}
