using System;
using System.Threading;

namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>
    /// While open (on this thread), undo scopes open no undo frame of their own: a scope opened
    /// meanwhile joins the frame already open, and with none open its changes are not recorded.
    /// Used for loads and for grouping the edits of several views under one outer frame.
    /// </summary>
    public sealed class SuppressUndoTransactionScope : IDisposable
    {
        private static readonly ThreadLocal<int> openScopes = new ThreadLocal<int>();
        private bool disposed;

        public SuppressUndoTransactionScope()
        {
            openScopes.Value++;
        }

        /// <summary>True while a suppress scope is open on this thread.</summary>
        internal static bool IsActive => openScopes.Value > 0;

        /// <summary>
        /// Closes the block as done, like the other scopes; suppression has no outcome to keep or
        /// take back, so disposing without Complete ends it the same way.
        /// </summary>
        public void Complete()
        {
            if (disposed)
                throw new ObjectDisposedException(nameof(SuppressUndoTransactionScope));
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            openScopes.Value--;
        }
    }
}
