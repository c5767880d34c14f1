/*
 * Carries document and stack Guids from LayerStackMessageBase and declares no members of its own.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class LayerStackAddedMessage : LayerStackMessageBase
    {
        public LayerStackAddedMessage(object sender, Guid documentId, Guid stackId)
            : base(sender, documentId, stackId)
        {
        }
    }
}
