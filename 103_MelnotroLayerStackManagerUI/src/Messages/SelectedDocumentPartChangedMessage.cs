/*
 * A message that reports a changed part selection within one document. It carries the document id
 * and the selected part's view id string, which is not checked and may be null.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedDocumentPartChangedMessage : MessageBase
    {
        public SelectedDocumentPartChangedMessage(object sender, Guid documentId, string selectedDocumentPartViewId)
            : base(sender)
        {
            DocumentId = documentId;
            SelectedDocumentPartViewId = selectedDocumentPartViewId;
        }

        public Guid DocumentId { get; }

        public string SelectedDocumentPartViewId { get; }
    }
}
