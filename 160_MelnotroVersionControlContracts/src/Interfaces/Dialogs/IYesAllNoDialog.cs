using Melnotro.Dxp.Interfaces;
using Melnotro.VersionControl.Contracts.Models.Dialogs;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    /// <summary>
    /// Represents a dialog that has three buttons: YesToAll / Yes / No
    /// </summary>
    public interface IYesAllNoDialog : IWpfServerDialog
    {
        /// <summary>
        /// Stays None until the user presses a button, so a dialog closed another way can be told
        /// apart.
        /// </summary>
        MultipleChoiceResult Result { get; }
        string Title { get; set; }
        string Message { get; set; }
    }
}
