using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace PDNAnalyzer.WPF.Tools
{
    /// <summary>
    /// Temporarily overrides the mouse cursor with a specified cursor until disposed,
    /// maintaining a stack to restore previous cursors correctly.
    /// </summary>
    public class OverrideCursor : IDisposable
    {
        /// <summary>
        /// Internal stack holding the history of overridden cursors.
        /// </summary>
        private static Stack<Cursor> stack = new Stack<Cursor>();

        /// <summary>
        /// Initializes a new instance of <see cref="OverrideCursor"/> and sets the mouse cursor
        /// to the specified cursor, pushing it onto the internal stack.
        /// </summary>
        /// <param name="changeToCursor">The cursor to apply temporarily.</param>
        public OverrideCursor(Cursor changeToCursor)
        {
            // The stack is static and shared by all instances. Instances must be disposed in
            // reverse order of creation, and each exactly once.
            stack.Push(changeToCursor);

            if (Mouse.OverrideCursor != changeToCursor)
                Mouse.OverrideCursor = changeToCursor;
        }

        /// <summary>
        /// Restores the cursor to the previous state or clears the override if none remain.
        /// Pops the most recent cursor from the stack and sets the next one (or null) as the override.
        /// </summary>
        public void Dispose()
        {
            stack.Pop();

            // With the stack empty, null removes the override and the default cursor returns.
            Cursor cursor = stack.Count > 0 ? stack.Peek() : null;

            if (cursor != Mouse.OverrideCursor)
                Mouse.OverrideCursor = cursor;
        }
    }
}
