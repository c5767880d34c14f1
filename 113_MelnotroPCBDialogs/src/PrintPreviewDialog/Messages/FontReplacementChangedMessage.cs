/*
 * Message reporting a font replacement change: the sender plus a bool State giving the new
 * setting.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;

internal class FontReplacementChangedMessage : IMessage
{
    public FontReplacementChangedMessage(object sender, bool state)
    {
        Sender = sender;
        State = state;
    }

    public object Sender { get; }
    public bool State { get; }
}
