/*
 * Holds the document Guid and DrillSpanId from DrillSpanMessageBase and adds no members, so only
 * its type differs.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DrillSpanRemovedMessage : DrillSpanMessageBase
    {
        public DrillSpanRemovedMessage(object sender, Guid documentId, DrillSpanId drillSpanId)
            : base(sender, documentId, drillSpanId)
        {
        }
    }
}
