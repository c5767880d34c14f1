namespace Melnotro.Importers.Common.Utils
{
    /// <summary>
    /// The importers' base of objects that hold files or native data: Dispose releases them once,
    /// through Dispose(bool) that each subclass overrides; the finalizer releases what was left
    /// undisposed (with disposing false).
    /// </summary>
    public abstract class DisposableObject : IDisposable
    {
        private bool disposed;

        ~DisposableObject()
        {
            Release(false);
        }

        public void Dispose()
        {
            Release(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        private void Release(bool disposing)
        {
            if (disposed)
                return;
            disposed = true;
            Dispose(disposing);
        }
    }
}
