/*
 * Listens for transaction messages on its context and passes each message's info to the context's
 * HandleCommandTransactionEvent. It removes the same listener when the context is replaced.
 */
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.Infrastructure.Implementation.Assistants
{
  public class EventsAssistant : DocumentContextAssistantBase
  {
    protected override void Subscribe()
    {
      Context.AddListener<ICommandTransactionMessage>(this, CommandTransactionMessageHandler);
    }

    protected override void Unsubscribe()
    {
      Context.RemoveListener<ICommandTransactionMessage>(this, CommandTransactionMessageHandler);
    }

    void CommandTransactionMessageHandler(ICommandTransactionMessage message)
    {
      Context.HandleCommandTransactionEvent(message.Info);
    }
  }
}
