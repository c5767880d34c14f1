namespace ConstraintsManager.Contracts.Undo;

/// <summary>
/// An open undo transaction; disposing it ends the transaction.
/// </summary>
public interface IUndoTransactionScope : IDisposable
{
}
