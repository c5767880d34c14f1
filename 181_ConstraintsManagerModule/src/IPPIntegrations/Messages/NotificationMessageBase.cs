using ConstraintsManager.Contracts.Integration.IPP;
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.IPPIntegrations.Messages
{
    /// <summary>
    /// Shared base for the messenger notifications. It only records who sent the message.
    /// </summary>
    public class NotificationMessageBase : IMessage, INotification, INotificationMessage
    {
        /// <summary>
        /// Parameterless form leaves Sender null.
        /// </summary>
        public NotificationMessageBase() { }

        public NotificationMessageBase(object sender)
        {
            this.Sender = sender;
        }

        public object Sender { get; }

        /// <summary>
        /// The host reads a message's code through INotification too: the code the message gives
        /// as a view notification.
        /// </summary>
        public int GetCode() => (this as IViewNotification)?.GetCode() ?? 0;
    }
}
