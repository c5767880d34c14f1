/*
 * Common base of the transaction stage infos; it fixes the transaction kind at construction and
 * exposes it read-only.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages.Infos
{
    public abstract class TransactionInfo
    {
        public TransactionInfo(TransactionKind transactionKind)
        {
            TransactionKind = transactionKind;
        }

        public TransactionKind TransactionKind { get; }
    }

}
