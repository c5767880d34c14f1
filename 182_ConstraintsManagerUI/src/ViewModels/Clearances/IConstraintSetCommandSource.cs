/*
 * Exposes the command a view binds to for assigning a constraint set.
 */
using System.Windows.Input;

namespace ConstraintsManager.UI.ViewModels.Clearances;

public interface IConstraintSetCommandSource
{
    ICommand AssignConstraintSetCommand { get; }
}
