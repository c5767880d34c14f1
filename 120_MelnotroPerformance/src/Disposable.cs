namespace Melnotro.Performance;

/// <summary>
/// Base of the performance monitor's queues, threads and the stack walker's disposable classes:
/// Dispose runs the cleanup once; the finalizer runs it with disposing false when Dispose was not called.
/// </summary>
public abstract class Disposable : IDisposable
{
    private bool disposed;

    ~Disposable()
    {
        if (!disposed)
        {
            disposed = true;
            Dispose(false);
        }
    }

    public void Dispose()
    {
        if (!disposed)
        {
            disposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Releases managed resources only when disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }
}
