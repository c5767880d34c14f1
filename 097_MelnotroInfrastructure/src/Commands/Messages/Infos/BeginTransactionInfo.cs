/*
 * Marks the start of a transaction and holds only the transaction kind.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages.Infos
{
    public class BeginTransactionInfo : TransactionInfo
    {
        public BeginTransactionInfo(TransactionKind transactionKind) : base(transactionKind)
        {
        }
    }
}
