/*
 * Undo manager contract: captions and availability checks for undo and redo, and a transaction
 * lifecycle begun with a concrete ModificationContext and ended by finishing or cancelling.
 */
using ConstraintsManager.Contracts.Undo.Context;

namespace ConstraintsManager.Contracts.Undo
{
    public interface ITransactionManager
    {
        string UndoCommandCaption { get; }
        string RedoCommandCaption { get; }

        bool CanUndo();
        bool CanRedo();

        bool Undo();
        bool Redo();

        void BeginTransaction(ModificationContext context);
        void FinishTransaction();
        void CancelTransaction();
    }
}
