/*
 * Event data carrying the selected CommentThread, fixed at construction and exposed read-only.
 */
using System;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Events
{
    public class SelectedThreadArgs : EventArgs
    {
        public CommentThread Thread { get; }

        public SelectedThreadArgs(CommentThread thread)
        {
            Thread = thread;
        }
    }
}
