/*
 * Changes the Windows Forms current cursor and hands back a disposable that sets it back to the
 * cursor shown before the change, so a caller can wrap work in a using block. Nested calls must be
 * disposed in reverse order: each restorer puts back only the cursor it saw. Disposing them out of
 * order leaves a cursor from the middle of the nesting showing.
 */
using System;
using System.Windows.Forms;
using Melnotro.Edp.Interfaces.Utils.CursorManager;

namespace Melnotro.Edp.Classes.Utils.CursorManager
{
    /// <summary>
    /// Shows cursors through Windows Forms: the cursor is set at once, and disposing the returned
    /// object puts back the cursor that was shown before.
    /// </summary>
    public class FormsCursorManager : ICursorManager
    {
        public IDisposable ShowCursor(CursorType cursorType)
        {
            var previous = Cursor.Current;
            Cursor.Current = ToCursor(cursorType);
            return new CursorRestorer(previous);
        }

        public IDisposable ShowWaitCursor() => ShowCursor(CursorType.Wait);

        private static Cursor ToCursor(CursorType cursorType)
        {
            switch (cursorType)
            {
                case CursorType.Wait: return Cursors.WaitCursor;
                case CursorType.Help: return Cursors.Help;
                case CursorType.Hand: return Cursors.Hand;
                case CursorType.UpArrow: return Cursors.UpArrow;
                case CursorType.Arrow: return Cursors.Arrow;
                case CursorType.Cross: return Cursors.Cross;
                case CursorType.No: return Cursors.No;
                // Any cursor type not listed above, including a value outside the enum, falls back
                // to the default cursor.
                default: return Cursors.Default;
            }
        }

        private sealed class CursorRestorer : IDisposable
        {
            private readonly Cursor previous;

            public CursorRestorer(Cursor previous) => this.previous = previous;

            public void Dispose() => Cursor.Current = previous;
        }
    }
}
