/*
 * Holds the document and stack Guids set by LayerStackMessageBase, with no extra members; its type
 * is the signal.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerStackRemovedMessage : LayerStackMessageBase
    {
        public LayerStackRemovedMessage(object sender, Guid documentId, Guid stackId)
            : base(sender, documentId, stackId)
        {
        }
    }
}
