using System.Windows.Threading;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.Search.Common.View.Utils;

/// <summary>
/// The UI thread's dispatcher as the search parts call it: run now (waiting) or later.
/// </summary>
public class UiDispatcher : IUiDispatcher
{
    private readonly Dispatcher dispatcher;

    public UiDispatcher(Dispatcher dispatcher)
    {
        this.dispatcher = dispatcher;
    }

    public void Invoke(Action action)
    {
        if (dispatcher.CheckAccess())
        {
            action();
        }
        else
        {
            dispatcher.Invoke(action);
        }
    }

    public T Invoke<T>(Func<T> func) => dispatcher.CheckAccess() ? func() : dispatcher.Invoke(func);

    public Task BeginInvoke(DispatcherPriority priority, Delegate method) => dispatcher.BeginInvoke(method, priority).Task;
}
