namespace Melnotro.Edp.Search.Common.Interfaces.Gui;

/// <summary>
/// Runs work on the UI thread and waits for it; what the search sources use where a host call has
/// to run there.
/// </summary>
public interface IUiDispatcher
{
    void Invoke(Action action);

    T Invoke<T>(Func<T> func);
}
