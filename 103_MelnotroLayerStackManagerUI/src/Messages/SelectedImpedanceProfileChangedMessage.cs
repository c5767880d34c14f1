/*
 * A message that reports the impedance profile selected in a document. It carries a document Guid
 * and a nullable profile Guid, which may be null; both are read-only after construction.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedImpedanceProfileChangedMessage: MessageBase
    {
        public SelectedImpedanceProfileChangedMessage(object sender, Guid documentId, 
            Guid? selectedImpedanceProfileId)
            : base(sender)
        {
            DocumentId = documentId;
            SelectedImpedanceProfileId = selectedImpedanceProfileId;
        }
        
        public Guid DocumentId { get; }
        
        public Guid? SelectedImpedanceProfileId { get; }
    }
}
