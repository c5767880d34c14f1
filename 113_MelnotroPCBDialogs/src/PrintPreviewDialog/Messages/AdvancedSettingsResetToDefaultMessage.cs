/*
 * Message carrying only its sender; its type alone signals the reset-to-default request to whoever
 * handles it.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;

public class AdvancedSettingsResetToDefaultMessage : IMessage
{
    public AdvancedSettingsResetToDefaultMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
