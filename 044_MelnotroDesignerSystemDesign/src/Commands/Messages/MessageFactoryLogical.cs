/*
 * Builds message lists for logical commands by passing the command, context id, inversion flag and
 * list straight to a private step for module-entry logical connection changes.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages.Factories;
using global::Infrastructure.Messaging.Implementation;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.Commands.Messages
{
    public class MessageFactoryLogical : MessageFactoryBase
    {
        private void GetModuleEntryLogicalConnectionChangeMessages(ICommand command, int contextId, bool invertOperations, MessageList messageList)
        {
        }

        public override void GetCommandMessages(ICommand command, int contextId, bool invertOperations,
                                                MessageList messageList)
        {
            GetModuleEntryLogicalConnectionChangeMessages(command, contextId, invertOperations, messageList);
        }
    }
}
