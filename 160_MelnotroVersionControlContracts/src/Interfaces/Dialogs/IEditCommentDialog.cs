/*
 * Extends IWpfServerDialog with editable comment text and a flag that sets whether the
 * keep-checked-out option is visible.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface IEditCommentDialog : IWpfServerDialog
    {
        bool IsKeepCheckedOutVisible { get; set; }
        
        string Comment { get; set; }
    }
}
