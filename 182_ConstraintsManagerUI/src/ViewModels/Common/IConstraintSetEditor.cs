/*
 * Groups the three commands that start, save and cancel editing a constraint set.
 */
using System.Windows.Input;

namespace ConstraintsManager.UI.ViewModels.Common;

public interface IConstraintSetEditor
{
    ICommand StartEditConstraintSetCommand { get; }

    ICommand SaveConstraintSetCommand { get; }

    ICommand CancelEditConstraintSetCommand { get; }
}
