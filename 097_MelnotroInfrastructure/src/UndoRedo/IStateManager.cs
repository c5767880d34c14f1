namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>
    /// A part of the UI whose state (selection, current view) goes back with undo and forward with
    /// redo; registered with <see cref="IUndoRecorder.RegisterStateManager"/>.
    /// </summary>
    public interface IStateManager
    {
        object GetState();

        void RestoreState(object state);
    }
}
