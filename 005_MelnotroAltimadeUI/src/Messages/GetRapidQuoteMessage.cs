/*
 * Carries only the sender, fixed at construction, as an IMessage for the messenger.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Altimade.UI.Messages
{
    public class GetRapidQuoteMessage : IMessage
    {
        public GetRapidQuoteMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
