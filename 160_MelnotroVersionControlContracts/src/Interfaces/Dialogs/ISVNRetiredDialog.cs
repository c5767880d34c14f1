using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface ISVNRetiredDialog : IWpfServerDialog
    {
        /// <summary>
        /// Configurable property to hide 'Don't show this again' checkbox
        /// </summary>
        bool AllowDontShowItAgain { get; set; }
        /// <summary>
        /// Read-only: holds the user's choice, and has meaning only when AllowDontShowItAgain
        /// showed the checkbox.
        /// </summary>
        bool DontShowThisAgain { get; }
    }
}
