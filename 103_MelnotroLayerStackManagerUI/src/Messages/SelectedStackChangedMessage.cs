/*
 * A message that reports the selected stack of a document. The stack Guid is nullable and may be
 * null; both ids are read-only.
 */
using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class SelectedStackChangedMessage : MessageBase
    {
        public SelectedStackChangedMessage(object sender, Guid documentId, Guid? selectedStackId) : base(sender)
        {
            DocumentId = documentId;
            SelectedStackId = selectedStackId;
        }

        public Guid DocumentId { get; }

        public Guid? SelectedStackId { get; }
    }
}
