/*
 * The integration service sends this message for a DataChanged notification. It carries the sender
 * and no data.
 */
using RT_ClientServerInterface;

namespace Melnotro.VariantManager.IppIntegration.Messages
{
    public class EntityChangedMessage : NotificationMessageBase, RT_ClientServerInterface.IViewNotification, INotification, ITypedNotification
    {
        public EntityChangedMessage()
        {
        }

        public EntityChangedMessage(object sender)
            : base(sender)
        {

        }

        /// <summary>
        /// This explicit implementation keeps the view-notification code and GetNotificationCode
        /// from drifting apart.
        /// </summary>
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
            // Code 1 sits between selection (0) and display units (2) under the same type string.
            return 1;
        }

        public object GetNotificationData()
        {
            return null;
        }
    }
}
