using System;

namespace Melnotro.BOM
{
    /// <summary>
    /// Runs the try block when made and the finally block when disposed, for 'using' statements.
    /// </summary>
    public struct TryFinally : IDisposable
    {
        private readonly Action finallyBlock;

        public TryFinally(Action tryBlock, Action finallyBlock)
        {
            tryBlock?.Invoke();
            this.finallyBlock = finallyBlock;
        }

        public static IDisposable Nothing()
        {
            return new TryFinally(null, null);
        }

        void IDisposable.Dispose()
        {
            finallyBlock?.Invoke();
        }
    }
}
