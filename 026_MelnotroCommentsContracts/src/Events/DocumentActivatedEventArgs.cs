/*
 * Carries the newly active IDocumentInfo for the ActiveDocumentChanged event of
 * IProjectCommentServiceInternal.
 */
using System;

namespace Melnotro.Comments.Contracts.Events
{
    public class DocumentActivatedEventArgs : EventArgs
    {
        public DocumentActivatedEventArgs(IDocumentInfo document)
        {
            Document = document;
        }

        public IDocumentInfo Document { get; }
    }
}
