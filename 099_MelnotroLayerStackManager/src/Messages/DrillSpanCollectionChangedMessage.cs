/*
 * Derives from LayerStackMessageBase, so it names a document and a stack by Guid but no single
 * drill span.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DrillSpanCollectionChangedMessage : LayerStackMessageBase
    {
        public DrillSpanCollectionChangedMessage(object sender, Guid documentId, Guid stackId)
            : base(sender, documentId, stackId)
        {
        }
    }
}
