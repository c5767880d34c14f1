/*
 * This message is sent when display units change. The host can read its code both as a view
 * notification and, through NotificationMessageBase, as a plain notification.
 */
using RT_ClientServerInterface;

namespace Melnotro.VariantManager.IppIntegration.Messages
{
    public class DisplayUnitsChangedMessage : NotificationMessageBase, RT_ClientServerInterface.IViewNotification, INotification, ITypedNotification
    {
        public DisplayUnitsChangedMessage()
        {
        }

        public DisplayUnitsChangedMessage(object sender)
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
            // Code 2 sets this message apart from the selection (0) and entity-changed (1)
            // messages, which share its type string.
            return 2;
        }

        public object GetNotificationData()
        {
            return null;
        }
    }
}
