/*
 * Message reporting a group of property changes on one object, held as ObjectPropertiesChanges,
 * within a command context.
 */
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public interface IObjectPropertiesChangeMessage : IContextMessage, IMessage
    {
        object Object { get; }
        ObjectPropertiesChanges Changes { get; }
    }
}
