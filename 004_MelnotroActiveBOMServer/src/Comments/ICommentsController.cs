using System.Collections.Generic;
using Rt_Comments.Interfaces;

namespace Melnotro.ActiveBOM.Server.Comments
{
    /// <summary>
    /// The comments of a BOM document as its grid layer sees them: the host's comment service,
    /// whether comments are shown and may be made, and the row a thread belongs to.
    /// </summary>
    public interface ICommentsController
    {
        ICommentService CommentService { get; }
        bool ShowCommentsOnDocument { get; }
        void ShowCommentsOnDocumentTemporary();
        bool GetIsCommentingEnabled();
        bool TryGetCommentedEntry(ICommentThread commentThread, out ICommentedEntry commentedEntry);
    }

    /// <summary>
    /// A grid row that can be commented: its threads, and a new thread on it with a screenshot.
    /// </summary>
    public interface ICommentedEntry
    {
        IEnumerable<ICommentThread> GetComments();
        ICommentThread CreateComment(System.IntPtr screenShotBitmap);
    }
}
