/*
 * Implements IMessage to carry a file path together with the object that sent it.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.UI.Messages;

public class SaveFileMessage : IMessage
{
    public SaveFileMessage(object sender, string filePath)
    {
        Sender = sender;
        FilePath = filePath;
    }

    public object Sender { get; }
    public string FilePath { get; }
} 
