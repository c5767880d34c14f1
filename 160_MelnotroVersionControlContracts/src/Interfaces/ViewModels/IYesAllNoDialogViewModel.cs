/*
 * Carries a message and exposes the chosen button as the result.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Models.Dialogs;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// Dialog with 3 buttons YesToAll/Yes/No.
    /// </summary>
    public interface IYesAllNoDialogViewModel : IDialogViewModel
    {
        /// <summary>
        /// None is the enum's zero value, so it is the default when nothing has been assigned.
        /// </summary>
        MultipleChoiceResult Result { get; }

        string Message { get; set; }
    }
}
