using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Models.Parameters;

namespace CollaborativeEditing.ViewModels.Processing;

/// <summary>
/// The panel while a long step runs (a merge, or a comparison with the comparer's progress and
/// its cancel): title, description, the current step and percent done, and the size of the
/// progress window the loading indicator shows.
/// </summary>
public class ProcessViewModel : ChildItemViewModel
{
    private readonly IRepository repository;
    private readonly ViewKind kind;
    private string title;
    private string description;
    private string currentState;
    private int percentDone;
    private ICommand cancelCommand;

    public ProcessViewModel(IRepository repository, ViewKind kind)
    {
        this.repository = repository;
        this.kind = kind;
    }

    public override ViewKind Kind => kind;

    public string Title { get => title; private set => Set(ref title, value); }

    public string Description { get => description; private set => Set(ref description, value); }

    public string CurrentState { get => currentState; private set => Set(ref currentState, value); }

    public int PercentDone { get => percentDone; private set => Set(ref percentDone, value); }

    public bool CanCancel { get; private set; }

    public double Width { get; private set; }

    public double Height { get; private set; }

    public ICommand CancelCommand { get => cancelCommand; private set => Set(ref cancelCommand, value); }

    public override void OnMove(BaseStateParameters source)
    {
        if (source is not ProcessStateParameters parameters || parameters.ProcessModel == null)
        {
            return;
        }

        var model = parameters.ProcessModel;
        Title = model.Title;
        Description = model.Description;
        Width = model.Width;
        Height = model.Height;
        CanCancel = model.CanCancel;
        CurrentState = string.Empty;
        PercentDone = 0;
        // A comparison is cancelled through the repository's comparison callback.
        CancelCommand = model.CancelCommand ?? (model.CanCancel ? new SimpleCommand(() => repository.CancelCompareExecution()) : null);
        var callback = repository.GetComparisonCallback();
        if (source is ComparisonProcessStateParameters && callback != null)
        {
            callback.ComparisonStateChanged -= HandleComparisonStateChanged;
            callback.ComparisonStateChanged += HandleComparisonStateChanged;
        }
    }

    public override void OnMoveFrom()
    {
        var callback = repository.GetComparisonCallback();
        if (callback != null)
        {
            callback.ComparisonStateChanged -= HandleComparisonStateChanged;
        }
    }

    private void HandleComparisonStateChanged(object sender, EventArgs e)
    {
        var state = repository.GetComparisonCallback().ComparisonState;
        CurrentState = state.CurrentState;
        PercentDone = state.PercentDone;
    }
}
