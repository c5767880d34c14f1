/*
 * Hierarchy item that may carry an assigned constraint set, with an editing flag, commands to
 * start, save and cancel the edit, a name, and a call that forces its constraint sets to refresh.
 */
using System.Windows.Input;

using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Common.ViewModels;

public interface IConstraintSetHolderHierarchyItem
{
    bool IsConstraintSetAssigned { get; }

    bool IsEditingConstraintSet { get; set; }

    ICommand StartEditConstraintSetCommand { get; }

    ICommand SaveConstraintSetCommand { get; }

    ICommand CancelEditConstraintSetCommand { get; }

    object ConstraintSet { get; }

    string Name { get; }

    void ForceRefreshConstraintSets(object constraintSet);
}
