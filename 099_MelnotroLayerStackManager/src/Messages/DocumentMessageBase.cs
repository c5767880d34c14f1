/*
 * Abstract root of the document-scoped messages: it adds an immutable document Guid to the sender
 * that MessageBase receives.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public abstract class DocumentMessageBase : MessageBase
    {
        public DocumentMessageBase(object sender, Guid documentId)
            : base(sender)
        {
            DocumentId = documentId;
        }

        public Guid DocumentId { get; }
    }
}
