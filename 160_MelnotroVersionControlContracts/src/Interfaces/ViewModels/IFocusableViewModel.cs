/*
 * A view model with one settable flag for whether it holds focus.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    public interface IFocusableViewModel
    {
        bool IsFocused { get; set; }
    }
}
