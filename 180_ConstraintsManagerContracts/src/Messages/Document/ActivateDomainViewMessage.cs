using ConstraintsManager.Contracts.DataModels;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// Asks the document's editor to show the view of a data domain.
/// </summary>
public class ActivateDomainViewMessage : IMessage
{
    public ActivateDomainViewMessage(object sender, DataDomain domain)
    {
        Sender = sender;
        Domain = domain;
    }

    public object Sender { get; }

    public DataDomain Domain { get; }
}
