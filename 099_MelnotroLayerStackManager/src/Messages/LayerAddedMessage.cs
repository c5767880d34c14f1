/*
 * Holds a document Guid and a LayerId from LayerMessageBase; the type itself is its only added
 * meaning.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerAddedMessage : LayerMessageBase
    {
        public LayerAddedMessage(object sender, Guid documentId, LayerId layerId)
            : base(sender, documentId, layerId)
        {
        }
    }
}
