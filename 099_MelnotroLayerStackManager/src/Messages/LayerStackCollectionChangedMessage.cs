/*
 * Names only the document, not any stack, because it derives directly from DocumentMessageBase.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerStackCollectionChangedMessage : DocumentMessageBase
    {
        public LayerStackCollectionChangedMessage(object sender, Guid documentId)
            : base(sender, documentId)
        {
        }
    }
}
