/*
 * Reports a transaction stage within a command context; the TransactionInfo subtype, such as
 * begin, commit or rollback, tells which stage.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages.Infos;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public class CommandTransactionMessage : ContextMessageBase, ICommandTransactionMessage
    {
        public CommandTransactionMessage(ICommandContext context, object sender, TransactionInfo info) : base(context,
            sender)
        {
            Info = info;
        }

        public TransactionInfo Info { get; }
    }
}
