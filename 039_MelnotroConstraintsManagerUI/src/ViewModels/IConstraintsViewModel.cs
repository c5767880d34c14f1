/*
 * Shared add, edit and remove constraint commands, which the design and advanced view-model
 * interfaces extend.
 */
using System.Windows.Input;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public interface IConstraintsViewModel
    {
        ICommand AddConstraintCommand { get; }
        ICommand EditConstraintCommand { get; }
        ICommand RemoveConstraintCommand { get; }
    }
}
