using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views.Dialogs
{
    /// <summary>
    /// Opens the dialog of a view model modally; true when the dialog was accepted.
    /// </summary>
    public interface IModalDialogService
    {
        bool Open(NotifyPropertyChangedBase viewModel);
    }
}
