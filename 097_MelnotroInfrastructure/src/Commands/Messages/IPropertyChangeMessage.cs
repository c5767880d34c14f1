/*
 * Message naming one changed property, tied to its command context.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public interface IPropertyChangeMessage : IContextMessage, IMessage
    {
        string PropertyName { get; }
    }
}
