/*
 * Sets the application-wide mouse cursor during drags: OnDrag shows a no-entry cursor when
 * dropping is disallowed, else a single- or multi-item drag cursor loaded once at construction;
 * SetDefaultCursor clears the override.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using static Basic.DotNetHelpers;

namespace Melnotro.PCB.Common.DocumentViews.Drag
{
    public class CursorController
    {
        private Cursor dragCursor;
        private Cursor multidragCursor;

        public CursorController()
        {
            dragCursor = LoadExternalCursor(CursorPointer.DragCursorPointer);
            multidragCursor = LoadExternalCursor(CursorPointer.MultiDragCursorPointer);
        }

        /// <summary>
        /// With allowDrop true, 3 items give the multi-drag cursor; 1 or the default 0 give the
        /// single one.
        /// </summary>
        public void OnDrag(bool allowDrop, int dragItemsCount = 0)
        {
            if (allowDrop)
                Mouse.OverrideCursor = dragItemsCount > 1 ? multidragCursor : dragCursor;
            else
                Mouse.OverrideCursor = Cursors.No;
        }

        public void SetDefaultCursor()
        {
            Mouse.OverrideCursor = null;
        }

        private Cursor LoadExternalCursor(int cursorId)
        {
            return CursorInteropHelper.Create(new CursorSafeHandle((nint)(ulong)Factory.CreateScreenAdapter().GetCursors(cursorId), false));
        }
    }
}
