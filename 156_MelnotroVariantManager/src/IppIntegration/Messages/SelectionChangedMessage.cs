/*
 * This message is sent for a SelectionChanged notification. It carries only the sender, and
 * GetNotificationData returns null.
 */
using RT_ClientServerInterface;

namespace Melnotro.VariantManager.IppIntegration.Messages
{
    public class SelectionChangedMessage : NotificationMessageBase, RT_ClientServerInterface.IViewNotification, INotification, ITypedNotification
    {
        public SelectionChangedMessage()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves Sender null, while this one records who raised the
        /// change.
        /// </summary>
        public SelectionChangedMessage(object sender)
            : base(sender)
        {

        }

        int RT_ClientServerInterface.IViewNotification.GetCode()
        {
            return this.GetNotificationCode();
        }

        public string GetNotificationType()
        {
            return "melnotro.dxp.view";
        }


        public int GetNotificationCode()
        {
            // Code 0 marks a selection change among the messages that use this type string.
            return 0;
        }

        public object GetNotificationData()
        {
            return null;
        }
    }
}
