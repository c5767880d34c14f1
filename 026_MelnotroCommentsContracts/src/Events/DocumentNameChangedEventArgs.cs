/*
 * Event data holding a document's full name before and after a rename, both fixed at construction.
 */
using System;

namespace Melnotro.Comments.Contracts.Events
{
    public class DocumentNameChangedEventArgs : EventArgs
    {
        public DocumentNameChangedEventArgs(string oldFullName, string newFullName)
        {
            OldFullName = oldFullName;
            NewFullName = newFullName;
        }

        public string OldFullName { get; }
        public string NewFullName { get; }
    }
}
