/*
 * A clickable breadcrumb showing the search keyword. Cancelling resets the keyword, and clicking
 * asks the executor to focus the search box.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps;

public class KeywordValueCrumpViewModel : CrumpValueViewModel
{
    private readonly BreadcrumpsCommandsExecutor commandsExecutor;

    public KeywordValueCrumpViewModel(string value, BreadcrumpsCommandsExecutor commandsExecutor)
        : base(value)
    {
        this.commandsExecutor = commandsExecutor;
    }

    public override bool IsClickable => true;

    protected override void CancelExecute()
    {
        commandsExecutor.ResetKeyword();
    }

    protected override void ClickExecute()
    {
        // The crumb passes itself so the executor knows which crumb triggered the focus.
        commandsExecutor.FocusOnSearchbox(this);
    }
}
