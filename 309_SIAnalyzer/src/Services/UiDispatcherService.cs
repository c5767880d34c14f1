using System.Windows;
using System.Windows.Threading;
using SIAnalyzer.Contracts.Services;

namespace SIAnalyzer.UI.Services;

/// <summary>
/// Runs actions on the application's UI thread (no file of this part held it; written from its
/// callers): the dispatcher is the application's, or the calling thread's when no application runs.
/// </summary>
public class UiDispatcherService : IDispatcherService
{
    private Dispatcher dispatcher;

    public void Initialize()
    {
        dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
    }

    public void Run(Action action, DispatcherPriority dispatcherPriority)
    {
        dispatcher.Invoke(action, dispatcherPriority);
    }

    public Task RunAsync(Action action, DispatcherPriority dispatcherPriority)
    {
        return dispatcher.BeginInvoke(action, dispatcherPriority).Task;
    }
}
