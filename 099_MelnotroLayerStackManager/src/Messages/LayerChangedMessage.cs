/*
 * Same content as the other layer messages, a document Guid and a LayerId, told apart only by
 * type.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerChangedMessage : LayerMessageBase
    {
        public LayerChangedMessage(object sender, Guid documentId, LayerId layerId)
            : base(sender, documentId, layerId)
        {
        }
    }
}
