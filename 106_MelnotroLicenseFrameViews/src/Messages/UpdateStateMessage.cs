/*
 * Messenger message carrying its sender and a 64-bit state code, both fixed at construction.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.Messages
{
    internal class UpdateStateMessage : IMessage
    {
        public UpdateStateMessage(object sender, long code)
        {
            this.Sender = sender;
            this.Code = code;
        }

        public object Sender { get; }

        public long Code { get; }
    }
}
