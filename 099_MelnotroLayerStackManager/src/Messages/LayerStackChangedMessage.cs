/*
 * Same data as the other stack messages, a document Guid and a stack Guid, distinguished by type
 * alone.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerStackChangedMessage : LayerStackMessageBase
    {
        public LayerStackChangedMessage(object sender, Guid documentId, Guid stackId)
            : base(sender, documentId, stackId)
        {
        }
    }
}
