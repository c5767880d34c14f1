/*
 * View-model side of comment editing: the comment text and a flag for the keep-checked-out
 * option's visibility.
 */
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    public interface IEditCommentViewModel : IDialogViewModel
    {
        string Comment { get; set; }

        bool IsKeepCheckedOutVisible { get; set; }
    }
}
