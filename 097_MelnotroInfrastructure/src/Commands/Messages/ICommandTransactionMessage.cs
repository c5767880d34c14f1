/*
 * Context message whose payload is a TransactionInfo describing a command transaction.
 */
using Melnotro.Infrastructure.Commands.Messages.Infos;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public interface ICommandTransactionMessage : IContextMessage, IMessage
    {
        TransactionInfo Info { get; }
    }
}
