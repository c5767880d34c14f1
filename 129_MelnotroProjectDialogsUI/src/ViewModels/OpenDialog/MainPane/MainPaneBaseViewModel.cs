/*
 * Runs a cancellable asynchronous initialization for a main pane of an open dialog and exposes its
 * busy state, error state and completion task. Each InitializeAsync call cancels the previous
 * run's token source and replaces the completion source, so a newer run supersedes an older one.
 * Navigation requests from a search box placed in TopBox are re-raised as this pane's Navigate
 * event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;
using Melnotro.Controls.Wpf;




namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;

public abstract class MainPaneBaseViewModel : NotifyPropertyChangedBase
{
    bool isBusy;
    bool isError;
    string errorMessage;
    NotifyPropertyChangedBase topBox;
    NotifyPropertyChangedBase optionalContent;

    CancellationTokenSource cancellationSource;
    TaskCompletionSource<object?> completionSource;

    protected MainPaneBaseViewModel()
    {
    }

    #region MainPane interface

    internal async Task InitializeAsync()
    {
        var localCompletitionSource = new TaskCompletionSource<object?>();
        // The completion source is replaced before anything is awaited, so Completion reflects the
        // newest run at once.
        completionSource = localCompletitionSource;

        CancellationTokenSource localСancellationSource = new CancellationTokenSource();
        // Cancelling the older run makes its catch and finally blocks treat it as superseded.
        cancellationSource?.Cancel();
        cancellationSource = localСancellationSource;
        IsBusy = true;
        IsError = false;
        try
        {
            await DoInitializeAsync(cancellationSource.Token);
        }
        catch (Exception e)
        {
            // A superseded run's exception is dropped so it cannot overwrite the newer run's error
            // state.
            if (!localСancellationSource.IsCancellationRequested)
            {
                IsError = true;
                ErrorMessage = e.Message;
            }
        }
        finally
        {
            if (!localСancellationSource.IsCancellationRequested)
            {
                IsBusy = false;
                localCompletitionSource.TrySetResult(null);
            }
            else
            {
                // IsBusy is left as the newer run set it, and only this run's own task ends
                // canceled.
                localCompletitionSource.TrySetCanceled();
            }
        }
    }
    protected abstract Task DoInitializeAsync(CancellationToken cancellationToken);

    internal abstract void SaveUISettings();

    internal abstract void LoadUISettings();

    public event EventHandler<string> Navigate;

    public bool IsBusy { get => isBusy; set => Set(ref isBusy, value); }

    public bool IsError { get => isError; set => SetAndRun(ref isError, value, OnError); }

    public string ErrorMessage { get => errorMessage; set => Set(ref errorMessage, value); }

    public virtual void OnError()
    {
    }
    public NotifyPropertyChangedBase TopBox
    {
        get => topBox;
        // The old search box is unsubscribed first, so a replaced box stops forwarding navigation.
        internal set {
            if(TopBox is SearchBoxViewModel searchBox)
            {
                searchBox.Navigate -= SearchBoxNavigate;
            }
            Set(ref topBox, value);
            if(TopBox is SearchBoxViewModel searchBox2)
            {
                searchBox2.Navigate += SearchBoxNavigate;
            }
        }
    }
    public SearchBoxViewModel SearchBox
    {
        get => TopBox as SearchBoxViewModel;
    }

    public NotifyPropertyChangedBase OptionalContent { get => optionalContent; protected set => Set(ref optionalContent, value); }

    public virtual CancellationTokenSource CancellationSource
    {
        get => cancellationSource;
    }
    void SearchBoxNavigate(object sender, string e)
    {
        Navigate?.Invoke(this, e);
    }

    /// <summary>
    /// Null until InitializeAsync first runs, then the task of the latest run.
    /// </summary>
    public Task Completion => completionSource?.Task;

    public virtual bool HasTopRowContent { get; } = true;

    #endregion
}
