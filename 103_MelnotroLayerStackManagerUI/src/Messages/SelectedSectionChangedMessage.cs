/*
 * A message that reports the selected branch section of a document. It carries the document id and
 * a nullable BranchSectionId, both read-only after construction.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedSectionChangedMessage : MessageBase
    {
        public SelectedSectionChangedMessage(object sender, Guid documentId, BranchSectionId? selectedSectionId) : base(sender)
        {
            DocumentId = documentId;
            SelectedSectionId = selectedSectionId;
        }

        public Guid DocumentId { get; }

        public BranchSectionId? SelectedSectionId { get; }
    }
}
