/*
 * Abstract base adding a read-only stack Guid; besides the stack messages, the drill span and
 * layer collection messages build on it.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public abstract class LayerStackMessageBase : DocumentMessageBase
    {
        public LayerStackMessageBase(object sender, Guid documentId, Guid stackId)
            : base(sender, documentId)
        {
            StackId = stackId;
        }

        public Guid StackId { get; }
    }
}
