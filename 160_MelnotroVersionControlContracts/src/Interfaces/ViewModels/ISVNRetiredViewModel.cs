/*
 * A settable flag that offers the don't-show-again option and a read-only flag that reports its
 * state.
 */
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    public interface ISVNRetiredViewModel : IDialogViewModel
    {
        bool AllowDontShowThisAgain { get; set; }

        bool DontShowThisAgain { get; }
    }
}
