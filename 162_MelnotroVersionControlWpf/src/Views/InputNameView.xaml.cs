/*
 * Code-behind for the name-entry window, exposed as IInputNameView; logical focus in the window is
 * set last to InputText, so that element, not OkButton, ends up focused.
 */
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using System.Windows.Input;

namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class InputNameView : ExternallyOwnedWindow, IInputNameView
    {
        #region  ---Constructors and desctructors---

        public InputNameView()
        {
            InitializeComponent();
            FocusManager.SetFocusedElement(this, OkButton);
            FocusManager.SetFocusedElement(this, InputText);
        }

        #endregion
    }
}
