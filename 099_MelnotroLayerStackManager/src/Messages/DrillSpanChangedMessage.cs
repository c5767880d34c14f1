/*
 * Same shape as the other drill span messages: a document Guid plus one DrillSpanId, distinguished
 * only by type.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DrillSpanChangedMessage : DrillSpanMessageBase
    {
        public DrillSpanChangedMessage(object sender, Guid documentId, DrillSpanId drillSpanId)
            : base(sender, documentId, drillSpanId)
        {
        }
    }
}
