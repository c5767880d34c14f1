/*
 * A message that reports the selected layer of a document. The document id is required, and the
 * nullable LayerId may be null.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedLayerChangedMessage : MessageBase
    {
        public SelectedLayerChangedMessage(object sender, Guid documentId, LayerId? selectedLayerId) : base(sender)
        {
            DocumentId = documentId;
            SelectedLayerId = selectedLayerId;
        }

        public Guid DocumentId { get; }

        public LayerId? SelectedLayerId { get; }
    }
}
