/*
 * Abstract base for messages that point at one drill span; it adds a read-only DrillSpanId to the
 * inherited document Guid.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public abstract class DrillSpanMessageBase : DocumentMessageBase
    {
        public DrillSpanMessageBase(object sender, Guid documentId, DrillSpanId drillSpanId)
            : base(sender, documentId)
        {
            this.DrillSpanId = drillSpanId;
        }

        public DrillSpanId DrillSpanId { get; }
    }
}
