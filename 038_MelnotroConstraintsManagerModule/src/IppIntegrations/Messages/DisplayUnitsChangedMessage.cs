/*
 * A message sent when display units change. It reports the shared view notification type with code
 * 2, which distinguishes it from the selection (0), entity (1) and validation (3) messages, and it
 * carries no data.
 */
using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Messages;

public class DisplayUnitsChangedMessage : NotificationMessageBase, IViewNotification, INotification, ITypedNotification
{
    public DisplayUnitsChangedMessage()
    {
    }

    public DisplayUnitsChangedMessage(object sender) : base(sender)
    {
    }

    /// <summary>
    /// The explicit interface member forwards to GetNotificationCode, so both ways of reading the
    /// code return 2.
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
        // There is no payload, so receivers have only the code and Sender to work with.
        return null;
    }
}
