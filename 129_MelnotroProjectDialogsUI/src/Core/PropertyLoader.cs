/*
 * Wraps a value produced by an async factory. Construction immediately starts the factory through
 * AsyncTaskRunner. Value stays at its default until the factory completes, and IsLoading marks the
 * run.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.Core;

/// <summary>
/// Represents property with async initialization
/// </summary>
public class PropertyLoader<T> : NotifyPropertyChangedBase
{
    private readonly Func<Task<T>> taskFactory;
    private T? propertyValue;
    private bool isLoading;

    public PropertyLoader(Func<Task<T>> taskFactory)
    {
        this.taskFactory = taskFactory;
        Start();
    }

    public T? Value
    {
        get => propertyValue;
        private set => Set(ref propertyValue, value);
    }

    public bool IsLoading
    {
        get => isLoading;
        set => Set(ref isLoading, value);
    }

    private void Start()
    {
        AsyncTaskRunner.RunAsync(CreateValue);
    }

    private async Task CreateValue()
    {
        IsLoading = true;

        try
        {
            Value = await taskFactory();
        }
        finally
        {
            // Runs in finally, so IsLoading drops back to false even when the factory throws;
            // Value then keeps its default.
            IsLoading = false;
        }
    }
}
