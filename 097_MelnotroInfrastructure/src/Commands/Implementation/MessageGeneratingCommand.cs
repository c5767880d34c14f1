/*
 * Base for commands whose only effect is adding to a MessageList through AddMessage. Execute and
 * Rollback do nothing.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Infrastructure.Messaging.Implementation;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public abstract class MessageGeneratingCommand : CommandBase, IMessageGeneratingCommand
  {
    public abstract void AddMessage(MessageList messageList);

    public override void Execute()
    {
    }

    public override void Rollback()
    {
    }
  }
}
