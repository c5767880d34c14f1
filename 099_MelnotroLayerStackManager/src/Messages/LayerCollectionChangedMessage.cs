/*
 * Targets a layer stack by Guid rather than a single layer, because it builds on
 * LayerStackMessageBase.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerCollectionChangedMessage : LayerStackMessageBase
    {
        public LayerCollectionChangedMessage(object sender, Guid documentId, Guid stackId)
            : base(sender, documentId, stackId)
        {
        }
    }
}
