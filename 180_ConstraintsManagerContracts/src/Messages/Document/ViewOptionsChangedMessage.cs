using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// A view option (ShowDefaultValues, ShowOnlyObjectsCustomValues) was switched.
/// </summary>
public class ViewOptionsChangedMessage : IMessage
{
    public ViewOptionsChangedMessage(object sender, string optionName)
    {
        Sender = sender;
        OptionName = optionName;
    }

    public object Sender { get; }

    public string OptionName { get; }
}
