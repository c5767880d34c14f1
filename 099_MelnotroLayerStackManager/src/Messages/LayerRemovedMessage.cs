/*
 * Carries the document Guid and LayerId from LayerMessageBase and adds no members, so only its
 * type differs.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerRemovedMessage : LayerMessageBase
    {
        public LayerRemovedMessage(object sender, Guid documentId, LayerId layerId)
            : base(sender, documentId, layerId)
        {
        }
    }
}
