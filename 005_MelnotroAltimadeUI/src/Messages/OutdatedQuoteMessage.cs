using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Altimade.UI.Messages
{
    /// <summary>
    /// Сообщениие об устаревшем расчёте стоимости размещения заказа
    /// </summary>
    public class OutdatedQuoteMessage : IMessage
    {
        public OutdatedQuoteMessage(object sender)
        {
            // Stored as given; a null sender is accepted without any check.
            Sender = sender;
        }

        public object Sender { get; }
    }
}
