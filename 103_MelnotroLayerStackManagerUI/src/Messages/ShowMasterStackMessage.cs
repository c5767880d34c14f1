/*
 * A message that carries a document id and a Show flag for that document's master stack, both
 * fixed at construction.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class ShowMasterStackMessage : MessageBase
    {
        public ShowMasterStackMessage(object sender, Guid documentId, bool show) : base(sender)
        {
            DocumentId = documentId;
            Show = show;
        }

        public Guid DocumentId { get; }

        public bool Show { get; }
    }
}
