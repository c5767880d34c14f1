/*
 * Tells the host that display units changed. It shares one notification type string with the
 * selection and entity messages, is told apart from them by code 2, and carries no data.
 */
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.IPPIntegrations.Messages
{
    public class DisplayUnitsChangedMessage : NotificationMessageBase, IViewNotification
    {
        public DisplayUnitsChangedMessage()
        {
        }

        public DisplayUnitsChangedMessage(object sender) : base(sender)
        {
        }

        /// <summary>
        /// NotificationMessageBase.GetCode reaches this through IViewNotification, so both code
        /// paths give 2.
        /// </summary>
        int IViewNotification.GetCode()
        {
            return GetNotificationCode();
        }

        public string GetNotificationType()
        {
            return "melnotro.dxp.view";
        }

        public int GetNotificationCode()
        {
            return 2;
        }

        public object GetNotificationData()
        {
            return null;
        }
    }
}
