/*
 * Describes a change to comment threads as an action plus optional new and old thread arrays,
 * stored as given and exposed as IList properties. The static factories fix which arrays are set
 * for each action: Add fills only NewThreads, Remove only OldThreads, and Reset neither. Update
 * fills NewThreads and, when supplied, OldThreads.
 */
using System;
using System.Collections.Generic;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Events
{
    public class NotifyThreadChangedEventArgs : EventArgs
    {
        public NotifyThreadChangedEventArgs(NotifyThreadChangedAction action, CommentThread[]? newThreads, CommentThread[]? oldThreads)
        {
            Action = action;
            NewThreads = newThreads;
            OldThreads = oldThreads;
        }

        /// <summary>
        /// Sets only the action and leaves both lists null, the same as what CreateResetChanged
        /// passes.
        /// </summary>
        public NotifyThreadChangedEventArgs(NotifyThreadChangedAction action)
        {
            Action = action;
            NewThreads = null;
            OldThreads = null;
        }

        public NotifyThreadChangedAction Action { get; }

        public IList<CommentThread>? NewThreads { get; }

        public IList<CommentThread>? OldThreads { get; }

        public static NotifyThreadChangedEventArgs CreateResetChanged() => new NotifyThreadChangedEventArgs(NotifyThreadChangedAction.Reset, null, null);

        /// <summary>
        /// Because of params, calling this with no arguments puts an empty array in NewThreads, not
        /// null.
        /// </summary>
        public static NotifyThreadChangedEventArgs CreateAddChanged(params CommentThread[] newThreads) => new NotifyThreadChangedEventArgs(NotifyThreadChangedAction.Add, newThreads, null);

        public static NotifyThreadChangedEventArgs CreateRemoveChanged(params CommentThread[] removeThreads) => new NotifyThreadChangedEventArgs(NotifyThreadChangedAction.Remove, null, removeThreads);

        public static NotifyThreadChangedEventArgs CreateDocumentClearedArgs(DocumentIdentity document, CommentThread[]? removedThreads) => new NotifyDocumentClearedEventArgs(document, removedThreads);

        public static NotifyThreadChangedEventArgs CreateUpdateChanged(CommentThread[] newThreads, CommentThread[] oldThreads = null) => new NotifyThreadChangedEventArgs(NotifyThreadChangedAction.Update, newThreads, oldThreads);

        /// <summary>
        /// Wraps newThread in a one-element array and leaves OldThreads null.
        /// </summary>
        public static NotifyThreadChangedEventArgs CreateUpdateChanged(CommentThread newThread) => CreateUpdateChanged(new[] { newThread });
    }
}
