/*
 * Event data for OnCommandTransactionStarted, carrying the kind of transaction that began.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Interfaces
{
  public class CommandTransactionEventArgs : System.EventArgs
  {
    public CommandTransactionEventArgs(TransactionKind transactionKind)
    {
      TransactionKind = transactionKind;
    }

    public TransactionKind TransactionKind { get; }
  }
}
