/*
 * Marks a rolled-back transaction and carries nothing beyond the transaction kind.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages.Infos
{
    public class RollbackTransactionInfo : TransactionInfo
    {
        public RollbackTransactionInfo(TransactionKind transactionKind) : base(transactionKind)
        {
        }
    }
}
