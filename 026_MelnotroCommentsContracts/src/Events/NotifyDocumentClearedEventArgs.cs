/*
 * Document-wide removal. The base always gets Remove, no new threads and the given, possibly null,
 * old threads, and Document names the cleared document.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Events
{
    public class NotifyDocumentClearedEventArgs : NotifyThreadChangedEventArgs
    {
        public NotifyDocumentClearedEventArgs(DocumentIdentity document, CommentThread[]? oldThreads) : base(NotifyThreadChangedAction.Remove, null, oldThreads)
        {
            Document = document;
        }

        public DocumentIdentity Document { get; }
    }
}
