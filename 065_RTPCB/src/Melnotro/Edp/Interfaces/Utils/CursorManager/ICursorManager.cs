using System;

namespace Melnotro.Edp.Interfaces.Utils.CursorManager
{
    /// <summary>
    /// Provides access to showing cursors. For more implementation details, see:
    /// Validation/WorkspaceManager (or WSM)/CursorManager_WSM.cs.
    /// </summary>
    public interface ICursorManager
    {
        /// <summary>
        /// Changes the mouse cursor to given type and returns a disposable object which gives back
        /// the previous cursor when it gets disposed.
        /// </summary>
        /// <param name="cursorType">Cursor type.</param>
        /// <returns>Disposable object returning previous cursor.</returns>
        IDisposable ShowCursor(CursorType cursorType);

        /// <summary>
        /// Shorthand for calling ShowCursor with CursorType.Wait.
        /// </summary>
        /// <returns>Disposable object returning previous cursor.</returns>
        IDisposable ShowWaitCursor();
    }
}
