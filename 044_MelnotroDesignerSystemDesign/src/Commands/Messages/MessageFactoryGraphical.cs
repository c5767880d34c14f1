/*
 * Turns commands into graphical messages. Only a command implementing IInvalidateVisualCommand
 * yields a message: an InvalidateVisualMessage carrying its sender, target, logical target, type
 * and items type. Any other command adds nothing.
 */
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages.Factories;
using global::Infrastructure.Messaging.Implementation;

namespace Melnotro.Designer.SystemDesign.Commands.Messages
{
    public class MessageFactoryGraphical : MessageFactoryBase
    {
        /// <summary>
        /// Creates graphical messages for the specified command.
        /// </summary>
        public override void GetCommandMessages(ICommand command, int contextId, bool invertOperations,
                                                MessageList messageList)
        {
            // contextId and invertOperations are not read here, so do and undo build the same
            // message.
            if (command is IInvalidateVisualCommand invalidateVisualCommand)
            {
                messageList.Add<IInvalidateVisualMessage>(new InvalidateVisualMessage(invalidateVisualCommand.Sender, invalidateVisualCommand.Target,
                                                            invalidateVisualCommand.LogicalTarget,
                                                            invalidateVisualCommand.Type, invalidateVisualCommand.ItemsType));
                return;
            }

        }
    }
}
