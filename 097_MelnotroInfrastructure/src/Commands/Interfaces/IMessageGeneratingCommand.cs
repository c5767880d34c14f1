/*
 * A command that adds its own messages to a supplied message list.
 */
using Infrastructure.Messaging.Implementation;

namespace Melnotro.Infrastructure.Commands.Interfaces
{
    public interface IMessageGeneratingCommand
    {
        void AddMessage( MessageList messageList );
    }
}
