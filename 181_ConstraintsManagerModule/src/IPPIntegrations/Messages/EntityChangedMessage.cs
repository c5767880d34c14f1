/*
 * Tells the host that the current entity changed, and is sent by IPPIntegrationService.Notify.
 * Code 1 separates it from the other two messages with the same type string, and it carries no
 * data.
 */
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.IPPIntegrations.Messages
{
    public class EntityChangedMessage : NotificationMessageBase, IViewNotification
    {
        public EntityChangedMessage()
        {
        }

        public EntityChangedMessage(object sender) : base(sender)
        {
        }

        /// <summary>
        /// NotificationMessageBase.GetCode reaches this through IViewNotification, so both code
        /// paths give 1.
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
            return 1;
        }

        public object GetNotificationData()
        {
            return null;
        }
    }
}
