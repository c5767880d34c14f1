/*
 * Dispatches each message to the handler that a constructor registered for its message type. Every
 * invalidator starts with a handler that refreshes properties after a transaction commit that
 * changed something. The document context is set through Initialize and read by the handlers only
 * when they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Infrastructure.Commands.Messages.Infos;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

public abstract class InvalidatorBase : IGraphicalInvalidator
{
    protected Melnotro.Infrastructure.Implementation.DocumentContext Context { get; private set; }

    /// <summary>
    /// Keys are exact runtime message types, so a message derived from a registered type is not
    /// dispatched.
    /// </summary>
    private readonly Dictionary<Type, Action<IMessage>> messageTypeToActions = new Dictionary<Type, Action<IMessage>>();
    
    protected InvalidatorBase()
    {
        // Registered before any subclass constructor runs, so subclasses cannot replace this
        // handler.
        this.Register<CommandTransactionMessage>(this.ProcessCommitTransaction());
    }

    /// <summary>
    /// The first registration for a message type wins, and later ones are silently dropped.
    /// </summary>
    protected void Register<TMessage>(Action<TMessage> action) where TMessage : IMessage
    {
        var messageType = typeof(TMessage);
        if (!this.messageTypeToActions.ContainsKey(messageType))
        {
            // The cast always succeeds, because ProcessMessage only invokes the wrapper when the
            // message's runtime type equals the key.
            this.messageTypeToActions.Add(messageType, message => action((TMessage)message));
        }
    }

    public virtual bool IsRegistered(IMessage message)
    {
        var messageType = message.GetType();
        return this.messageTypeToActions.ContainsKey(messageType);
    }
    
    /// <summary>
    /// A message type with no registered handler is ignored.
    /// </summary>
    public virtual void ProcessMessage(IMessage message)
    {
        var messageType = message.GetType();
        if (this.messageTypeToActions.TryGetValue(messageType, out var action))
        {
            action(message);
        }
    }

    /// <summary>
    /// The assistant also calls this with null on unsubscribe, so a handler run afterwards sees no
    /// context.
    /// </summary>
    public void Initialize(Melnotro.Infrastructure.Implementation.DocumentContext context)
    {
        this.Context = context;
    }
    
    private Action<CommandTransactionMessage> ProcessCommitTransaction()
    {
        return message =>
        {
            // Transaction messages carrying any other info, or a commit with no changes, do
            // nothing.
            if (message.Info is AfterCommitTransactionInfo info && info.WasChanges)
            {
                 InvalidateBehaviour.InvalidateProperties(this.Context);
            }
        };
    }
}
