namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>The label given to a version: OK only with a label that is not blank.</summary>
public class QueryLabelViewModel : DialogViewModelBase, IQueryLabelViewModel
{
    private string newLabel;

    public string NewLabel
    {
        get => newLabel;
        set => Set(ref newLabel, value);
    }

    protected override bool CanAccept() => !string.IsNullOrWhiteSpace(NewLabel);
}
