/*
 * Event data reporting a DrawingItemPlaceProcessStatus for the comment thread named by
 * CommentThreadId, both fixed at construction.
 */
using System;

namespace Melnotro.Comments.Contracts.Events
{
    public class DrawingItemPlaceProcessEventArgs : EventArgs
    {
        public DrawingItemPlaceProcessEventArgs(string commentThreadId, DrawingItemPlaceProcessStatus status)
        {
            CommentThreadId = commentThreadId;
            Status = status;
        }

        public string CommentThreadId { get; }
        public DrawingItemPlaceProcessStatus Status { get; }
    }
}
