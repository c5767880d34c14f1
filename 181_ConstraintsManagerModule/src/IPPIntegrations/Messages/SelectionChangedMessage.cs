/*
 * Tells the host that the selection changed. Code 0 marks it among the three messages that share
 * one type string, and it carries no data.
 */
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.IPPIntegrations.Messages
{
    public class SelectionChangedMessage : NotificationMessageBase, IViewNotification
    {
        public SelectionChangedMessage()
        {
        }

        public SelectionChangedMessage(object sender) : base(sender)
        {
        }

        /// <summary>
        /// NotificationMessageBase.GetCode reaches this through IViewNotification, so both code
        /// paths give 0.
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
            return 0;
        }

        public object GetNotificationData()
        {
            return null;
        }
    }
}
