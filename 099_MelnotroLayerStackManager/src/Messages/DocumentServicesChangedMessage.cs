/*
 * Carries just the sender and document Guid; subscribers recognise it by its concrete type rather
 * than by any field.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DocumentServicesChangedMessage : DocumentMessageBase
    {
        public DocumentServicesChangedMessage(object sender, Guid documentId)
            : base(sender, documentId)
        {
        }
    }
}
