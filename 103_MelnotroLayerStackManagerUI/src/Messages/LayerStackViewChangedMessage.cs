/*
 * A message that reports a layer stack view change for one document, identified by a read-only
 * DocumentId set at construction.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class LayerStackViewChangedMessage : MessageBase
    {
        public LayerStackViewChangedMessage(object sender, Guid documentId) : base(sender)
        {
            DocumentId = documentId;
        }

        public Guid DocumentId { get; }
    }
}
