/*
 * A message that reports the selected via span of a document. It carries the document id and a
 * nullable ViaSpanId, both read-only after construction.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedViaSpanChangedMessage : MessageBase
    {
        public SelectedViaSpanChangedMessage(object sender, Guid documentId, ViaSpanId? selectedViaSpanId) : base(sender)
        {
            DocumentId = documentId;
            SelectedViaSpanId = selectedViaSpanId;
        }

        public Guid DocumentId { get; }

        public ViaSpanId? SelectedViaSpanId { get; }
    }
}
