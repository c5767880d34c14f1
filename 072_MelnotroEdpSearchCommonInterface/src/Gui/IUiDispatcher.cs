namespace Melnotro.Edp.Search.Common.Interfaces.Gui;

/// <summary>
/// Runs work on the UI thread and waits for it; what the search sources use where a host call has
/// to run there.
/// </summary>
public interface IUiDispatcher
{
    void Invoke(Action action);

    T Invoke<T>(Func<T> func);

    /// <summary>Runs the delegate later on the UI thread at the given priority; the task completes when it has run.</summary>
    Task BeginInvoke(System.Windows.Threading.DispatcherPriority priority, Delegate method);
}
