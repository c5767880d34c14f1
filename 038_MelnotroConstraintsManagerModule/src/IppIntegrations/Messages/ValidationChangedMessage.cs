/*
 * A message sent when validation state changes. It reports the shared view notification type with
 * code 3 and no data. The explicit IViewNotification.GetCode forwards to the same code, so both
 * ways of reading it agree.
 */
using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Messages;

public class ValidationChangedMessage : NotificationMessageBase, IViewNotification, INotification, ITypedNotification
{
    public ValidationChangedMessage()
    {
    }

    public ValidationChangedMessage(object sender) : base(sender)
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
        // This value tells it apart from the selection (0), entity (1) and display-units (2)
        // messages.
        return 3;
    }

    public object GetNotificationData()
    {
        return null;
    }
}
