/*
 * Ties a document to a messenger and a command context. The constructor builds the command
 * context, then registers message factories and assistants through virtual methods a subclass can
 * extend. Each registered object has its imports filled first. Transaction messages come back
 * through EventsAssistant to HandleCommandTransactionEvent. That method raises
 * OnCommandTransactionStarted on begin and OnContextChanged on a commit that had changes.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Messages.Factories;
using Melnotro.Infrastructure.Commands.Messages.Infos;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Implementation.Assistants;
using Melnotro.Infrastructure.Interfaces;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Implementation
{
  public class DocumentContext : IDocumentContext
  {
    private readonly IComponentCompositionService compositionService;
    private readonly Commands.Implementation.CommandContext commandContext;
    /// <summary>
    /// Keeps the registered assistants referenced for as long as the context lives.
    /// </summary>
    readonly List<DocumentContextAssistantBase> assistants = new List<DocumentContextAssistantBase>();

    public DocumentContext(IComponentCompositionService compositionService, IMessenger messenger)
    {
      this.compositionService = compositionService;
      Messenger = messenger;

      // Created before registration, because RegisterMessageFactory registers each factory with
      // it.
      commandContext = new Commands.Implementation.CommandContext(this, compositionService);

      // These virtual calls run during construction, so an override runs before the subclass
      // constructor body. Fields that body sets are not yet assigned.
      RegisterMessageFactories();
      RegisterAssistants();
    }

    public Commands.Interfaces.ICommandContext CommandContext => commandContext;

    protected void RegisterMessageFactory(MessageFactoryBase messageFactory)
    {
      compositionService?.SatisfyImportsOnce(messageFactory);
      commandContext.RegisterMessageFactory(messageFactory);
    }

    protected virtual void RegisterMessageFactories()
    {
      RegisterMessageFactory(new MessageFactoryDefault());
    }

    protected void RegisterAssistant(DocumentContextAssistantBase assistant)
    {
      compositionService?.SatisfyImportsOnce(assistant);
      // Initialize runs before Context is set, so it runs before the assistant's Subscribe.
      assistant.Initialize();
      assistant.Context = this;

      assistants.Add(assistant);
    }

    protected virtual void RegisterAssistants()
    {
      RegisterAssistant(new EventsAssistant());
    }

    IMessenger Messenger { get; }

    public void SendMessage<T>(T message) where T : IMessage
    {
      Messenger.Send(message);
    }

    /// <summary>
    /// A failed send is reported as an ExceptionOccurredMessage instead. If that send also throws,
    /// the exception propagates.
    /// </summary>
    public void SendMessageSafe<T>(T message) where T : IMessage
    {
      try
      {
        SendMessage(message);
      }
      catch (Exception e)
      {
        SendMessage(new ExceptionOccurredMessage(this, e));
      }
    }

    public void SendTypedMessageSafe(ITypedMessage typedMessage)
    {
      try
      {
        typedMessage.Send(Messenger);

        // Object-property change messages are sent a second time with the changed object passed
        // in.
        if (typedMessage.Message is IObjectPropertiesChangeMessage message)
          typedMessage.Send(Messenger, message.Object);
      }
      catch (Exception e)
      {
        SendMessage(new ExceptionOccurredMessage(this, e));
      }
    }

    public void AddListener<T>(object recipient, Action<T> action) where T : IMessage
    {
      Messenger.Register(recipient, action);
    }

    public void AddListener<T>(object recipient, object token, Action<T> action) where T : IMessage
    {
      Messenger.Register(recipient, token, action);
    }

    public void AddListener<T>(object recipient, bool receiveDerivedMessagesToo, Action<T> action) where T : IMessage
    {
      Messenger.Register(recipient, receiveDerivedMessagesToo, action);
    }

    public void RemoveListener(object recipient)
    {
      Messenger.Unregister(recipient);
    }

    public void RemoveListener<T>(object recipient) where T : IMessage
    {
      Messenger.Unregister<T>(recipient);
    }

    public void RemoveListener<T>(object recipient, Action<T> action) where T : IMessage
    {
      Messenger.Unregister(recipient, action);
    }

    public void RemoveListener<T>(object recipient, object token, Action<T> action) where T : IMessage
    {
      Messenger.Unregister(recipient, token, action);
    }

    public event DocumentContextChangedEventHandler OnContextChanged;

    private void RaiseContextChanged()
    {
      OnContextChanged?.Invoke(this, new DocumentContextChangedEventArgs());
    }

    public event CommandTransactionEventHandler OnCommandTransactionStarted;

    void RaiseCommandTransactionStarted(TransactionKind transactionKind)
    {
      OnCommandTransactionStarted?.Invoke(this, new CommandTransactionEventArgs(transactionKind));
    }

    public void HandleCommandTransactionEvent(TransactionInfo transactionInfo)
    {
      // Other info kinds are ignored, and a commit without changes raises nothing.
      if (transactionInfo is BeginTransactionInfo beginTransactionInfo)
      {
        RaiseCommandTransactionStarted(beginTransactionInfo.TransactionKind);
      }
      else if (transactionInfo is CommitTransactionInfo commitTransactionInfo)
      {
        if (commitTransactionInfo.WasChanges)
          RaiseContextChanged();
      }
    }
  }
}
