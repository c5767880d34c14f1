/*
 * Base for messages that carry the command context they came from.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public interface IContextMessage : IMessage
    {
        ICommandContext Context { get; }
    }
}
