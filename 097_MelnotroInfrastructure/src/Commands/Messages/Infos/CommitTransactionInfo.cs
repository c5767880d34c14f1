/*
 * Commit-stage transaction info; like the after-commit info, it also records whether any changes
 * were made.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages.Infos
{
    public class CommitTransactionInfo : TransactionInfo
    {
        public CommitTransactionInfo(TransactionKind transactionKind, bool wasChanges) : base(transactionKind)
        {
            WasChanges = wasChanges;
        }

        public bool WasChanges { get; }
    }
}
