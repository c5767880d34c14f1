using Melnotro.VariantManager.Contracts.Integration;
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.VariantManager.IppIntegration.Messages
{
    /// <summary>
    /// Common base for the view notifications. Sender stays null when the parameterless constructor
    /// is used.
    /// </summary>
    public class NotificationMessageBase : IMessage, RT_ClientServerInterface.INotification, INotificationMessage
    {
        public NotificationMessageBase()
        {
        }

        public NotificationMessageBase(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }

        /// <summary>
        /// The host reads a message's code through INotification too: the code the message gives
        /// as a view notification.
        /// </summary>
        public int GetCode() => (this as IViewNotification)?.GetCode() ?? 0;
    }
}
