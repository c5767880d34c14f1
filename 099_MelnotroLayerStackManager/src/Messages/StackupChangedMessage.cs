/*
 * Document-level message with no further identifier: only the sender and document Guid travel with
 * it.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class StackupChangedMessage : DocumentMessageBase
    {
        public StackupChangedMessage(object sender, Guid documentId)
            : base(sender, documentId)
        {
        }
    }
}
