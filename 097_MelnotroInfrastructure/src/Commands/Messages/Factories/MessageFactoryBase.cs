/*
 * Base for factories that turn a command into property changes or messages. Both hooks do nothing
 * here, so subclasses override only the ones they need. The property accessor provider is filled
 * by MEF import, so PropertyNameIs works only after composition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages.Factories
{
    public abstract class MessageFactoryBase : IMessageFactory
    {
        /// <summary>
        /// Set by MEF composition, not by the constructor, so it stays null until imports are
        /// satisfied.
        /// </summary>
        [Import] private IPropertyAccessorProvider propertyAccessorProvider;

        public MessageFactoryBase()
        {
        }

        public virtual void GetCommandChanges(ICommand command, bool invertOperations,
            Action<object /* Owner object*/, PropertyChangeInfo, string /* PropertyName */> addChange)
        {
        }

        public virtual void GetCommandMessages(ICommand command, int contextId, bool invertOperations,
            MessageList messageList)
        {
        }

        public virtual IEqualityComparer<IMessage> GetMessageComparer()
        {
            // Null means this factory supplies no message comparer.
            return null;
        }

        protected bool PropertyNameIs<TObject, TProperty>(Expression<Func<TObject, TProperty>> projection,
            string propertyName)
        {
            return propertyAccessorProvider.PropertyNameIs(projection, propertyName);
        }
    }
}
