/*
 * Declares the COM comment service. It covers availability checks, creating, adding, updating and
 * fetching comment threads, showing, moving and closing thread popups, and counting and listing
 * threads per managed project or document. It also covers user search and requirement tasks.
 * Threads are addressed by a managed project GUID plus a thread id. Its members carry no MarshalAs
 * attributes, so their arguments use the runtime's default COM marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces
{
    /// <summary>
    /// The comment service.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentService
    {
        /// <summary>
        /// Both availability checks answer through the bool result and hand back their text, a
        /// message or a feature state, through the out parameter.
        /// </summary>
        bool CommentingAvailable(RT_ClientServerInterface.IDXPProject dxpProject, string documentUniqueId, string documentName, out string message);
        bool CommentsFeatureAvailable(string documentKind, out string featureState);
        ICommentThreadGraphical CreateCommentThreadGraphical();
        void AddCommentThread(ICommentThread commentThread, IntPtr bitmap);
        void UpdateCommentThread(ICommentThread commentThread);
        ICommentThread GetCommentThread(string managedProjectGuid, string threadId);
        void ShowCommentThreadPopup(string managedProjectGuid, string threadId, int x, int y);
        /// <summary>
        /// Takes the same project GUID, thread id and x, y position as ShowCommentThreadPopup, and
        /// adds a horizontal alignment and a header text and tooltip.
        /// </summary>
        void ShowCommentThreadPopupEx(string managedProjectGuid, string threadId, int x, int y, TPopupHorizontalAlignment horizontalAlignment, string headerText, string headerTooltip);
        void CloseActiveCommentThreadPopup();
        int GetCommentThreadsCount(string argManagedProjectGUID, bool includeNew);
        void StartPlaceComment(string argParameters);
        IUserProfileList SearchUsers(string argSearchQuery);
        void CreateRequirementsTask(string argAssigneeId, string argCommentText);
        ICommentThreadList GetPlacedRequirementThreads(string argManagedProjectGUID, string argRequirementItemId);
        bool PreviewPlaceComment();
        void ShowCommentThread(string argManagedProjectGUID, string argThreadId);
        ICommentThreadList GetDocumentCommentThreads(string managedProjectGuid, string documentUniqueId);
        void SetActivePopupPosition(int x, int y);
        // Whether a managed project's comments are shown on its documents, and showing them on a
        // document until it closes (004).
        bool GetShowCommentsOnDocument(string managedProjectGuid);
        void ShowCommentsOnDocumentTemporary(string managedProjectGuid, string documentUniqueId, string documentName);
    }
}
