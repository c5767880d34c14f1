namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>The undo and redo stacks of a document.</summary>
    public interface IUndoRedoManager
    {
        bool CanUndo { get; }

        bool CanRedo { get; }

        void Undo();

        void Redo();
    }
}
