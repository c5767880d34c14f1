using System.ComponentModel;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Raised by <see cref="GridTableView.FocusedRowChanging"/> before focus moves to another row;
    /// setting <see cref="CancelEventArgs.Cancel"/> keeps focus where it is.
    /// </summary>
    public class GridFocusedRowChangingArgs : CancelEventArgs
    {
        public GridFocusedRowChangingArgs(int newRowHandle, object newRowData)
        {
            NewRowHandle = newRowHandle;
            NewRowData = newRowData;
        }

        /// <summary>The handle of the row that would take focus.</summary>
        public int NewRowHandle { get; }

        /// <summary>The item of the row that would take focus; null when there is none.</summary>
        public object NewRowData { get; }
    }
}
