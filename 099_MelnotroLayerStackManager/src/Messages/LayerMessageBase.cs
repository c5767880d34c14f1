/*
 * Abstract base adding a read-only LayerId to document messages; the layer added, changed and
 * removed messages all build on it.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public abstract class LayerMessageBase : DocumentMessageBase
    {
        public LayerMessageBase(object sender, Guid documentId, LayerId layerId)
            : base(sender, documentId)
        {
            this.LayerId = layerId;
        }

        public LayerId LayerId { get; }
    }
}
