/*
 * Message carrying only its sender; its type alone signals a save-as-default request to whoever
 * handles it.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;

public class AdvancedSettingsSaveAsDefaultMessage : IMessage
{
    public AdvancedSettingsSaveAsDefaultMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
