/*
 * Turns a command into change records or messages, either as applied or inverted, and supplies the
 * comparer used to tell messages apart.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages.Factories
{
    public interface IMessageFactory
    {
        /// <summary>
        /// Each change is reported through the addChange callback with the object, its change info
        /// and the property name, instead of being returned.
        /// </summary>
        void GetCommandChanges( ICommand command, bool invertOperations, Action<object, PropertyChangeInfo, string> addChange );
        void GetCommandMessages( ICommand command, int contextId, bool invertOperations, MessageList messageList );
        IEqualityComparer<IMessage> GetMessageComparer();
    }
}
