using Melnotro.Dxp.Interfaces;
using Melnotro.VersionControl.Contracts.Models.Dialogs;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    /// <summary>
    /// Represents a dialog that has two buttons: Yes / No
    /// </summary>
    public interface IYesNoDialog : IWpfServerDialog
    {
        /// <summary>
        /// Stays None until the user presses a button; only Yes or No is expected from this dialog.
        /// </summary>
        MultipleChoiceResult Result { get; }
        string Title { get; set; }
        string Question { get; set; }
        string Details { get; set; }
    }
}
