/*
 * A message sent when the selection changes. It reports the shared view notification type with
 * code 0 and no data. The explicit IViewNotification.GetCode forwards to the same code, so both
 * ways of reading it agree.
 */
using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Messages;

public class SelectionChangedMessage : NotificationMessageBase, IViewNotification, INotification, ITypedNotification
{
    public SelectionChangedMessage()
    {
    }

    public SelectionChangedMessage(object sender) : base(sender)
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
        // Zero is this message's real code, not a missing value, so receivers must not treat 0 as
        // unset.
        return 0;
    }

    public object GetNotificationData()
    {
        return null;
    }
}
