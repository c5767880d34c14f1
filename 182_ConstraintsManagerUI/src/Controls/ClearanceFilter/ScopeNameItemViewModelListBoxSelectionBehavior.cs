/*
 * Closes the generic ListBoxSelectionBehavior over FilterScopeViewModel as a named, non-generic
 * class that adds no members of its own.
 */
using ConstraintsManager.UI.Behaviors;
using ConstraintsManager.UI.ViewModels.Clearances.Filter;

namespace ConstraintsManager.UI.Controls.ClearanceFilter
{
    public class ScopeNameItemViewModelListBoxSelectionBehavior : ListBoxSelectionBehavior<FilterScopeViewModel>
    {
       
    }
}
