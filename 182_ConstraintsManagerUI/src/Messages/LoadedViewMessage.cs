/*
 * Immutable IMessage carrying a sender object and a LoadedViewType, both fixed at construction.
 */
using ConstraintsManager.UI.Enums;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.Messages;

public class LoadedViewMessage : IMessage
{
    public LoadedViewMessage(object sender, LoadedViewType viewType)
    {
        Sender = sender;
        ViewType = viewType;
    }

    public object Sender { get; }

    public LoadedViewType ViewType { get; }
}
