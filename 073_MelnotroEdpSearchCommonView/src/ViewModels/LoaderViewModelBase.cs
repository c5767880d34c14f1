using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.Search.Common.View.ViewModels;

/// <summary>
/// A view model whose data is loaded once, when first asked for (Start, LoadAsync or GetTask):
/// the loaded result goes to OnLoaded, then the loader is ready, unless OnLoaded set
/// LoadingContinuesManually (it then sets Ready itself). A loader already set Ready loads nothing.
/// </summary>
public abstract class LoaderViewModelBase<T> : NotifyPropertyChangedBase
{
    private readonly Func<Task<T>> resultTaskCreator;
    private Task<T> task;
    private LoaderState state;
    private bool hasResult;

    protected LoaderViewModelBase(T result) : this(() => Task.FromResult(result))
    {
    }

    protected LoaderViewModelBase(Lazy<Task<T>> lazyResultTask) : this(() => lazyResultTask.Value)
    {
    }

    protected LoaderViewModelBase(Func<Task<T>> resultTaskCreator)
    {
        this.resultTaskCreator = resultTaskCreator;
    }

    /// <summary>Raised once the result has been handed to OnLoaded.</summary>
    public event EventHandler Loaded;

    public LoaderState State
    {
        get => state;
        protected set => Set(ref state, value);
    }

    public bool HasResult
    {
        get => hasResult;
        protected set => Set(ref hasResult, value);
    }

    /// <summary>Starts loading without waiting for it.</summary>
    public void Start() => _ = LoadAsync();

    public Task LoadAsync(object parameter = null) => GetTask();

    /// <summary>The loading, started at the first call; a loader set Ready without loading gives the default result.</summary>
    public Task<T> GetTask()
    {
        if (task == null)
        {
            task = State == LoaderState.None ? LoadResultAsync() : Task.FromResult(default(T));
        }

        return task;
    }

    /// <summary>Called as the loading starts (a derived loader shows that it is loading).</summary>
    protected virtual void OnStartLoading()
    {
    }

    protected abstract void OnLoaded(T result);

    private async Task<T> LoadResultAsync()
    {
        State = LoaderState.Loading;
        OnStartLoading();
        var result = await resultTaskCreator();
        OnLoaded(result);
        if (State == LoaderState.Loading)
        {
            State = LoaderState.Ready;
        }

        Loaded?.Invoke(this, EventArgs.Empty);
        return result;
    }
}
