/*
 * A message that announces a new active document, carrying its sender and the id of the document,
 * fixed at construction.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class ActiveDocumentChanged : MessageBase
    {
        public ActiveDocumentChanged(object sender, Guid documentId)
            : base(sender)
        {
            DocumentId = documentId;
        }

        public Guid DocumentId { get; }
    }
}
