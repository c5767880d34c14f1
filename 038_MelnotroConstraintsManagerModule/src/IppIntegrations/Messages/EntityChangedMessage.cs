/*
 * A message sent when an entity changes. It reports the shared view notification type with code 1
 * and no data. The explicit IViewNotification.GetCode forwards to the same code, so both ways of
 * reading it agree.
 */
using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Messages;

public class EntityChangedMessage : NotificationMessageBase, IViewNotification, INotification, ITypedNotification
{
    public EntityChangedMessage()
    {
    }

    public EntityChangedMessage(object sender) : base(sender)
    {
    }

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
        // This value tells it apart from the other messages that share the same type string.
        return 1;
    }

    public object GetNotificationData()
    {
        return null;
    }
}
