/*
 * Extends MessageBase with the command context the message belongs to, alongside its sender.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public abstract class ContextMessageBase : MessageBase, IContextMessage
    {
        public ContextMessageBase(ICommandContext context, object sender) : base(sender)
        {
            Context = context;
        }

        public ICommandContext Context { get; }
    }
}
