/*
 * A breadcrumb for one filter value, or for a whole range, that is always clickable. Clicking
 * navigates to the filter, and cancelling unselects it, each through the shared commands executor.
 */
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps;

public class FilterValueCrumpViewModel : CrumpValueViewModel
{
    private readonly BreadcrumpsCommandsExecutor commandsExecutor;
    private readonly FilterGroup filter;
    private readonly ParameterFilterValue value;

    public FilterValueCrumpViewModel(FilterGroup filter, ParameterFilterValue value, string valueText, BreadcrumpsCommandsExecutor commandsExecutor) : base(valueText)
    {
        this.filter = filter;
        this.value = value;
        this.commandsExecutor = commandsExecutor;
    }

    public override bool IsClickable => true;

    protected override void CancelExecute()
    {
        // A new FilterInfo is built on each call from the stored filter and value. For a range
        // crumb, that value is ParameterFilterValue.Empty.
        commandsExecutor.UnselectFilter(new FilterInfo(filter, value));
    }
    protected override void ClickExecute()
    {
        commandsExecutor.GotoFilter(new FilterInfo(filter, value));
    }
}
