/*
 * A message that reports the selected drill span of a document. Both values are read-only after
 * construction, and the nullable span id may be null.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedDrillSpanChangedMessage : MessageBase
    {
        public SelectedDrillSpanChangedMessage(object sender, Guid documentId, DrillSpanId? selectedDrillSpanId) : base(sender)
        {
            DocumentId = documentId;
            SelectedDrillSpanId = selectedDrillSpanId;
        }

        public Guid DocumentId { get; }

        public DrillSpanId? SelectedDrillSpanId { get; }
    }
}
