using System.Collections.Generic;

namespace Melnotro.Infrastructure.Commands.Interfaces
{
    /// <summary>
    /// Command context is controlling state of document. All changes should be performed
    /// using ICommand interface, and placed to command context using Execute method.
    /// </summary>
    public interface ICommandContext
    {
        #region Transactions operations
        /// <summary>
        /// Starts to block for undo performing.
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// Performs all commands.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Apply reverses for applied commands.
        /// </summary>
        void RollbackTransaction();

        /// <summary>
        /// check is in execute loop 
        /// </summary>
        bool InTransaction { get; }

        /// <summary>
        /// Returns kind of transaction that is being performed now
        /// </summary>
        TransactionKind TransactionKind { get; }
        #endregion

        #region Commands operations
        /// <summary>
        /// Performs a command
        /// </summary>
        /// <param name="command"></param>
        void Execute( ICommand command );

        /// <summary>
        /// Performs many commands
        /// </summary>
        void Execute( params ICommand[] commands );

        /// <summary>
        /// Performs many commands
        /// </summary>
        void Execute( IEnumerable<ICommand> commands );

        /// <summary>
        /// Starts begin update transaction
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Ends begin update transaction
        /// </summary>
        void EndUpdate();
        #endregion

        #region Undo/redo operations
        /// <summary>
        /// Returns true, if undo operation are unexhausted
        /// </summary>
        bool CanUndo { get; }

        /// <summary>
        /// Returns true, if redo operation are unexhausted
        /// </summary>
        bool CanRedo { get; }

        /// <summary>
        /// Merge two last undo operations
        /// </summary>
        void MergeLastTwoUndoTransactions();

        /// <summary>
        /// Unwinds executed operations
        /// </summary>
        void Undo();

        /// <summary>
        /// Rewinds reverted operations
        /// </summary>
        void Redo();
        #endregion

        /// <summary>
        /// Clear has no summary here; what it resets is defined by implementations.
        /// </summary>
        void Clear();

        /// <summary>
        /// Identifier of this context; message factories receive it as contextId to tag messages
        /// with their source.
        /// </summary>
        int Id { get; }
    }

    /// <summary>
    /// Transaction kind
    /// </summary>
    public enum TransactionKind
    {
        /// <summary>
        /// None is reported when no transaction is running, so InTransaction and this value should
        /// agree.
        /// </summary>
        None,
        /// <summary>
        /// Regular marks ordinary command execution, as opposed to replay by Undo or Redo.
        /// </summary>
        Regular,
        /// <summary>
        /// Undo and Redo let listeners tell replayed changes from new edits so they avoid recording
        /// them again.
        /// </summary>
        Undo,
        Redo
    }
}
