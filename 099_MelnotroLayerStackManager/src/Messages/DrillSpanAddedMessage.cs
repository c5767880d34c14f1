/*
 * Carries a document Guid and a DrillSpanId from its base and nothing else, so its type is what
 * sets it apart.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DrillSpanAddedMessage : DrillSpanMessageBase
    {
        public DrillSpanAddedMessage(object sender, Guid documentId, DrillSpanId drillSpanId)
            : base(sender, documentId, drillSpanId)
        {
        }
    }
}
