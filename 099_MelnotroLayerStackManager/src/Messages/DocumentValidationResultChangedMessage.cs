/*
 * Document message with no members of its own; only the sender and document Guid travel with it.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DocumentValidationResultChangedMessage : DocumentMessageBase
    {
        public DocumentValidationResultChangedMessage(object sender, Guid documentId)
            : base(sender, documentId)
        {
        }
    }
}
