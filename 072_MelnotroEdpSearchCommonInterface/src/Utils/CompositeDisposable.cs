/*
 * Disposes a fixed set of disposables together as one IDisposable.
 */
namespace Melnotro.Edp.Search.Common.Interfaces.Utils;

public class CompositeDisposable : IDisposable
{
    private readonly IDisposable[] disposables;

    public CompositeDisposable(params IDisposable[] disposables)
    {
        this.disposables = disposables;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposing)
        {
            return;
        }
        // Disposes the items in array order. An exception from one item stops the rest from being
        // disposed.
        foreach (var disposable in disposables)
        {
            disposable.Dispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
