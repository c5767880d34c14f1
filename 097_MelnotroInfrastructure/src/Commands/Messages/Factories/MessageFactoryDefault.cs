/*
 * Default factory for commands that describe themselves. A command holding one property change
 * reports it through addChange, and a command that generates messages adds them to the list; any
 * other command adds nothing.
 */
using System;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Infrastructure.Messaging.Implementation;

namespace Melnotro.Infrastructure.Commands.Messages.Factories
{
    public sealed class MessageFactoryDefault : MessageFactoryBase
    {
        public MessageFactoryDefault()
        {
        }

        public override void GetCommandChanges(ICommand command, bool invertOperations, Action<object, PropertyChangeInfo, string> addChange)
        {
            base.GetCommandChanges(command, invertOperations, addChange);

            if (command is IPropertyChangeInfoHolder changeInfoHolder)
            {
                // Reports the held change info under its owner object and property name, passing
                // the invert flag to Clone instead of handing out the command's own info.
                addChange(changeInfoHolder.Object, changeInfoHolder.ChangeInfo.Clone(invertOperations),
                    changeInfoHolder.PropertyName);
            }
        }

        public override void GetCommandMessages(ICommand command, int contextId, bool invertOperations,
            MessageList messageList)
        {
            base.GetCommandMessages(command, contextId, invertOperations, messageList);

            if (command is IMessageGeneratingCommand messageGeneratingCommand)
            {
                messageGeneratingCommand.AddMessage(messageList);
            }
        }
    }
}
