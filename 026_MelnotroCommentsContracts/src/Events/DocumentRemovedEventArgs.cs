/*
 * Data for the DocumentRemoved event: the removed document's name and its managed project GUID,
 * both plain strings fixed at construction.
 */
using System;

namespace Melnotro.Comments.Contracts.Events
{
    public class DocumentRemovedEventArgs : EventArgs
    {
        public DocumentRemovedEventArgs(string documentName, string managedProjectGuid)
        {
            DocumentName = documentName;
            ManagedProjectGuid = managedProjectGuid;
        }

        public string DocumentName { get; }
        public string ManagedProjectGuid { get; }
    }
}
