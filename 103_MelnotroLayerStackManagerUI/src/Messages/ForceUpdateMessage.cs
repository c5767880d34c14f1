/*
 * A message with no payload of its own, carrying only the sender passed to the base.
 */
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.UI.Messages
{
    public class ForceUpdateMessage : MessageBase
    {
        public ForceUpdateMessage(object sender)
            : base(sender)
        {
        }
    }
}
