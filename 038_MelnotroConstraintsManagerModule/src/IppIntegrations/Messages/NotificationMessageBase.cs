using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;

using Infrastructure.Messaging.Interfaces;

using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Messages;

/// <summary>
/// Sender is fixed at construction and stays null when the parameterless constructor is used.
/// </summary>
public class NotificationMessageBase : IMessage, INotification, INotificationMessage
{
    public NotificationMessageBase()
    {
    }

    public NotificationMessageBase(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }

    /// <summary>The host reads a message's code through INotification too: the message's own notification code.</summary>
    public int GetCode() => (this as ITypedNotification)?.GetNotificationCode() ?? 0;
}
