/*
 * Transaction info for the stage after commit, which also records whether the transaction made
 * changes.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages.Infos
{
    public class AfterCommitTransactionInfo : TransactionInfo
    {
        public AfterCommitTransactionInfo(TransactionKind transactionKind, bool wasChanges) : base(transactionKind)
        {
            WasChanges = wasChanges;
        }

        public bool WasChanges { get; }
    }
}
