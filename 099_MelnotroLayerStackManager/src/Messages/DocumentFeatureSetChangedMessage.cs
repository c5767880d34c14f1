/*
 * Another document message with no extra data: sender and document Guid only, told apart by its
 * type.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DocumentFeatureSetChangedMessage : DocumentMessageBase
    {
        public DocumentFeatureSetChangedMessage(object sender, Guid documentId)
            : base(sender, documentId)
        {
        }
    }
}
