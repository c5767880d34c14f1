using System;
using System.Threading;

namespace Melnotro.BOM
{
    /// <summary>
    /// A scope of work (a catalog or schema refresh) whose repeated texts share one instance
    /// through the string pool; when the outermost scope ends the pool is emptied, so the texts of
    /// one refresh are not kept for the life of the program.
    /// </summary>
    public sealed class StringPoolContext : IDisposable
    {
        private static int depth;
        private bool disposed;

        public StringPoolContext()
        {
            Interlocked.Increment(ref depth);
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (Interlocked.Decrement(ref depth) == 0)
                StringPool.Clear();
        }
    }
}
