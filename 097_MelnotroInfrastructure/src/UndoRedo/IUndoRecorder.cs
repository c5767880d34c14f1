namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>
    /// Records the changes made inside undo scopes as undo frames of an <see cref="IUndoRedoManager"/>.
    /// </summary>
    public interface IUndoRecorder
    {
        /// <summary>The frame last put on the undo stack, or null.</summary>
        IUndoFrame LastFrame { get; }

        /// <summary>
        /// Opens a scope whose changes become one undo frame named <paramref name="name"/> when the
        /// outermost scope completes. A scope opened inside an open one joins its frame.
        /// </summary>
        IUndoScope BeginScope(string name);

        /// <summary>Opens a scope whose changes are added to <paramref name="frame"/>, the last frame.</summary>
        IUndoScope AppendScope(IUndoFrame frame);

        /// <summary>Adds a change to the frame of the open scope; outside a scope it is not recorded.</summary>
        void AddUnit(IUndoUnit unit);

        void RegisterStateManager(IStateManager stateManager);

        void UnregisterStateManager(IStateManager stateManager);
    }
}
