/*
 * Carries question and details text and exposes the chosen button as a read-only
 * MultipleChoiceResult.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Models.Dialogs;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// Dialog with 2 buttons Yes/No.
    /// </summary>
    public interface IYesNoDialogViewModel : IDialogViewModel
    {
        MultipleChoiceResult Result { get; }

        string Question { get; set; }

        string Details { get; set; }
    }
}
