/*
 * A message that reports the transmission line selected in a document. It carries the document id
 * and a nullable TransmissionLineId, which may be null, both fixed at construction.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedTransmissionLineChangedMessage: MessageBase
    {
        public SelectedTransmissionLineChangedMessage(object sender, Guid documentId, 
            TransmissionLineId? selectedTransmissionLineId)
            : base(sender)
        {
            DocumentId = documentId;
            SelectedTransmissionLineId = selectedTransmissionLineId;
        }
        
        public Guid DocumentId { get; }
        
        public TransmissionLineId? SelectedTransmissionLineId { get; }
    }
}
