/*
 * Message carrying only its sender; its type alone signals a request to retrieve layer colors.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;

public class AdvancedSettingsRetrieveLayerColorsMessage : IMessage
{
    public AdvancedSettingsRetrieveLayerColorsMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
