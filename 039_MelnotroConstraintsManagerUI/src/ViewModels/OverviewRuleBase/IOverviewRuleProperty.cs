/*
 * A titled rule property in an overview, with its display value and a command to navigate to the
 * rule.
 */
using System.Windows.Input;
using Melnotro.ConstraintsManager.UI.Models.Presenters;

namespace Melnotro.ConstraintsManager.UI.ViewModels.OverviewRuleBase
{
    public interface IOverviewRuleProperty
    {
        ICommand NavigateToRuleCommand { get; }
        string Title { get; }
        DisplayValue DisplayValue { get; }
    }
}
