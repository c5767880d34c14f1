using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// An application preference changed; OptionName names it.
/// </summary>
public class ApplicationPreferencesChangedMessage : IMessage
{
    public ApplicationPreferencesChangedMessage(object sender, string optionName)
    {
        Sender = sender;
        OptionName = optionName;
    }

    public object Sender { get; }

    public string OptionName { get; }
}
