using System;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Shows the wait cursor over the application from construction until disposal, then the cursor
    /// that was set before; nested uses restore in turn.
    /// </summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor previous;
        private bool disposed;

        public WaitCursor()
        {
            previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            Mouse.OverrideCursor = previous;
        }
    }
}
