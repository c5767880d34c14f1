using System;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The dispose pattern of the data model's classes: Dispose runs Dispose(true) once and takes
    /// the object off the finalizer queue; subclasses release what they hold in Dispose(bool).
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        private bool disposed;

        protected bool IsDisposed => disposed;

        public void Dispose()
        {
            if (disposed)
                return;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            disposed = true;
        }
    }
}
