using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.System;

/// <summary>
/// An application preference changed; PreferenceName names it.
/// </summary>
public class ApplicationPreferencesChangedMessage : IMessage
{
    public ApplicationPreferencesChangedMessage(object sender, string preferenceName)
    {
        Sender = sender;
        PreferenceName = preferenceName;
    }

    public object Sender { get; }

    public string PreferenceName { get; }
}
